/*
 * Plays the attached audio on start, after delay seconds when delay is positive, otherwise
 * immediately.
 */
using UnityEngine;
using System.Collections;

public class DelayAndPlay : MonoBehaviour {
	
	public float delay;

	// Use this for initialization
	void Start () {
		if (delay > 0) {
			StartCoroutine(waitDelay(delay));
		}
		else {
			audio.Play();
		}
	}
	
	IEnumerator waitDelay(float time) {
		yield return new WaitForSeconds(time);
		audio.Play();
	}
}
