/*
 * Waits delayTime seconds after the object starts, then loads nextSceneName asynchronously and
 * finishes once loading completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class AutoChangeScene : MonoBehaviour
{
	public string nextSceneName;
	public float delayTime;

	IEnumerator Start ()
	{
        yield return new WaitForSeconds (delayTime);
        yield return SceneManager.LoadSceneAsync (nextSceneName);
	}
	
	
}
