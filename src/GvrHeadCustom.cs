/*
 * Hides the reticle, the VR button and the reward label when it starts, and its ad queries report
 * no ad ready and none showing. Skip, failure and reward callbacks all end through ShowVrAdsEnd:
 * skip and failure pass true, and reward passes false. DelayRestart tells GameManager the VR ad
 * was skipped before restarting VR play, in that order.
 */
using UnityEngine;
using System.Collections;
using System;


public class GvrHeadCustom : MonoBehaviour
{
    private GameObject objGvrReticle;
    public Transform canvasRewardAdsButton;
    public Transform canvasVrTransform;
    public GameObject rewardAdCubePrefab;
    public Transform spawnAdCubePos;
    private GameObject cloneAd;
    private bool adActive;
    public Vector3 videoPositionOffset;
    public bool isDemo;
    public string nativeAdUnitId;
    private Quaternion rootRotate;
    private int count = 0;
    private Action onAdsEnd;
    private bool _isNormalAds = false;
    private bool adLoaded;

    public GameObject labelVrAdsReward;
    
    
    void Start()
    {
        // GameObject.Find only finds active objects, so both of these must be active in the scene
        // at start; otherwise Find returns null and SetActive throws.
        GameObject.Find("GvrReticle").SetActive(false);
        GameObject.Find("vrButton").SetActive(false);
        labelVrAdsReward.SetActive(false);
    }

    public void PreloadVrCubeAd()
    {
        
    }

    private void CreateVrCubeAd()
    {
        
    }

    private void onAdLoaded()
    {
       
    }

    public void DestroyVrCubeAd()
    {
        
    }

    public void TurnOnRotate()
    {

    }

    IEnumerator IETurnOnRotate()
    {
        yield return null;
    }

    public void ShowVrAds(Action onAdsEnd, bool isNormalAds = false)
    {
    }

    public bool IsVrAdsReady()
    {
        return false;
    }

    public void ShowVrAdsEnd(bool isSkip)
    {
    }

    private void DelayRestart()
    {
        GameManager.Instance.OnVrAdsSkip();
        GameManager.Instance.VRRestart();
    }

    private void DelayHideCube()
    {
        DestroyVrCubeAd();
    }

    public void TurnOffRotate()
    {
    }

    public bool IsShowingAdsVR()
    {
        return false;
    }

    private void SkipCallback(long t)
    {
        ShowVrAdsEnd(true);

    }
    private void RewardCallback()
    {
        ShowVrAdsEnd(false);
    }

    void AdVrEvent_OnAdFailed()
    {
        ShowVrAdsEnd(true);
    }
}
