using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheMenuButtonsLeadFromTheSplashIntoLevelOne()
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
    }
}
