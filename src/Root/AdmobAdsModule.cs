/*
 * Wraps the Google Mobile Ads SDK to load, show and hide one banner and one interstitial at a
 * time, picking ad unit ids from an AdsConfig by runtime platform. Init must run first, because
 * the load methods log an error and stop while the config is null. Each banner request records its
 * size, position and an auto-show flag, which the loaded handler reads later and which
 * RefreshBanner reuses to rebuild the same banner. The interstitial is rebuilt after every close
 * with the next id from GetFullAdsID, and the callbacks stored by LoadFullAds fire on each load
 * and close.
 */
using GoogleMobileAds.Api;
using System;
namespace Root
{
    public class AdmobAdsModule : IAdsService
    {
        /// <summary>
        /// Size and position of the last requested banner, reused by RefreshBanner; before any
        /// request they hold SmartBanner at Bottom.
        /// </summary>
        private AdSize _adSize = AdSize.SmartBanner;
        private AdPosition _adPos = AdPosition.Bottom;
        IDebugLogService logger;
        AdsConfig adsConfig;
        BannerView bannerView;
        /// <summary>
        /// Each banner request overwrites this, and HandleOnAdLoaded reads it, so the latest
        /// request decides whether a loaded banner is shown or hidden.
        /// </summary>
        bool isAutoShow;
        InterstitialAd interstitial;
        /// <summary>
        /// Holds GetLast(5) of the current interstitial id and is passed to LogShowFullAds when the
        /// ad is shown.
        /// </summary>
        string lastAdsId = string.Empty;
        /// <summary>
        /// Set by LoadFullAds and kept until its next call, so both callbacks keep firing for every
        /// later reload and close.
        /// </summary>
        protected Action loadedCallback;
        protected Action closeCallback;
        string logShowAdsNotMobile = "[AdmobAdsModule] Can only show ads on mobile platform";
        string configNotFound = "[AdmobAdsModule] need call init to add AdsConfig first";

        public AdmobAdsModule(IDebugLogService logger)
        {
            this.logger = logger;
        }

        public void Init(AdsConfig adsConfig)
        {
            this.adsConfig = adsConfig;
            string id = string.Empty;
            // Any platform other than Android, including the editor, initialises with the iOS app
            // id.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                id = adsConfig.AndroidAppId;
            }
            else
            {
                id = adsConfig.IosAppId;
            }
            MobileAds.Initialize(id);
        }
        public void LoadAndShowBannerBot()
        {
            // An existing banner is only shown again at its old position; a new bottom banner with
            // auto-show is loaded only when none exists.
            if (bannerView != null)
            {
                ShowBanner();
            }
            else
            {
                LoadBanner(AdPosition.Bottom, true);
            }
        }

        public void LoadAndShowBannerTop()
        {
            if (bannerView != null)
            {
                ShowBanner();
            }
            else
            {
                LoadBanner(AdPosition.Top, true);
            }
        }

        public void LoadBannerBot()
        {
            LoadBanner(AdPosition.Bottom);
        }

        public void LoadBannerTop()
        {
            LoadBanner(AdPosition.Top);
        }

        private void LoadBanner(AdPosition position, bool isAutoShow = false)
        {
            if (adsConfig == null)
            {
                logger.Error(configNotFound);
                return;
            }
            // On platforms other than Android and iPhone nothing is requested and nothing is
            // logged.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                RequestBanner(adsConfig.AndroidBannerID, AdSize.SmartBanner, position, isAutoShow);
            }
            else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                RequestBanner(adsConfig.IosBannerID, AdSize.SmartBanner, position, isAutoShow);
            }
        }
         
        private void RequestBanner(string adUnitId, AdSize adSize, AdPosition position, bool isAutoShow)
        {
            // The previous banner is destroyed first, so only one banner view exists at a time.
            if (bannerView != null)
            {
                bannerView.Destroy();
            }
            _adSize = adSize;
            _adPos = position;
            bannerView = new BannerView(adUnitId, adSize, position);
            // The loaded handler is attached before LoadAd is called.
            bannerView.OnAdLoaded += HandleOnAdLoaded;
            this.isAutoShow = isAutoShow;
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        /// <summary>
        /// Banners requested without auto-show are hidden once loaded, so LoadBannerBot and
        /// LoadBannerTop preload a banner that stays hidden until ShowBanner.
        /// </summary>
        void HandleOnAdLoaded(object sender, EventArgs args)
        {
            if (isAutoShow)
            {
                ShowBanner();
            }
            else
            {
                HideBanner();
            }
        }
        /// <summary>
        /// Rebuilds the banner from the stored size and position and always auto-shows it.
        /// </summary>
        public void RefreshBanner()
        {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                RequestBanner(adsConfig.AndroidBannerID, _adSize, _adPos, true);
            }
            else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                RequestBanner(adsConfig.IosBannerID, _adSize, _adPos, true);
            }
            else
            {
                logger.Log(logShowAdsNotMobile);
            }
        }
         
        /// <summary>
        /// With isRefreshBanner true a new banner is requested instead of showing the current one;
        /// with false and no banner, nothing happens.
        /// </summary>
        public void ShowBanner(bool isRefreshBanner = false)
        {
            if (isRefreshBanner)
            {
                this.RefreshBanner();
            }
            else if (bannerView != null)
            {
                bannerView.Show();
            }
        }
         
        public void HideBanner()
        {
            if (bannerView != null)
            {
                bannerView.Hide();
            }
        }

        public void ShowFullAds()
        {
            // Off mobile, or when no interstitial is ready, the close handler runs at once, so the
            // caller's close callback still fires and a new load starts; a shown ad fires it later
            // from the SDK closed event.
            if (!UnityEngine.Application.isMobilePlatform)
            {
                Interstitial_OnAdClosed(null, null);
                return;
            }
            if (IsFullAdsLoaded())
            {
                interstitial.Show();
                FacebookController.LogShowFullAds(lastAdsId);
            }
            else
            {
                Interstitial_OnAdClosed(null, null);
            }
        }
        /// <summary>
        /// Index of the last interstitial id handed out; -1 means none yet, and it carries over
        /// between loads to rotate ids.
        /// </summary>
        int lastFullAdsID = -1;
        private string GetFullAdsID()
        {
            string result = string.Empty;
            string[] adsIds;
            
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                adsIds = adsConfig.AndroidInterstitialID;
            }else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                adsIds = adsConfig.IosInterstitialID;
            } else
            {
                logger.Log(logShowAdsNotMobile);
                // Off mobile the first Android id is returned without moving the rotation index.
                return adsConfig.AndroidInterstitialID[0];
            }
            int nextAdID = lastFullAdsID;
            int lastId = adsIds.Length - 1;
            if (nextAdID < 0)
            {
                nextAdID = lastId;
            }
            else
            {
                // The index cycles through Length + 2 values, and indexes at or above Length fall
                // back to the last id. With three ids the indexes run 2, 3, 4, 0, 1, 2, giving ids
                // 2, 2, 2, 0, 1, 2.
                nextAdID = (nextAdID + 1) % (adsIds.Length + 2);
            }
            if (nextAdID >= adsIds.Length)
            {
                result = adsIds[lastId];
            }
            else
            {
                result = adsIds[nextAdID];
            }
            lastFullAdsID = nextAdID;
            return result;
        }
        public void LoadFullAds(Action loadedCallback = null, Action closeCallback = null)
        {
            if (adsConfig == null)
            {
                logger.Error(configNotFound);
                return;
            }
            // These overwrite the callbacks from any earlier call.
            this.loadedCallback = loadedCallback;
            this.closeCallback = closeCallback;
            UnityEngine.Debug.Log($"close callback:{closeCallback}");
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            string currentId = GetFullAdsID();
            lastAdsId = currentId.GetLast(5);
            // An empty id stops before a new interstitial is created or loaded.
            if (string.IsNullOrEmpty(currentId))
                return;
            interstitial = new InterstitialAd(currentId);
            interstitial.OnAdLoaded += Interstitial_OnAdLoaded;
            interstitial.OnAdClosed += Interstitial_OnAdClosed;
            interstitial.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
        public bool IsFullAdsLoaded()
        {
            return this.interstitial != null && interstitial.IsLoaded();
        }
        /// <summary>
        /// Only logs; neither caller callback runs and no reload starts from here.
        /// </summary>
        private void Interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
        {
            logger.Log("Interstitial_OnAdFailedToLoad: " + e.Message);
        }
        private void Interstitial_OnAdClosed(object sender, EventArgs e)
        {
            logger.Log("Interstitial_OnAdClosed");
            // The caller's close callback runs before the shown ad is destroyed and the next id in
            // rotation is loaded with the same handlers, so the cycle repeats after each close.
            if (closeCallback != null)
                closeCallback();
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            logger.Log("Reload interstitial ads");
            string currentId = GetFullAdsID();
            lastAdsId = currentId.GetLast(5);
            if (string.IsNullOrEmpty(currentId))
                return;
            interstitial = new InterstitialAd(currentId);
            interstitial.OnAdLoaded += Interstitial_OnAdLoaded;
            interstitial.OnAdClosed += Interstitial_OnAdClosed;
            interstitial.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
            AdRequest request = new AdRequest.Builder().Build(); 
            interstitial.LoadAd(request);
        }

        /// <summary>
        /// Fires for every load, including reloads started by the close handler, so loadedCallback
        /// can run more than once per LoadFullAds call.
        /// </summary>
        private void Interstitial_OnAdLoaded(object sender, EventArgs e)
        {
            logger.Log("Interstitial_OnAdLoaded");
            if (loadedCallback != null)
                loadedCallback();
        }
        public void ShutDown()
        {
            // Only the banner is destroyed here; the interstitial is left as it is.
            if (bannerView != null)
                bannerView.Destroy();
        }
    }
}
