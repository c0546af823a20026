/*
 * Runs the character-select screen: Start plays an intro animation and chains coroutines that
 * switch to the title animation and music, then to a looping animation that shows arrows and
 * enables input. Invisible buttons are laid over the Tipper and Pippa cubes' screen rectangles;
 * choosing one stores the character on the GameManager and loads the level-select scene. Settings
 * and Shop buttons and a prompt texture that flips every half second are also drawn, and nothing
 * is drawn while a "SettingsMenu" object exists.
 */
using UnityEngine;
using System.Collections;

public class CharacterSelection : MonoBehaviour 
{
    public GUISkin blankSkin;
	public GUISkin subSkin;
	public Texture blackText;
	public Texture orangeText;
	
	Texture currentTexture;

    Rect tipperRect;
    Rect pippaRect;

    GameManager gm;
	SkeletonAnimation sa;
	
	/// <summary>
	/// Stays false until loopAnim ends the intro chain, so no buttons appear during the intro
	/// animations.
	/// </summary>
	bool pressable;
	
	// Initialization
	void Start () 
	{
		//flashing text
		currentTexture = blackText;
		StartCoroutine(flashingText(0.5f));
		
		//music start
		ServiceLocator.getMusicManager().setVolume(1);
		ServiceLocator.getMusicManager().stopMusic();
		
		//set camera
		GameObject.Find("EngineObject").transform.position = new Vector3(0, 0, -10);
		
		//smooth intro
		pressable = false;
		sa = GameObject.Find("PartA").GetComponent<SkeletonAnimation>();
		sa.animationName = "charactersEnter";
		// nextAnim waits exactly this long, so the title animation starts as the entry animation
		// ends.
		float enterTime = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("charactersEnter").duration; //get animation time
		StartCoroutine(nextAnim(enterTime));
		
		//info
		subSkin.label.fontSize = (int)(Screen.height * 0.07f);
		subSkin.button.fontSize = (int)(Screen.height * 0.05f);
		
        gm = GameObject.Find("EngineObject").GetComponent<GameManager>();
		
		Vector2 tempMin = Camera.main.WorldToScreenPoint (GameObject.Find("TipperCube").renderer.bounds.min);
		Vector2 tempMax = Camera.main.WorldToScreenPoint (GameObject.Find("TipperCube").renderer.bounds.max);
		// World bounds are projected to screen pixels, but GUI y runs top-down, so the top edge is
		// Screen.height minus the projected max y.
		tipperRect = new Rect(tempMin.x, Screen.height - tempMax.y, tempMax.x - tempMin.x, tempMax.y - tempMin.y);
		
		tempMin = Camera.main.WorldToScreenPoint (GameObject.Find("PippaCube").renderer.bounds.min);
		tempMax = Camera.main.WorldToScreenPoint (GameObject.Find("PippaCube").renderer.bounds.max);
		pippaRect = new Rect(tempMin.x, Screen.height - tempMax.y, tempMax.x - tempMin.x, tempMax.y - tempMin.y);
		
		Debug.Log("time: " + enterTime);
		
		// The flag is set after the check, so the ad is skipped on the first visit and shown on
		// each later return while this GameManager lives.
		if (gm.selectedBefore) { //display ad
			gm.displayAd();
		}
		gm.selectedBefore = true;
    }
	
	void OnGUI() {
		if ((GameObject.Find("SettingsMenu") == null) && pressable) {
			GUI.skin = blankSkin;
	        if (GUI.Button(tipperRect, " "))
	        {
				ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
	            Debug.Log("Selected: " + Characters.TIPPER);
	            gm.CurrentCharacter = Characters.TIPPER;
	            Application.LoadLevel("LevelSelectScene");
	        }
	        if (GUI.Button(pippaRect, " "))
	        {
				ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
	            Debug.Log("Selected: " + Characters.PIPPA);
	            gm.CurrentCharacter = Characters.PIPPA;
	            Application.LoadLevel("LevelSelectScene");
	        }
			
			GUI.skin = subSkin;
			GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.4f), currentTexture);
			
			if (GUI.Button(new Rect (Screen.width * 0.1f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.2f), "Settings")) {
				ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
				gm.paused = false;
				Application.LoadLevelAdditive("SettingsScene");
			}
			if (GUI.Button(new Rect (Screen.width * 0.5f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.2f), "Shop")) {
				ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
				gm.paused = false;
				Soomla.StorefrontController.OpenStore();
			}
		}
    }
	
	IEnumerator flashingText(float time) {
		yield return new WaitForSeconds(time);
		if (currentTexture == blackText) {
			currentTexture = orangeText;
		}
		else {
			currentTexture = blackText;
		}
		// Restarts itself on every run, so the texture keeps toggling every time seconds for the
		// life of this behaviour.
		StartCoroutine(flashingText(time));
	}
	
	IEnumerator nextAnim(float time) {
		yield return new WaitForSeconds(time);
		sa.animationName = "titleAppears"; 
		float partTime = sa.skeletonDataAsset.GetSkeletonData(true).FindAnimation("titleAppears").duration; //get animation time
		
		ServiceLocator.getMusicManager().playBGMusic((int)Music.TITLE);
		
		Debug.Log("Playing: " + 0);
		
		StartCoroutine(loopAnim(partTime));
	}
	
	IEnumerator loopAnim(float time) {
		yield return new WaitForSeconds(time);
		GameObject.Find("Arrow1").renderer.enabled = true;
		GameObject.Find("Arrow2").renderer.enabled = true;
		sa.loop = true;
		sa.animationName = "titleLoop";
		pressable = true;
	}
}
