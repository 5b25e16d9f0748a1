// Stand-in for the Google Mobile Ads (AdMob) SDK: no ad server and no screen. Ads "load" at once,
// an empty ad unit id fails, and each ad shown or hidden is printed through Debug.Log with its ad
// unit id and position, where a device would draw it. The user closes a full-screen ad on the
// next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("[MobileAds] initialized for app " + appId);
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);

        public void Show() => Debug.Log($"[Banner {adUnitId}] shown at {position}");

        public void Hide() => Debug.Log($"[Banner {adUnitId}] hidden from {position}");

        public void Destroy() => Debug.Log($"[Banner {adUnitId}] destroyed");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log($"[Interstitial {adUnitId}] shown full screen");
            Engine.nextFrame.Add(() =>
            {
                Debug.Log($"[Interstitial {adUnitId}] closed by the user");
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Destroy() => loaded = false;
    }
}
