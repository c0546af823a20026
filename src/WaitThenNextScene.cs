/*
 * Loads nextSceneName after secondsToWait; the wait uses scaled time, so it stalls while
 * Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

// simple script that loads one level after another
public class WaitThenNextScene : MonoBehaviour {

	public float secondsToWait;
	public string nextSceneName;
		
	// Use this for initialization
	void Start () {
		StartCoroutine(Animate(secondsToWait));
	}
	
	IEnumerator Animate(float time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(nextSceneName);
    }
}
