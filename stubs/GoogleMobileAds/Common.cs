// Stand-in for Google Mobile Ads (GoogleMobileAds.Common): the shared helper the ad classes log through.
namespace GoogleMobileAds.Common
{
    internal static class AdLog
    {
        internal static void Shown(string what)
        {
            UnityEngine.Host.Output("ad: " + what + " shown");
        }
    }
}
