/*
 * Exercises the ad controller and the IAP service: banner show and hide, the error logged before
 * init, interstitials that load before they show, the ID used on each show, closing at once off
 * mobile, and purchases answered by the stub store. Ad results are read from log lines captured by
 * GameTest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Root;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
    /// <summary>
    /// This is the banner ID the log lines are expected to carry.
    /// </summary>
    const string BannerId = "ca-app-pub-3940256099942544/6300978111";

    [Fact]
    public void BottomBannerShowsWithTheConfiguredIdAndHides()
    {
        AdmobController.Instance().LoadAndShowBannerBot();
        Assert.Equal($"[Banner {BannerId}] shown at Bottom", logs.Last());
        AdmobController.Instance().HideBanner();
        Assert.Equal($"[Banner {BannerId}] hidden from Bottom", logs.Last());
    }

    [Fact]
    public void BannerBeforeInitLogsTheError()
    {
        // A module built without init has no ads config. It logs an error, which OnLog prefixes
        // with "Error: ".
        new AdmobAdsModule(new UnityDebugLogModule()).LoadAndShowBannerBot();
        Assert.Equal("Error: [AdmobAdsModule] need call init to add AdsConfig first", logs.Single());
    }

    [Fact]
    public void FullAdsLoadFirstThenShowInTheIdRotation()
    {
        var admob = AdmobController.Instance();
        // With nothing loaded, the first show only loads the ad.
        admob.ShowFullAd();
        Assert.Contains("Interstitial_OnAdLoaded", logs);
        Assert.DoesNotContain(logs, l => l.Contains("shown full screen"));

        var shownIds = new List<string>();
        // Each show is followed by one frame, after which the ad has closed. The ID is the text
        // after the 25-character prefix "[FB] event Full_Ads 1 ID=".
        for (int i = 0; i < 5; i++)
        {
            logs.Clear();
            admob.ShowFullAd();
            Engine.Run(Time.deltaTime);
            Assert.Contains("Interstitial_OnAdClosed", logs);
            shownIds.Add(logs.Single(l => l.StartsWith("[FB] event Full_Ads 1 ID=")).Substring(25));
        }
        Assert.Equal(new[] { "91433", "91433", "91433", "73712", "91433" }, shownIds);
    }

    [Fact]
    public void OffMobileShowFullAdsClosesAtOnce()
    {
        // Off mobile, no ad is shown and the close callback fires inside ShowFullAd.
        Application.platform = RuntimePlatform.WindowsPlayer;
        bool closed = false;
        AdmobController.Instance().LoadFullAd(null, () => closed = true);
        AdmobController.Instance().ShowFullAd();
        Assert.True(closed);
        Assert.DoesNotContain(logs, l => l.Contains("shown full screen"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidUntilTheTestPays()
    {
        var iap = Singleton<ServicesManager>.Instance.iapService;
        var results = new List<bool>();
        iap.PurchaseProduct(GameData.NoAdsProductId, results.Add);
        Assert.False(iap.IsProductPurchased(GameData.NoAdsProductId));
        Assert.False(GameData.Instance().GetIsBoughtNoAds());
        iap.PurchaseProduct("unknown", results.Add);
        iap.RestorePurchase(new Dictionary<string, Action<bool>> { [GameData.NoAdsProductId] = results.Add }, results.Add);
        // The four falses come from the two purchases and the restore's two callbacks: the no-ads
        // entry and the overall result.
        Assert.Equal(new[] { false, false, false, false }, results);

        // Once paid, the same purchase reports true and GameData records no-ads.
        UnityPurchasing.PaidProducts.Add(GameData.NoAdsProductId);
        iap.PurchaseProduct(GameData.NoAdsProductId, results.Add);
        Assert.True(results.Last());
        Assert.True(GameData.Instance().GetIsBoughtNoAds());
    }
}
