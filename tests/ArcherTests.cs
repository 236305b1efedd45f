using System.Linq;
using UnityEngine;
using Xunit;

public class ArcherTests
{
    static bool Playing(string obj, string clip)
    {
        return GameObject.Find(obj).GetComponent<Animation>().IsPlaying(clip);
    }

    static int Count(string line)
    {
        return Play.Log.Count(l => l == line);
    }

    static int Arrows()
    {
        return Object.FindObjectsOfType<EnemyProjectile>().Length;
    }

    /// <summary>Puts the player outside every zone for a frame, then at p.</summary>
    static void Enter(Vector3 p)
    {
        var root = GameObject.Find("Third Person Control").transform;
        root.position = new Vector3(0, 1, 0);
        Host.Frame();
        root.position = p;
        Host.Frame();
    }

    [Fact]
    public void TheJoystickWalksThenRunsStrafesTurnsRidesAndACrouchEndsInItsZone()
    {
        Play.Level(1);
        PlayerPrefs.SetString("MusicOn", "True");
        var root = GameObject.Find("Third Person Control").transform;
        var prc = root.GetComponent<PlayerRelativeControl>();
        var npc = Scenes.Obj("Npc", null, Vector3.zero, typeof(HorizontalMovementScript)).GetComponent<HorizontalMovementScript>();
        npc.rotateJoystick = prc.rotateJoystick;
        npc.cameraPivot = Scenes.Obj("NpcPivot", npc.gameObject, Vector3.zero).transform;

        // Stick up: a walk at 1 unit/s with footsteps, a run at 1.5 after 3 s.
        Program.Touch(140, 230, 3);
        Assert.InRange(root.position.z, 2.9f, 3.1f);
        Assert.True(Playing("ArcherPlayer", "playerwalkAnim"));
        Assert.InRange(Count("sound: walksoundclip"), 2, 4);
        Program.Touch(140, 230, 1);
        Assert.InRange(root.position.z, 4.4f, 4.6f);
        Assert.True(Playing("ArcherPlayer", "runPlayerWithBowForwAnim"));

        // Stick right: a strafe, the camera pivot drifting the other way; no footsteps with the music off.
        PlayerPrefs.SetString("MusicOn", "False");
        int steps = Count("sound: walksoundclip");
        Program.Touch(230, 140, 1);
        Assert.InRange(root.position.x, 0.9f, 1.1f);
        Assert.True(Playing("ArcherPlayer", "runPlayerWithBowRightAnim"));
        Assert.True(prc.cameraPivot.localPosition.x < -0.2f);
        Assert.Equal(steps, Count("sound: walksoundclip"));

        // The touchpad turns the player and a HorizontalMovementScript alike, 45 degrees/s at 0.9.
        Program.Touch(945, 350, 1);
        Assert.InRange(root.eulerAngles.y, 44, 46);
        Assert.InRange(npc.transform.eulerAngles.y, 44, 46);

        // A left crouch, strafed into the zone on the left, ends there and opens the right side.
        var zone = Scenes.Obj("Zone", null, root.position - root.right * 2.5f, typeof(BoxCollider), typeof(forTrigger));
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        var ft = zone.GetComponent<forTrigger>();
        ft.playerRControl = prc;
        ft.leftTrigger = Scenes.Obj("L", null, Vector3.zero);
        ft.rightTrigger = Scenes.Obj("R", null, Vector3.zero);
        ft.leftTrigger2 = Scenes.Obj("L2", null, Vector3.zero);
        ft.rightTrigger2 = Scenes.Obj("R2", null, Vector3.zero);
        ft.rightTrigger.SetActive(false);
        prc.RightArrow.SetActive(false);
        prc.LeftCrouch();
        Assert.False(prc.LeftArrow.activeSelf);
        Program.Touch(50, 140, 0.5f);
        Assert.True(PlayerRelativeControl.isCrouch);
        Program.Touch(50, 140, 1.5f);
        Assert.False(PlayerRelativeControl.isCrouch);
        Assert.True(prc.RightArrow.activeSelf && ft.rightTrigger.activeSelf);
        Assert.False(ft.leftTrigger.activeSelf);

        // Mounted, the archer rides on the horse's spine and the horse walks.
        var horse = Scenes.Obj("Horse", null, root.position);
        var spine = Scenes.Obj("Bip01 Spine1", Scenes.Obj("Bip01 Spine", Scenes.Obj("Bip01 Pelvis", Scenes.Obj("Bip01", horse, Vector3.zero), Vector3.zero), Vector3.zero), Vector3.zero);
        var saddle = Scenes.Obj("horseSaddle", horse, Vector3.zero, typeof(Animation));
        prc.horse = horse.transform;
        FireButton.enableHorse = true;
        Program.Touch(140, 230, 0.1f);
        FireButton.enableHorse = false;
        Assert.Equal(spine.transform, prc.archer.parent);
        Assert.True(saddle.GetComponent<Animation>().IsPlaying(prc.horsewalkAnim.name));

        // Out of health, the archer dies and 2 s later the game is told.
        Host.Frame();
        controller.MAX_HEALTH = 0;
        Host.Frame();
        Assert.True(Playing("ArcherPlayer", "die1"));
        Assert.False(GameController.onDeath);
        Host.Run(2.1f);
        Assert.True(GameController.onDeath);
        controller.MAX_HEALTH = 1000;
        GameController.onDeath = false;
    }

    [Fact]
    public void AtCheckpointTwoTheSwordsmanWalksUpToThePlayerAndHisThrustIsLethal()
    {
        Play.Level(2);
        // 6 s of slow-motion cutaway and the fly-over: the player lands as he comes from 45 ahead.
        Host.Run(29);
        Assert.True(GameObject.Find("EnemySwordsman").GetComponent<EnemyNormal10>().dist > 2);
        Assert.False(EnemyNormal10.isTrigger);
        // He waits 1-4 s at his start, walks 22 s, swings 2 s.
        Host.Run(13);
        Assert.True(EnemyNormal10.isTrigger);
        Assert.True(Playing("EnemySwordsman", "ARCH_thrust"));
        Assert.Equal(-1, controller.MAX_HEALTH);
        Host.Run(2.1f);
        Assert.True(GameController.levelFailed);
    }

    [Fact]
    public void AtCheckpointTwoAShotAtTheSwordsmanKillsHimBeforeHeReachesThePlayer()
    {
        Play.Level(2);
        var man = GameObject.Find("EnemySwordsman").GetComponent<EnemyNormal10>();
        // Near the player he walks into the crosshair; his sword, beside him, leaves the shot to his body.
        Host.Run(29);
        while (man.dist > 4)
        {
            Host.Frame();
        }
        Play.Release();
        Assert.True(Playing("EnemySwordsman", "ARCH_Dying"));
        Assert.Equal(7, controller.noOfDeath);
        Host.Run(10);
        Assert.False(EnemyNormal10.isTrigger);
        Assert.True(controller.MAX_HEALTH > 0);
    }

    [Fact]
    public void AtCheckpointThreeTheArchersTurnToThePlayerAndEachArrowThatHitsCosts50Health()
    {
        Play.Level(3);
        Host.Run(11.5f);
        var archer = GameObject.Find("EnemyArcher11");
        Assert.True(archer.GetComponent<ArcherEnemyAI>().enabled);
        Host.Run(4);
        // The player stands straight behind EnemyArcher11, at -z.
        Assert.InRange(archer.transform.eulerAngles.y, 175, 185);
        int hits = Count("arrowHit");
        Assert.True(hits > 0);
        Assert.Equal(1000 - 50 * hits, controller.MAX_HEALTH);
        Assert.True(Playing("ArcherPlayer", "hit1"));
    }

    [Fact]
    public void ArrowsShotAtTheCameraBreakEachInTurnAndOnlyThenCoverTheScreen()
    {
        // Two arrows fly at the camera along -x, 0.4 s apart; each stops within 1.85 of it and breaks.
        Play.Fresh();
        var cam = Scenes.Obj("Camera", null, Vector3.zero);
        var arrows = new[] { 4f, 8f }.Select(x => Scenes.Obj("Arrow", null, new Vector3(x, 0, x / 4 - 1.5f), typeof(MeshRenderer), typeof(Rigidbody), typeof(SphereCollider), typeof(Ep))).ToArray();
        foreach (var arrow in arrows)
        {
            arrow.GetComponent<Rigidbody>().useGravity = false;
            arrow.GetComponent<Ep>().camm = cam;
            Scenes.Fill(arrow.GetComponent<Ep>());
        }
        Host.Run(0.1f);
        Assert.DoesNotContain(Host.Gui, i => i.Texture == "isDrawTex");
        Host.Run(0.8f);
        Assert.All(arrows, a => Assert.True(a.GetComponent<Rigidbody>().useGravity));
        Assert.Contains(Host.Gui, i => i.Texture == "isDrawTex");
    }

    [Fact]
    public void EnteringTrigger1WakesEnemyArcher1aOncePerPlayUntilAReplayReArmsIt()
    {
        Play.Level(1);
        Host.Run(1);
        var ai = GameObject.Find("EnemyArcher1a").GetComponent<ArcherEnemyAI>();
        Assert.True(Trigger1Enemy1.isOneTrig);
        Enter(new Vector3(-4, 1, 4));
        Assert.True(ai.enabled);
        Assert.False(Trigger1Enemy1.isOneTrig);
        Host.Run(1.2f);
        Assert.Equal(1, Arrows());
        // 1.5 s after its shot it is handed to Translate1; its arrow is gone 4 s after it left.
        Host.Run(4);
        Assert.False(ai.enabled);
        Assert.True(ai.GetComponent<Translate1>().enabled);
        Assert.Equal(0, Arrows());
        Enter(new Vector3(-4, 1, 4));
        Host.Run(2);
        Assert.False(ai.enabled);
        Assert.Equal(0, Arrows());
        // TriggerEnemy2 starts EnemyArcher2b's patrol.
        Assert.False(GameObject.Find("EnemyArcher2b").GetComponent<PatrolBehaviornew>().enabled);
        Enter(new Vector3(-7, 1, 4));
        Assert.True(GameObject.Find("EnemyArcher2b").GetComponent<PatrolBehaviornew>().enabled);
        // Pause, restart: the flag is re-armed and the zone wakes it again.
        Play.Tap("guiSkin[0]");
        Play.Tap("guiSkin[1]");
        Host.Frame();
        Assert.True(Trigger1Enemy1.isOneTrig && TriggerEnemy2.isPatrolTrig2);
        Enter(new Vector3(-4, 1, 4));
        Assert.True(GameObject.Find("EnemyArcher1a").GetComponent<ArcherEnemyAI>().enabled);
        Assert.False(Trigger1Enemy1.isOneTrig);
        Host.Run(1.2f);
        Assert.Equal(1, Arrows());
    }

    /// <summary>A patroller at x between (x, 0, 4) and (x, 0, 0), waiting 3 s at each (2 s of it spent), with a shooting AI off.</summary>
    static PatrolBehaviornew Walker(string name, float x)
    {
        var a = Scenes.Obj(name, null, new Vector3(x, 0, 0), typeof(Animation), typeof(AudioSource), typeof(PatrolBehaviornew), typeof(ArcherEnemyAI));
        var p = a.GetComponent<PatrolBehaviornew>();
        p.patrolPoints = new[] { Scenes.Obj("P1", null, new Vector3(x, 0, 4)).transform, Scenes.Obj("P2", null, new Vector3(x, 0, 0)).transform };
        p.delayAtPatrolPointMin = p.delayAtPatrolPointMax = 3;
        p.patrolRunAnimation = (AnimationClip)Resources.Load("ARCH_Run", typeof(AnimationClip));
        var ai = a.GetComponent<ArcherEnemyAI>();
        ai.enabled = false;
        ai.model = a.transform;
        ai.arrows = new Transform[0];
        ai.arrowEnemyhand = Scenes.Obj("Hand", a, Vector3.zero, typeof(MeshRenderer));
        ai.arrowEnemy = Scenes.Obj("Spawn", a, Vector3.zero);
        ai.arrowEnemyPrefab = Scenes.Obj("ArrowEnemy", null, Vector3.zero);
        Host.MakePrefab(ai.arrowEnemyPrefab);
        Scenes.Fill(p);
        Scenes.Fill(ai);
        return p;
    }

    [Fact]
    public void APatrolWalksWaitsAndTurnsBackWhileListedArchersSwitchToShootingOneAfterAnother()
    {
        Host.Reset();
        Play.Log.Clear();
        Host.Output = Play.Log.Add;
        Scenes.Obj("Player", null, new Vector3(0, 0, -10));
        var walker = Walker("EnemyArcher7g", 0);
        var first = Walker("EnemyArcher6f", 10);
        var second = Walker("EnemyArcher20", 20);
        Host.Run(1);
        Assert.InRange(walker.transform.position.z, 1.9f, 2.1f);
        Assert.True(walker.GetComponent<Animation>().IsPlaying("ARCH_Run"));
        // At 1.75 s it reaches P1 (within 0.5) and waits there until under 1 s of the 3 s is left.
        Host.Run(2.6f);
        Assert.InRange(walker.transform.position.z, 3.5f, 3.6f);
        Host.Run(0.5f);
        Assert.True(walker.transform.position.z < 3.3f);
        // Only EnemyArcher6f (listed) claims the shared switch first: 4 s after the start it shoots.
        Assert.True(walker.enabled && second.enabled && !second.GetComponent<ArcherEnemyAI>().enabled);
        Assert.False(first.enabled);
        Assert.True(first.GetComponent<ArcherEnemyAI>().enabled);
        // 1.5 s after its shot it patrols again, and EnemyArcher20 switches 4 s after the first.
        Host.Run(2.9f);
        Assert.True(first.enabled && !first.GetComponent<ArcherEnemyAI>().enabled && second.enabled);
        Host.Run(1.25f);
        Assert.False(second.enabled);
        Assert.True(second.GetComponent<ArcherEnemyAI>().enabled && walker.enabled);
    }

    [Fact]
    public void AnArcherWithinThreeUnitsOfTheFireIsRemovedAndCountedTenSecondsLaterUnlessDying()
    {
        Host.Reset();
        controller.noOfDeath = 24;
        Scenes.Obj("Fire", null, Vector3.zero, typeof(getFire));
        var far = Scenes.Obj("EnemyArcher22", null, new Vector3(5, 0, 0), typeof(Animation));
        var near = Scenes.Obj("EnemyArcher23", null, new Vector3(2, 0, 0), typeof(Animation));
        var dying = Scenes.Obj("EnemyArcher24", null, new Vector3(0, 0, 2.5f), typeof(Animation));
        Host.Run(9.9f);
        Assert.True(near.activeSelf);
        Host.Run(0.2f);
        Assert.False(near.activeSelf);
        Assert.Equal(25, controller.noOfDeath);
        dying.GetComponent<Animation>()["ARCH_Dying"].wrapMode = WrapMode.ClampForever;
        dying.GetComponent<Animation>().Play("ARCH_Dying");
        Host.Run(10.2f);
        Assert.True(far.activeSelf && dying.activeSelf);
        Assert.Equal(25, controller.noOfDeath);
        controller.noOfDeath = 0;
    }
}
