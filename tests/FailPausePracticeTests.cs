/*
 * Drives the game through the menu, the practice ranges and the pause and failure screens using
 * the Play and Host helpers. After each step it checks statics such as GameController.totalArrows,
 * arrowHitted and levelFailed, along with Time.timeScale, AudioListener.volume and PlayerPrefs.
 * Each test loads its own scene with Play.Level, Play.Menu or Play.Practice, then advances
 * simulated time by frames or by seconds. Asserts placed just before and just after a 2 s mark pin
 * the delay before a fail. xUnit disposes the instance after each test, so Dispose puts
 * controller.MAX_HEALTH back to 1000 after tests that drive it to zero or below.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FailPausePracticeTests : System.IDisposable
{
    /// <summary>Health is a static only scene 2's controller resets: a lethal hit left behind would fail the next practice.</summary>
    public void Dispose()
    {
        controller.MAX_HEALTH = 1000;
    }

    /// <summary>Waits for the draw to reach full, taps the fire area (bottom right) and lets the arrow fly.</summary>
    static void Shoot()
    {
        // The first 1.5 s covers the draw. The single Frame lets the tap be processed. The second
        // 1.5 s covers the arrow's flight, so a caller can read arrowHitted as soon as Shoot
        // returns.
        Host.Run(1.5f);
        Host.Touch(1100, 100);
        Host.Frame();
        Host.Run(1.5f);
    }

    [Fact]
    public void PracticeAtADistanceCountsHitsInItsTargetClearsAtEightAndTheNextButtonMovesOn()
    {
        Play.Menu();
        // The "100m" key is written before the two clicks. The asserts that follow expect scene 4,
        // with the player at ArcherPoint100 and only Target2 in the scene.
        PlayerPrefs.SetString("100m", "true");
        Play.Click("Practice");
        Play.Click("100m");
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(GameObject.Find("ArcherPoint100").transform.position, GameObject.Find("Third Person Control").transform.position);
        Assert.NotNull(GameObject.Find("Target2"));
        Assert.Null(GameObject.Find("Target1"));
        // Every shot must hit. After shot i, arrowHitted is i and totalArrows is 10 - i, so the
        // eighth shot leaves 8 hits and 2 arrows, which is when the practice clears.
        for (int i = 1; i <= 8; i++)
        {
            Shoot();
            Assert.Equal(i, GameController.arrowHitted);
            Assert.Equal(10 - i, GameController.totalArrows);
        }
        Host.Run(2);
        Assert.True(GameController.missionComplete);
        Assert.NotNull(Host.Gui.FirstOrDefault(i => i.Texture == "practiceCompleteText"));
        // guiSkin[5] is the next button on the complete screen. It must write "no" to "hundred"
        // and "yes" to "mov", move the player to ArcherPointMov with Target3, refill totalArrows
        // to 10 and set timeScale back to 1.
        Play.Tap("guiSkin[5]");
        Host.Frame();
        Assert.Equal("yes", PlayerPrefs.GetString("mov"));
        Assert.Equal("no", PlayerPrefs.GetString("hundred"));
        Assert.Equal(GameObject.Find("ArcherPointMov").transform.position, GameObject.Find("Third Person Control").transform.position);
        Assert.NotNull(GameObject.Find("Target3"));
        Assert.Null(GameObject.Find("Target2"));
        Assert.Equal(10, GameController.totalArrows);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ALethalHitFailsTheLevelTwoSecondsLaterFrozenAndSilentKeepingTheBestScore()
    {
        Play.Level(1);
        // A score of 5 is set before the fail so that it becomes the stored bestScore. The second
        // play fails with 3 to show that a lower score leaves the stored best alone.
        GameController.score = 5;
        controller.MAX_HEALTH = -1;
        // Running 1.9 s and then 0.2 s more brackets the 2 s delay between lethal health and
        // levelFailed.
        Host.Run(1.9f);
        Assert.False(GameController.levelFailed);
        Host.Run(0.2f);
        Assert.True(GameController.levelFailed);
        Assert.NotNull(Host.Gui.FirstOrDefault(i => i.Texture == "gameOver"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
        Assert.False(Object.FindObjectOfType<GameController>().fireButton.activeSelf);
        // With timeScale at 0, a further second of host time must leave Time.time unchanged, which
        // shows the fail screen freezes game time.
        float time = Time.time;
        Host.Run(1);
        Assert.Equal(time, Time.time);
        // The menu button leads to the menu's level list.
        Play.Tap("guiSkin[2]");
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        // Compare the failed-practice test, where the same button leaves GuiManager.Levels false.
        Assert.True(GuiManager.Levels);
        Assert.Equal(1f, Time.timeScale);
        // A lower score in the next play keeps the stored best.
        Play.Click("Level 1");
        Host.Frame();
        GameController.score = 3;
        controller.MAX_HEALTH = -1;
        Host.Run(2.1f);
        Assert.True(GameController.levelFailed);
        Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void ThePauseButtonOrEscapeFreezeTimeAndHideTheTouchControlsUntilResumeRestartOrMenu()
    {
        Play.Level(1);
        var gc = Object.FindObjectOfType<GameController>();
        // One shot first: the restart comes while Playerhealth is 11.
        Host.Run(1.5f);
        Play.Release();
        Host.Run(1);
        Play.Click(Host.Gui.First(i => i.Texture == "texPause").Rect);
        // heard records the log length at the moment of the pause, so only lines logged after it
        // are checked for sounds.
        int heard = Play.Log.Count;
        Assert.True(GameController.isPause);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(gc.touchpad.activeSelf || gc.fireButton.activeSelf);
        float time = Time.time;
        Host.Run(1);
        Assert.Equal(time, Time.time);
        Play.Tap("guiSkin[3]");
        // The resume button's click is played while the listener is still muted.
        Assert.DoesNotContain(Play.Log.Skip(heard), l => l.StartsWith("sound: "));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gc.touchpad.activeSelf && gc.fireButton.activeSelf);
        // Escape must have the same effect as the pause button: timeScale 0 and the touchpad and
        // fire button hidden.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(gc.touchpad.activeSelf || gc.fireButton.activeSelf);
        // totalArrows is lowered before the restart (guiSkin[1]) so the next assert can show that
        // the restart refills it to 10.
        GameController.totalArrows = 3;
        Play.Tap("guiSkin[1]");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(10, GameController.totalArrows);
        // The restart replaces the checkpoint's archers, asleep until the next first shot wakes them.
        Host.Frame();
        // Exactly one EnemyNormal1 after the restart frame shows that the checkpoint's enemies
        // were replaced rather than duplicated.
        Assert.Single(Object.FindObjectsOfType<EnemyNormal1>());
        Assert.True(gc.fireButton.activeSelf);
        Assert.False(GameObject.Find("EnemyArcher2b").GetComponent<PatrolBehaviornew>().enabled);
        Host.Run(1.5f);
        Play.Release();
        Assert.True(GameObject.Find("EnemyArcher2b").GetComponent<PatrolBehaviornew>().enabled);
        // Any logged line starting with "exception" during the restart and the shot that follows
        // it fails the test.
        Assert.DoesNotContain(Play.Log, l => l.StartsWith("exception"));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Play.Tap("guiSkin[2]");
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>Health at or below 0, or no arrows left with fewer than 7 hits, fail 2 s later; 7 hits or an arrow left do not.</summary>
    [Theory]
    [InlineData(0f, 10, 0, true)]
    [InlineData(1000f, 0, 6, true)]
    [InlineData(1000f, 0, 7, false)]
    [InlineData(1000f, 1, 0, false)]
    public void TheLevelFailsTwoSecondsAfterHealthOrArrowsRunOut(float health, int arrows, int hits, bool fails)
    {
        Play.Level(1);
        controller.MAX_HEALTH = health;
        GameController.totalArrows = arrows;
        GameController.arrowHitted = hits;
        Host.Run(1.9f);
        Assert.False(GameController.levelFailed);
        Host.Run(0.2f);
        Assert.Equal(fails, GameController.levelFailed);
    }

    [Fact]
    public void AFailedPracticeRestartsInPlaceAndCanFailAgainWhileAFailedLevelRestartsFromTheMenu()
    {
        // Time before the pause is 1 s, then 0.9 s after it, 1.9 s in all, and there is no fail
        // yet. Another 0.2 s makes 2.1 s and the fail arrives. So the 2 s paused in between does
        // not count toward the delay.
        Play.Practice("30m");
        GameController.totalArrows = 0;
        Host.Run(1);
        // A pause holds the pending fail back.
        Host.PressKey(KeyCode.Escape);
        Host.Run(2);
        Host.PressKey(KeyCode.Escape);
        Host.Run(0.9f);
        Assert.False(GameController.levelFailed);
        Host.Run(0.2f);
        Assert.True(GameController.levelFailed);
        Assert.NotNull(Host.Gui.FirstOrDefault(i => i.Texture == "practiceFailText"));
        // guiSkin[6] after a practice fail reloads scene 4 with levelFailed cleared, 10 arrows and
        // the listener back at volume 1. A second run-out then has to fail again.
        Play.Tap("guiSkin[6]");
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Assert.False(GameController.levelFailed);
        Assert.Equal(10, GameController.totalArrows);
        Assert.Equal(1f, AudioListener.volume);
        GameController.totalArrows = 0;
        Host.Run(2.1f);
        Assert.True(GameController.levelFailed);
        Play.Tap("guiSkin[2]");
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GuiManager.Levels);

        Play.Level(1);
        controller.MAX_HEALTH = -1;
        Host.Run(2.1f);
        // The same button after a level fail goes to scene 1 instead of reloading the level, with
        // levelFailed cleared and timeScale at 1.
        Play.Tap("guiSkin[6]");
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GameController.levelFailed);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void APlayLeavesNothingBehindForTheNextPracticeOrLevel()
    {
        // Level 1: zone 1 walked into, the level cleared, then paused and left by the menu button.
        Play.Level(1);
        Host.Run(1);
        var root = GameObject.Find("Third Person Control").transform;
        root.position = new Vector3(-4, 1, 4);
        Host.Frame();
        Assert.False(Trigger1Enemy1.isOneTrig);
        // noOfDeath is raised and zone 1 is used up here, so the later plays can show that neither
        // carries over: practice starts at checkPoint 0, and a fresh Level 1 wakes EnemyArcher1a
        // again.
        controller.noOfDeath = 5;
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Play.Tap("guiSkin[2]");
        Host.Frame();
        // Leaving through the paused menu must leave the listener unmuted.
        Assert.Equal(1f, AudioListener.volume);

        // Practice: its own chain, one hit does not clear it, and the arrow has no flame.
        Play.Click("Practice");
        Play.Click("30m");
        Host.Frame();
        Assert.Equal(0, GuiManager.checkPoint);
        Shoot();
        Host.Run(2);
        Assert.Equal(1, GameController.arrowHitted);
        Assert.False(GameController.missionComplete);
        Assert.False(Object.FindObjectOfType<firearrows.ArrowLogic>().transform.Find("Flame").gameObject.activeSelf);

        // Level 1 again from the menu: zone 1 wakes its archer.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Play.Tap("guiSkin[2]");
        Host.Frame();
        Play.Click("Levels");
        Play.Click("Level 1");
        Host.Run(1);
        GameObject.Find("Third Person Control").transform.position = new Vector3(-4, 1, 4);
        Host.Frame();
        Assert.True(GameObject.Find("EnemyArcher1a").GetComponent<ArcherEnemyAI>().enabled);
    }
}
