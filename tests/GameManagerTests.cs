/*
 * Checks the loading countdown and its cancel path, SetToModeVR switching in both directions and
 * with the Google VR SDK flag, the VR back button's interstitial ad until no-ads is bought, and
 * the credit multiplier's tracking event. Each test loads Main through GameTest, reaches
 * components by object name, and advances simulated time with Engine.Run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class GameManagerTests : GameTest
{
    [Fact]
    public void CountDownStartsTheVrRoundOnTheSixthSecond()
    {
        LoadMain();
        var loading = Find<Loading>("Loading");
        var mode = Find<SetToModeVR>("SetToModeVR");
        loading.LoadingScreen.SetActive(true);
        // The text shows 5 at once and 0 after 5.5 seconds, but the VR round starts only on the
        // tick at 6 seconds, one tick after 0.
        loading.CountDown();
        Assert.Equal("Game Starting in 5 ...", loading.timeText.text);
        Engine.Run(5.5f);
        Assert.Equal("Game Starting in 0 ...", loading.timeText.text);
        AssertActive(false, mode.vrModeObjs);
        Engine.Run(0.5f);
        AssertActive(true, mode.vrModeObjs);
        AssertActive(false, mode.normalModeObjs);
        AssertActive(false, loading.LoadingScreen);
    }

    [Fact]
    public void CancelStopsTheCountDownAndShowsTheAd()
    {
        LoadMain();
        var loading = Find<Loading>("Loading");
        var mode = Find<SetToModeVR>("SetToModeVR");
        // An ad is loaded first so the cancel has one to show.
        AdmobController.Instance().LoadFullAd();
        loading.LoadingScreen.SetActive(true);
        loading.CountDown();
        Engine.Run(2);
        loading.OnClickCancel();
        Assert.Contains(logs, l => l.EndsWith("shown full screen"));
        Engine.Run(6);
        // Six more seconds cover the rest of the countdown. This log must never appear after the
        // cancel, and the scene must stay in normal mode.
        Assert.DoesNotContain("Stop: -1", logs);
        AssertActive(false, loading.LoadingScreen);
        AssertActive(false, mode.vrModeObjs);
        AssertActive(true, mode.normalModeObjs);
    }

    [Fact]
    public void SetToModeVRSwitchesBothWays()
    {
        LoadMain();
        var mode = Find<SetToModeVR>("SetToModeVR");
        // The normal culling mask is captured before entering VR so the exit can be checked
        // against it.
        int normalMask = Camera.main.cullingMask;
        GameManager.Instance.OnEnterStateGame();
        AssertActive(true, mode.vrModeObjs);
        AssertActive(true, mode.vrDurovis, mode.vrBackButton);
        AssertActive(false, mode.normalModeObjs);
        Assert.Equal((int)mode.vrMainCamCullingMask, Camera.main.cullingMask);

        GameManager.Instance.ExitGameVR();
        AssertActive(false, mode.vrModeObjs);
        AssertActive(false, mode.vrDurovis, mode.vrBackButton);
        AssertActive(true, mode.normalModeObjs);
        Assert.Equal(normalMask, Camera.main.cullingMask);

        // With the Google VR SDK flag set, entering VR leaves vrDurovis and the back button off.
        // Exiting leaves vrDurovis as it is, so the true set by hand stays true.
        mode.isUseGoogleVrSdk = true;
        GameManager.Instance.OnEnterStateGame();
        AssertActive(false, mode.vrDurovis, mode.vrBackButton);
        mode.vrDurovis.SetActive(true);
        GameManager.Instance.ExitGameVR();
        AssertActive(true, mode.vrDurovis);
    }

    [Fact]
    public void VrBackButtonShowsTheAdUntilNoAdsIsBought()
    {
        LoadMain();
        var mode = Find<SetToModeVR>("SetToModeVR");
        AdmobController.Instance().LoadFullAd();
        GameManager.Instance.OnEnterStateGame();
        mode.OnVRBackButton();
        Assert.Contains(logs, l => l.EndsWith("shown full screen"));
        AssertActive(true, mode.normalModeObjs);
        Engine.Run(Time.deltaTime);

        // Paying first makes the stub store accept the purchase, which records no-ads. The back
        // button then skips the interstitial but still returns to normal mode.
        UnityPurchasing.PaidProducts.Add(GameData.NoAdsProductId);
        Singleton<ServicesManager>.Instance.iapService.PurchaseProduct(GameData.NoAdsProductId, _ => { });
        GameManager.Instance.OnEnterStateGame();
        logs.Clear();
        mode.OnVRBackButton();
        Assert.DoesNotContain(logs, l => l.Contains("Interstitial"));
        AssertActive(true, mode.normalModeObjs);
    }

    [Fact]
    public void CreditMultiplierAppliesItsFactorAndLogsOnlyWholeFactors()
    {
        LoadMain();
        var item = Find<CreditMultiplier>("ShopGoldsX2");
        // This first send empties tracking left from loading Main, so the later send shows only
        // this buy.
        FacebookController.SendTrackingData();
        // Apply writes the static GameManager.creditMultiplier, and each OnNewBuy queues a Buy
        // event tagged with the factor.
        item.Apply();
        Assert.Equal(2, GameManager.creditMultiplier);
        item.OnNewBuy();
        logs.Clear();
        FacebookController.SendTrackingData();
        Assert.Equal("[FB] event Buy 1 GoldsMultiple=x2", logs.Single());

        // A factor of 2.5 is not whole, so this buy queues no event at all.
        item.creditMultiplier = 2.5f;
        item.OnNewBuy();
        logs.Clear();
        FacebookController.SendTrackingData();
        Assert.Empty(logs);
    }
}
