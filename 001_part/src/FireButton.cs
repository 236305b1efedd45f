/*
 * Runs the player's bow shot on the archer's "shoot" animation state. A fire input sets ShootAnim:
 * the T key in the Windows editor, or a touch inside rectFire on other platforms. While ShootAnim
 * is set, Update calls AttackWithBowNoHorse every frame, which crossfades to tempStandingAnim,
 * moves the current arrow from the quiver to the right hand, and freezes the clip once it passes
 * 0.7. A second fire input sets general, so the next pass resumes the clip, costs one Playerhealth
 * and schedules generalfalse to re-arm input. Most of this runs through public static flags that
 * Invoke callbacks and other scripts also read and write.
 */
using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.GUITexture))]
public partial class FireButton : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set by the Y key in Update and consumed the same frame, so ReverseAnimation runs once per
    /// press-frame.
    /// </summary>
    [NonSerialized]
    public static bool controller1;

    private float SW;

    private float SH;

    [NonSerialized]
    public static bool isVelocity;

    [NonSerialized]
    public static UnityEngine.Vector3 velocity1;

    /// <summary>
    /// Guards the levelcomplete scheduling in Update. Only Start sets it true, so levelcomplete is
    /// scheduled at most once after each Start.
    /// </summary>
    [NonSerialized]
    public static bool isInvoke;

    [NonSerialized]
    public static bool isSpeedOne;

    [NonSerialized]
    public static bool Stagbool;
    public UnityEngine.GameObject bloodEffectStag;

    [NonSerialized]
    public static bool stagExcited;

    /// <summary>
    /// Mirrors the speed last given to the "shoot" state: 1 when playing forward, 0 when frozen, -1
    /// when reversed.
    /// </summary>
    [NonSerialized]
    public static int SS4Cam;

    [NonSerialized]
    public static int statespeed;

    /// <summary>
    /// While true, Update watches for tempStandingAnim's normalized time to read exactly 0 and then
    /// restarts "shoot" at speed 1. It clears itself after doing so, and ReverseAnimation's path
    /// sets it again.
    /// </summary>
    [NonSerialized]
    public static bool control;

    [NonSerialized]
    public static bool setHealthbar;

    [NonSerialized]
    private static UnityEngine.GameObject CGO;

    [NonSerialized]
    private static UnityEngine.GameObject PGO;
    private UnityEngine.GameObject ac;
    public projectile projectileScript;

    [NonSerialized]
    public static UnityEngine.Transform transformArrow;

    [NonSerialized]
    public static UnityEngine.Transform transformBlood;

    [NonSerialized]
    public static UnityEngine.Transform bloodeffect;
    private int touchCount;

    [NonSerialized]
    public static int Playerhealth;

    [NonSerialized]
    public static int staghealth1;

    [NonSerialized]
    public static int staghealth2;

    [NonSerialized]
    public static int staghealth3;

    [NonSerialized]
    public static int staghealth4;

    [NonSerialized]
    public static int staghealth5;

    /// <summary>
    /// Ensures the "compshowads" preference is written only once per instance, however often
    /// levelcomplete fires.
    /// </summary>
    public bool oonce;
    public UnityEngine.Transform parentTransform;
    public UnityEngine.Texture2D FireTexture;
    public UnityEngine.Texture2D JumpTexture;
    public UnityEngine.Texture2D WeaponChangeTexture;
    public UnityEngine.Texture2D FireNot;

    /// <summary>
    /// Set only when PausePlayAnimation freezes the shot. The touch fire path requires it, so
    /// touches can only resume a frozen shot, not start one, unless it is set elsewhere.
    /// </summary>
    [NonSerialized]
    public static bool isZero;

    /// <summary>
    /// Touch-area rectangle for the fire button, in screen pixels; built in Start.
    /// </summary>
    private UnityEngine.Rect rectFire;
    public UnityEngine.AnimationClip shootFrontPlayerAnim;
    public UnityEngine.AnimationClip attackPlayerWithoutWeaponAnim1;
    public UnityEngine.AnimationClip attackPlayerWithoutWeaponAnim2;
    public UnityEngine.AnimationClip attackPlayerWithSwordAnim1;
    public UnityEngine.AnimationClip attackPlayerWithSwordAnim2;
    public UnityEngine.AnimationClip attackPlayerWithBowAnim;
    public UnityEngine.AnimationClip HorseAttackWithBowAnim;
    public UnityEngine.AnimationClip PlayerAttackWithBowAnim;
    public UnityEngine.Animation animcheck;
    public UnityEngine.AnimationClip tempStandingAnim;
    public UnityEngine.AnimationClip tempStandingAnim1;
    public UnityEngine.AnimationClip tempStandingAnim2;
    public UnityEngine.AnimationClip tempHorseAttackAnim;
    public UnityEngine.GameObject ArrowInstantiate;
    public UnityEngine.GameObject Arroww;
    public UnityEngine.GameObject Actioncam;
    public UnityEngine.GameObject prefebBlood;
    public UnityEngine.GameObject prefebSmoke;
    public UnityEngine.GameObject prefebDirt;
    public UnityEngine.AudioClip FireSound;
    public UnityEngine.AudioClip arrowRelease;
    public UnityEngine.AudioClip DeerSound;
    public UnityEngine.AudioClip ArcherDeathSound;
    public UnityEngine.AudioClip DeerDeathSound;
    public UnityEngine.AudioClip[] objectSound;
    public UnityEngine.AudioClip HorseSound;
    public UnityEngine.AudioClip DogSound;
    public UnityEngine.AudioClip rabbitDeath;
    public UnityEngine.AudioClip boardeathsound;
    public UnityEngine.AudioClip wolfdeathsound;
    public UnityEngine.AudioClip Elephantdeathsound;
    public UnityEngine.AudioClip beardeathsound;
    public UnityEngine.AudioClip liondeathsound;
    public UnityEngine.AudioClip wolfdeath;
    /// <summary>
    /// Reference resolution for the GUI scaling at the end of OnGUI. The constructor sets it to
    /// 1280x800.
    /// </summary>
    public float native_width;
    public float native_height;
    public UnityEngine.GameObject muzzelFlash;

    [NonSerialized]
    public static float MAX_HEALTH = 1000f;

    [NonSerialized]
    public static bool istexFire = true;

    [NonSerialized]
    public static bool fireTexChange = true;

    /// <summary>
    /// Edge latch so PausePlay runs only once per phase in AttackWithBowNoHorse. It is true while
    /// waiting to freeze and false while waiting to resume.
    /// </summary>
    [NonSerialized]
    public static bool check = true;

    /// <summary>
    /// Target read by deActive. Nothing in this class writes it.
    /// </summary>
    [NonSerialized]
    public static UnityEngine.RaycastHit hit;

    /// <summary>
    /// Result of the centre-of-view raycast made each Update. getHitSetting and flyDeactive act on
    /// its collider.
    /// </summary>
    [NonSerialized]
    public static UnityEngine.RaycastHit hit1;

    [NonSerialized]
    public static UnityEngine.RaycastHit hit2;
    public UnityEngine.Animation idle_Anim;
    public UnityEngine.Animation playerA;
    public UnityEngine.GameObject horseOfPlayer;

    [NonSerialized]
    public static bool isHitOne;

    /// <summary>
    /// Set by the second fire input. It tells AttackWithBowNoHorse and PausePlay to resume the
    /// frozen shot instead of freezing it, and generalfalse clears it.
    /// </summary>
    [NonSerialized]
    public static bool general;

    /// <summary>
    /// Input re-arm flag. OnGUI can run several times per frame, so each fire input clears it after
    /// toggling. Only PausePlayAnimation and generalfalse set it again, which makes one press count
    /// once per shot phase.
    /// </summary>
    [NonSerialized]
    public static bool invers;
    public bool isgeneral;

    [NonSerialized]
    public static bool swordSelected;

    [NonSerialized]
    public static bool bowSelected;

    [NonSerialized]
    public static bool enableHorse;

    [NonSerialized]
    public static bool getOn;

    [NonSerialized]
    public static bool playIdleNow;
    public int integ;
    public int forRandomAttack;
    public int forWeapon;

    [NonSerialized]
    public static bool fireSelected;
    public bool startFireSound;

    [NonSerialized]
    public static bool noWeaponSelected = true;
    public int enemyPower;

    [NonSerialized]
    public static bool getOff = true;
    public UnityEngine.Transform archer;
    public UnityEngine.Transform sword;
    public UnityEngine.Transform bow;
    public UnityEngine.Transform quiver;
    public UnityEngine.GameObject[] arrows;

    [NonSerialized]
    public static bool isOne = true;
    public UnityScript.Lang.Array Firedarrows;

    [NonSerialized]
    public static bool isShooting = true;
    public int n;
    public UnityEngine.Transform horse;
    public UnityEngine.Transform rightHand;
    /// <summary>
    /// Index into arrows of the arrow being handled. lastArrow resets it to 0.
    /// </summary>
    private int currentArrow;
    /// <summary>
    /// Per-arrow local pose inside the quiver, cached once in Start. Every "return to quiver" step
    /// restores an arrow from these arrays.
    /// </summary>
    private UnityEngine.Vector3[] arrowsQuiverPosition;
    private UnityEngine.Vector3[] arrowsQuiverRotation;
    /// <summary>
    /// Quiver pose of the current arrow, copied during the grab. OnGUI uses it to put the arrow
    /// back when a new shot cycle starts early.
    /// </summary>
    public UnityEngine.Vector3 tempArrowPos;
    public UnityEngine.Vector3 tempArrowRot;
    private bool arrowGrabbed;
    private bool arrowGrabbed_Horse;

    [NonSerialized]
    public static bool jump;
    public stickTo stickToScript;
    private UnityEngine.Rect rectJump;
    private bool istexJump;
    private UnityEngine.Rect rectWeapon;
    private bool istexWeaponChange;
    public bool weaponChangeAllowed;
    public bool fireAllowed;

    [NonSerialized]
    public static bool fireClicked;
    public ZoomCamera zoomScript;
    public projectile script;
    public UnityEngine.GameObject MainCamera;
    public UnityEngine.GameObject touchpad;
    public UnityEngine.GameObject joystick;
    public bool isEnemyCameraActive;
    public UnityEngine.GameObject arrowPrefab;
    public UnityEngine.Ray ray1;
    public UnityEngine.Ray ray2;
    public UnityEngine.Vector3 p1;
    public UnityEngine.Vector3 p2;
    public UnityEngine.Vector3 player1;

    /// <summary>
    /// Master fire flag. OnGUI's first fire input sets it, Update drives AttackWithBowNoHorse every
    /// frame while it is true, and generalfalse clears it.
    /// </summary>
    [NonSerialized]
    public static bool ShootAnim;

    /// <summary>
    /// Field defaults. Screen size is read here, before any Start; forWeapon is overwritten with 3
    /// in Start.
    /// </summary>
    public FireButton()
    {
        this.oonce = true;
        this.SW = UnityEngine.Screen.width;
        this.SH = UnityEngine.Screen.height;
        this.native_width = 1280f;
        this.native_height = 800f;
        this.forRandomAttack = 1;
        this.forWeapon = 1;
        this.enemyPower = 10;
        this.istexJump = true;
        this.istexWeaponChange = true;
        this.weaponChangeAllowed = true;
        this.fireAllowed = true;
    }

    /// <summary>
    /// Resets all static shot state, because static fields keep their values across scene loads. It
    /// also lays out the touch rectangles, assigns animation layers and caches the quiver poses.
    /// </summary>
    public virtual void Start()
    {
        FireButton.isVelocity = true;
        FireButton.isSpeedOne = false;
        this.n = 0;
        FireButton.isInvoke = true;
        FireButton.stagExcited = false;
        FireButton.Stagbool = false;
        FireButton.setHealthbar = true;
        FireButton.isHitOne = false;
        // Each staghealth counter starts at 2 and Playerhealth at 12. PausePlayAnimatio takes one
        // from Playerhealth per released shot.
        FireButton.staghealth1 = 2;
        FireButton.staghealth2 = 2;
        FireButton.staghealth3 = 2;
        FireButton.staghealth4 = 2;
        FireButton.staghealth5 = 2;
        FireButton.Playerhealth = 12;
        FireButton.controller1 = false;
        FireButton.control = true;
        FireButton.ShootAnim = false;
        FireButton.check = true;
        FireButton.statespeed = 1;
        this.currentArrow = 0;
        FireButton.fireTexChange = true;
        FireButton.fireClicked = false;
        this.forWeapon = 3;
        FireButton.general = false;
        FireButton.invers = true;
        // The no-weapon defaults here are replaced at the end of Start, which leaves the bow
        // selected.
        FireButton.noWeaponSelected = true;
        FireButton.swordSelected = false;
        FireButton.bowSelected = false;
        FireButton.enableHorse = false;
        FireButton.jump = false;
        FireButton.playIdleNow = true;
        this.startFireSound = true;
        // Width and height both derive from Screen.width, so the area stays square. At 1280x800
        // this gives x 1024, y 24 and a 192-pixel side. Touch positions count from the
        // bottom-left, so the area sits near the lower-right corner.
        this.rectFire = new UnityEngine.Rect(UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.03f, UnityEngine.Screen.width * 0.15f, UnityEngine.Screen.width * 0.15f);
        this.rectJump = new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        this.rectWeapon = new UnityEngine.Rect(UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.65f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.width * 0.1f);
        // pixelInset is a Rect struct, so each field has to be changed on a copy and written back.
        // Assigning to the returned value directly would not change the component.
        UnityEngine.Rect inset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        inset.x = UnityEngine.Screen.width * 0.8f;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = inset;
        inset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        inset.y = UnityEngine.Screen.height * 0.1f;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = inset;
        inset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        inset.width = UnityEngine.Screen.width * 0.1f;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = inset;
        inset = this.GetComponent<UnityEngine.GUITexture>().pixelInset;
        inset.height = UnityEngine.Screen.width * 0.1f;
        this.GetComponent<UnityEngine.GUITexture>().pixelInset = inset;
        // Legacy Animation blends higher layers over lower ones. These assignments decide which
        // attack clips override others when several play at once on ArcherPlayer.
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithoutWeaponAnim1.name].layer = 27;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithoutWeaponAnim2.name].layer = 28;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithSwordAnim1.name].layer = 29;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithSwordAnim2.name].layer = 30;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithBowAnim.name].layer = 31;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.PlayerAttackWithBowAnim.name].layer = 59;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].layer = 80;
        UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempHorseAttackAnim.name].layer = 81;
        // The arrays are sized from arrows, so arrows must be assigned with non-null entries
        // before Start, or the loop throws.
        this.arrowsQuiverPosition = new UnityEngine.Vector3[this.arrows.Length];
        this.arrowsQuiverRotation = new UnityEngine.Vector3[this.arrows.Length];
        for (int i = 0; i < this.arrows.Length; i = i + 1)
        {
            this.arrowsQuiverPosition[i] = this.arrows[i].transform.localPosition;
            this.arrowsQuiverRotation[i] = this.arrows[i].transform.localRotation.eulerAngles;
        }
        // The bow string hand's stickTo script is found as a sibling of the bow.
        // AttackWithBowNoHorse and ReverseAnimation toggle its disabled flag.
        this.stickToScript = (stickTo)this.bow.parent.Find("bowStringHand").GetComponent("stickTo");
        FireButton.noWeaponSelected = false;
        FireButton.swordSelected = false;
        FireButton.bowSelected = true;
    }

    public virtual void Update()
    {
        this.checkHit();
        // In sniper mode the camera's local position is pinned every frame. zoomin lifts this for
        // 2.5 seconds by clearing isSnipper.
        if (GameController.isSnipper)
        {
            UnityEngine.Vector3 cameraPosition = this.MainCamera.transform.localPosition;
            cameraPosition.x = 0.2780986f;
            this.MainCamera.transform.localPosition = cameraPosition;
            cameraPosition = this.MainCamera.transform.localPosition;
            cameraPosition.y = 0.42f;
            this.MainCamera.transform.localPosition = cameraPosition;
            cameraPosition = this.MainCamera.transform.localPosition;
            cameraPosition.z = -0.01f;
            this.MainCamera.transform.localPosition = cameraPosition;
        }
        if (FireButton.control)
        {
            // Exact equality means the restart happens only on a frame where tempStandingAnim's
            // time is reported as 0. After ReverseAnimation, for example, that is when the
            // reversed clip reaches its start.
            if (UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime == 0f)
            {
                FireButton.ShootAnim = false;
                // Iterates the states on animcheck and changes only the one named "shoot". Items
                // that are not already AnimationState are converted before the cast.
                System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.animcheck);
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    if (!(current is UnityEngine.AnimationState))
                    {
                        current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
                    }
                    UnityEngine.AnimationState animationState = (UnityEngine.AnimationState)current;
                    if (animationState.name != "shoot")
                    {
                        continue;
                    }
                    animationState.speed = 1f;
                    // Writes the modified state back through the enumerator helper before moving
                    // on.
                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator, animationState);
                    FireButton.SS4Cam = 1;
                    FireButton.control = false;
                }
            }
        }
        // The arrow-hit rule waits 2 seconds and the death-count rule waits 4 seconds. Whichever
        // matches first clears isInvoke and blocks the other.
        if (GameController.arrowHitted == 8 && FireButton.isInvoke)
        {
            this.Invoke("levelcomplete", 2f);
            FireButton.isInvoke = false;
        }
        // The death-count branch clears isInvoke even when it schedules nothing, so it also stops
        // the arrow-hit rule from firing later.
        if (controller.noOfDeath == 5 || controller.noOfDeath == 11 || controller.noOfDeath == 17 || controller.noOfDeath == 24 || controller.noOfDeath == 30)
        {
            if (FireButton.isInvoke)
            {
                this.Invoke("levelcomplete", 4f);
            }
            FireButton.isInvoke = false;
        }
        // Setting controller1 here and consuming it just below means holding Y calls
        // ReverseAnimation every frame the key is down.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Y))
        {
            FireButton.statespeed = -1;
            FireButton.controller1 = true;
        }
        if (FireButton.controller1)
        {
            FireButton.check = true;
            FireButton.control = true;
            this.ReverseAnimation(this.animcheck);
            FireButton.controller1 = false;
        }
        // The debug lines draw hit1 from the previous frame, because the raycast that refreshes
        // hit1 comes after them.
        this.player1 = UnityEngine.GameObject.Find("RayPoint").transform.position;
        // The ray goes through the exact centre of the main camera's view, where the crosshair
        // sits, whatever the screen size.
        this.ray1 = UnityEngine.Camera.main.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0f));
        UnityEngine.Vector3 direction = FireButton.hit1.point - this.player1;
        UnityEngine.Vector3 reflection = UnityEngine.Vector3.Reflect(direction, FireButton.hit1.normal);
        UnityEngine.Debug.DrawLine(this.player1, FireButton.hit1.point, UnityEngine.Color.green);
        UnityEngine.Debug.DrawRay(FireButton.hit1.point, reflection, UnityEngine.Color.red);
        UnityEngine.Physics.Raycast(this.ray1, out FireButton.hit1);
        // Keeps the shot sequence advancing every frame until generalfalse clears ShootAnim.
        if (FireButton.ShootAnim)
        {
            this.AttackWithBowNoHorse();
        }
    }

    public virtual void OnGUI()
    {
        // The first press starts a shot and the press after the freeze sets general to resume it.
        // Clearing invers stops OnGUI, which may run several times a frame, from toggling twice.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.T) && FireButton.invers)
        {
            FireButton.fireTexChange = !FireButton.fireTexChange;
            if (!FireButton.ShootAnim)
            {
                FireButton.ShootAnim = true;
            }
            else
            {
                FireButton.general = true;
            }
            FireButton.invers = false;
        }
        UnityEngine.RuntimePlatform platform = UnityEngine.Application.platform;
        if (platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            // In the editor, AttackWithBowNoHorse may run from both Update and here in the same
            // frame. Its time thresholds and the check latch keep the extra call from pausing
            // twice.
            if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftControl) || FireButton.ShootAnim)
            {
                if (!FireButton.enableHorse)
                {
                    if (FireButton.bowSelected)
                    {
                        this.AttackWithBowNoHorse();
                    }
                    else
                    {
                        // Random.Range with ints excludes the upper bound, so forRandomAttack
                        // becomes 0 or 1.
                        this.forRandomAttack = UnityEngine.Random.Range(0, 2);
                        this.stickToScript.disabled = false;
                        FireButton.fireClicked = false;
                        this.muzzelFlash.SetActiveRecursively(false);
                    }
                }
            }
            // Undoes a grab when "shoot" is playing but tempStandingAnim has gone back below 0.15
            // while the arrow is still in the hand. This puts the arrow back at its saved quiver
            // pose.
            if (this.arrows[this.currentArrow].transform.parent.name == "Bip01 R Hand" && UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("shoot") && !(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime >= 0.15f))
            {
                this.arrows[this.currentArrow].transform.parent = this.quiver;
                this.arrows[this.currentArrow].transform.localPosition = this.tempArrowPos;
                UnityEngine.Quaternion arrowRotation = this.arrows[this.currentArrow].transform.localRotation;
                arrowRotation.eulerAngles = this.tempArrowRot;
                this.arrows[this.currentArrow].transform.localRotation = arrowRotation;
            }
        }
        else
        {
            // Every active touch is tested, so two touches inside rectFire in one pass toggle
            // fireTexChange twice. The first one clears invers, though, so only one of them
            // changes the shot state.
            for (int i = 0; i < UnityEngine.Input.touchCount; i++)
            {
                if (this.rectFire.Contains(UnityEngine.Input.GetTouch(i).position) && UnityEngine.Input.touchCount > 0 && FireButton.isZero && FireButton.invers)
                {
                    FireButton.fireTexChange = !FireButton.fireTexChange;
                    if (!FireButton.ShootAnim)
                    {
                        FireButton.ShootAnim = true;
                    }
                    else
                    {
                        FireButton.general = true;
                    }
                    FireButton.invers = false;
                }
            }
            // istexFire is cleared elsewhere and set again by FireAllowedTrue. Clearing
            // fireAllowed stops more timers from being scheduled until that callback runs: 2.4
            // seconds with the bow, 0.7 seconds otherwise.
            if (!FireButton.istexFire)
            {
                FireButton.fireClicked = true;
                FireButton.fireSelected = true;
                if (this.fireAllowed)
                {
                    this.fireAllowed = false;
                    if (FireButton.bowSelected)
                    {
                        this.Invoke("FireAllowedTrue", 2.4f);
                    }
                    else
                    {
                        this.Invoke("FireAllowedTrue", 0.7f);
                    }
                }
            }
            else
            {
                // With fire not held, the per-frame fire flags are cleared and a random attack
                // variant, 0 or 1, is picked for the next press.
                this.forRandomAttack = UnityEngine.Random.Range(0, 2);
                FireButton.fireSelected = false;
                FireButton.fireClicked = false;
                FireButton.isShooting = false;
                if (this.arrows[this.currentArrow].transform.parent.name == "Bip01 R Hand" && UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("shoot") && !(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime >= 0.15f))
                {
                    this.arrows[this.currentArrow].transform.parent = this.quiver;
                    this.arrows[this.currentArrow].transform.localPosition = this.tempArrowPos;
                    UnityEngine.Quaternion arrowRotation = this.arrows[this.currentArrow].transform.localRotation;
                    arrowRotation.eulerAngles = this.tempArrowRot;
                    this.arrows[this.currentArrow].transform.localRotation = arrowRotation;
                }
            }
        }
        // Scales GUI drawing from the 1280x800 reference to the real screen. At 1920x1200, for
        // example, both factors are 1.5.
        float scaleX = UnityEngine.Screen.width / this.native_width;
        float scaleY = UnityEngine.Screen.height / this.native_height;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0f, 0f, 0f), 
            UnityEngine.Quaternion.identity, new UnityEngine.Vector3(scaleX, scaleY, 1f));
    }

    /// <summary>
    /// Invoke target that ends a weapon-change cooldown.
    /// </summary>
    public virtual void WeaponChangeAllowedTrue()
    {
        this.weaponChangeAllowed = true;
    }

    /// <summary>
    /// Invoke target scheduled by OnGUI. It ends the fire cooldown and resets istexFire to its
    /// released state.
    /// </summary>
    public virtual void FireAllowedTrue()
    {
        this.fireAllowed = true;
        FireButton.istexFire = true;
    }

    /// <summary>
    /// Switches the creature under hit1 from patrolling to chasing, at most once per isHitOne
    /// setting. The collider's object must carry PatrolBehaviornew, wolfAI and PatrolToplayer, or
    /// the first missing one causes a null reference.
    /// </summary>
    public virtual void getHitSetting()
    {
        if (FireButton.isHitOne)
        {
            PatrolBehaviornew patrolBehaviornew = (PatrolBehaviornew)FireButton.hit1.collider.gameObject.GetComponent(typeof(PatrolBehaviornew));
            patrolBehaviornew.enabled = false;
            wolfAI wolfAI = (wolfAI)FireButton.hit1.collider.gameObject.GetComponent(typeof(wolfAI));
            wolfAI.enabled = true;
            FireButton.isHitOne = false;
            PatrolToplayer patrolToplayer = (PatrolToplayer)FireButton.hit1.collider.gameObject.GetComponent(typeof(PatrolToplayer));
            patrolToplayer.enabled = true;
        }
    }

    public virtual void levelcomplete()
    {
        // Stores the highest checkpoint reached. GetInt returns 0 for a missing key, so the first
        // completion writes at checkpoint 0 or above. With 3 stored, checkpoint 3 rewrites 3 and
        // checkpoint 4 writes 4.
        if (GuiManager.checkPoint > UnityEngine.PlayerPrefs.GetInt("Mode1levels") - 1)
        {
            UnityEngine.MonoBehaviour.print("mode 1 completed");
            UnityEngine.PlayerPrefs.SetInt("Mode1levels", GuiManager.checkPoint);
        }
        if (this.oonce)
        {
            UnityEngine.PlayerPrefs.SetInt("compshowads", 1);
            this.oonce = false;
        }
        // Raises the mission-complete flag on GameController; this method does nothing else to
        // change the scene.
        GameController.missionComplete = true;
    }

    public virtual void deActive()
    {
        // Hides whatever hit's collider belongs to, except the object named "MEP_F_Isle_top". hit
        // must hold a collider, or this throws.
        if (FireButton.hit.collider.gameObject.name != "MEP_F_Isle_top")
        {
            FireButton.hit.collider.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Invoke target that clears Stagbool.
    /// </summary>
    public virtual void StagboolFunc()
    {
        FireButton.Stagbool = false;
    }

    /// <summary>
    /// Invoke target that ends the excited state, which maincamera starts for 10 seconds.
    /// </summary>
    public virtual void stablefunc()
    {
        FireButton.stagExcited = false;
    }

    /// <summary>
    /// Switches back to the main camera view and shows the GUI without crossbars. It also sets
    /// stagExcited, which clears itself 10 seconds later.
    /// </summary>
    public virtual void maincamera()
    {
        GameController.isGUI = true;
        GameController.iscrossbars = false;
        this.MainCamera.SetActive(true);
        FireButton.stagExcited = true;
        this.Invoke("stablefunc", 10f);
    }

    /// <summary>
    /// Invoke target that allows the fire sound to start again.
    /// </summary>
    public virtual void StartSoundAgain()
    {
        this.startFireSound = true;
    }

    /// <summary>
    /// Invoke targets that clear the jump and mount flags.
    /// </summary>
    public virtual void jumpFalse()
    {
        FireButton.jump = false;
    }

    public virtual void getOnFalse()
    {
        FireButton.getOn = false;
    }

    public virtual void getOffFalse()
    {
        FireButton.getOff = false;
    }

    /// <summary>
    /// Snaps ArcherPlayer back to its parent's origin with zero rotation, undoing any drift from
    /// the animation.
    /// </summary>
    public virtual void playIdleNowTrue()
    {
        FireButton.playIdleNow = true;
        UnityEngine.GameObject.Find("ArcherPlayer").transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
        UnityEngine.GameObject.Find("ArcherPlayer").transform.localEulerAngles = new UnityEngine.Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Invoke target that re-enables the zoom camera script.
    /// </summary>
    public virtual void ZoomCameraTrue()
    {
        this.zoomScript.enabled = true;
    }

    /// <summary>
    /// Advances one frame of the bow shot, driven by tempStandingAnim's normalized time t. Past
    /// 0.12 the arrow blends from quiver to hand, and between 0.4375 and the bow clip's 0.74 the
    /// string follows the hand. Past 0.7 the clip freezes until general is set, then resumes and
    /// the arrow returns to the quiver.
    /// </summary>
    public virtual void AttackWithBowNoHorse()
    {
        // isSpeedOne is set elsewhere. It forces the shot back to the waiting-to-freeze phase at
        // normal speed.
        if (FireButton.isSpeedOne)
        {
            FireButton.general = false;
            FireButton.check = true;
            UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].speed = 1f;
            FireButton.isSpeedOne = false;
        }
        // The crossfade starts only when none of the five listed clips is playing. StopAll means
        // it also stops every other clip on ArcherPlayer.
        if (!UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("shoot") && !UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("die1") && !UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("hit1") && !UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("strafeLBow") && !UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().IsPlaying("strafeRBow"))
        {
            UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>().CrossFade(this.tempStandingAnim.name, 0.2f, UnityEngine.PlayMode.StopAll);
        }
        FireButton.isShooting = true;
        if (FireButton.isShooting)
        {
            // The weight reaches 1 only after the 0.2-second crossfade finishes. Until then the
            // else branch keeps the arrow in the quiver and the string hand detached.
            if (UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].weight == 1f)
            {
                // Past t = 1 the clip is rewound to 0, so a shot that was never frozen starts
                // over.
                if (!(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime <= 1))
                {
                    UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime = 0f;
                }
                // stickTo is enabled only while t is above 0.4375 and attackPlayerWithBowAnim is
                // still below 0.74; outside that window it is disabled.
                if (!(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime <= 0.4375f) && !(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.attackPlayerWithBowAnim.name].normalizedTime >= 0.74f))
                {
                    this.stickToScript.disabled = false;
                }
                else
                {
                    this.stickToScript.disabled = true;
                }
                UnityEngine.Vector3 position = new UnityEngine.Vector3(0f, 0f, 0f);
                UnityEngine.Vector3 handPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                UnityEngine.Quaternion rotation = new UnityEngine.Quaternion(0f, 0f, 0f, 0f);
                UnityEngine.Quaternion handRotation = new UnityEngine.Quaternion(0f, 0f, 0f, 0f);
                float grabStart = 0.12f;
                // Each frame, the arrow is parented to the quiver to sample its world pose there,
                // then to the hand at a fixed offset to sample that pose. Its world pose is then
                // set between the two, so the grab follows both bones as they move.
                if (!(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime <= grabStart))
                {
                    this.arrows[this.currentArrow].transform.parent = this.quiver;
                    this.arrows[this.currentArrow].transform.localPosition = this.arrowsQuiverPosition[this.currentArrow];
                    UnityEngine.Quaternion arrowRotation = this.arrows[this.currentArrow].transform.localRotation;
                    arrowRotation.eulerAngles = this.arrowsQuiverRotation[this.currentArrow];
                    this.arrows[this.currentArrow].transform.localRotation = arrowRotation;
                    this.tempArrowPos = this.arrowsQuiverPosition[this.currentArrow];
                    this.tempArrowRot = this.arrowsQuiverRotation[this.currentArrow];
                    position = this.arrows[this.currentArrow].transform.position;
                    rotation = this.arrows[this.currentArrow].transform.rotation;
                    this.arrows[this.currentArrow].transform.parent = this.rightHand;
                    this.arrows[this.currentArrow].transform.localPosition = new UnityEngine.Vector3(-0.19f, 0.04f, 0.05f);
                    arrowRotation = this.arrows[this.currentArrow].transform.localRotation;
                    arrowRotation.eulerAngles = new UnityEngine.Vector3(0f, 4.8f, 269.3f);
                    this.arrows[this.currentArrow].transform.localRotation = arrowRotation;
                    handPosition = this.arrows[this.currentArrow].transform.position;
                    handRotation = this.arrows[this.currentArrow].transform.rotation;
                    // The position blend reaches 1 at t = 0.22. For example, t = 0.17 gives (0.17
                    // - 0.12) * 10 = 0.5.
                    float positionBlend = UnityEngine.Mathf.Min(
                        (UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime - grabStart) * 10f
                        , 1f);
                    // Rotation starts at t = 0.21 and finishes near 0.377. Values below 0 are
                    // clamped by Slerp, and t = 0.3 gives 0.54.
                    float rotationBlend = 
                        UnityEngine.Mathf.Min( 
                            (UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime - grabStart - 0.09f) * 6f, 
                            1f);
                    this.arrows[this.currentArrow].transform.position = UnityEngine.Vector3.Lerp(position, handPosition, positionBlend);
                    this.arrows[this.currentArrow].transform.rotation = UnityEngine.Quaternion.Slerp(rotation, handRotation, rotationBlend);
                    // arrowGrabbed is set only during the early part of the grab, t below 0.2.
                    if (!(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime >= 0.2f))
                    {
                        this.arrowGrabbed = true;
                    }
                    if (!(UnityEngine.GameObject.Find("ArcherPlayer").GetComponent<UnityEngine.Animation>()[this.tempStandingAnim.name].normalizedTime <= 0.7f))
                    {
                        if (!FireButton.general)
                        {
                            // The first frame past 0.7 freezes the clip once and flips check, so
                            // later frames in this phase do nothing.
                            if (FireButton.check)
                            {
                                this.PausePlay();
                                FireButton.check = false;
                            }
                        }
                        else
                        {
                            // After the second fire input, the clip is resumed once and check goes
                            // back to true, ready for the next shot's freeze.
                            if (!FireButton.check)
                            {
                                this.PausePlay();
                                FireButton.check = true;
                            }
                            if (!FireButton.general)
                            {
                                return;
                            }
                            if (this.arrowGrabbed)
                            {
                                this.arrowGrabbed = false;
                            }
                            // After release, the arrow in the hand is put back at its cached
                            // quiver pose.
                            this.arrows[this.currentArrow].transform.parent = this.quiver;
                            this.arrows[this.currentArrow].transform.localPosition = this.arrowsQuiverPosition[this.currentArrow];
                            arrowRotation = this.arrows[this.currentArrow].transform.localRotation;
                            arrowRotation.eulerAngles = this.arrowsQuiverRotation[this.currentArrow];
                            this.arrows[this.currentArrow].transform.localRotation = arrowRotation;
                        }
                    }
                }
            }
            else
            {
                this.arrows[this.currentArrow].transform.parent = this.quiver;
                this.arrows[this.currentArrow].transform.localPosition = this.arrowsQuiverPosition[this.currentArrow];
                UnityEngine.Quaternion quiverRotation = this.arrows[this.currentArrow].transform.localRotation;
                quiverRotation.eulerAngles = this.arrowsQuiverRotation[this.currentArrow];
                this.arrows[this.currentArrow].transform.localRotation = quiverRotation;
                this.stickToScript.disabled = true;
            }
        }
    }

    /// <summary>
    /// Chooses the freeze or the resume, depending on general.
    /// </summary>
    public virtual void PausePlay()
    {
        if (!FireButton.general)
        {
            this.PausePlayAnimation(this.animcheck);
        }
        else
        {
            this.PausePlayAnimatio(this.animcheck);
        }
    }

    /// <summary>
    /// Freezes the first "shoot" state at speed 0. It re-arms input through invers and opens the
    /// touch path through isZero, and saves "General" as "false".
    /// </summary>
    public virtual void PausePlayAnimation(UnityEngine.Animation animcheck)
    {
        bool flag = true;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(animcheck);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is UnityEngine.AnimationState))
            {
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
            }
            UnityEngine.AnimationState animationState = (UnityEngine.AnimationState)current;
            if (animationState.name != "shoot")
            {
                continue;
            }
            if (flag)
            {
                animationState.speed = 0f;
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, animationState);
                FireButton.SS4Cam = 0;
                FireButton.isZero = true;
                UnityEngine.PlayerPrefs.SetString("General", "false");
                UnityEngine.PlayerPrefs.Save();
                FireButton.playIdleNow = false;
                FireButton.invers = true;
                flag = false;
            }
        }
    }

    /// <summary>
    /// Resumes the first "shoot" state at speed 1 and charges one Playerhealth for the released
    /// shot. In loaded level 4 it also costs one of GameController's arrows, and generalfalse is
    /// scheduled one second later.
    /// </summary>
    public virtual void PausePlayAnimatio(UnityEngine.Animation animcheck)
    {
        bool flag = true;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(animcheck);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is UnityEngine.AnimationState))
            {
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
            }
            UnityEngine.AnimationState animationState = (UnityEngine.AnimationState)current;
            if (animationState.name != "shoot")
            {
                continue;
            }
            if (flag)
            {
                FireButton.Playerhealth--;
                if (UnityEngine.Application.loadedLevel == 4)
                {
                    GameController.totalArrows--;
                }
                animationState.speed = 1f;
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, animationState);
                FireButton.SS4Cam = 1;
                FireButton.isZero = false;
                FireButton.general = true;
                this.Invoke("generalfalse", 1f);
                UnityEngine.PlayerPrefs.SetString("General", "true");
                UnityEngine.PlayerPrefs.Save();
                flag = false;
            }
            // Runs for every state named "shoot", not only the first.
            FireButton.playIdleNow = true;
        }
    }

    /// <summary>
    /// Plays "shoot" backwards at speed -1 and detaches the string hand first. Zoom-in is scheduled
    /// for 1 second, and generalfalse for 0.5 seconds so that fire input is re-armed.
    /// </summary>
    public virtual void ReverseAnimation(UnityEngine.Animation animcheck)
    {
        bool flag = true;
        this.stickToScript.disabled = true;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(animcheck);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is UnityEngine.AnimationState))
            {
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
            }
            UnityEngine.AnimationState animationState = (UnityEngine.AnimationState)current;
            if (animationState.name != "shoot")
            {
                continue;
            }
            if (flag)
            {
                animationState.speed = -1f;
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, animationState);
                FireButton.SS4Cam = -1;
                this.Invoke("zoomin", 1f);
                this.Invoke("generalfalse", 0.5f);
                flag = false;
                FireButton.playIdleNow = true;
            }
        }
    }

    /// <summary>
    /// Ends a shot cycle: it clears ShootAnim and general and sets invers, so the next fire input
    /// starts a new shot.
    /// </summary>
    public virtual void generalfalse()
    {
        FireButton.general = false;
        FireButton.playIdleNow = true;
        FireButton.ShootAnim = false;
        FireButton.invers = true;
    }

    /// <summary>
    /// CGO must be assigned before this runs. The GUI comes back without crossbars unless the hit1
    /// target is tagged "EnemyArcher1".
    /// </summary>
    public virtual void flyDeactive()
    {
        FireButton.CGO.SetActive(false);
        if (FireButton.hit1.collider.tag != "EnemyArcher1")
        {
            GameController.isGUI = true;
            GameController.iscrossbars = false;
        }
        FireButton.setHealthbar = true;
    }

    /// <summary>
    /// Leaves sniper mode for 2.5 seconds, if it is on, and then restores it through zoomout. While
    /// isSnipper is false, Update no longer pins the camera.
    /// </summary>
    public virtual void zoomin()
    {
        if (GameController.isSnipper)
        {
            GameController.isSnipper = false;
            this.Invoke("zoomout", 2.5f);
        }
    }

    /// <summary>
    /// Restores sniper mode only if nothing has turned it back on in the meantime.
    /// </summary>
    public virtual void zoomout()
    {
        if (!GameController.isSnipper)
        {
            GameController.isSnipper = true;
        }
    }

    /// <summary>
    /// A coroutine, so it must be started with StartCoroutine. After one second it returns the
    /// projectile, resets currentArrow to 0 and puts every arrow back at its cached quiver pose.
    /// </summary>
    public virtual System.Collections.IEnumerator lastArrow()
    {
        yield return new UnityEngine.WaitForSeconds(1f);
        this.projectileScript.GoBackToQuiver();
        this.currentArrow = 0;
        for (int i = 0; i < this.arrows.Length; i++)
        {
            this.arrows[i].transform.parent = this.quiver;
            this.arrows[i].transform.localPosition = this.arrowsQuiverPosition[i];
            UnityEngine.Quaternion arrowRotation = this.arrows[i].transform.localRotation;
            arrowRotation.eulerAngles = this.arrowsQuiverRotation[i];
            this.arrows[i].transform.localRotation = arrowRotation;
        }
    }
}
