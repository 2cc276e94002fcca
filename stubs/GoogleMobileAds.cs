// Stand-in for the Google Mobile Ads (AdMob) plug-in. There is no network: no request loads or
// fails by itself, and showing prints what was shown. Only a test's own call to
// RewardBasedVideoAd.MakeReady loads a rewarded video.
using System;
using UnityEngine;

#pragma warning disable 67

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("AdMob: started");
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

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        /// <summary>
        /// LoadAd is empty in this stub, so OnAdLoaded and OnAdFailedToLoad never fire. The AdMob
        /// plug-in requests an ad and raises one of them when the request ends.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Debug.Log("AdMob: banner shown");
        }

        public void Hide()
        {
            Debug.Log("AdMob: banner hidden");
        }

        public void Destroy()
        {
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// LoadAd is empty here, so no interstitial ever loads, and Show always prints that none is
        /// loaded. In the AdMob plug-in, LoadAd requests an ad and raises OnAdLoaded or
        /// OnAdFailedToLoad.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Debug.Log("AdMob: no interstitial loaded");
        }

        public void Destroy()
        {
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = false;
        }

        /// <summary>Test only: a rewarded video arrives.</summary>
        public void MakeReady()
        {
            loaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        // A loaded video is watched to its end: rewarded, then closed.
        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("AdMob: no rewarded video loaded");
                return;
            }
            loaded = false;
            Debug.Log("AdMob: rewarded video shown");
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward { Type = "video", Amount = 1 });
            }
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
