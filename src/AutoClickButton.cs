/*
 * Invokes a button's click handlers once after delayTime seconds. The wait starts on its own if
 * isAutoFromStart is set, or when Active is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoClickButton : MonoBehaviour
{
	public Button button;
	public float delayTime;
	public bool isAutoFromStart;
	Coroutine coroutine;
	void Start ()
	{
		if (isAutoFromStart) {
			coroutine = StartCoroutine (IEAutoClick ());
		}
	}

	/// <summary>
	/// Stopping the pending wait first means repeated calls restart the delay instead of queuing
	/// extra clicks.
	/// </summary>
	public void Active(){
		if (coroutine != null) {
			StopCoroutine (coroutine);
		}
		coroutine = StartCoroutine (IEAutoClick ());
	}

	public void DeActive(){
		if (coroutine != null) {
			StopCoroutine (coroutine);
		}
	}

	IEnumerator IEAutoClick ()
	{
		yield return new WaitForSeconds (delayTime);
		button.onClick.Invoke ();
	}
}
