/*
 * Sets inputReceived when any touch begins in a frame; touches already in progress or ending are
 * ignored.
 */
using UnityEngine;

public class WholeScreenTouchInputReceiver : InputReceiver {

	void Start () {
	
	}

	void Update () {
				
		// for each touch
		foreach(Touch touch in Input.touches){
			// if it's a new touch
			if(touch.phase == TouchPhase.Began){
				Debug.Log ("Touch");
				inputReceived = true;
			}
		}
	}
}
