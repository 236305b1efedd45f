/*
 * Picks and shows ads from AdMob, Unity Ads, AppLovin and Heyzap, and keeps one copy of itself
 * across scene loads. Callers run the init methods first, because the interstitial, banner and
 * rewarded video fields stay null until then and the show methods dereference them. The three
 * rotation methods (showAds, showAdsQ, showAdsnoheyzap) each step their own counter through a
 * fixed order of networks. When the scheduled network has nothing ready, a fallback shows the
 * first ready network and still advances the counter. The AppLovin wrappers do nothing while the
 * "Removeads" preference is nonzero.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Each flag stays true until loadNativeAd first builds that size's view. Later loads reuse
    /// that view and its first ID, size and position.
    /// </summary>
    bool smallAdOnce = true;
    bool mediumAdOnce = true;
    bool largeAdOnce = true;

    /// <summary>
    /// Null until RequestRewardBasedVideo first runs, so ShowRewardBasedVideo needs a request
    /// before it.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Set by the first Awake, or found lazily by the Instance getter.
    /// </summary>
    static AdsManager _instance;

    private InterstitialAd interstitial;

    private BannerView bannerView;
    private BannerView bannerViewT;
    /// <summary>
    /// Read only in initAdmobBanner, so it must be set before that call.
    /// </summary>
    public static bool BannerAtLeft;

    private NativeExpressAdView nativeExpressAdView;

    private NativeExpressAdView nativeExpressAdViewMedium;
    private NativeExpressAdView nativeExpressAdViewLarge;

    /// <summary>
    /// Set by ShowInterstitail when no ad is loaded. The OnAdLoaded handler then shows the ad as
    /// soon as a load completes and clears the flag.
    /// </summary>
    private bool showAdmobInsterstitial = false;
    /// <summary>
    /// Rotation index for showAds, 0 to 3: AdMob, Unity Ads, AppLovin, Heyzap. counter1 does the
    /// same for showAdsnoheyzap over 0 to 2. counter2 does it for showAdsQ over 0 to 3: Heyzap,
    /// AdMob, AppLovin, Unity Ads.
    /// </summary>
    public int counter = 0;
    public int counter1 = 0;
    public int counter2 = 0;

    public static PurchaseHandler instance;
    /// <summary>
    /// Before any Awake has run, this searches the loaded scene, so an AdsManager must exist there
    /// when it is first read.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
                DontDestroyOnLoad(_instance.gameObject);
                // Tell unity not to destroy this object when loading a new scene!
            }
            return _instance;
        }
    }

    /// <summary>
    /// A duplicate destroys its whole GameObject, not just this component, so other components on
    /// that object go with it.
    /// </summary>
    void Awake()
    {

        if (_instance == null)
        {
            // If I am the first instance, make me the Singleton
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // If a Singleton already exists and you find
            // another reference in scene, destroy it!
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Gives AppLovin this GameObject's name as the target for its event messages, so the
        // object must keep that name.
        AppLovin.SetUnityAdListener(gameObject.name);
    }


    // ---------------------------APPLOVIN-------------------------------



    public void InitAppLovin(string sdk_key)
    {
        // While ads are removed the SDK is never initialized. The other AppLovin wrappers check
        // the same key and stay idle too.
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AppLovin.SetSdkKey(sdk_key);
            AppLovin.InitializeSdk();
        }
    }
    public void LoadApLovinRewardedVideo()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    /// <summary>
    /// When nothing is ready, this call only starts a load and shows nothing. A later call can show
    /// the loaded video.
    /// </summary>
    public void ShowApLovinRewardedVideo()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            if (AppLovin.IsIncentInterstitialReady())
                AppLovin.ShowRewardedInterstitial();
            else
            {
                AppLovin.LoadRewardedInterstitial();
            }
        }
    }
    public void LoadAppLovin()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            AppLovin.PreloadInterstitial();
        }
    }
    /// <summary>
    /// Preloads the next interstitial straight after showing one. If none is preloaded, it neither
    /// shows nor starts a load.
    /// </summary>
    public void ShowAppLovin()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
            if (AppLovin.HasPreloadedInterstitial()) {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();
            }
        }
    }

    /// <summary>
    /// Slot 0 always advances: it shows a Heyzap video, or the Heyzap interstitial if no video is
    /// available. Slots 1 to 3 advance here only when their network is ready. Otherwise
    /// showAnyAvailAbleAdQ shows a fallback and advances counter2 itself. Example: counter2 is 1
    /// and AdMob is not loaded, so the fallback runs and counter2 becomes 2.
    /// </summary>
    public void showAdsQ()
    {
        if (counter2 == 0)
        {
            if (Heyzap.HZVideoAd.IsAvailable())
            {
                Heyzap.HZVideoAd.Show();
            }else{
                heyzapShow();
            }
            counter2++;
        }
        else if (counter2 == 1 && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            counter2++;
        }
        else if (counter2 == 2 && AppLovin.HasPreloadedInterstitial())
        {
            ShowAppLovin();
            counter2++;
        }
        else if (counter2 == 3 && Advertisement.IsReady())
        {
            Advertisement.Show();
            counter2++;
        }
        else
        {
            showAnyAvailAbleAdQ();

        }
        // Wraps 4 back to 0 after a direct slot, since the fallback already wraps its own
        // increment.
        if (counter2 > 3)
        {
            counter2 = 0;
        }
        // Reloads the AdMob interstitial on every call, even when another network was shown.
        requestInterstitial();
    }

    /// <summary>
    /// Tries Unity Ads, then a Heyzap video, then AdMob, then AppLovin. The last step shows nothing
    /// if no AppLovin interstitial is preloaded, yet counter2 still advances.
    /// </summary>
    void showAnyAvailAbleAdQ()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (Heyzap.HZVideoAd.IsAvailable())
        {
            if (Heyzap.HZVideoAd.IsAvailable())
                Heyzap.HZVideoAd.Show();
            else
                heyzapShow();
        }
        else if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            ShowAppLovin();

        }
        // Advancing after a fallback skips the slot that failed, for example 2 becomes 3.
        counter2++;
        if (counter2 > 3)
        {
            counter2 = 0;
        }

    }

    /// <summary>
    /// Slot 3 (Heyzap) always advances. Slots 0 to 2 advance here only when ready, otherwise
    /// showAnyAvailAbleAd shows a fallback and advances counter. Either way the AdMob interstitial
    /// is reloaded at the end.
    /// </summary>
    public void showAds()
    {
        if (counter == 0 && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            counter++;
        }
        else if (counter == 1 && Advertisement.IsReady())
        {
            Advertisement.Show();
            counter++;
        }
        else if (counter == 2 && AppLovin.HasPreloadedInterstitial())
        {
            ShowAppLovin();
            counter++;
        }
        else if (counter == 3)
        {
            if(Heyzap.HZVideoAd.IsAvailable()){
                Heyzap.HZVideoAd.Show();
            }else{
                heyzapShow();
            }
            counter++;
        }
        else
        {
            showAnyAvailAbleAd();

        }
        if (counter > 3)
        {
            counter = 0;
        }
        requestInterstitial();
    }
    /// <summary>
    /// Same fallback order as showAnyAvailAbleAdQ, but it advances counter and wraps it after 3.
    /// </summary>
    void showAnyAvailAbleAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (Heyzap.HZVideoAd.IsAvailable())
        {
            if (Heyzap.HZVideoAd.IsAvailable())
                Heyzap.HZVideoAd.Show();
            else
                heyzapShow();
        }
        else if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            ShowAppLovin();

        }
        counter++;
        if (counter > 3)
        {
            counter = 0;
        }
    }
    /// <summary>
    /// Three slots with no Heyzap: AdMob, Unity Ads, AppLovin. counter1 wraps after 2, so the
    /// sequence is 0, 1, 2, 0.
    /// </summary>
    public void showAdsnoheyzap()
    {
        if (counter1 == 0 && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            counter1++;
        }
        else if (counter1 == 1 && Advertisement.IsReady())
        {
            Advertisement.Show();
            counter1++;
        }
        else if (counter1 == 2 && AppLovin.HasPreloadedInterstitial())
        {
            ShowAppLovin();
            counter1++;
        }
        else
        {
            showAnyAvailAbleAdnoheyzap();

        }
        if (counter1 > 2)
        {
            counter1 = 0;
        }
        requestInterstitial();
    }
    /// <summary>
    /// Tries Unity Ads, then AdMob, then AppLovin, and advances counter1 even if nothing was shown.
    /// </summary>
    void showAnyAvailAbleAdnoheyzap()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            ShowAppLovin();

        }
        counter1++;
        if (counter1 > 2)
        {
            counter1 = 0;
        }
    }

    /// <summary>
    /// Both banners load straight away but begin hidden, so showBanner and showBannerT only need to
    /// reveal them. If BannerAtLeft is false, the two swap corners.
    /// </summary>
    public void initAdmobBanner(string admobID)
    {
        // The corner is fixed when the views are created. Changing BannerAtLeft later does not
        // move banners that already exist.
        if (BannerAtLeft)
        {
            bannerView = new BannerView(admobID, AdSize.Banner, AdPosition.TopLeft);
            bannerViewT = new BannerView(admobID, AdSize.Banner, AdPosition.TopRight);
        }
        else
        {
            bannerView = new BannerView(admobID, AdSize.Banner, AdPosition.TopRight);
            bannerViewT = new BannerView(admobID, AdSize.Banner, AdPosition.TopLeft);
        }
        // One request object serves both banner loads.
        AdRequest request = new AdRequest.Builder()
            .Build();
        bannerView.LoadAd(request);
        bannerViewT.LoadAd(request);

        hideBanner();
        hideBannerT();
    }

    /// <summary>
    /// This and the other three banner methods need initAdmobBanner to have created both views
    /// first.
    /// </summary>
    public void showBanner()
    {
        bannerView.Show();

    }
    public void hideBanner()
    {
        bannerView.Hide();
    }
    public void showBannerT()
    {
        bannerViewT.Show();

    }
    public void hideBannerT()
    {
        bannerViewT.Hide();
    }

    /// <summary>
    /// Only cancels a pending auto-show from ShowInterstitail. It does not close an ad already on
    /// screen.
    /// </summary>
    public void HideAdmobInterstitial()
    { showAdmobInsterstitial = false; }

    /// <summary>
    /// Stores the ID so the closed handler and ShowRewardBasedVideo can reload with it. Handlers
    /// attach only while the field is null, so repeat calls add no duplicate subscriptions and just
    /// start a new load.
    /// </summary>
    public void RequestRewardBasedVideo(string rewardedID)
    {
        rewardedVideoID = rewardedID;
        if (rewardBasedVideo == null)
        {
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the ad starts to play.
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        }

        this.rewardBasedVideo.LoadAd(this.createAdRequest(), rewardedID);

    }

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }

    /// <summary>
    /// When no video is loaded, this starts a reload with the stored ID and returns without
    /// showing. The caller has to try again later.
    /// </summary>
    public void ShowRewardBasedVideo()
    { 
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo(rewardedVideoID);
            MonoBehaviour.print("Reward based video ad is not ready yet.");
        }
    }

    #region NativeAds

    /// <summary>
    /// The last ID given to RequestRewardBasedVideo, reused for reloads.
    /// </summary>
    string rewardedVideoID;
    string nativeAdID;
    string MediumNativeAdID;
    string largeNativeAdID;
    /// <summary>
    /// The widths and heights go into AdSize as (width, height) when each view is first built.
    /// </summary>
    int Nativeheight, Nativewidth;
    int mediumNativeheight, mediumNativewidth;
    int largeNativeheight, largeNativewidth;
    AdPosition smallADPos, mediumAdPos, largeAdPos;

    /// <summary>
    /// A null or empty ID stores nothing and builds no view. The medium and large versions behave
    /// the same way.
    /// </summary>
    public void initSmallNativeAd(string nativeID, int width, int height, AdPosition smallNativePos)
    {
        if (nativeID != string.Empty && nativeID != null)
        {
            nativeAdID = nativeID;
            Nativeheight = height;
            Nativewidth = width;
            smallADPos = smallNativePos;
            loadNativeAd("small");
        }
    }
    public void initMediumNativeAd(string nativeID, int width, int height, AdPosition NativeAdPosition)
    {
        if (nativeID != string.Empty && nativeID != null)
        {
            MediumNativeAdID = nativeID;
            mediumNativeheight = height;
            mediumNativewidth = width;
            mediumAdPos = NativeAdPosition;
            loadNativeAd("medium");
        }
    }

    public void initLargeNativeAd(string nativeID, int width, int height, AdPosition largeNativePos)
    {
        if (nativeID != string.Empty && nativeID != null)
        {
            largeNativeAdID = nativeID;
            largeNativeheight = height;
            largeNativewidth = width;

            largeAdPos = largeNativePos;
            loadNativeAd("large");
        }
    }

    /// <summary>
    /// The name is matched with Contains in the order small, medium, large, so "smallTop" picks the
    /// small slot. A name holding several of these words picks the first. Each call requests a
    /// fresh ad into the existing view and leaves the view hidden.
    /// </summary>
    public void loadNativeAd(string name)
    {
        if (name.Contains("small"))
        {
            if (smallAdOnce)
            {
                nativeExpressAdView = new NativeExpressAdView(nativeAdID, new AdSize(Nativewidth, Nativeheight), smallADPos);
            }
            smallAdOnce = false;
            nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdView.Hide();
        }
        else if (name.Contains("medium"))
        {
            if (mediumAdOnce)
            {
                nativeExpressAdViewMedium = new NativeExpressAdView(MediumNativeAdID, new AdSize(mediumNativewidth, mediumNativeheight), mediumAdPos);
            }
            mediumAdOnce = false;
            nativeExpressAdViewMedium.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdViewMedium.Hide();
        }
        else if (name.Contains("large"))
        {
            if (largeAdOnce)
            {
                nativeExpressAdViewLarge = new NativeExpressAdView(largeNativeAdID, new AdSize(largeNativewidth, largeNativeheight), largeAdPos);
            }
            largeAdOnce = false;
            nativeExpressAdViewLarge.LoadAd(new AdRequest.Builder().Build());
            nativeExpressAdViewLarge.Hide();
        }
    }
    /// <summary>
    /// Reloads first, so each show fetches a new ad; loadNativeAd hides the view and this then
    /// reveals it. A name matching no size loads and shows nothing.
    /// </summary>
    public void showNativeAds(string name)
    {
        loadNativeAd(name);
        if (name.Contains("small"))
        {
            nativeExpressAdView.Show();
        }
        else if (name.Contains("medium"))
        {
            nativeExpressAdViewMedium.Show();
        }
        else if (name.Contains("large"))
        {
            nativeExpressAdViewLarge.Show();
        }

    }
    /// <summary>
    /// The null checks let the three hide methods run before any init.
    /// </summary>
    public void hideSmallNativeAd()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Hide();
        }
    }
    public void hideMediumNativeAd()
    {
        if (nativeExpressAdViewMedium != null)
        {
            nativeExpressAdViewMedium.Hide();
        }
    }
    public void hideLargeNativeAd()
    {
        if (nativeExpressAdViewLarge != null)
        {
            nativeExpressAdViewLarge.Hide();
        }
    }
    #endregion

    /// <summary>
    /// Each call builds a new InterstitialAd with fresh handlers. The OnAdLoaded handler finishes a
    /// show that ShowInterstitail deferred: it clears the flag first, so one pending request shows
    /// at most once.
    /// </summary>
    public void initAdmobInterstitial(string interstitialID)
    {
        this.interstitial = new InterstitialAd(interstitialID);
       

        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
        this.interstitial.OnAdClosed += admobClosed;
        this.interstitial.OnAdLoaded += (sender, args) =>
        {
            if (showAdmobInsterstitial)
            {
                showAdmobInsterstitial = false;
                interstitial.Show();
            }
        };


    }
    /// <summary>
    /// Reloads after each close, so the next show has an ad queued.
    /// </summary>
    private void admobClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("interstitial closed.");
        requestInterstitial();
    }

    /// <summary>
    /// Loads into the current InterstitialAd, so initAdmobInterstitial must have run first.
    /// </summary>
    void requestInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();

        this.interstitial.LoadAd(request);

    }
    /// <summary>
    /// When nothing is loaded, this sets the pending flag and requests an ad. The ad then appears
    /// once loading completes, unless HideAdmobInterstitial clears the flag first.
    /// </summary>
    public void ShowInterstitail()
    {
        if (!this.interstitial.IsLoaded())
        {
            showAdmobInsterstitial = true;
            requestInterstitial();
        }
        else
        {
            this.interstitial.Show();

        }
    }

    /// <summary>
    /// The isInitialized check stops repeat calls from initializing again.
    /// </summary>
    public void InitUnityadd(string _unityid)
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(_unityid);
        }
    }

    public void ShowUnityADS()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    /// <summary>
    /// Starts the SDK and fetches the first interstitial, so heyzapShow has one queued.
    /// </summary>
    public void InitHeyzap(string heyzapAD)
    {
        Heyzap.HeyzapAds.Start(heyzapAD, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();

    }
    /// <summary>
    /// Shows without checking availability, then fetches the next one for a later call.
    /// </summary>
    public void heyzapShow()
    {
        Heyzap.HZInterstitialAd.Show();
        Heyzap.HZInterstitialAd.Fetch();
    }

    public void showTestSuite()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }


    /// <summary>
    /// Tries a Heyzap interstitial, then Unity Ads, and shows nothing if neither is ready.
    /// </summary>
    public void levelfailed()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            heyzapShow();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }
    /// <summary>
    /// Tries Unity Ads, then an AppLovin rewarded video, then AdMob through ShowInterstitail, which
    /// may wait for a load before showing.
    /// </summary>
    public void Levelcomplete()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (AppLovin.IsIncentInterstitialReady()) {
            ShowApLovinRewardedVideo();
        }
        else
        {
            ShowInterstitail();
        }

    }
    /// <summary>
    /// Like Levelcomplete, but the last resort is heyzapShow, which shows without checking
    /// availability.
    /// </summary>
    public void Levelpaused()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }


        else if (AppLovin.IsIncentInterstitialReady()) {
            ShowApLovinRewardedVideo();
        }
        else
        {
            heyzapShow();
        }

    }
    /// <summary>
    /// Uses an AppLovin rewarded video when ready, else a Heyzap interstitial.
    /// </summary>
    public void Levelquit()
    {
        if (AppLovin.IsIncentInterstitialReady()) {
            ShowApLovinRewardedVideo();
        }
            else
            {
                heyzapShow();
            }
    }

    /// <summary>
    /// Uses Unity Ads when ready, else an AdMob interstitial, possibly shown later once it loads.
    /// </summary>
    public void showUnityAdmob()
    {

        if (Advertisement.IsReady())
        {

            Advertisement.Show();
        }
        else
        {
            ShowInterstitail();
        }
    }

    public void showUnity()
    {

        if (Advertisement.IsReady())
        {

            Advertisement.Show();
        }

    }
    public void showHeyzap()
    {

        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            heyzapShow();
        }

    }

    /// <summary>
    /// Shows AdMob if loaded, else Heyzap. The AdMob reload then runs in both cases.
    /// </summary>
    public void ShowAdmobHeyzap()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {

            heyzapShow();
        }

        requestInterstitial();
    }
    /// <summary>
    /// Only passes control to ShowRewardedUnityADS when Unity Ads is ready.
    /// </summary>
    public void showRewardedUnity()
    {

        if (Advertisement.IsReady())
        {

            ShowRewardedUnityADS();
        }
    }

    /// <summary>
    /// The result callback only logs. Finished counts as a full view and any other result logs no
    /// award. Unlike the AdMob rewarded handler, nothing is stored.
    /// </summary>
    public void ShowRewardedUnityADS()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    Debug.Log(result.ToString());
                    if (result == ShowResult.Finished)
                    {
                        Debug.Log("Watched full Video . Result was :: " + result);
                    }
                    else
                    {
                        Debug.Log("No award given. Result was :: " + result);

                    }
                }
            };


            Advertisement.Show(null, options);
        }
        else
        {
            Debug.Log("UnityAD Failed to Fetch");
        }
    }


    #region RewardedVideoCallbacks

    /// <summary>
    /// The loaded, failed, opened and started handlers only log. The closed and rewarded handlers
    /// carry the logic.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// Reloads with the stored ID, so a new video is ready for the next show.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoClosed event received");
        RequestRewardBasedVideo(rewardedVideoID);
    }

    /// <summary>
    /// Records the reward as "GetReward" set to "true" and saves it at once. Nothing in this class
    /// reads or resets that flag.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(
        object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        Debug.Log(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        PlayerPrefs.SetString("GetReward", "true");
        PlayerPrefs.Save();
    }
    #endregion

    /// <summary>
    /// REWARDAPPROVEDINFO messages are split on '|', with the amount in field 1 and the currency in
    /// field 2. A message with fewer than three fields throws IndexOutOfRangeException, and a
    /// non-numeric amount makes double.Parse throw FormatException. After a rewarded video is
    /// hidden, the next one is preloaded.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // Get currency and amount information
            string[] info = ev.Split('|');
            double amount = double.Parse(info[1]);
            string currencyName = info[2];
        }
        else if (ev.Contains("LOADEDREWARDED") || ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video was closed, preload the next one.
            LoadApLovinRewardedVideo();
        }
    }
}
