/*
 * Loads the scene named in sceneToSkipTo on the first frame in which the full-screen input
 * receiver on the same object reports input.
 */
using UnityEngine;

// simple script that loads one level after another (to skip the rest of the menu because stupid soomla is crashing on the menu buttons)
public class SkipToScene : MonoBehaviour {

	private WholeScreenInputReceiver inputter;
	public string sceneToSkipTo;
		
	// Use this for initialization
	void Start () {
		inputter = gameObject.GetComponent<WholeScreenInputReceiver>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(inputter.hasInput()){
			Application.LoadLevel(sceneToSkipTo);
		}
		
	}
}
