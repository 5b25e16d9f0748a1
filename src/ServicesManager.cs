/*
 * GameData reaches this class through Singleton<ServicesManager>, so its first call runs this
 * constructor. The constructor makes the log, JSON and data modules, starts AdMob from AdsConfig,
 * then builds the purchase module from IapConfig and the data module and connects it. ShowFullAds
 * forwards to the ads module.
 */
using Root;
using UnityEngine;

/// <summary>
/// Creates the Root modules and joins them; the settings come from Resources/AdsConfig.json and
/// Resources/IapConfig.json.
/// </summary>
public class ServicesManager
{
    public IAdsService adsService;
    public IInAppPurchaseService iapService;

    public ServicesManager()
    {
        IDebugLogService logService = new UnityDebugLogModule();
        IJsonService jsonService = new UnityJsonModule();
        IDataService dataService = new UnityDataModule();
        adsService = new AdmobAdsModule(logService);
        adsService.Init(jsonService.FromJson<AdsConfig>(Resources.Load<TextAsset>("AdsConfig").text));
        iapService = new IapUnityModule(jsonService.FromJson<IapConfig>(Resources.Load<TextAsset>("IapConfig").text), dataService);
        iapService.ConnectInit();
    }

    public void ShowFullAds()
    {
        adsService.ShowFullAds();
    }
}
