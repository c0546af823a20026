using UnityEngine;
using System.Collections;

public class GUIScreenFill : MonoBehaviour {
	
	Texture bgImage;
	public Texture atomImage;
	public Texture cloudyImage;
	
	// Use this for initialization
	void Start () {
		bgImage = cloudyImage;
		StartCoroutine(switchImages(2f));
	}
	
	void OnGUI () {
		// Draw a background image on every screen resolution:
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgImage);
	}
	
	IEnumerator switchImages(float time) {
		yield return new WaitForSeconds(time);
		
		bgImage = atomImage;
	}
}
