/*
 * Drives the game's levels through the menu and checks the intro timing, the checkpoint fly-overs,
 * drawing and releasing the bow by touch and by key, how animals answer hits, and how levels clear
 * and unlock. Each test enters a level or practice scene through Play and advances time with
 * Host.Run, Host.Frame or RunGame. It then asserts on scene objects and on static fields of
 * controller, GameController, FireButton and GuiManager. Those statics outlive a scene, so tests
 * write the values they depend on, such as controller.noOfDeath or PlayerPrefs keys, before
 * asserting on them.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using firearrows;

public class LevelTests
{
    /// <summary>Into scene 2 at checkpoint n through the menu, with level n opened in the prefs.</summary>
    static controller Level(int n, bool editor = false)
    {
        Play.Level(n, editor);
        // The lookup runs after Play.Level has loaded the level, so it returns a controller from
        // the newly loaded scene.
        return Object.FindObjectOfType<controller>();
    }

    /// <summary>Frames until that much game time has passed (the swordsman's cutaway slows it).</summary>
    static void RunGame(float seconds)
    {
        // The target is in game time: Time.time follows Time.timeScale, so a slowed scale needs
        // more frames to reach it.
        float end = Time.time + seconds;
        // The 6000-frame cap ends the loop if the clock stops advancing, for example once
        // timeScale is 0, instead of hanging the test.
        for (int i = 0; i < 6000 && Time.time < end; i++)
        {
            Host.Frame();
        }
    }

    static Animation Anim(string name)
    {
        return GameObject.Find(name).GetComponent<Animation>();
    }

    static void ClickStyle(string style)
    {
        // First throws if the last GUI pass drew no button with this style, which fails the test
        // at the click rather than later.
        Play.Click(Host.Gui.First(g => g.Kind == "button" && g.Style == style).Rect);
    }

    [Fact]
    public void TheFirstCheckpointShowsTheCountryAtFiveSecondsAndThePlayerAtSixteen()
    {
        var ctl = Level(1);
        // The run lengths bracket each switch: 4.8 s and 5.2 s straddle the country view at 5 s,
        // and 15.8 s and 16.2 s straddle the hand-over to the player at 16 s.
        Host.Run(4.8f);
        Assert.False(ctl.envShowCam.activeSelf);
        Assert.True(ctl.ArcherDummy.activeSelf);
        Host.Run(0.4f);
        Assert.True(ctl.envShowCam.activeSelf);
        Assert.False(ctl.ArcherDummy.activeSelf);
        Host.Run(10.6f);
        Assert.True(controller.isIntro);
        Host.Run(0.4f);
        Assert.False(ctl.envShowCam.activeSelf);
        Assert.True(ctl.ArcherPlayer.activeSelf);
        Assert.False(controller.isIntro);
    }

    [Fact]
    public void SkippingTheIntroEndsItAtOnceAndTheFirstShotWakesTheIdleArchers()
    {
        var ctl = Level(1);
        // Play.Click also runs a frame, so the intro has ended by the assertions that follow.
        ClickStyle("guiSkin[7]");
        Assert.False(controller.isIntro);
        Assert.False(ctl.ArcherDummy.activeSelf);
        string[] archers = { "EnemyArcher1a", "EnemyArcher2b", "EnemyArcher3c", "EnemyArcher4d", "EnemyArcher5e" };
        // Before any shot, the patrol script is off on all five archers of the first checkpoint.
        Assert.All(archers, a => Assert.False(GameObject.Find(a).GetComponent<PatrolBehaviornew>().enabled));
        Assert.False(ctl.bow2.activeSelf);
        Host.Run(6);
        Assert.False(ctl.envShowCam.activeSelf);
        // The first shot misses: the archer on the line steps aside.
        GameObject.Find("EnemyArcher1a").transform.position += new Vector3(3, 0, 0);
        Host.Frame();
        Play.Release();
        // A null collider on the shared hit result means the release's ray struck nothing.
        Assert.Null(FireButton.hit.collider);
        Host.Frame();
        // The miss alone is enough to turn patrol on for every archer, including the one that
        // stepped aside.
        Assert.All(archers, a => Assert.True(GameObject.Find(a).GetComponent<PatrolBehaviornew>().enabled));
        Assert.False(GameObject.Find("EnemyArcher1a").GetComponent<EnemyNormal1>().enabled);
        Assert.True(ctl.bow2.activeSelf && ctl.bow5.activeSelf && ctl.arrow1.activeSelf && !ctl.sword2.activeSelf);
        Assert.False(controller.check);
    }

    /// <summary>
    /// Each row gives the checkpoint, its starting death count, the seconds until landing, an
    /// archer of that checkpoint and the script that archer switches to. For row 3: XpTotal is 2,
    /// noOfDeath is 12, the player lands at about 10 s, and EnemyArcher11 moves from its
    /// EnemyNormal script to ArcherEnemyAI one second after that.
    /// </summary>
    [Theory]
    [InlineData(2, 6, 15, "EnemyArcher6f", "PatrolBehaviornew")]
    [InlineData(3, 12, 10, "EnemyArcher11", "ArcherEnemyAI")]
    [InlineData(4, 18, 15, "EnemyArcher16", "ArcherEnemyAI")]
    [InlineData(5, 25, 15, "EnemyArcher22", "ArcherEnemyAI")]
    public void CheckpointsTwoToFiveFlyOverThenPlaceThePlayerAndSwitchTheirArchers(int n, int deaths, float land, string archer, string switchedTo)
    {
        var ctl = Level(n);
        Assert.Equal(n - 1, GameController.XpTotal);
        Assert.Equal(deaths, controller.noOfDeath);
        // The field names are built from n, for example Fly2to3 and PlayerCP3 when n is 3.
        // GetField without flags finds only public fields, so renaming one or making it private
        // gives null and the test throws.
        var fly = (GameObject)typeof(controller).GetField("Fly" + (n - 1) + "to" + n).GetValue(ctl);
        var place = ((GameObject)typeof(controller).GetField("PlayerCP" + n).GetValue(ctl)).transform.position;
        Assert.True(fly.activeSelf);
        // land - 0.3 s still has the player away from the marker; 0.5 s more, reaching land + 0.2
        // s, must bring it within 0.5 units.
        RunGame(land - 0.3f);
        Assert.NotEqual(place, ctl.ArcherPlayer.transform.position);
        RunGame(0.5f);
        Assert.True(Vector3.Distance(place, ctl.ArcherPlayer.transform.position) < 0.5f);
        Assert.True(ctl.ArcherPlayer.activeSelf);
        Assert.False(fly.activeSelf);
        // The components are read once, so the assertions below see the same script instances
        // change state.
        var scripts = GameObject.Find(archer).GetComponents<MonoBehaviour>();
        // Matching by prefix finds whichever numbered EnemyNormal script the archer carries.
        Assert.True(scripts.First(s => s.GetType().Name.StartsWith("EnemyNormal")).enabled);
        RunGame(1);
        Assert.False(scripts.First(s => s.GetType().Name.StartsWith("EnemyNormal")).enabled);
        Assert.True(scripts.First(s => s.GetType().Name == switchedTo).enabled);
    }

    [Fact]
    public void OnATouchDeviceTheBowDrawsByItselfAndATapOnTheFireAreaReleasesOneArrow()
    {
        Play.Practice("30m");
        var shoot = Anim("ArcherPlayer")["shoot"];
        Host.Run(0.3f);
        // At 0.3 s the draw is still playing forward and is below 70% of the clip.
        Assert.True(shoot.enabled && shoot.speed > 0 && shoot.normalizedTime < 0.7f);
        Host.Run(1.5f);
        // After 1.8 s in all, the draw is held: speed 0 at 70% or more of the clip, with the
        // camera zoomed in below a field of view of 40.
        Assert.True(shoot.enabled && shoot.speed == 0 && shoot.normalizedTime >= 0.7f);
        Assert.True(Camera.main.fieldOfView < 40);
        // The guiSkin[0] button toggles sniper mode: the first click turns it on and zooms further
        // below 25; the second turns it off before the release.
        ClickStyle("guiSkin[0]");
        Assert.True(GameController.isSnipper);
        Host.Run(1);
        Assert.True(Camera.main.fieldOfView < 25);
        ClickStyle("guiSkin[0]");
        Assert.False(GameController.isSnipper);
        Play.Release();
        // The shot leaves Playerhealth at 11 and totalArrows at 9; a speed above 0 afterwards
        // means the next draw has begun.
        Assert.Equal(11, FireButton.Playerhealth);
        Assert.Equal(9, GameController.totalArrows);
        Assert.True(shoot.speed > 0);
    }

    [Fact]
    public void InTheEditorKeyTReleasesAndKeyYUndoesADraw()
    {
        Level(1, true);
        var shoot = Anim("ArcherPlayer")["shoot"];
        Host.Run(1.5f);
        Assert.True(shoot.speed == 0 && shoot.normalizedTime >= 0.7f);
        // In the editor the keyboard stands in for touch: T releases, and the shot scores the
        // checkpoint's first death.
        Host.PressKey(KeyCode.T);
        Host.Run(0.1f);
        Assert.Equal(11, FireButton.Playerhealth);
        Assert.Equal(1, controller.noOfDeath);
        Host.Run(0.5f);
        float drawn = shoot.normalizedTime;
        // Half a second after the release, a new draw is playing and has not reached 60%; that
        // point is stored to compare against after Y.
        Assert.True(shoot.enabled && shoot.speed > 0 && drawn < 0.6f);
        Host.PressKey(KeyCode.Y);
        Host.Run(0.1f);
        // After Y the clip plays backwards, to below the stored point, and Playerhealth is
        // unchanged.
        Assert.True(shoot.speed < 0 && shoot.normalizedTime < drawn);
        Assert.Equal(11, FireButton.Playerhealth);
    }

    [Fact]
    public void OneReleaseKillsTheArcherUnderTheCrosshairOnceAndFiveDownClearTheLevel()
    {
        Level(1);
        // 1.5 s is enough for the draw to reach its hold, as in the touch test.
        Host.Run(1.5f);
        Play.Release();
        Assert.True(Anim("EnemyArcher1a").IsPlaying("ARCH_Dying"));
        Assert.Equal(1, controller.noOfDeath);
        Assert.Single(Object.FindObjectsOfType<ArrowLogic>());
        Host.Run(2);
        // Two seconds later a second release hits no collider and the death count stays at 1, so
        // the dying archer is not killed twice.
        Play.Release();
        Assert.Null(FireButton.hit.collider);
        Assert.Equal(1, controller.noOfDeath);
        foreach (string name in new[] { "EnemyArcher2b", "EnemyArcher3c", "EnemyArcher4d", "EnemyArcher5e" })
        {
            Host.Run(2);
            // Each remaining archer is moved to the point the first kill was made at, so the next
            // release finds it.
            GameObject.Find(name).transform.position = new Vector3(0.82f, 1, 20);
            Host.Frame();
            Play.Release();
            Assert.True(Anim(name).IsPlaying("ARCH_Dying"));
        }
        Assert.Equal(5, controller.noOfDeath);
        // The clear fires between 3.7 s and 4.0 s after the fifth release.
        Host.Run(3.7f);
        Assert.False(GameController.missionComplete);
        Host.Run(0.3f);
        Assert.True(GameController.missionComplete);
    }

    [Fact]
    public void AStagRunsOffAfterAHitAndDiesAtTheSecondARabbitADogAndAWolfAnswerAHitAndTheQuiverFillsAfterTheLast()
    {
        Play.Practice("30m");
        // These static flags persist between tests, so they are reset before the stag is made.
        destroyAnimals.isStag1 = destroyAnimals.isStag11 = false;
        var player = GameObject.Find("Third Person Control");
        moveaway.player = player.transform;
        GameObject.Find("Target4").SetActive(false);
        var stag = Scenes.Obj("Stag", null, new Vector3(1.2f, 1, 10), typeof(CharacterController), typeof(Animation), typeof(PatrolBehaviornew), typeof(moveaway), typeof(hitMoveDestIns1));
        stag.tag = "Stag1";
        // A radius of 1 gives the stag a wide enough collider for a shot at x 1.2.
        stag.GetComponent<CharacterController>().radius = 1;
        // Patrol and moveaway start off, so the stag stands still until it is hit.
        stag.GetComponent<PatrolBehaviornew>().enabled = stag.GetComponent<moveaway>().enabled = false;
        Host.Run(1.5f);
        Play.Release();
        // One hit leaves staghealth1 at 1 and raises Stagbool; the run starts between 0.8 s and
        // 1.1 s after the hit and clears Stagbool.
        Assert.Equal(1, FireButton.staghealth1);
        Assert.True(FireButton.Stagbool);
        Host.Run(0.8f);
        Assert.False(stag.GetComponent<Animation>().IsPlaying("run"));
        Host.Run(0.3f);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("run"));
        Assert.False(FireButton.Stagbool);
        // It runs at 40 units a second across the player's view.
        float x = stag.transform.position.x;
        Host.Run(0.5f);
        // At 40 units a second, 0.5 s moves the stag about 20 units towards lower x; the range of
        // 19 to 21 allows for frame timing.
        Assert.InRange(x - stag.transform.position.x, 19, 21);
        // Put back in front of the crosshair as it runs, a second hit kills it: it stops running and its death plays on.
        Host.Run(0.5f);
        stag.transform.position = new Vector3(1.2f, 1, 10);
        Play.Release();
        // The second hit brings staghealth1 to 0, and half a second later the death clip plays and
        // the run clip has stopped.
        Assert.Equal(0, FireButton.staghealth1);
        Host.Run(0.5f);
        Assert.True(stag.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(stag.GetComponent<Animation>().IsPlaying("run"));
        stag.SetActive(false);

        // A rabbit (as newController spawns it) dies for newController to heal; a dog plays the death dogArrow waits for.
        var rabbit = Scenes.Obj("RABBIT1(Clone)", null, new Vector3(0.55f, 1, 10), typeof(BoxCollider), typeof(Animation));
        Host.Run(1.5f);
        Play.Release();
        Assert.True(rabbit.GetComponent<Animation>().IsPlaying("death"));
        rabbit.SetActive(false);
        var dog = Scenes.Obj("Dog", null, new Vector3(0.55f, 1, 10), typeof(BoxCollider), typeof(Animation));
        // The "Dog" tag is set before the shot.
        dog.tag = "Dog";
        Host.Run(2);
        Play.Release();
        Assert.True(dog.GetComponent<Animation>().IsPlaying("Death01"));
        dog.SetActive(false);

        var wolf = Scenes.Obj("Wolf", null, new Vector3(0.55f, 1, 10), typeof(BoxCollider), typeof(Animation), typeof(AudioSource), typeof(PatrolBehaviornew), typeof(wolfAI), typeof(PatrolToplayer));
        var patrol = wolf.GetComponent<PatrolBehaviornew>();
        // One patrol point, 90 units further along z, gives the wolf's patrol somewhere to go.
        patrol.patrolPoints = new[] { Scenes.Obj("WolfPatrol", null, new Vector3(0.55f, 1, 100)).transform };
        Scenes.Fill(patrol);
        Scenes.Fill(wolf.GetComponent<PatrolToplayer>());
        // The chase scripts start off, so the hit must be what turns them on and the patrol off.
        wolf.GetComponent<wolfAI>().enabled = wolf.GetComponent<PatrolToplayer>().enabled = false;
        Host.Run(2);
        Play.Release();
        Assert.True(wolf.GetComponent<wolfAI>().enabled && wolf.GetComponent<PatrolToplayer>().enabled);
        Assert.False(patrol.enabled);
        wolf.SetActive(false);

        // Five more at nothing, each drawn arrow back in the quiver once released: the tenth is the
        // quiver's last, and the next draw takes the first again.
        var arrows = Object.FindObjectOfType<FireButton>().arrows;
        for (int i = 0; i < 5; i++)
        {
            Host.Run(2);
            Assert.Equal("Bip01 R Hand", arrows[i + 5].transform.parent.name);
            Assert.All(arrows.Take(i + 5), a => Assert.Equal("Quiver", a.transform.parent.name));
            Play.Release();
        }
        Host.Run(1.5f);
        // After arrows[9] is released the draw wraps around, so only arrows[0] is in the hand.
        Assert.Equal("Bip01 R Hand", arrows[0].transform.parent.name);
        Assert.All(arrows.Skip(1), a => Assert.Equal("Quiver", a.transform.parent.name));
    }

    [Fact]
    public void FiveDeathsClearTheLevelAndItsButtonsGoOnRestartOrLeave()
    {
        var ctl = Level(1);
        // With "100m" at "true", five deaths also open level 2, as the unlocking theory below
        // shows.
        PlayerPrefs.SetString("100m", "true");
        // Setting the count directly triggers the clear without any shots; 3.9 s and 4.1 s bracket
        // the clear at 4 s.
        controller.noOfDeath = 5;
        Host.Run(3.9f);
        Assert.False(GameController.missionComplete);
        Host.Run(0.2f);
        Assert.True(GameController.missionComplete);
        // The cleared screen pauses the game with a time scale of 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Host.Gui, g => g.Texture == "textAreacleared");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode1levels"));
        // Level 2 is open: on to the next checkpoint.
        ClickStyle("guiSkin[5]");
        Host.Frame();
        Assert.Equal(2, GuiManager.checkPoint);
        // Going on sets the death count to 6, the starting count of checkpoint 2, and starts the
        // fly-over from checkpoint 1.
        Assert.Equal(6, controller.noOfDeath);
        Assert.False(GameController.missionComplete);
        Assert.True(ctl.Fly1to2.activeSelf);
        // Eleven deaths clear checkpoint 2; RunGame is used because it counts game time.
        controller.noOfDeath = 11;
        RunGame(4.1f);
        Assert.True(GameController.missionComplete);
        // guiSkin[4] restarts the checkpoint: the count goes back to 6 and the player is placed on
        // PlayerCP2.
        ClickStyle("guiSkin[4]");
        Host.Frame();
        Assert.False(GameController.missionComplete);
        Assert.Equal(6, controller.noOfDeath);
        Assert.Equal(ctl.PlayerCP2.transform.position, ctl.ArcherPlayer.transform.position);
        // It does not clear again by itself; the clearing count does.
        RunGame(4.1f);
        Assert.False(GameController.missionComplete);
        controller.noOfDeath = 11;
        RunGame(4.1f);
        // guiSkin[2] leaves the level, and by 0.3 s scene 1, the menu, is loaded.
        ClickStyle("guiSkin[2]");
        Host.Run(0.3f);
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// Each row gives the checkpoint entered, the death count forced, a progress key and its value,
    /// the level key checked and the value expected. The same count gives different results by key:
    /// 5 deaths with "100m" at "true" give LEVEL2 "true", but with "false" they give "false". Rows
    /// with "mov" open LEVEL4 on "no" and not on "yes".
    /// </summary>
    [Theory]
    [InlineData(1, 5, "100m", "true", "LEVEL2", "true")]
    [InlineData(1, 5, "100m", "false", "LEVEL2", "false")]
    [InlineData(1, 11, "move", "true", "LEVEL3", "true")]
    [InlineData(1, 11, "move", "false", "LEVEL3", "false")]
    [InlineData(1, 17, "mov", "no", "LEVEL4", "true")]
    [InlineData(1, 17, "mov", "yes", "LEVEL4", "false")]
    [InlineData(4, 24, "mov", "yes", "LEVEL5", "true")]
    public void ClearingALevelOpensTheNextByItsDeathCountAndProgressKey(int n, int deaths, string key, string value, string level, string open)
    {
        Level(n);
        PlayerPrefs.SetString(key, value);
        // LEVEL5 starts at "false", so the last row's "true" can only come from the clear.
        PlayerPrefs.SetString("LEVEL5", "false");
        controller.noOfDeath = deaths;
        Host.Run(4.1f);
        Assert.True(GameController.missionComplete);
        // For checkpoint 4 the key is checked only after the next button (guiSkin[5]) is clicked.
        if (n == 4)
        {
            ClickStyle("guiSkin[5]");
        }
        Assert.Equal(open, PlayerPrefs.GetString(level));
    }
}
