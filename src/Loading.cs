/*
 * Runs a five-second countdown on a loading screen, then enters the game through GameManager and
 * hides the screen. Cancelling stops the countdown, hides the screen and exits VR.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public GameObject LoadingScreen;
    public Text timeText;

    public void CountDown()
    {
        StartCoroutine(countdown(5));
        // The coroutine yields before it first writes the label, so this line makes 5 the first
        // value shown.
        timeText.text = "Game Starting in " + 5 + " ...";

    }

    IEnumerator countdown(int time)
    {
        // Counting from 5, the game starts on the sixth one-second tick, when time drops below
        // zero.
        while (time >= 0)
        {
            yield return new WaitForSeconds(1);
            time--;
            timeText.text = "Game Starting in " + time + " ...";

            if (time < 0)
            {
                Debug.Log("Stop: " + time);
                GameManager.Instance.OnEnterStateGame();
                LoadingScreen.SetActive(false);
                yield break;
            }
        }
        yield return null;


    }

   

    /// <summary>
    /// Cancels as CancelLoading does and then requests an ad. Calling CancelLoading directly skips
    /// the ad.
    /// </summary>
    public void OnClickCancel()
    {
        CancelLoading();
        GameManager.Instance.ShowAdmob(GameManager.AdmobOption.CancelVR);
    }

    public void CancelLoading()
    {
        StopAllCoroutines();
        LoadingScreen.SetActive(false);
        GameManager.Instance.ExitGameVR();
    }
}
