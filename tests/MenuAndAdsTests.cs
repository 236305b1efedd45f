/*
 * Checks the splash-to-menu flow, the menu's default prefs, its music toggle, level and practice
 * selection, a separate test screen, and AdsManager's choice of ads. The ad tests build a scene
 * holding one AdsManager through Ads(setup) and route Host output into Play.Log. They call
 * AdsManager methods directly or by reflection, and Shown() turns the "ad: " log lines into one
 * letter per full-screen ad.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuAndAdsTests
{
    [Fact]
    public void TheSplashOpensTheMenuAfterThreeSecondsKeepingItsOneAdsManager()
    {
        Play.Start();
        var ads = Object.FindObjectOfType<AdsManager>();
        // 2.9 s and 3.1 s bracket the splash's switch to the menu at 3 s.
        Host.Run(2.9f);
        Assert.Equal(0, Application.loadedLevel);
        Host.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(ads);
        // Even a second splash keeps the first AdsManager the only one.
        Host.LoadScene(0);
        Host.Frame();
        Assert.Same(ads, Object.FindObjectsOfType<AdsManager>().Single());
        Assert.Same(ads, AdsManager.Instance);
    }

    [Fact]
    public void TheMenuWritesItsDefaultsWakesTheLiveSceneAndHearsItOnlyWhileMusicIsOn()
    {
        Play.Start();
        Host.Run(3.05f);
        Assert.Equal(1, Application.loadedLevel);
        // By 3.05 s the menu has written its defaults: SoundOn "True", LEVEL5 "false" and mov
        // "no".
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("false", PlayerPrefs.GetString("LEVEL5"));
        Assert.Equal("no", PlayerPrefs.GetString("mov"));
        var live = Object.FindObjectOfType<liveMenuController>();
        // The two menu actors are found by the tags "1" and "2".
        var actors = new[] { "1", "2" }.Select(t => GameObject.FindGameObjectWithTag(t).GetComponent<PatrolBehaviornew>()).ToArray();
        // The title appears between 3.4 s and 3.6 s after the menu loads; the actors start
        // patrolling within 0.7 s after that.
        Host.Run(3.4f);
        Assert.False(live.title.activeSelf);
        Host.Run(0.2f);
        Assert.True(live.title.activeSelf);
        Assert.DoesNotContain(actors, a => a.enabled);
        Host.Run(0.7f);
        Assert.All(actors, a => Assert.True(a.enabled));
        Vector3 was = actors[0].transform.position;
        Assert.NotNull(GameObject.Find("Dirt(Clone)"));
        Assert.Contains("sound: fallsound", Play.Log);
        Assert.Contains("sound: windaudio", Play.Log);

        // One Music click writes "False" to both MusicOn and SoundOn.
        Play.Click("Music");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Play.Log.Clear();
        // For 30 s no "sound:" line is logged while the actors keep moving, so muting does not
        // stop the scene.
        Host.Run(30);
        Assert.DoesNotContain(Play.Log, l => l.StartsWith("sound:"));
        Assert.NotEqual(was, actors[0].transform.position);
        Assert.False(Object.FindObjectOfType<GameMusic>().GetComponent<AudioSource>().enabled);
        // Turning music on again brings the ambient sounds back within 30 s.
        Play.Click("Music");
        Host.Run(30);
        Assert.Contains("sound: birdsaudio", Play.Log);
    }

    [Fact]
    public void TheMenuOffersLevelTwoOnlyOnceUnlockedAndOpensItAtCheckpointTwo()
    {
        Play.Menu();
        Play.Click("Levels");
        Assert.NotNull(Play.Item("Level 1"));
        // Level 2 is not drawn until its key is "true"; the frame after setting it redraws the
        // list.
        Assert.Null(Play.Item("Level 2"));
        PlayerPrefs.SetString("LEVEL2", "true");
        Host.Frame();
        Play.Click("Level 2");
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, GuiManager.checkPoint);
        Assert.False(GuiManager.isPractice);
    }

    [Fact]
    public void PracticeAtFiftyMetresPutsTheArcherOnItsMarkerWithOnlyTargetOne()
    {
        Play.Menu();
        Play.Click("Practice");
        Assert.NotNull(Play.Item("30m"));
        // The same lock applies to practice distances: 50m appears only once its key is "true".
        Assert.Null(Play.Item("50m"));
        PlayerPrefs.SetString("50m", "true");
        Host.Frame();
        Play.Click("50m");
        Host.Run(0.5f);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal("yes", PlayerPrefs.GetString("fifty"));
        var pc = Object.FindObjectOfType<practiceControl>();
        Assert.Equal(pc.ArcherPoint50.transform.position, pc.ArcherPoint.transform.position);
        // At 50 m only Target1 is active.
        Assert.Equal(new[] { true, false, false, false }, new[] { pc.Target1, pc.Target2, pc.Target3, pc.Target4 }.Select(t => t.activeSelf));
    }

    [Fact]
    public void TheTestScreensPlayButtonOpensTheMenuBesideTheScrollingPictures()
    {
        Host.Reset();
        Scenes.Register();
        // The test screen is built by hand in an empty engine, with no scene loaded through the
        // splash.
        var go = Scenes.Obj("Test", null, Vector3.zero, typeof(test), typeof(scrollview));
        go.GetComponents<MonoBehaviour>().ToList().ForEach(Scenes.Fill);
        Host.Frame();
        // The four picture buttons must be drawn in this order.
        Assert.Equal(new[] { "image1", "image2", "image3", "image4" }, Host.Gui.Where(i => i.Kind == "button" && i.Texture != null).Select(i => i.Texture));
        Play.Click("play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Object.FindObjectOfType<GuiManager>());
    }

    /// <summary>A scene holding an AdsManager with AdMob's interstitial and, in order, U (Unity Ads), H (Heyzap), L (AppLovin, both kinds loaded), R (Removeads bought).</summary>
    static AdsManager Ads(string setup)
    {
        // The engine is reset first, so each ad test starts with no ads set up from an earlier
        // test.
        Host.Reset();
        Play.Log.Clear();
        Host.Output = Play.Log.Add;
        var ads = Scenes.Obj("AdsManager", null, Vector3.zero, typeof(AdsManager)).GetComponent<AdsManager>();
        Host.Frame();
        // The AdMob interstitial is always set up; the letters only add networks.
        ads.initAdmobInterstitial("interstitial");
        // The letters apply in order, so "R" before "L" and "R" after "L" give different results
        // in the rotation and event tests.
        foreach (char c in setup)
        {
            switch (c)
            {
                case 'U': ads.InitUnityadd("unity"); break;
                case 'H': ads.InitHeyzap("heyzap"); break;
                case 'L': ads.InitAppLovin("applovin"); ads.LoadAppLovin(); ads.LoadApLovinRewardedVideo(); break;
                case 'R': PlayerPrefs.SetInt("Removeads", 1); break;
            }
        }
        return ads;
    }

    /// <summary>The full-screen ads shown, one letter each: M AdMob, U Unity Ads, L AppLovin, R AppLovin rewarded, H Heyzap.</summary>
    static string Shown()
    {
        // The order of checks decides the letter: a line with "AdMob" is M even for its rewarded
        // video. "rewarded" is tested before "AppLovin", so AppLovin's rewarded video counts as R.
        return string.Concat(Play.Log.Where(l => l.StartsWith("ad: ")).Select(l => l.Contains("AdMob") ? 'M' : l.Contains("Unity") ? 'U' : l.Contains("rewarded") ? 'R' : l.Contains("AppLovin") ? 'L' : 'H'));
    }

    [Fact]
    public void TheAdsManagerShowsBannersNativeAdsAndARewardingVideo()
    {
        // BannerAtLeft is static and outlives the test, so it is set back to false at the end.
        AdsManager.BannerAtLeft = true;
        var ads = Ads("UHL");
        ads.initAdmobBanner("banner");
        ads.initSmallNativeAd("native", 320, 80, AdPosition.Bottom);
        Assert.DoesNotContain(Play.Log, l => l.StartsWith("ad: "));
        ads.showBanner();
        ads.showBannerT();
        ads.showNativeAds("small");
        // With BannerAtLeft set, showBanner puts the first banner at TopLeft, and showBannerT puts
        // the second at TopRight.
        Assert.Equal(new[] { "ad: AdMob banner at TopLeft shown", "ad: AdMob banner at TopRight shown", "ad: AdMob native 320x80 at Bottom shown" }, Play.Log.Where(l => l.StartsWith("ad: ")));
        ads.hideBanner();
        ads.hideSmallNativeAd();
        // hideBanner hides only the first banner; the one from showBannerT stays shown.
        Assert.False(View<BannerView>(ads, "bannerView").IsShown);
        Assert.True(View<BannerView>(ads, "bannerViewT").IsShown);
        Assert.False(View<NativeExpressAdView>(ads, "nativeExpressAdView").IsShown);

        ads.RequestRewardBasedVideo("rewarded");
        ads.ShowRewardBasedVideo();
        Assert.Contains("ad: AdMob rewarded video shown", Play.Log);
        // Showing the rewarded video writes "true" to GetReward.
        Assert.Equal("true", PlayerPrefs.GetString("GetReward"));
        AdsManager.BannerAtLeft = false;
    }

    static T View<T>(AdsManager ads, string field)
    {
        // The views are private instance fields, read by name.
        return (T)typeof(AdsManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
    }

    /// <summary>
    /// Each row calls the method `calls` times and expects these letters in order. For "UHL" with
    /// showAds, five calls give MULHM, so the fifth call starts the rotation again at AdMob.
    /// </summary>
    [Theory]
    // showAds: AdMob, Unity, AppLovin, Heyzap; a slot not ready falls back (Unity, Heyzap video, AdMob, AppLovin) and moves on.
    [InlineData("UHL", "showAds", 5, "MULHM")]
    [InlineData("HL", "showAds", 4, "MMLH")]
    [InlineData("UL", "showAdsnoheyzap", 4, "MULM")]
    [InlineData("U", "showAdsnoheyzap", 4, "MUUM")]
    [InlineData("UHL", "showAdsQ", 5, "HMLUH")]
    [InlineData("HL", "showAdsQ", 5, "HMLMH")]
    // Removeads before AppLovin is set up, or after it has loaded.
    [InlineData("RUHL", "showAds", 4, "MUUH")]
    [InlineData("UHLR", "showAds", 4, "MUH")]
    public void TheFullScreenAdsRotateOverTheNetworksWithFallbacks(string setup, string method, int calls, string shown)
    {
        var ads = Ads(setup);
        for (int i = 0; i < calls; i++)
        {
            // GetMethod finds the method by its public name; Invoke passes no arguments.
            typeof(AdsManager).GetMethod(method).Invoke(ads, null);
        }
        Assert.Equal(shown, Shown());
    }

    /// <summary>
    /// Each row calls one event method once. With "RHL", Levelquit shows Heyzap; with "HLR", it
    /// shows nothing at all.
    /// </summary>
    [Theory]
    [InlineData("UH", "levelfailed", "H")]
    [InlineData("U", "levelfailed", "U")]
    [InlineData("UL", "Levelcomplete", "U")]
    [InlineData("L", "Levelcomplete", "R")]
    [InlineData("", "Levelcomplete", "M")]
    [InlineData("UHL", "Levelpaused", "U")]
    [InlineData("HL", "Levelpaused", "R")]
    [InlineData("H", "Levelpaused", "H")]
    [InlineData("UHL", "Levelquit", "R")]
    [InlineData("UH", "Levelquit", "H")]
    [InlineData("RHL", "Levelquit", "H")]
    [InlineData("HLR", "Levelquit", "")]
    public void EachGameEventPicksItsAdAndRemoveadsSilencesAppLovin(string setup, string method, string shown)
    {
        var ads = Ads(setup);
        typeof(AdsManager).GetMethod(method).Invoke(ads, null);
        Assert.Equal(shown, Shown());
    }
}
