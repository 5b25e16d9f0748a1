// The game's scenes, built as Unity's scene files would hold them.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build is subscribed to sceneLoaded before the first load, so it runs for every scene; a scene
/// named other than Splash or Main gets no objects.
/// </summary>
public static class Scenes
{
    /// <summary>Handed to SceneManager.sceneLoaded: builds the scene the engine has just loaded.</summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Splash") BuildSplash();
        if (scene.name == "Main") BuildMain();
    }

    /// <summary>
    /// Each call makes a new GameObject. AddComponent runs the component's Awake before returning,
    /// so fields set after Add are not yet set during Awake, only from Start on.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static void BuildSplash()
    {
        var change = Add<AutoChangeScene>("SplashScreen");
        change.nextSceneName = "Main";
        change.delayTime = 2;
    }

    static void BuildMain()
    {
        Add<Camera>("Main Camera");
        var normal = new[] { new GameObject("MenuCanvas"), new GameObject("ShopCanvas") };
        var backButton = new GameObject("VRBackButton");
        // The back button object sits both in this VR list and in vrBackButton, so both fields
        // point at the same object.
        var vr = new[] { new GameObject("GvrViewer"), new GameObject("VRHud"), backButton };
        var loadingScreen = new GameObject("LoadingScreen");
        // Created inactive, so it stays hidden until the play button's first listener turns it on.
        loadingScreen.SetActive(false);

        var mode = Add<SetToModeVR>("SetToModeVR");
        mode.normalModeObjs = normal;
        mode.vrModeObjs = vr;
        mode.vrDurovis = new GameObject("VrDurovis");
        mode.loadingscreen = loadingScreen;
        mode.vrBackButton = backButton;
        // 1 << 8 is 256, a mask that holds only layer 8.
        mode.vrMainCamCullingMask = 1 << 8;
        // GameManager's Start calls setToModeVR.SwitchToNormal on the first frame, so this field
        // must be set here, before any frame runs.
        Add<GameManager>("GameManager").setToModeVR = mode;

        var loading = Add<Loading>("Loading");
        loading.LoadingScreen = loadingScreen;
        loading.timeText = Add<Text>("LoadingText");

        Add<FacebookController>("FacebookController");

        var colors = Add<ColorChange>("ColorChange");
        colors.colosBG = new[] { new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.3f, 1) };
        colors.Default = Color.white;
        colors.skybox = new Material();
        colors.skyboxScifi = new Material();
        colors.blockMaterials = new[] { new Material(), new Material() };
        colors.FogColorNormal = new Color(0.8f, 0.8f, 0.9f);
        colors.FogColorScifi = new Color(0.2f, 0, 0.4f);

        var background = new GameObject("Background");
        background.AddComponent<Renderer>().sharedMaterial = new Material();
        background.AddComponent<UVScroller>().xSpeed = 0.1f;

        // These two objects carry no components and exist only as named objects.
        new GameObject("GvrReticle");
        new GameObject("vrButton");
        Add<GvrHeadCustom>("GvrHead").labelVrAdsReward = new GameObject("VrAdsRewardLabel");

        Add<CreditMultiplier>("ShopGoldsX2");

        var playButton = Add<Button>("PlayVRButton");
        // Listeners run in the order they were added: the loading screen turns on first, then
        // CountDown runs.
        playButton.onClick.AddListener(() => loadingScreen.SetActive(true));
        playButton.onClick.AddListener(loading.CountDown);
        var autoClick = playButton.gameObject.AddComponent<AutoClickButton>();
        autoClick.button = playButton;
        autoClick.delayTime = 1;
    }
}
