// Stand-in for the AppLovin Unity plugin (AppLovin): interstitial and rewarded video that load at once after InitializeSdk and report by message to the listener object; no network.
public class AppLovin
{
    static string listener;
    static bool initialized;
    static bool interstitialReady;
    static bool rewardedReady;

    public static void SetSdkKey(string sdkKey)
    {
    }

    public static void InitializeSdk()
    {
        initialized = true;
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        interstitialReady = initialized;
    }

    public static bool HasPreloadedInterstitial()
    {
        return interstitialReady;
    }

    public static void ShowInterstitial()
    {
        if (!interstitialReady)
        {
            return;
        }
        interstitialReady = false;
        UnityEngine.Host.Output("ad: AppLovin interstitial shown");
    }

    public static void LoadRewardedInterstitial()
    {
        if (!initialized)
        {
            return;
        }
        rewardedReady = true;
        // The load event reaches the listener before this call returns, whereas the AppLovin
        // plugin reports it later, once the ad has loaded over the network.
        Send("LOADEDREWARDED");
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewardedReady;
    }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady)
        {
            return;
        }
        rewardedReady = false;
        UnityEngine.Host.Output("ad: AppLovin rewarded video shown");
        Send("REWARDAPPROVEDINFO|10|coins");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        UnityEngine.GameObject go = listener == null ? null : UnityEngine.GameObject.Find(listener);
        if (go != null)
        {
            go.SendMessage("onAppLovinEventReceived", ev, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    internal static void Reset()
    {
        listener = null;
        initialized = interstitialReady = rewardedReady = false;
    }
}
