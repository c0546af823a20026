using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Subtitle : MonoBehaviour {

	public List<string> dialog;
	public List<float> timings;
	public GUISkin subSkin;
	private int currentDialog;
	
	// Use this for initialization
	void Start () {
		// On a screen 1080 pixels tall, 7% gives a font size of 75.
		subSkin.label.fontSize = (int)(Screen.height*.07f);
		currentDialog = 0;
		if(timings.Count>0){
			StartCoroutine(nextDialog(timings[currentDialog]));
		}
	}
	
	// draw the current line of dialog
	void OnGUI () {
		if(dialog.Count>0){
			GUI.skin = subSkin;
			GUI.Label(new Rect(0, Screen.height*.85F, Screen.width, Screen.height*.15f), dialog[currentDialog]);
		}
	}
	
	// wait the specified time and switch dialog
	IEnumerator nextDialog(float time)
	{
		yield return new WaitForSeconds(time);
		currentDialog++;
		if(timings[currentDialog] != -1){
			StartCoroutine(nextDialog(timings[currentDialog]));
		}
    }
}
