/*
 * Tests firearrows.ArrowLogic, CustomCamera and rotate.ClampAngle directly on objects built with
 * Scenes.Obj, without loading a level. Shoot builds a trigger target 20 ahead and a kinematic
 * arrow with a shaft and a three-emitter flame, fills in ArrowLogic's fields and fires it. The
 * tests then vary PlayerPrefs "CheckPoint5" and the target's tag, and check whether the arrow
 * stays, which PlayerPrefs key it writes and whether its flame is lit. Struck counts the hit
 * message so the callback path can be checked.
 */
using firearrows;
using UnityEngine;
using Xunit;

public class FireAndCameraTests
{
    /// <summary>Counts the hit callback ArrowLogic sends to an ArrowTargetable target.</summary>
    public class Struck : MonoBehaviour
    {
        /// <summary>
        /// Incremented once per OnArrowHit message. The fire-arrow test expects exactly 1 after the
        /// arrow sticks.
        /// </summary>
        public int hits;

        void OnArrowHit()
        {
            hits++;
        }
    }

    /// <summary>
    /// Fires a fire arrow (flame of three emitters, shaft) from (0, 1, 0) along +z, 0.3 rad up at
    /// force 20, at an embedable, targetable trigger 20 ahead with that tag.
    /// </summary>
    static ArrowLogic Shoot(string tag)
    {
        var target = Scenes.Obj("Target", null, new Vector3(0, 2, 20), typeof(BoxCollider), typeof(ArrowEmbedable), typeof(ArrowTargetable), typeof(Struck));
        target.tag = tag;
        target.GetComponent<BoxCollider>().isTrigger = true;
        target.GetComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
        var arrow = Scenes.Obj("Arrow", null, new Vector3(0, 1, 0), typeof(ArrowLogic), typeof(Rigidbody), typeof(SphereCollider));
        // A kinematic body is not moved by physics, so the arc the test measures has to come from
        // ArrowLogic moving the arrow itself.
        arrow.GetComponent<Rigidbody>().isKinematic = true;
        arrow.GetComponent<SphereCollider>().radius = 0.1f;
        Scenes.Obj("Shaft", arrow, new Vector3(0, 0, -0.4f), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.6f);
        var flame = Scenes.Obj("Flame", arrow, Vector3.zero);
        foreach (string part in new[] { "InnerCore", "OuterCore", "Smoke" })
        {
            Scenes.Obj(part, flame, Vector3.zero, typeof(ParticleEmitter));
        }
        var logic = arrow.GetComponent<ArrowLogic>();
        Scenes.Fill(logic);
        // The arrow is fired with force 20 at 0.3 rad. If force is taken as speed, the vertical
        // speed is 20·sin 0.3 ≈ 5.9 and the rise under 9.81 gravity is 5.9²/19.6 ≈ 1.8. From the
        // start height of 1, that gives the peak of about 2.8 that the first test asserts.
        logic.Fire(20, 0.3f, target.transform.position);
        return logic;
    }

    [Fact]
    public void AFireArrowFliesAnArcSticksInItsTargetBurnsAndBooms()
    {
        Play.Fresh();
        PlayerPrefs.SetString("MusicOn", "True");
        PlayerPrefs.SetString("CheckPoint5", "yes");
        ArrowLogic arrow = Shoot("Horse");
        arrow.useHitCallback = true;
        arrow.hitCallback = "OnArrowHit";
        arrow.boomArrow = true;
        arrow.EnablePlaySound();
        arrow.explosion = Scenes.Obj("Explosion", null, Vector3.zero);
        Host.MakePrefab(arrow.explosion);
        Transform target = GameObject.Find("Target").transform;
        float peak = 0;
        // The loop stops once the arrow is parented to something, or after 120 frames, and tracks
        // the highest y reached on the way.
        for (int i = 0; i < 120 && arrow.transform.parent == null; i++)
        {
            Host.Frame();
            peak = Mathf.Max(peak, arrow.transform.position.y);
        }
        // Up to about 2.8 and down again, nose first, into the target.
        Assert.Equal(target, arrow.transform.parent);
        Assert.InRange(peak, 2.6f, 3f);
        Assert.InRange(arrow.transform.position.y, 1.2f, 2.4f);
        Assert.True(arrow.transform.forward.y < -0.1f);
        Vector3 stuck = arrow.transform.position;
        Host.Run(3);
        Assert.Equal(stuck, arrow.transform.position);
        // A target tagged "Horse", with CheckPoint5 set to "yes", writes "yes" under the "Horse"
        // key. The theory rows below cover other tags.
        Assert.Equal("yes", PlayerPrefs.GetString("Horse"));
        Assert.Equal(1, target.GetComponent<Struck>().hits);
        Assert.Contains("sound: thunkSound", Play.Log);
        // It burns: the flame rises and keeps widening.
        ParticleEmitter core = arrow.transform.Find("Flame/InnerCore").GetComponent<ParticleEmitter>();
        Assert.True(core.gameObject.activeInHierarchy);
        Assert.Equal(1.75f, core.worldVelocity.y);
        Assert.True(core.maxSize > 1.5f);
        // FlameOut is sent directly rather than waited for. It must stop the inner core's emission
        // and spawn the explosion prefab as a child of the arrow.
        arrow.gameObject.SendMessage("FlameOut");
        Assert.False(core.emit);
        Assert.NotNull(arrow.transform.Find("Explosion(Clone)"));
        Assert.Contains("sound: explosionSound", Play.Log);
        Host.Run(2);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the arrow
        // was destroyed within 2 s of the explosion.
        Assert.True(arrow == null);
    }

    [Theory]
    [InlineData("no", "Dog", "Dog", "yes", false)]
    [InlineData("no", "practice", "practice", "yes", true)]
    [InlineData("yes", "EnemyArcher1", "ArcherEnemyDeath", "Death", true)]
    [InlineData("", "ObjE", "ENVobj", "yes", true)]
    [InlineData("", "Untagged", "ENVobj", "no", true)]
    public void WithoutCheckpointFiveOnlyPracticeArrowsStayAndEachHitIsRecorded(string checkPoint5, string tag, string key, string value, bool stays)
    {
        Play.Fresh();
        PlayerPrefs.SetString("CheckPoint5", checkPoint5);
        ArrowLogic arrow = Shoot(tag);
        // It leaves through its launcher's trigger, which it ignores.
        var launcher = Scenes.Obj("Launcher", null, new Vector3(0, 1, 0), typeof(BoxCollider));
        launcher.GetComponent<BoxCollider>().isTrigger = true;
        arrow.SetInstanceIdOfLauncher(launcher.GetInstanceID());
        Host.Run(2.5f);
        // Each row pairs a tag with the key and value expected after the hit. EnemyArcher1 gives
        // "Death" under "ArcherEnemyDeath", ObjE gives "yes" under "ENVobj", and an Untagged
        // target leaves "ENVobj" reading "no".
        Assert.Equal(value, PlayerPrefs.GetString(key));
        // With CheckPoint5 set to "no", the Dog-tagged arrow is destroyed while the
        // practice-tagged one stays. For arrows that stay, the flame is lit whenever CheckPoint5
        // is anything other than "no".
        Assert.Equal(stays, arrow != null);
        if (stays)
        {
            Assert.Equal(GameObject.Find("Target").transform, arrow.transform.parent);
            Assert.Equal(checkPoint5 != "no", arrow.transform.Find("Flame").gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheFollowCameraSwingsBehindItsTargetFollowsItAndZoomsIn()
    {
        Play.Fresh();
        var player = Scenes.Obj("Player", null, new Vector3(5, 0, 5));
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        var cam = Scenes.Obj("Camera", null, Vector3.zero, typeof(Camera), typeof(CustomCamera)).GetComponent<CustomCamera>();
        cam.target = player.transform;
        cam.ZoomIn = true;
        Host.Run(1);
        // Starting from Unity's default field of view of 60, one second of zoom must land between
        // 52 and 56. That shows the zoom is gradual before it settles at 50.
        Assert.InRange(cam.GetComponent<Camera>().fieldOfView, 52f, 56f);
        Host.Run(11);
        // 10 behind the target (which faces +x) and 5 above it, looking at it, zoomed to 50.
        Assert.True((cam.transform.position - new Vector3(-5, 5, 5)).magnitude < 0.1f);
        Assert.True((cam.transform.forward - (player.transform.position - cam.transform.position).normalized).magnitude < 0.01f);
        Assert.InRange(cam.GetComponent<Camera>().fieldOfView, 50f, 50.01f);
        player.transform.position += new Vector3(0, 0, 10);
        Host.Frame();
        // Moving the target 10 along z must take the camera from z 5 to about 15 within a single
        // frame.
        Assert.InRange(cam.transform.position.z, 14.9f, 15.1f);
    }

    [Theory]
    [InlineData(370, 10)]
    [InlineData(-370, -10)]
    [InlineData(100, 40)]
    [InlineData(-100, -40)]
    public void ClampAngleWrapsOnceAndClampsToTheOrbitLimits(float angle, float expected)
    {
        // 370 and -370 wrap once by 360 to 10 and -10, which are inside [-40, 40]. 100 and -100
        // need no wrap and clamp to 40 and -40. The 3 is the decimal precision passed to
        // Assert.Equal.
        Assert.Equal(expected, rotate.ClampAngle(angle, -40, 40), 3);
    }
}
