/*
 * Collects gameplay metrics in a static accumulator and reports them as Facebook app events, and
 * routes a share button through SDK init and login to a link share. The static Log methods add
 * play time per mode and view, or bump counters and flags. SendTrackingData sends every positive
 * field as an event, with a parameter naming the variant, then starts a fresh accumulator.
 * LogStartGame must come before LogQuitGame, because the quit handler measures elapsed time from
 * the start timestamp. Start defers SDK init by one second.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;

public class FacebookController : MonoBehaviour
{
    void Start()
    {
        // Invoke looks the method up by its string name, so renaming Init would stop this call
        // without a compile error.
        Invoke("Init", 1);
    }

    public void Init()
    {
        // ActivateApp runs only once the SDK is ready: at once if it is already initialized,
        // otherwise from the Init completion callback.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            FB.Init(() => { FB.ActivateApp(); });
        }
        // This is logged as soon as init is requested, before the callback has run.
        Debug.Log("Init FB");
    }

    /// <summary>
    /// Accumulator for one reporting period: the float fields hold seconds of play per mode and
    /// view, and the int fields hold flags or counts.
    /// </summary>
    class TrackingData
    {
        public float TimeNormalDefault;
        public float TimeVRDefault;
        public float TimeNormalMultiColor;
        public float TimeVRMultiColor;
        public float TimeNormalScifi;
        public float TimeVRScifi;
        public int BuyShipBlue;
        public int BuyShipSilver;
        public int BuyShipBlack;
		public int BuyGoldsX2;
		public int BuyGoldsX3;
        public int CircleBlue;
        public int CircleGreen;
        public int CircleRed;
        public int CircleYellow;
        public int AdsEarning;
        public int AdsContinue;
        public int StoreClickCount;
        public int ScifiClickCount;
    }
    /// <summary>
    /// Shared by all static callers; SendTrackingData replaces it rather than clearing it.
    /// </summary>
    private static TrackingData data = new TrackingData();

    /// <summary>
    /// Set by LogStartGame; if a quit is logged with no start, it stays 0 and the whole time since
    /// startup is counted.
    /// </summary>
    private static float _startTime = 0f;

    public static void LogStartGame(bool isVR)
    {
        _startTime = Time.realtimeSinceStartup;
        if (isVR)
            SendTrackingValue("Start-VR", 1);
        else SendTrackingValue("Start-Non-VR", 1);
    }

    public static void LogQuitGame(bool isMultiColor, bool isScifi, bool isVR)
    {
        // For example, a start at 10.0 and a quit at 75.5 add 65.5 seconds to exactly one bucket.
        float sub = Time.realtimeSinceStartup - _startTime;
        // Scifi takes precedence over MultiColor: if both flags are true, the time goes only to
        // the Scifi bucket.
        if (isScifi)
        {
            if (isVR)
                data.TimeVRScifi += sub;
            else data.TimeNormalScifi += sub;
        } else
        if (isMultiColor)
        {
            if (isVR)
                data.TimeVRMultiColor += sub;
            else data.TimeNormalMultiColor += sub;
        }
        else
        {
            if (isVR)
                data.TimeVRDefault += sub;
            else data.TimeNormalDefault += sub;
        }
    }

    public static void LogBuyShipBlue()
    {
        // The field is assigned, not incremented, so repeated purchases in one period still report
        // a value of 1.
        data.BuyShipBlue = 1;
    }

    public static void LogBuyShipSilver()
    {
        data.BuyShipSilver = 1;
    }

    public static void LogBuyShipBlack()
    {
        data.BuyShipBlack = 1;
    }

    public static void LogGetRingBlue()
    {
        data.CircleBlue ++;
    }

	public static void LogBuyGoldsX2()
	{
		data.BuyGoldsX2 ++;
	}

	public static void LogBuyGoldsX3()
	{
		data.BuyGoldsX3 ++;
	}

    public static void LogGetRingGreen()
    {
        data.CircleGreen ++;
    }

    public static void LogGetRingRed()
    {
        data.CircleRed ++;
    }

    public static void LogGetRingYellow()
    {
        data.CircleYellow ++;
    }

    public static void LogAdsEarning()
    {
        data.AdsEarning ++;
    }

    public static void LogAdsContinuePlay()
    {
        data.AdsContinue ++;
    }

    public static void LogShowFullAds(string adsID)
    {
        // This event is sent immediately rather than accumulated for SendTrackingData.
        SendTrackingValue("Full_Ads", 1, "ID", adsID);
    }

    public static void LogStoreClick()
    {
        data.StoreClickCount ++;
    }

    public static void LogScifiClick()
    {
        data.ScifiClickCount ++;
    }

    /// <summary>
    /// Zero or negative values are dropped, so fields never touched in a period produce no event.
    /// </summary>
    private static void SendTrackingValue(string eventName, float data)
    {
        if (data > 0)
            FB.LogAppEvent(eventName, data);
    }
    
    /// <summary>
    /// Sends a count of 1 whenever data is positive, whatever its size.
    /// </summary>
    private static void SendTrackingCount(string eventName, float data)
    {
        if (data > 0)
            FB.LogAppEvent(eventName, 1);
    }

    /// <summary>
    /// The extra parameter tells apart variants that share one event name, such as "Normal" with
    /// Mode "Scifi". Int fields convert to float implicitly when passed here.
    /// </summary>
    private static void SendTrackingValue(string eventName, float data, string paramName, object paramValue)
    {
        if (data > 0)
        {
            var dict = new Dictionary<string, object>();
            dict[paramName] = paramValue;
            FB.LogAppEvent(eventName, data, dict);
        }
    }

    public static void SendTrackingData()
    {
        // Each positive field becomes its own event; for example, 3 blue rings send "Collect" with
        // value 3 and Circle "Blue".
        SendTrackingValue("Normal", data.TimeNormalDefault, "Mode", "Default");
        SendTrackingValue("Normal", data.TimeNormalMultiColor, "Mode", "MultiColor");
        SendTrackingValue("Normal", data.TimeNormalScifi, "Mode", "Scifi");

        SendTrackingValue("VR", data.TimeVRDefault, "Mode", "Default");
        SendTrackingValue("VR", data.TimeVRMultiColor, "Mode", "MultiColor");
        SendTrackingValue("VR", data.TimeVRScifi, "Mode", "Scifi");

        SendTrackingValue("Buy", data.BuyShipBlue, "Ship", "Blue");
        SendTrackingValue("Buy", data.BuyShipSilver, "Ship", "Silver");
        SendTrackingValue("Buy", data.BuyShipBlack, "Ship", "Black");
		SendTrackingValue("Buy", data.BuyGoldsX2, "GoldsMultiple", "x2");
		SendTrackingValue("Buy", data.BuyGoldsX3, "GoldsMultiple", "x3");

        SendTrackingValue("Collect", data.CircleBlue, "Circle", "Blue");
        SendTrackingValue("Collect", data.CircleGreen, "Circle", "Green");
        SendTrackingValue("Collect", data.CircleRed, "Circle", "Red");
        SendTrackingValue("Collect", data.CircleYellow, "Circle", "Yellow");

        SendTrackingValue("Ads", data.AdsEarning, "Type", "Earning");
        SendTrackingValue("Ads", data.AdsContinue, "Type", "Continue");

        // These two counters use the overload without a parameter.
        SendTrackingValue("StoreClick", data.StoreClickCount);
        SendTrackingValue("ScifiClick", data.ScifiClickCount);
        
        // A new instance resets every field to zero for the next period.
        data = new TrackingData();
    }

    public void FBShareButtonClick()
    {
        // A click while the SDK is uninitialized only starts init, so the user must click again to
        // continue.
        if (!FB.IsInitialized)
            Init();
        else if (!FB.IsLoggedIn)
        {
            Debug.Log("LogInWithReadPermissions");
            // After a successful login, HandleResultLogin goes straight on to sharing.
            FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email" }, HandleResultLogin);
        }
        else
        {
           FBShare();
        }
    }

    public void FBShare()
    {
        // Shares the game's store page; HandleResult is the share callback.
        FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=" + Application.identifier), callback: HandleResult);
    }

    /// <summary>
    /// Shares only when login returned no error, was not cancelled, and gave a non-empty raw
    /// response.
    /// </summary>
    protected void HandleResultLogin(IResult result)
    {
        if (result == null)
            return;

        if (!string.IsNullOrEmpty(result.Error))
        {
            return;
        }
        else if (result.Cancelled)
        {
            return;
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            FBShare();
        }
    }

    /// <summary>
    /// Checks the outcome in the same order as HandleResultLogin: error first, then cancellation,
    /// then the raw response.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
            return;

        if (!string.IsNullOrEmpty(result.Error))
        {
            return;
        }
        else if (result.Cancelled)
        {
            return;
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            return;
        }
    }
}
