/*
 * Runs one long-lived ad controller over three ad networks: AdMob (banner, interstitial and
 * rewarded video), Unity Ads and Chartboost. Start reads the saved purchase flag, then creates the
 * AdMob objects, requests their first ads, attaches their handlers and initializes the other two
 * networks; OnDisable detaches the same handlers. The load handlers keep isBannerLoaded,
 * isInterstitialLoaded and isAdmobRewardedVideoLoaded current and request again after a failure or
 * close. The screen methods read those flags and the networks' ready checks to pick an
 * interstitial. Rewarded videos save a reward type and value, then report Completed, Skipped or
 * Failed through the static rewardedVideoCallBack event.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Analytics;


namespace AdsManagerManual
{

    /// <summary>
    /// Meant to exist once: OnEnable keeps the first enabled instance across scene loads and
    /// destroys the GameObject of any later one.
    /// </summary>
    public class AdsManager : MonoBehaviour
    {

        /// <summary>
        /// Set by OnEnable, or lazily by Instance; being static it stays set across scene changes
        /// along with the object kept by DontDestroyOnLoad.
        /// </summary>
        protected static AdsManager _instance = null;

        /// <summary>
        /// Subscribe rewarded video call back to callBack method. This call back is used 
        /// to get the results if rewarded video is used.
        /// </summary>
        private int rewardedVideoValue;
        /// <summary>
        /// Reward type saved by ShowRewardedVideo and passed unchanged to each
        /// rewardedVideoCallBack call for that video.
        /// </summary>
        private RewardType rewardType;
        /// <summary>
        /// Outcome of the current rewarded video. ShowRewardedVideo presets Skipped for AdMob, the
        /// AdMob reward handler sets Completed, and the Unity Ads result handler copies it from
        /// ShowResult. HandleRewardBasedVideoClosed reads it to decide whether to report.
        /// </summary>
        private RewardedVideoResult rewardedVideoResult;

        public AdsPlatform adsPlatform;

        /// <summary>
        /// Listeners receive the saved reward type, the outcome and the saved value, in that order.
        /// </summary>
        public delegate void OnRewardedVideo(RewardType _typeOfVideoReward, RewardedVideoResult _resultOfVideo, int _valueOfVideoReward);
        /// <summary>
        /// Static, so subscriptions outlive scene changes and stay until the subscriber removes
        /// them, as callBack does for itself.
        /// </summary>
        public static event OnRewardedVideo rewardedVideoCallBack;



        // Settings Booleans
        public bool ShowCallBacks;
        public bool removeAds;
        /// <summary>
        /// Set true by the matching AdMob load handler and false on failure, close or a new
        /// rewarded request. The screen methods and ShowRewardedVideo test these flags instead of
        /// asking the SDK.
        /// </summary>
        public bool isBannerLoaded;
        public bool isInterstitialLoaded;
        public bool isAdmobRewardedVideoLoaded;

        // - Admob -
        #region AdmobLicense
        [Header("Admob Ads")]
        [Space(20)]
        public string admobAppId = string.Empty;
        /// <summary>
        /// Created in Start only when ads are not purchased, so it stays null otherwise;
        /// ShowBanner, OnLevelWasLoaded and OnDisable check for null.
        /// </summary>
        private BannerView bannerView;
        public string bannerID = string.Empty;
        private InterstitialAd interstitial;
        public string interstitialID = string.Empty;
        /// <summary>
        /// Holds the SDK's shared RewardBasedVideoAd.Instance, so the handlers attached in Start
        /// sit on that shared object until OnDisable removes them.
        /// </summary>
        private RewardBasedVideoAd rewardBasedVideo;
        public string rewardedVideoID = string.Empty;
        /// <summary>
        /// Debug output, written only when ShowCallBacks is on. Each handler appends a line, so
        /// with ShowCallBacks on all three Text fields must be assigned.
        /// </summary>
        public Text AdmobCallBack;

        #endregion

        // - Unity Ads -
        #region Unity
        [Header("Unity Ads")]
        [Space(20)]
        public bool testAds;
        public string unityAdsID = string.Empty;
        /// <summary>
        /// Placement used by IsReady and Show for rewarded Unity ads; skippable Unity ads and the
        /// screen methods use the default placement instead.
        /// </summary>
        public string zone = "rewardedVideo";
        public Text UnityCallBack;
        #endregion

        //- Chartboost -
        #region Chartboost
        [Header("Chartboost Ads")]
        [Space(20)]
        public string appID = string.Empty;
        public string appSignature = string.Empty;
        public Text ChartboostCallBack;
        #endregion



        /// <summary>
        /// Last value read by isRemoveAds; it keeps its previous value when the saved key holds
        /// anything other than 0 or 1.
        /// </summary>
        public bool adsPurchased;
        /// <summary>
        /// Falls back to searching the loaded scene when no instance has registered yet, and
        /// returns null if none exists.
        /// </summary>
        public static AdsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(AdsManager)) as AdsManager;
                }

                return _instance;
            }
        }

        /// <summary>
        /// Shows the banner only in the scene with build index 1 and hides it in every other scene.
        /// Without a banner (ads purchased, or Start not yet run) nothing happens.
        /// </summary>
        private void OnLevelWasLoaded(int level)
        {
            print("Level Loaded: " + level);
            if (bannerView != null)
            {
                if (level == 1)
                {
                    ShowBanner(true);
                }
                else
                {
                    ShowBanner(false);
                }
            }
        }

        /// <summary>
        /// A duplicate that arrives with a newly loaded scene destroys its whole GameObject, so the
        /// original keeps its loaded ads and event subscriptions.
        /// </summary>
        private void OnEnable()
        {
            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                if (_instance != this)
                {
                    Destroy(this.gameObject);
                }
            }
        }

        /// <summary>
        /// Reads the saved flag on every call, so a purchase saved by AdsPurchasedMine stops the
        /// screen methods from their next call on. A missing key reads as 0, which leaves ads on.
        /// </summary>
        bool isRemoveAds()
        {
            if (PlayerPrefs.GetInt("AdsPurchased") == 0)
            {
                adsPurchased = false;
            }
            else if (PlayerPrefs.GetInt("AdsPurchased") == 1)
            {
                adsPurchased = true;
            }
            return adsPurchased;
        }

        /// <summary>
        /// Only saves the flag. Ads created in Start stay loaded and the banner keeps being shown
        /// per scene; only methods that call isRemoveAds stop.
        /// </summary>
        public void AdsPurchasedMine()
        {
            PlayerPrefs.SetInt("AdsPurchased", 1);
        }

        /// <summary>
        /// Detaches every handler Start attached. The banner and interstitial are also destroyed,
        /// while the shared rewarded video object is only detached.
        /// </summary>
        private void OnDisable()
        {
            if (bannerView != null)
            {
                bannerView.Destroy();

                bannerView.OnAdLoaded -= HandleOnAdLoadedBanner;
                bannerView.OnAdFailedToLoad -= HandleOnAdFailedToLoadBanner;
            }
            if (interstitial != null)
            {
                interstitial.Destroy();

                interstitial.OnAdLoaded -= HandleOnAdLoaded;
                interstitial.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
                interstitial.OnAdClosed -= HandleOnAdClosed;
            }

            if (rewardBasedVideo != null)
            {
                rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
                rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
                rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
                rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
            }

            Chartboost.didInitialize -= didInitialize;

            // Remove CBDelegate Event Handlers
            Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
            Chartboost.didCacheInterstitial -= didCacheInterstitial;

            Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
            Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
            Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        }

        /// <summary>
        /// When ads were purchased this returns at once, so no network is initialized and
        /// bannerView, interstitial and rewardBasedVideo stay null.
        /// </summary>
        void Start()
        {
            if (isRemoveAds())
            {
                return;
            }

            MobileAds.Initialize(admobAppId);

            // A smart banner anchored to the bottom; it is loaded right away, and OnLevelWasLoaded
            // then shows or hides it per scene.
            this.bannerView = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.Bottom);

            // Call an request call  to load our banner ad into the banner view.
            this.RequestBanner();
            // Called when an ad request has successfully loaded.
            this.bannerView.OnAdLoaded += this.HandleOnAdLoadedBanner;
            // Called when an ad request failed to load.
            this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoadBanner;

            /// Interstitial Ads
            interstitial = new InterstitialAd(interstitialID);

            RequestInterstitial();

            // Called when an ad request has successfully loaded.
            this.interstitial.OnAdLoaded += this.HandleOnAdLoaded;
            // Called when an ad request failed to load.
            this.interstitial.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
            // Called when the ad is closed.
            this.interstitial.OnAdClosed += this.HandleOnAdClosed;




            // Get singleton reward based video ad reference.
            this.rewardBasedVideo = RewardBasedVideoAd.Instance;

            // Also sets isAdmobRewardedVideoLoaded to false until HandleRewardBasedVideoLoaded
            // reports a load.
            RequestRewardBasedVideo();

            // Called when an ad request has successfully loaded.
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            // Called when the user should be rewarded for watching a video.
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;


            //Unity Initialize
            Advertisement.Initialize(unityAdsID, testAds);


            //Chartboost
            // Listen to all impression-related events
            Chartboost.didInitialize += didInitialize;

            // Add CBDelegate Event Handlers to receive event callbacks
            Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
            Chartboost.didCacheInterstitial += didCacheInterstitial;

            Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
            Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
            Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

            // Initialize Chartboost with your appId and appSignature
            Chartboost.CreateWithAppId(appID, appSignature);
            // Auto-caching is turned on, and both Chartboost placements are also cached explicitly
            // at CBLocation.Default, the only location this class uses.
            Chartboost.setAutoCacheAds(true);
            Chartboost.cacheInterstitial(CBLocation.Default);
            Chartboost.cacheRewardedVideo(CBLocation.Default);

            // Clears the three debug text boxes so the lines the handlers append start from empty.
            if (ShowCallBacks)
            {
                AdmobCallBack.text = ChartboostCallBack.text = UnityCallBack.text = string.Empty;
            }
        }

        #region admob
        /// <summary>
        /// Banner Callbacks
        /// </summary>
        void RequestBanner()
        {
            // A fresh empty request each time; the failure handler calls this again to retry.
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        public void HandleOnAdLoadedBanner(object sender, System.EventArgs args)
        {
            print("HandleAdLoaded event received");
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleAdLoadedBanner event received";
            }
            this.isBannerLoaded = true;
        }
        public void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\n" + "HandleFailedToReceiveAdBanner event received with message: " + args.Message;
            }
            // Requests a new banner right away on every failure, so loading repeats until one
            // succeeds.
            this.isBannerLoaded = false;
            // Handle the ad failed to load event.
            RequestBanner();
        }//Banner

        /// <summary>
        /// InterstitialHandler
        /// </summary>
        void RequestInterstitial()
        {
            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
        public void HandleOnAdLoaded(object sender, System.EventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleAdLoaded event received";
            }
            isInterstitialLoaded = true;
        }
        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\n" + "HandleFailedToReceiveAd event received with message: " + args.Message;
            }
            // Same immediate retry as for banners; the flag stays false until HandleOnAdLoaded
            // runs.
            RequestInterstitial();
            isInterstitialLoaded = false;
        }
        public void HandleOnAdClosed(object sender, System.EventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleAdClosed event received";
            }
            // A shown interstitial is used up, so closing it starts the next load and clears the
            // flag until that load reports back.
            RequestInterstitial();
            isInterstitialLoaded = false;
        }

        /// <summary>
        /// Reward Video Handler
        /// </summary>
        private void RequestRewardBasedVideo()
        {
            // Create empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Load the rewarded video ad with our request.
            rewardBasedVideo.LoadAd(request, rewardedVideoID);
            // Cleared on every request, so the flag becomes true again only through
            // HandleRewardBasedVideoLoaded.
            isAdmobRewardedVideoLoaded = false;
        }
        public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleRewardBasedVideoLoaded event received";
            }
            isAdmobRewardedVideoLoaded = true;
        }

        public bool isRewardBaseLoaded()
        {
            // Returns the cached flag, not a live SDK query.
            return isAdmobRewardedVideoLoaded;
        }
        public bool isReadyUnityAdsRewarded()
        {
            // Live Unity Ads query for the rewarded placement in zone.
            return Advertisement.IsReady(zone);
        }
        public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\n" + "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message;
            }
            // Retries right away, as the banner and interstitial handlers do.
            RequestRewardBasedVideo();
            isAdmobRewardedVideoLoaded = false;
        }
        /// <summary>
        /// If you wan to view another ad when this ad completes, call RequestRewardBasedVideo inside this event.
        /// </summary>
        /// <param name="args"></param>

        public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
        {
            // The SDK's reward type and amount are only written to the debug text below; listeners
            // get the rewardType and rewardedVideoValue saved by ShowRewardedVideo.
            string type = args.Type;
            double amount = args.Amount;
            // Listeners are told Completed here, and not told again when the ad closes.
            rewardedVideoResult = RewardedVideoResult.Completed;
            if (rewardedVideoCallBack != null)
            {
                rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);

            }

            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleRewardBasedVideoRewarded event received for "
                                   + amount.ToString() + " " + type;
            }
        }
        public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
        {
            // Fires after every close; only a video closed before its reward is reported, as
            // Skipped. Then the next video starts loading.
            if (rewardedVideoResult != RewardedVideoResult.Completed && rewardedVideoCallBack != null)
            {
                rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);

            }
            if (ShowCallBacks)
            {
                AdmobCallBack.text += "\nHandleRewardBasedVideoClosed event received";
            }
            RequestRewardBasedVideo();
        }

        #endregion

        #region chartboost
        // Impression State Updates
        /// <summary>
        /// Chartboost impression
        /// </summary>
        /// <param name="status"></param>
        void didInitialize(bool status)
        {
            if (ShowCallBacks)
            {
                // Appends the initialization status to the debug text.
                ChartboostCallBack.text += "\n" + string.Format("didInitialize: {0}", status.ToString());
            }
        }

        /// <summary>
        /// interstitial ads
        /// </summary>
        /// <param name="location"></param>
        void didCacheInterstitial(CBLocation location)
        {
            if (ShowCallBacks)
            {
                ChartboostCallBack.text += "\n" + "didCacheInterstitial: " + location;
            }
        }

        void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
        {
            // Re-cache interstitial
            Chartboost.cacheInterstitial(CBLocation.Default);
            if (ShowCallBacks)
            {
                ChartboostCallBack.text += "\n" + "Failed to cache chartboost Interstitial... trying again...";
            }
        }

        // Fired when a video has completely cached
        void didCacheRewardedVideo(CBLocation location)
        {
            if (ShowCallBacks)
            {
                ChartboostCallBack.text += "\n" + "didCacheRewardedVideo: " + location;
            }
        }

        // Fired when a rewarded video fails to cache
        void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
        {
            // Re-cache rewarded video
            Chartboost.cacheRewardedVideo(CBLocation.Default);
            if (ShowCallBacks)
            {
                ChartboostCallBack.text += "\n" + "Failed to cache chartboost Rewarded video... trying again...";
            }
        }

        // Fired when a rewarded video has been watched completely
        void didCompleteRewardedVideo(CBLocation location, int reward)
        {
            // Caches the next Chartboost video. Chartboost rewarded videos report nothing through
            // rewardedVideoCallBack; the reward only reaches the debug text.
            Chartboost.cacheRewardedVideo(CBLocation.Default);
            if (ShowCallBacks)
            {
                ChartboostCallBack.text += "\nCompleted view of rewarded video chartboost for reward of " + reward;
            }

        }
        #endregion


        #region PublicFunctions
        public void ShowBanner(bool canShow)
        {
            // Does nothing when the banner was never created, as when ads were purchased.
            if (bannerView != null)
            {
                if (canShow)
                {
                    this.bannerView.Show();
                }
                else
                {
                    this.bannerView.Hide();
                }
            }
        }

        public void ShowInterstitial()
        {
            this.interstitial.Show();

        }

        public void ShowAdmobRewardedVideo()
        {
            // Shows only when loaded. It does not set rewardType, rewardedVideoValue or
            // rewardedVideoResult; ShowRewardedVideo sets those before it shows.
            if (rewardBasedVideo != null && isAdmobRewardedVideoLoaded)
            {
                rewardBasedVideo.Show();
            }
        }

        //Unity Functions
        public void ShowUnitySkippable()
        {
            // Default Unity Ads placement with no result callback, so no outcome is reported.
            Advertisement.Show();
        }
        public void ShowUnityRewarded()
        {
            //Unity

            var options = new ShowOptions();
            // AdCallbackhandler reports the outcome through rewardedVideoCallBack after the ad
            // ends.
            options.resultCallback = AdCallbackhandler;

            // When the placement is not ready, nothing is shown and no result is reported.
            if (Advertisement.IsReady(zone))
            {
                Advertisement.Show(zone, options);
            }
        }

        private void AdCallbackhandler(ShowResult result)
        {
            // Maps Unity's Finished, Skipped and Failed onto the matching RewardedVideoResult
            // values, then notifies listeners once for the shown video.
            switch (result)
            {
                case ShowResult.Finished:
                    {
                        if (ShowCallBacks)
                        {
                            UnityCallBack.text += "\nAd Finished. Rewarding player...";
                        }
                        rewardedVideoResult = RewardedVideoResult.Completed;
                        break;
                    }
                case ShowResult.Skipped:
                    {
                        if (ShowCallBacks)
                        {
                            UnityCallBack.text += "\nAd skipped. Son, I am dissapointed in you";
                        }
                        rewardedVideoResult = RewardedVideoResult.Skipped;
                        break;
                    }
                case ShowResult.Failed:
                    {
                        if (ShowCallBacks)
                        {
                            UnityCallBack.text += "\nI swear this has never happened to me before";
                        }
                        rewardedVideoResult = RewardedVideoResult.Failed;
                        break;
                    }
            }

            if (rewardedVideoCallBack != null)
            {
                rewardedVideoCallBack(rewardType, rewardedVideoResult, rewardedVideoValue);
            }
        }

        //Chartboost
        public void ShowChartboostInterstitial()
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        public void ShowChartboostRewardedVideo()
        {
            // No outcome reaches rewardedVideoCallBack from here; completion only shows up in
            // didCompleteRewardedVideo.
            Chartboost.showRewardedVideo(CBLocation.Default);
        }

        #endregion

        #region PresentationFunctions
        /// <summary>
        /// Each screen method first checks the purchase flag. It then tries the networks in its own
        /// order and shows the first one that is ready; its final else shows one network without a
        /// ready check. Here the order is Chartboost, then Unity Ads, then the AdMob interstitial,
        /// else Chartboost. CacheAds then refills both interstitials.
        /// </summary>
        public void OnSettingScreen()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else if (Advertisement.IsReady())
            {
                ShowUnitySkippable();
            }
            else if (isInterstitialLoaded)
            {
                ShowInterstitial();
            }
            else
            {
                ShowChartboostInterstitial();
            }
            CacheAds();
        }
        /// <summary>
        /// Order: Chartboost, then Unity Ads, else Chartboost; the AdMob interstitial is not tried.
        /// </summary>
        public void OnExitScreen()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else if (Advertisement.IsReady())
            {
                ShowUnitySkippable();
            }
            else
            {
                ShowChartboostInterstitial();
            }
            CacheAds();
        }
        /// <summary>
        /// Order: AdMob interstitial, then Chartboost, then Unity Ads. The last two branches both
        /// show Unity Ads.
        /// </summary>
        public void OnLoadingScreen()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (isInterstitialLoaded)
            {
                ShowInterstitial();

            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();

            }
            else if (Advertisement.IsReady())
            {
                ShowUnitySkippable();

            }
            else
            {
                ShowUnitySkippable();

            }
            CacheAds();
        }
        /// <summary>
        /// Order: AdMob interstitial, then Chartboost, else the AdMob interstitial without a load
        /// check.
        /// </summary>
        public void OnHome()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (isInterstitialLoaded)
            {
                ShowInterstitial();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else
            {
                ShowInterstitial();
            }
            CacheAds();
        }
        /// <summary>
        /// Order: AdMob interstitial, then Chartboost, else Unity Ads.
        /// </summary>
        public void OnMenuScreen()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (isInterstitialLoaded)
            {
                ShowInterstitial();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else
            {
                ShowUnitySkippable();
            }
            CacheAds();
        }
        /// <summary>
        /// Order: Unity Ads, then Chartboost, else Unity Ads; the AdMob interstitial is not tried.
        /// </summary>
        public void OnLevelCompleted()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (Advertisement.IsReady())
            {
                ShowUnitySkippable();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else
            {
                ShowUnitySkippable();
            }
            CacheAds();
        }
        /// <summary>
        /// Order: Unity Ads, then Chartboost, then the AdMob interstitial, else Unity Ads.
        /// </summary>
        public void OnLevelPaused()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (Advertisement.IsReady())
            {
                ShowUnitySkippable();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else if (isInterstitialLoaded)
            {
                ShowInterstitial();
            }
            else
            {
                ShowUnitySkippable();
            }
            CacheAds();
        }
        /// <summary>
        /// Same order as OnLevelCompleted.
        /// </summary>
        public void OnLevelFailed()
        {
            if (isRemoveAds())
            {
                return;
            }

            if (Advertisement.IsReady())
            {
                ShowUnitySkippable();
            }
            else if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                ShowChartboostInterstitial();
            }
            else
            {
                ShowUnitySkippable();
            }
            CacheAds();
        }

        #endregion

        #region Analytics

        public void UpdateAnalytics(string screenName)
        {
            // Sends a Unity Analytics custom event named after the screen, with no parameters.
            Analytics.CustomEvent(screenName);
        }
        #endregion

        #region RewardedVideoFunctions

        /// <summary>
        /// Call this method from any script to show the rewarded video.
        /// </summary>
        public void ShowRewardedManual()
        {
            // callBack removes itself on its first call, so it shows one result a video.
            rewardedVideoCallBack += callBack;
            // Fixed reward of 100 Cash; on success the dialog then reads "Great! You have rewarded
            // 100 Cash Successfully."
            ShowRewardedVideo(RewardType.Cash, 100);
        }

        /// <summary>
        /// Builds the dialog text from the outcome; an outcome outside the three handled values
        /// leaves the message empty.
        /// </summary>
        void callBack(RewardType _type, RewardedVideoResult _result, int _value)
        {
            rewardedVideoCallBack -= callBack;
            string msg = string.Empty;

            if (_result == RewardedVideoResult.Completed)
            {
                msg = "Great! You have rewarded " + _value.ToString() + " " + _type.ToString() + " Successfully.";
            }
            else if (_result == RewardedVideoResult.Failed)
            {
                msg = "Sorry! Your rewarded " + _value.ToString() + " " + _type.ToString() + " has been failed.";
            }
            else if (_result == RewardedVideoResult.Skipped)
            {
                msg = "Sorry! Your rewarded of " + _value.ToString() + " " + _type.ToString() + " has been skipped.";
            }
            DialogueManagerManual.DialogueManager.Instance.ShowDialogueBox("Rewarded Video", msg, "OK", "Accept");
        }


        /// <summary>
        /// Show Rewarded Video
        /// </summary>
        /// <param name="typeOfReward"></param>
        /// <param name="valueOfReward"></param>
        public void ShowRewardedVideo(RewardType typeOfReward, int valueOfReward)
        {
            // For example ShowRewardedVideo(RewardType.Cash, 100) stores Cash and 100 here.
            // Whichever network then shows the video, the listener later gets Cash, the outcome
            // and 100.
            rewardType = typeOfReward;
            rewardedVideoValue = valueOfReward;


            // AdMob is tried first through its cached flag; Unity Ads is the fallback, checked
            // live.
            if (isAdmobRewardedVideoLoaded)
            {
                // Stays Skipped unless the video reports its reward.
                rewardedVideoResult = RewardedVideoResult.Skipped;
                rewardBasedVideo.Show();
            }
            else if (Advertisement.IsReady(zone))
            {
                ShowUnityRewarded();
            }
            else
            {
                // No result will come, so the manual call's listener is dropped.
                rewardedVideoCallBack -= callBack;
                DialogueManagerManual.DialogueManager.Instance.ShowDialogueBox("Sorry", "Video is not available right now.", "Ok", "close");
            }
        }
        #endregion

        #region Other
        /// <summary>
        /// Called after each screen method shows an ad. It caches another Chartboost interstitial
        /// and starts a new AdMob interstitial load. isInterstitialLoaded is not cleared here, only
        /// by the close and failure handlers.
        /// </summary>
        private void CacheAds()
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            RequestInterstitial();
        }
        #endregion
    }

}
