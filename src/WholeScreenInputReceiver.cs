/*
 * Forwards hasInput to a touch receiver added to the same object in Awake, so that receiver exists
 * before other scripts poll it in Start or Update.
 */
using UnityEngine;

public class WholeScreenInputReceiver : MonoBehaviour {
	
	private InputReceiver inputDetector;
	
	// let's start by figuring out a platform
	void Awake(){
		Debug.Log("WholeScreenInputReciever is awake");
		inputDetector = gameObject.AddComponent("WholeScreenTouchInputReceiver") as InputReceiver; // not dealing with computer right now
	}

	
	// you really only need one method here because were just pass through
	public bool hasInput(){
		return inputDetector.hasInput();
	}
}
