// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): AdMob ads that load at once on LoadAd and log when shown; no network.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            // OnAdLoaded fires before LoadAd returns, so a handler added after this call misses
            // it; the Google Mobile Ads SDK raises it later, once the ad has loaded.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdLog.Shown("AdMob interstitial");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        public AdPosition Position { get; private set; }
        public bool IsShown { get; private set; }
        public event EventHandler<EventArgs> OnAdLoaded;
        protected string kind = "banner";

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Position = position;
        }

        public void LoadAd(AdRequest request)
        {
            // No loaded state is kept and IsShown stays false until Show, whereas an AdMob
            // BannerView appears by itself once its ad has loaded.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            IsShown = true;
            AdLog.Shown("AdMob " + kind + " at " + Position);
        }

        public void Hide()
        {
            IsShown = false;
        }
    }

    public class NativeExpressAdView : BannerView
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, adSize, position)
        {
            kind = "native " + adSize.Width + "x" + adSize.Height;
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                return instance ?? (instance = new RewardBasedVideoAd());
            }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdLog.Shown("AdMob rewarded video");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward here is always 1 of type "coins"; the SDK reports the amount and type set
            // for the ad unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        internal static void Reset()
        {
            instance = null;
        }
    }
}
