/*
 * Walks from the splash through the menu into level one, holds the joystick with Program.Touch,
 * and checks that this wakes the first zone's archer AI and that an arrow hit on the player is
 * logged a second later.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheMenuButtonsLeadFromTheSplashIntoLevelOneWhereTheJoystickWalksIntoTheFirstZone()
    {
        Play.Start();
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(4);
        Assert.Equal(1, Application.loadedLevel);
        Play.Click("Levels");
        Play.Click("Level 1");
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, GuiManager.checkPoint);
        Assert.NotNull(GameObject.Find("ArcherPlayer"));
        // The README's walk: past the intro, the joystick held up, then left into the first zone.
        Host.Run(20);
        Program.Touch(140, 230, 5);
        Program.Touch(50, 140, 4);
        Assert.True(GameObject.Find("EnemyArcher1a").GetComponent<ArcherEnemyAI>().enabled);
        Host.Run(1);
        Assert.Contains("sound: arrowHitPlayer", Play.Log);
    }
}
