// Stand-in for the Heyzap SDK (Heyzap): an interstitial ready after Fetch once started, a video that is never available; no network.
namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
        }

        public static void ShowMediationTestSuite()
        {
            UnityEngine.Host.Output("ad: Heyzap mediation test suite shown");
        }

        internal static void Reset()
        {
            started = false;
            HZInterstitialAd.available = false;
        }
    }

    public class HZInterstitialAd
    {
        internal static bool available;

        public static void Fetch()
        {
            available = HeyzapAds.started;
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            if (!available)
            {
                return;
            }
            available = false;
            UnityEngine.Host.Output("ad: Heyzap interstitial shown");
        }
    }

    public class HZVideoAd
    {
        public static bool IsAvailable()
        {
            // This is always false here, so no video is ever shown; in the Heyzap SDK a fetched
            // video becomes available.
            return false;
        }

        public static void Show()
        {
        }
    }
}
