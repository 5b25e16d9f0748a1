/*
 * Drives the Main and Splash scenes through the engine to check colour themes, background texture
 * scrolling, timed auto-click, the Splash-to-Main change, hidden VR pointers, and Facebook init,
 * tracking and share, plus a JSON round trip. Each test starts from GameTest's empty, reset scene.
 * It moves time forward in simulated seconds with Engine.Run and reads the game's behaviour back
 * from the objects it finds and from the captured logs.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Root;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EngineJobsTests : GameTest
{
    [Fact]
    public void ColorChangeUsesEveryColourOnceAndSetsTheThemes()
    {
        LoadMain();
        var colors = Find<ColorChange>("ColorChange");
        var picked = new HashSet<Color>();
        // The loop runs exactly colosBG.Length times, so the set reaches that size only if no
        // colour repeats before every colour has been used once.
        for (int i = 0; i < colors.colosBG.Length; i++)
        {
            colors.RandomColor();
            picked.Add(colors.blockMaterials[0].GetColor("_Color"));
        }
        Assert.Equal(colors.colosBG.Length, picked.Count);

        // The Scifi theme swaps in its own skybox and fog. The reset must restore the default
        // skybox with a white tint, the normal fog, and the default colour on every block
        // material.
        colors.SetColorScifi();
        Assert.Same(colors.skyboxScifi, RenderSettings.skybox);
        Assert.Equal(colors.FogColorScifi, RenderSettings.fogColor);
        colors.ResetColorToDefault();
        Assert.Same(colors.skybox, RenderSettings.skybox);
        Assert.Equal(Color.white, colors.skybox.GetColor("_Tint"));
        Assert.Equal(colors.FogColorNormal, RenderSettings.fogColor);
        Assert.All(colors.blockMaterials, m => Assert.Equal(colors.Default, m.GetColor("_Color")));
    }

    [Fact]
    public void UVScrollerScrollsItsOwnCopyAndWraps()
    {
        LoadMain();
        var background = Find<Renderer>("Background");
        // After 12 simulated seconds, only the renderer's own material has a moved offset, inside
        // the asserted range. The shared asset must stay at zero.
        Engine.Run(12);
        Assert.Equal(0, background.sharedMaterial.mainTextureOffset.x);
        Assert.InRange(background.material.mainTextureOffset.x, 0.15f, 0.25f);

        // Reading material gives the renderer's private copy. The test expects that copy to be
        // destroyed as soon as the Splash load call returns, so it tests false as a Unity object,
        // while the shared asset survives.
        var copy = background.material;
        SceneManager.LoadSceneAsync("Splash");
        Assert.False(copy);
        Assert.True(background.sharedMaterial);
    }

    [Fact]
    public void AutoClickButtonClicksAfterItsDelayUnlessDeactivated()
    {
        LoadMain();
        var autoClick = Find<AutoClickButton>("PlayVRButton");
        var loading = Find<Loading>("Loading");
        // Deactivating before any time passes must cancel the pending click, so two seconds later
        // the loading screen is still hidden.
        autoClick.Active();
        autoClick.DeActive();
        Engine.Run(2);
        Assert.False(loading.LoadingScreen.activeSelf);

        // The click lands between 0.9 and 1.0 seconds after Active. It opens the loading screen
        // with the countdown already at 5.
        autoClick.Active();
        Engine.Run(0.9f);
        Assert.False(loading.LoadingScreen.activeSelf);
        Engine.Run(0.1f);
        Assert.True(loading.LoadingScreen.activeSelf);
        Assert.Equal("Game Starting in 5 ...", loading.timeText.text);
    }

    [Fact]
    public void SplashChangesToMainAfterItsDelay()
    {
        // The switch to Main has to fall between 1.9 and 2.1 seconds after Splash loads.
        SceneManager.LoadSceneAsync("Splash");
        Engine.Run(1.9f);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    [Fact]
    public void GvrHeadHidesTheVrPointersAtStart()
    {
        LoadMain();
        // GameObject.Find skips inactive objects, so null here means the pointers are hidden or
        // absent after the first frame.
        Assert.Null(GameObject.Find("GvrReticle"));
        Assert.Null(GameObject.Find("vrButton"));
        Assert.False(Find<GvrHeadCustom>("GvrHead").labelVrAdsReward.activeSelf);
    }

    [Fact]
    public void FacebookInitRunsOneSecondAfterStartAndActivatesTheApp()
    {
        LoadMain();
        // Init has to run between 0.9 and 1.1 seconds after Main starts, and activating the app
        // follows within the same window.
        Engine.Run(0.9f);
        Assert.DoesNotContain("Init FB", logs);
        Engine.Run(0.2f);
        Assert.Contains("Init FB", logs);
        Assert.Contains("[FB] app activated", logs);
    }

    [Fact]
    public void PlayTimeGoesToItsBucketAndIsSentOnce()
    {
        // The first send empties anything tracked before the test. The 2-second session opened
        // with true is then reported as "VR 2 Mode=Scifi", and the 1-second one opened with false
        // as "Normal 1 Mode=MultiColor", with Normal listed first.
        FacebookController.SendTrackingData();
        FacebookController.LogStartGame(true);
        Engine.Run(2);
        FacebookController.LogQuitGame(true, true, true);
        FacebookController.LogStartGame(false);
        Engine.Run(1);
        FacebookController.LogQuitGame(true, false, false);
        logs.Clear();
        FacebookController.SendTrackingData();
        Assert.Equal(new[] { "[FB] event Normal 1 Mode=MultiColor", "[FB] event VR 2 Mode=Scifi" }, logs);
        logs.Clear();
        // A second send with nothing new logs nothing, so each bucket is cleared once it is sent.
        FacebookController.SendTrackingData();
        Assert.Empty(logs);
    }

    [Fact]
    public void FacebookShareFirstInitialisesThenLogsInAndSharesTheStorePage()
    {
        // FB's static flags are reset by reflection so the share starts uninitialised and logged
        // out. The first click only initialises, and the second logs in and shares the Play Store
        // page.
        typeof(FB).GetProperty("IsInitialized").SetValue(null, false);
        typeof(FB).GetProperty("IsLoggedIn").SetValue(null, false);
        LoadMain();
        var facebook = Find<FacebookController>("FacebookController");
        facebook.FBShareButtonClick();
        Assert.Contains("[FB] app activated", logs);
        Assert.DoesNotContain(logs, l => l.StartsWith("[FB] shared"));
        facebook.FBShareButtonClick();
        Assert.Contains("LogInWithReadPermissions", logs);
        Assert.Equal("[FB] shared https://play.google.com/store/apps/details?id=" + Application.identifier, logs.Last());
    }

    [Fact]
    public void JsonModuleReadsBackWhatItWrote()
    {
        var json = new UnityJsonModule();
        var config = new IapConfig { products = new[] { new IapProduct { Id = "noads", Type = IapType.Subscription, AndroidId = "a", IosId = "i" } } };
        var text = json.ToJson(config);
        // The enum is written as its number, not its name.
        Assert.Contains("\"Type\":2", text);
        var product = json.FromJson<IapConfig>(text).products.Single();
        Assert.Equal(("noads", IapType.Subscription, "a", "i"), (product.Id, product.Type, product.AndroidId, product.IosId));
    }
}
