/*
 * Switches the scene between normal and VR presentation by toggling two object groups and the main
 * camera's culling mask. Awake stores the starting mask so SwitchToNormal can restore it later.
 * The isModeVR flag makes each switch return early when the scene is already in that mode. When
 * the Google VR SDK is not used, ShowVR and SwitchToNormal also turn vrDurovis on or off. Both
 * back handlers exit VR through GameManager, and OnVRBackButton may show an ad first.
 */
using UnityEngine;

public class SetToModeVR : MonoBehaviour
{
    public bool isUseGoogleVrSdk;
    public GameObject[] normalModeObjs;
    public GameObject[] vrModeObjs;

    public GameObject vrDurovis;
    public GameObject loadingscreen;
    public GameObject vrBackButton;

    private LayerMask normalMainCamCullingMask;
    public LayerMask vrMainCamCullingMask;

    /// <summary>
    /// Starts true, so a first SwitchToVR call returns at once while a first SwitchToNormal call
    /// does the full switch.
    /// </summary>
    private bool isModeVR = true;

    void Awake()
    {
        normalMainCamCullingMask = Camera.main.cullingMask;
    }

    void Start()
    {
    }

    public void OnVRBackButton()
    {
        if(!GameData.Instance().GetIsBoughtNoAds() && GameManager.Instance.isShowAdmobVrOut)
        {
            GameManager.Instance.ShowAdmob(GameManager.AdmobOption.VrOut);
        }

        GameManager.Instance.ExitGameVR();
    }

    public void BackToMainMenu()
    {
        loadingscreen.SetActive(false);
        GameManager.Instance.ExitGameVR();
    }

    public void SwitchToVR()
    {
        if (isModeVR == true)
        {
            return;
        }

        for (int i = 0; i < normalModeObjs.Length; i++)
        {
            normalModeObjs[i].SetActive(false);
        }

        for (int j = 0; j < vrModeObjs.Length; j++)
        {
            vrModeObjs[j].SetActive(true);
        }

        isModeVR = true;
        Camera.main.cullingMask = vrMainCamCullingMask;
    }

    public void ShowVR()
    {
        if(isUseGoogleVrSdk)
        {
            vrBackButton.SetActive(false);
        }
        else
        {
            vrDurovis.SetActive(true);
            vrBackButton.SetActive(true);
        }
    }

    public void SwitchToNormal()
    {
        if (isModeVR == false)
        {
            return;
        }

        for (int i = 0; i < normalModeObjs.Length; i++)
        {
            normalModeObjs[i].SetActive(true);
        }

        for (int j = 0; j < vrModeObjs.Length; j++)
        {
            vrModeObjs[j].SetActive(false);
        }

        if(isUseGoogleVrSdk)
        {
        }
        else
        {
            vrDurovis.SetActive(false);
        }

        isModeVR = false;

        Camera.main.cullingMask = normalMainCamCullingMask;
    }
}
