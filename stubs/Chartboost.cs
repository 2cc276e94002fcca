// Stand-in for the Chartboost SDK. There is no network: nothing is cached by itself, and showing
// prints what was shown. Only a test's own call to Chartboost.MakeReady caches an interstitial.
using System;
using UnityEngine;

#pragma warning disable 67

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string location;

        CBLocation(string location)
        {
            this.location = location;
        }

        public override string ToString()
        {
            return location;
        }
    }

    public enum CBImpressionError
    {
        Internal,
        NoAdFound,
    }

    public static class Chartboost
    {
        static bool interstitialCached;

        /// <summary>
        /// Of these events only didCacheInterstitial is ever raised, and only from MakeReady; the
        /// SDK also raises didInitialize after starting, and the load-failure and rewarded-video
        /// events as ads load and play.
        /// </summary>
        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void CreateWithAppId(string appId, string appSignature)
        {
            Debug.Log("Chartboost: started");
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
        }

        public static void cacheInterstitial(CBLocation location)
        {
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitialCached;
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log(interstitialCached ? "Chartboost: interstitial shown" : "Chartboost: no interstitial cached");
            interstitialCached = false;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Debug.Log("Chartboost: no rewarded video cached");
        }

        /// <summary>Test only: an interstitial is cached.</summary>
        public static void MakeReady()
        {
            interstitialCached = true;
            if (didCacheInterstitial != null)
            {
                didCacheInterstitial(CBLocation.Default);
            }
        }

        internal static void Reset()
        {
            interstitialCached = false;
        }
    }
}
