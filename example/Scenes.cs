// The scenes the game loads by build index, built in code as the engine would load them from its scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using firearrows;

public static class Scenes
{
    /// <summary>Every script added while a scene is built; its empty inspector fields are filled at the end.</summary>
    static readonly List<Component> added = new List<Component>();

    /// <summary>A fresh engine on a touch device (or the editor, which reads the keyboard), at the splash.</summary>
    public static void Start(bool editor)
    {
        Host.Reset();
        Host.Platform = editor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
        Register();
        Host.LoadScene(0);
    }

    public static void Register()
    {
        Host.RegisterScene(0, () => Build(Splash));
        Host.RegisterScene(1, () => Build(Menu));
        Host.RegisterScene(2, () => Build(Level));
        Host.RegisterScene(4, () => Build(Practice));
    }

    static void Build(Action scene)
    {
        added.Clear();
        scene();
        added.ForEach(Fill);
        added.Clear();
    }

    static void Splash()
    {
        Obj("Splash", null, Vector3.zero, typeof(AAA));
        Obj("AdsManager", null, Vector3.zero, typeof(AdsManager));
    }

    static void Menu()
    {
        Obj("GuiManager", null, Vector3.zero, typeof(GuiManager));
        var live = Obj("LiveMenu", null, Vector3.zero, typeof(liveMenuController), typeof(AudioSource)).GetComponent<liveMenuController>();
        live.title = Off(Obj("Title", null, Vector3.zero));
        live.dirt = Prefab(Obj("Dirt", null, Vector3.zero));
        live.dirtpos = Obj("DirtPos", null, new Vector3(0, 0, 10));
        foreach (string tag in new[] { "1", "2" })
        {
            var actor = Obj("Actor" + tag, null, new Vector3(tag == "1" ? -5 : 5, 1, 15), typeof(Animation), typeof(AudioSource), typeof(PatrolBehaviornew));
            actor.tag = tag;
            Patrol(actor.GetComponent<PatrolBehaviornew>(), null);
        }
        Obj("MenuSounds", null, Vector3.zero, typeof(liveMenuGUI), typeof(AudioSource));
        Obj("GameMusic", null, Vector3.zero, typeof(GameMusic), typeof(AudioSource));
    }

    /// <summary>
    /// Scene 2, the campaign: checkpoint n puts the player at PlayerCPn = (100 (n-1), 1, 0) looking
    /// along +z, with its enemies 20-30 units ahead; the first archer of each group stands on the
    /// crosshair's line.
    /// </summary>
    static void Level()
    {
        var player = Player();
        var ctl = Obj("Controller", null, Vector3.zero, typeof(controller)).GetComponent<controller>();
        ctl.ArcherPlayer = player;
        ctl.leftArrow = player.GetComponent<PlayerRelativeControl>().LeftArrow;
        ctl.rightArrow = player.GetComponent<PlayerRelativeControl>().RightArrow;
        ctl.ArcherDummy = Obj("ArcherDummy", null, new Vector3(0, 1, 5), typeof(AudioSource));
        ctl.CameraDummy2 = Obj("CameraDummy2", null, new Vector3(0, 2, -5));
        ctl.envShowCam = Off(Obj("envShowCam", null, new Vector3(0, 10, -10)));
        string[][] archers =
        {
            new[] { "EnemyArcher1a", "EnemyArcher2b", "EnemyArcher3c", "EnemyArcher4d", "EnemyArcher5e" },
            new[] { "EnemyArcher6f", "EnemyArcher7g", "EnemyArcher8h", "EnemyArcher9i" },
            new[] { "EnemyArcher11", "EnemyArcher12", "EnemyArcher13", "EnemyArcher14", "EnemyArcher15" },
            new[] { "EnemyArcher16", "EnemyArcher1q7", "EnemyArcher1r8", "EnemyArcher1s9", "EnemyArcher20", "EnemyArcher21" },
            new[] { "EnemyArcher22", "EnemyArcher23", "EnemyArcher24", "EnemyArcher25", "EnemyArcher26" },
        };
        Type[] zones = { typeof(Trigger1Enemy1), typeof(TriggerEnemy2), typeof(Trigger1Enemy3), typeof(Trigger1Enemy4), typeof(TriggerEnemy5) };
        var arrow = EnemyArrow();
        for (int n = 1; n <= 5; n++)
        {
            Set(ctl, "EnvrmntCP" + n, Obj("EnvrmntCP" + n, null, new Vector3(100 * (n - 1), 0, 20)));
            Set(ctl, "PlayerCP" + n, Obj("PlayerCP" + n, null, new Vector3(100 * (n - 1), 1, 0)));
            Set(ctl, "EnemiesCP" + n, Enemies(n, archers[n - 1], arrow, player.transform));
            // The zones lie side by side across the walk ahead of checkpoint 1, on the Ignore Raycast
            // layer (2) so that the crosshair passes through them.
            var zone = Obj("Trigger" + n, null, new Vector3(-1 - 3 * n, 1, 4), typeof(BoxCollider), zones[n - 1]);
            zone.layer = 2;
            zone.GetComponent<BoxCollider>().isTrigger = true;
            zone.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
            Set(ctl, "Trigger" + n, Off(zone));
        }
        // A fire at checkpoint 5 burns beside the end of EnemyArcher23's patrol, within getFire's 3 units.
        ctl.firedObject1 = Off(Obj("firedObject1", null, new Vector3(399.55f, 1, 24), typeof(getFire)));
        for (int n = 1; n <= 4; n++)
        {
            string fly = "Fly" + n + "to" + (n + 1);
            Set(ctl, fly, Off(Obj(fly, null, new Vector3(100 * n - 50, 20, 0))));
        }
        // The rest are what controller only switches on and off: blank and off.
        foreach (FieldInfo f in typeof(controller).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(ctl) == null))
        {
            f.SetValue(ctl, Off(Obj(f.Name, null, Vector3.zero)));
        }
    }

    /// <summary>Scene 4: the archer (ArcherPoint) is put on the marker of the chosen distance, its target straight ahead on the crosshair's line.</summary>
    static void Practice()
    {
        var player = Player();
        Obj("GuiManager", null, Vector3.zero, typeof(GuiManager));
        var pc = Obj("PracticeControl", null, Vector3.zero, typeof(practiceControl)).GetComponent<practiceControl>();
        pc.ArcherPoint = player;
        // Marker and target per distance: 30 m (Target4), 50 m (Target1), 100 m (Target2), moving (Target3).
        (string point, string target, float x, float z)[] places =
        {
            ("ArcherPoint30", "Target4", 0, 30), ("ArcherPoint50", "Target1", 20, 50), ("ArcherPoint100", "Target2", 40, 100), ("ArcherPointMov", "Target3", 60, 40),
        };
        foreach (var p in places)
        {
            Set(pc, p.point, Obj(p.point, null, new Vector3(p.x, 1, 0)));
            var target = Obj(p.target, null, new Vector3(p.x + Aim.x, 1, p.z), typeof(BoxCollider), typeof(ArrowEmbedable));
            target.tag = "practice";
            target.GetComponent<BoxCollider>().isTrigger = true;
            target.GetComponent<BoxCollider>().size = new Vector3(3, 3, 0.5f);
            Set(pc, p.target, target);
        }
    }

    /// <summary>Where the crosshair's line runs, relative to the player: the camera's offset (0.82 right), at the height of everyone's centre (1).</summary>
    static readonly Vector3 Aim = new Vector3(0.8248644f, 0, 0);

    /// <summary>
    /// The player and what shoots with it, shared by scenes 2 and 4: "Third Person Control" holding
    /// "ArcherPlayer" (bow, quiver, arrows, hand), the camera pivot and main camera, "_FireButton",
    /// the GameController, the two touch sticks and the ground. Characters stand with their centre
    /// at y 1, so the camera (which PlayerRelativeControl puts 0.70 above its pivot) sits at that
    /// height too.
    /// </summary>
    static GameObject Player()
    {
        Obj("Ground", null, new Vector3(0, -0.5f, 0), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);
        var root = Obj("Third Person Control", null, new Vector3(0, 1, 0), typeof(PlayerRelativeControl), typeof(AudioSource));
        root.tag = "Player";
        var archer = Obj("ArcherPlayer", root, Vector3.zero, typeof(Animation));
        var hand = Obj("Bip01 R Hand", archer, new Vector3(0.3f, 0.5f, 0.3f));
        var bowHolder = Obj("Bip01 L Hand", archer, new Vector3(0.3f, 0.5f, 0.6f));
        var bow = Obj("Bow", bowHolder, Vector3.zero);
        Obj("bowStringHand", bowHolder, Vector3.zero, typeof(stickTo)).GetComponent<stickTo>().stickTo = hand.transform;
        var quiver = Obj("Quiver", archer, new Vector3(0.1f, 0.6f, -0.2f));
        var arrows = Enumerable.Range(1, 10).Select(i => Obj("QuiverArrow" + i, quiver, new Vector3(0.01f * i, 0, 0))).ToArray();
        Add<projectile>(arrows[0]);
        var sword = Obj("Sword", archer, new Vector3(-0.3f, 0, 0));
        Obj("Player", root, Vector3.zero);
        Obj("RayPoint", archer, new Vector3(0.3f, 0.5f, 0.5f));
        var pivot = Obj("CameraPivot", root, new Vector3(0, -0.703126f, 0));
        var cam = Obj("Main Camera", pivot, new Vector3(0.8248644f, 0.703126f, -2.907867f), typeof(Camera), typeof(AudioListener));
        cam.tag = "MainCamera";
        var spawn = Obj("ArrowInstantiate", archer, Aim + new Vector3(0, 0, 0.8f));
        // The sticks where the thumbs are: the joystick bottom left, the touchpad on the right half
        // clear of the fire and sniper buttons (screen pixels, y from the bottom).
        var stick = Obj("Joystick", null, Vector3.zero, typeof(GUITexture), typeof(Joystick));
        stick.GetComponent<GUITexture>().pixelInset = new Rect(40, 40, 200, 200);
        var pad = Obj("Touchpad", null, Vector3.zero, typeof(GUITexture), typeof(Joystick));
        pad.GetComponent<GUITexture>().pixelInset = new Rect(660, 200, 300, 300);

        var prc = root.GetComponent<PlayerRelativeControl>();
        prc.moveJoystick = stick.GetComponent<Joystick>();
        prc.rotateJoystick = pad.GetComponent<Joystick>();
        prc.Touchpad = pad;
        prc.LeftArrow = Obj("LeftArrow", null, Vector3.zero);
        prc.RightArrow = Obj("RightArrow", null, Vector3.zero);
        prc.cameraPivot = pivot.transform;
        prc.cameraPivotParent = root.transform;
        prc.archer = archer.transform;
        prc.mainCamera = cam;
        prc.sword = sword;
        prc.bow = bow;
        prc.quiver = quiver;
        prc.animchek = archer.GetComponent<Animation>();
        prc.deathAnim = Clip("die1");
        archer.GetComponent<Animation>().AddClip(prc.deathAnim, "die1");

        var fire = Obj("_FireButton", null, Vector3.zero, typeof(FireButton), typeof(AudioSource)).GetComponent<FireButton>();
        prc.Fire_Button = fire;
        fire.tempStandingAnim = Clip("shoot");
        fire.MainCamera = cam;
        fire.archer = archer.transform;
        fire.sword = sword.transform;
        fire.bow = bow.transform;
        fire.quiver = quiver.transform;
        fire.arrows = arrows;
        fire.rightHand = hand.transform;
        fire.animcheck = fire.idle_Anim = fire.playerA = archer.GetComponent<Animation>();
        fire.projectileScript = arrows[0].GetComponent<projectile>();
        fire.ArrowInstantiate = spawn;
        fire.Arroww = Arrow();
        fire.prefebBlood = Prefab(Obj("Blood", null, Vector3.zero));
        fire.touchpad = pad;
        fire.joystick = stick;

        var gc = Obj("GameController", null, Vector3.zero, typeof(GameController), typeof(AudioSource)).GetComponent<GameController>();
        gc.joystick = stick;
        gc.touchpad = pad;
        gc.roundTex = Obj("RoundTex", null, Vector3.zero);
        gc.fireButton = fire.gameObject;
        gc.dieAnim = Clip("die1");
        return root;
    }

    /// <summary>The player's visible arrow, launched by FireButton.checkHit: it flies and sticks in an ArrowEmbedable.</summary>
    static GameObject Arrow()
    {
        var arrow = Obj("Arrow", null, Vector3.zero, typeof(ArrowLogic), typeof(Rigidbody), typeof(SphereCollider));
        arrow.GetComponent<Rigidbody>().isKinematic = true;
        arrow.GetComponent<SphereCollider>().radius = 0.1f;
        Obj("Shaft", arrow, new Vector3(0, 0, -0.4f), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.6f);
        var flame = Obj("Flame", arrow, Vector3.zero);
        foreach (string part in new[] { "InnerCore", "OuterCore", "Smoke" })
        {
            Obj(part, flame, Vector3.zero, typeof(ParticleEmitter));
        }
        arrow.GetComponent<ArrowLogic>().prefebBlood = Prefab(Obj("ArrowBlood", null, Vector3.zero));
        return Prefab(arrow);
    }

    /// <summary>An enemy archer's arrow: flies straight along its -right and costs the player health on contact.</summary>
    static GameObject EnemyArrow()
    {
        var arrow = Obj("ArrowEnemy", null, Vector3.zero, typeof(MeshRenderer), typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(EnemyProjectile));
        arrow.GetComponent<Rigidbody>().useGravity = false;
        arrow.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.1f, 0.1f);
        arrow.GetComponent<BoxCollider>().enabled = false;
        arrow.GetComponent<EnemyProjectile>().bloodPrefab = Prefab(Obj("PlayerBlood", null, Vector3.zero));
        return Prefab(arrow);
    }

    /// <summary>
    /// Enemy group n (FirstCP to FiveCP, the names the restarts remove their clones by), a prefab
    /// controller instantiates at checkpoint n: its archers stand idle
    /// (EnemyNormal) with the scripts controller and the zones switch (BowArrow, PatrolBehaviornew,
    /// ArcherEnemyAI, the strafe) off; group 2 also has the swordsman.
    /// </summary>
    static GameObject Enemies(int n, string[] names, GameObject arrow, Transform player)
    {
        var group = Obj(new[] { "FirstCP", "SecondCP", "ThirdCP", "FourthCP", "FiveCP" }[n - 1], null, new Vector3(100 * (n - 1), 0, 0));
        for (int i = 0; i < names.Length; i++)
        {
            // EnemyArcher1a-9i idle with EnemyNormal1-9, the rest with EnemyNormal6.
            string name = names[i];
            var scripts = new List<Type> { name.Length == 13 && char.IsLetter(name[12]) ? Idle[name[11] - '0'] : typeof(EnemyNormal6) };
            if (name == "EnemyArcher1a" || name == "EnemyArcher2b" || name == "EnemyArcher4d")
            {
                scripts.Add(typeof(BowArrow));
            }
            if (Strafe.ContainsKey(name))
            {
                scripts.Add(Strafe[name]);
            }
            // The first stands where the crosshair meets it both in the plain view (0.82 right of
            // the player) and in the scope (0.28 right); the others 5 units apart to either side.
            float x = 0.55f + (i % 2 == 1 ? -5 : 5) * ((i + 1) / 2);
            Archer(group, name, new Vector3(x, 1, 20 + 2 * i), arrow, scripts.ToArray());
        }
        if (n == 2)
        {
            // He starts 45 ahead: still walking when the fly-over lands, at his last point some 10 s later.
            var man = Archer(group, "EnemySwordsman", new Vector3(Aim.x - 2, 1, 45), arrow, typeof(EnemyNormal10), typeof(PatrolBehaviornewlivemenu));
            var ai = man.GetComponent<EnemyNormal10>();
            ai.player = player;
            // A thin blade at his side, off the crosshair's line to his body.
            var blade = ai.sword.AddComponent<BoxCollider>();
            blade.isTrigger = true;
            blade.size = new Vector3(0.05f, 0.05f, 1);
            ai.sword.AddComponent<AudioSource>();
            Add<swordHit>(ai.sword).bloodPrefab = arrow.GetComponent<EnemyProjectile>().bloodPrefab;
            // He stops 0.5 short of his last point, 1.7 from the player: within EnemyNormal10's reach of 2.
            Patrol(man.GetComponent<PatrolBehaviornewlivemenu>(), new Vector3(Aim.x, 1, 1));
        }
        return Prefab(group);
    }

    static readonly Type[] Idle = { null, typeof(EnemyNormal1), typeof(EnemyNormal2), typeof(EnemyNormal3), typeof(EnemyNormal4), typeof(EnemyNormal5), typeof(EnemyNormal6), typeof(EnemyNormal7), typeof(EnemyNormal8), typeof(EnemyNormal9) };

    /// <summary>The strafe script ArcherEnemyAI.fireBowTrue hands each of these archers to.</summary>
    static readonly Dictionary<string, Type> Strafe = new Dictionary<string, Type>
    {
        ["EnemyArcher1a"] = typeof(Translate1), ["EnemyArcher3c"] = typeof(Translate3), ["EnemyArcher4d"] = typeof(Translate4),
        ["EnemyArcher8h"] = typeof(Translate8), ["EnemyArcher9i"] = typeof(Translate9), ["EnemyArcher1q7"] = typeof(Translate17),
        ["EnemyArcher1r8"] = typeof(Translate18), ["EnemyArcher1s9"] = typeof(Translate19),
    };

    /// <summary>An archer (tag EnemyArcher1, a capsule) with its bow, arrow, sword, hand arrow and arrow spawn point; only its EnemyNormal script starts on.</summary>
    static GameObject Archer(GameObject group, string name, Vector3 pos, GameObject arrow, params Type[] scripts)
    {
        var a = Obj(name, group, pos, new[] { typeof(CapsuleCollider), typeof(Animation), typeof(AudioSource), typeof(ArcherEnemyAI) }.Concat(scripts).ToArray());
        a.tag = "EnemyArcher1";
        var parts = new Dictionary<string, GameObject>
        {
            ["bow"] = Obj("bow", a, new Vector3(-0.3f, 0.4f, 0.3f)),
            ["arrow"] = Obj("arrow", a, new Vector3(-0.2f, 0.4f, 0.3f)),
            ["sword"] = Obj("sword", a, new Vector3(0.3f, 0, 0.3f)),
        };
        foreach (MonoBehaviour s in a.GetComponents<MonoBehaviour>())
        {
            foreach (FieldInfo f in s.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && parts.ContainsKey(f.Name.ToLower())))
            {
                f.SetValue(s, parts[f.Name.ToLower()]);
            }
            s.enabled = s.GetType().Name.StartsWith("EnemyNormal");
        }
        var ai = a.GetComponent<ArcherEnemyAI>();
        ai.model = a.transform;
        ai.arrows = new Transform[0];
        ai.arrowEnemyhand = Obj("arrowEnemyhand", a, new Vector3(0.2f, 0.4f, 0.3f), typeof(MeshRenderer));
        ai.arrowEnemy = Obj("arrowEnemy", a, new Vector3(0, 0.4f, 0.8f));
        // The enemy arrow flies along its -right: turned a quarter, that is the archer's forward.
        ai.arrowEnemy.transform.localRotation = Quaternion.Euler(0, 90, 0);
        ai.arrowEnemyPrefab = arrow;
        ai.moveAnim = Clip("ARCH_Run");
        ai.attackAnim1 = Clip("Side_Bow_Load_And_Fire");
        ai.attackAnim2 = Clip("ARCH_aim");
        ai.attackAnim3 = Clip("ARCH_thrust");
        ai.idleAnim = Clip("ARCH_StandingFree");
        if (a.GetComponent<PatrolBehaviornew>() == null)
        {
            Patrol(Add<PatrolBehaviornew>(a), null);
        }
        return a;
    }

    /// <summary>A patrol, off until a script turns it on, between two points beside the walker (or from it to a given point), running "ARCH_Run".</summary>
    static void Patrol(PatrolBehaviornew patrol, Vector3? to)
    {
        patrol.enabled = false;
        Transform t = patrol.transform;
        patrol.patrolPoints = new[]
        {
            Obj(t.name + "Patrol1", t.parent?.gameObject, t.localPosition + (to.HasValue ? Vector3.zero : new Vector3(-3, 0, 0))).transform,
            Obj(t.name + "Patrol2", t.parent?.gameObject, to ?? t.localPosition + new Vector3(3, 0, 0)).transform,
        };
        patrol.patrolRunAnimation = Clip("ARCH_Run");
    }

    /// <summary>A new object at a local position under parent (or at the root), with components; the scripts among them are filled when the scene is done.</summary>
    public static GameObject Obj(string name, GameObject parent, Vector3 pos, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = pos;
        foreach (Type type in components)
        {
            added.Add(go.AddComponent(type));
        }
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        added.Add(c);
        return c;
    }

    public static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static GameObject Prefab(GameObject go)
    {
        Host.MakePrefab(go);
        return go;
    }

    static AnimationClip Clip(string name)
    {
        return (AnimationClip)Resources.Load(name, typeof(AnimationClip));
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    /// <summary>
    /// Gives every empty public field of a game script a blank asset named after the field:
    /// textures, sounds, clips, materials, style and skin (with the custom styles the scripts
    /// index), and empty arrays of them. Objects and other scripts are left as the builder set them.
    /// </summary>
    public static void Fill(Component c)
    {
        if (c.GetType().Assembly != typeof(GameController).Assembly)
        {
            return;
        }
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && f.GetValue(c) == null))
        {
            Type t = f.FieldType;
            if (t == typeof(GUISkin))
            {
                var skin = (GUISkin)Resources.Load(f.Name, t);
                skin.customStyles = Enumerable.Range(0, 10).Select(i => new GUIStyle { name = f.Name + "[" + i + "]" }).ToArray();
                f.SetValue(c, skin);
            }
            else if (t == typeof(GUIStyle))
            {
                f.SetValue(c, new GUIStyle { name = f.Name });
            }
            else if (t.IsArray && IsAsset(t.GetElementType()))
            {
                f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
            }
            else if (IsAsset(t))
            {
                f.SetValue(c, Resources.Load(f.Name, t));
            }
        }
    }

    static bool IsAsset(Type t)
    {
        return t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(AudioClip) || t == typeof(AnimationClip) || t == typeof(Material);
    }
}
