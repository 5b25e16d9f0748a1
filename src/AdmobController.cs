/*
 * Gives the game one persistent access point for ads. Instance() finds or creates the single
 * AdmobController, keeps it across scene loads and runs its setup once. Each public ad method
 * hands the work to the ServicesManager singleton, either to its ShowFullAds or to its adsService.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobController : MonoBehaviour
{
    private bool isInit;
    public delegate void CallBack();
    static AdmobController _instance;
    private CallBack LoadedCallBack;
    private CallBack CloseCallBack;
    public bool isLoadedFullAd;
    public bool isLoadedBannerAd;

    private int bannerId1;
    /// <summary>
    /// Reuses a controller already in the scene before making a new GameObject. The lookup and
    /// setup run only while the cached reference is null, which includes after its object has been
    /// destroyed.
    /// </summary>
    public static AdmobController Instance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType(typeof(AdmobController)) as AdmobController;
            if (_instance == null)
            {
                _instance = new GameObject("AdmobController").AddComponent<AdmobController>();
            }

            DontDestroyOnLoad(_instance.gameObject);
            if(!_instance.isInit)
            {
                _instance.isInit = true;
                _instance.InitAdmob();
            }
        }

        return _instance;
    }

    void InitAdmob()
    {
    }

    public void ShowFullAd()
    {
        Singleton<ServicesManager>.Instance.ShowFullAds();
    }

    public void LoadFullAd(CallBack loadedCallback = null, CallBack closeCallback = null)
    {
        // Wrapping both callbacks in lambdas means the ads service always receives non-null
        // delegates, even when the caller passes none.
        Singleton<ServicesManager>.Instance.adsService.LoadFullAds(() => loadedCallback?.Invoke(), () => closeCallback?.Invoke());
    }
    
    public void LoadAndShowBannerBot()
    {
        Singleton<ServicesManager>.Instance.adsService.LoadAndShowBannerBot();
    }

    public void LoadAndShowBannerTop()
    {
        Singleton<ServicesManager>.Instance.adsService.LoadAndShowBannerTop();
    }

    public void ShowBannerTop()
    {
    }

    public void ShowBannerBot ()
    {
    }

    public void ShowBanner (bool isRefreshBanner = false)
    {
        Singleton<ServicesManager>.Instance.adsService.ShowBanner(isRefreshBanner);
    }

    public void HideBanner ()
    {
        Singleton<ServicesManager>.Instance.adsService.HideBanner();
    }

    public void RefreshBanner()
    {
        Singleton<ServicesManager>.Instance.adsService.RefreshBanner();
    }
}
