using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum AdmobOption { VrOut, CancelVR }

    public static GameManager Instance;

    /// <summary>
    /// The factor that collected credits are multiplied by.
    /// </summary>
    public static float creditMultiplier = 1f;

    public SetToModeVR setToModeVR;
    public bool isShowAdmobVrOut = true;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The game opens in normal mode.
        setToModeVR.SwitchToNormal();
    }

    public static void SetCreditMultiplier(float multiplier)
    {
        creditMultiplier = multiplier;
    }

    /// <summary>
    /// Shows the full-screen ad, unless "no ads" is bought.
    /// </summary>
    public void ShowAdmob(AdmobOption option)
    {
        if (!GameData.Instance().GetIsBoughtNoAds())
        {
            AdmobController.Instance().ShowFullAd();
        }
    }

    public void OnEnterStateGame()
    {
        setToModeVR.SwitchToVR();
        setToModeVR.ShowVR();
    }

    public void ExitGameVR()
    {
        setToModeVR.SwitchToNormal();
    }

    public void VRRestart()
    {
        OnEnterStateGame();
    }

    public void OnVrAdsSkip()
    {
        // A skipped VR ad earns nothing.
        Debug.Log("VR ads skipped: no reward");
    }
}
