// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized, Show logs and reports Finished; no network.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!isInitialized)
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Host.Output("ad: Unity Ads video shown");
            // The result arrives before Show returns and is always Finished; Unity Ads calls back
            // only when the player closes the video.
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }

        internal static void Reset()
        {
            isInitialized = false;
        }
    }

    /// <summary>Clears the state of every ad stand-in (for Host.Reset).</summary>
    internal static class AdStandIns
    {
        internal static void Reset()
        {
            Advertisement.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
            AppLovin.Reset();
            Heyzap.HeyzapAds.Reset();
        }
    }
}
