/*
 * Draws an immediate-mode settings and records menu over a full-screen background and moves
 * between its screens by setting menuScreen when buttons are clicked. Awake reads whether the
 * GameManager is paused, and that flag controls three things: whether Start looks up the run data
 * and HUD, whether the records screens show figures from the current run, and what Continue does.
 * Continue closes the menu by destroying its own game object. Main Menu resets the time scale and
 * loads the character select scene.
 */
using UnityEngine;

/// <summary>
/// The screens OnGUI can show; the value in menuScreen picks which branch of its switch runs on
/// each GUI pass.
/// </summary>
enum MenuScreen
{
	MAIN,
	RECORDS,
	CREDITS,
	LEVEL_LIST,
	LEVEL_RECORDS
}

//Represents the script attached to the settings gui that pauses the game
public class SettingsCore : MonoBehaviour 
{
	
	public GUISkin menuSkin;
	public Texture2D bgBox;
	
	private SingleRunData sr;
	private HUDLayer hud;
	
	/// <summary>
	/// Fixed in Awake, before Start runs, and never changed afterwards; sr and hud are only looked
	/// up when it is true.
	/// </summary>
	private bool paused;
	
	private MenuScreen menuScreen;
	
	private LithiumUser lUser;
	
	/// <summary>
	/// The level chosen on the level list, with its stored record; both start as the hallway in
	/// Start and change only when a level button is clicked.
	/// </summary>
	private Levels chosenLevel;
	private LevelRecord currentLevel;
	
	void Awake()
	{
		paused = false;
		if(GameObject.Find("EngineObject").GetComponent<GameManager>().paused)
			paused = true;
	}
	
	void Start () 
	{
		Debug.Log("Creating menu");
		
		chosenLevel = Levels.HALL;
		menuScreen = MenuScreen.MAIN;
		
		// Casts the shared user data to LithiumUser, since the lifetime totals and per-level
		// records are read from that type.
		lUser = (LithiumUser)ServiceLocator.getUserData().getUser();
		
		currentLevel = lUser.getLevel(chosenLevel);
		
		// Run data and HUD are only found while a run is paused; every branch that reads sr or hud
		// first checks paused.
		if(paused)
		{
			sr = GameObject.Find("RunDataObject").GetComponent<SingleRunData>();
			hud = GameObject.Find("Main Camera").GetComponent<HUDLayer>();
		}
	}
	
	void OnGUI () 
	{	
		GUI.skin = menuSkin;
		
		GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), bgBox);
		// Label size follows screen height, so a 1080-pixel-tall screen gives (int)75.6 = 75. It
		// is set again on every pass because the credits screen changes it.
		GUI.skin.label.fontSize = (int)(Screen.height*0.07f);
		
		switch(menuScreen)
		{
			case MenuScreen.MAIN:
			
				// The main screen's buttons sit in a column that starts at 30% of the width and is
				// 40% wide, in rows at 10%, 30%, 50% and 70% of the height, each 20% tall.
				if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.4f, Screen.height*0.2f), "Records"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.3f, Screen.width*0.4f, Screen.height*0.2f), "Continue"))
				{
					// When paused, the run data is told to resume; otherwise the menu only plays
					// the select sound before it closes.
					if(paused)
					{
						//tell the run data the game is resuming
						sr.pausePress();
					}
					else
						ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					
					Debug.Log ("Character select buttons should work");
					// Destroying the object ends the menu, because OnGUI stops being called for
					// it.
					DestroyObject(gameObject);
				}
				
				if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.5f, Screen.width*0.4f, Screen.height*0.2f), "Credits"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.CREDITS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.7f, Screen.width*0.4f, Screen.height*0.2f), "Main Menu"))
				{
					// Time.timeScale carries over across scene loads, so it is set back to normal
					// speed before the menu scene loads.
					Time.timeScale = 1.0f;
					Application.LoadLevel("CharacterSelectScene");
				}
				break;
			case MenuScreen.RECORDS:
				
				// When paused, this shows this run's figures next to the HUD's record for the
				// level being played; otherwise it shows the user's lifetime totals.
				if(paused)
				{
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.1f), "Tipperz this run: " + sr.getTipperz());
					// These records come from the HUD's currentLevel, not from this class's
					// chosenLevel or currentLevel.
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.2f, Screen.width*0.8f, Screen.height*0.1f), "Record tipperz: " + hud.currentLevel.tipperz);
					
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.8f, Screen.height*0.1f), "Distance this run: " + sr.getDistanceString() + "m");
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.4f, Screen.width*0.8f, Screen.height*0.1f), "Record distance: " + hud.currentLevel.distance + "m");
				}
				else
				{
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.1f), "Total Tipperz: " + lUser.tipperz);
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.2f, Screen.width*0.8f, Screen.height*0.1f), "Total distance travelled: " + lUser.totalDistance + "m");
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.8f, Screen.height*0.1f), "Total times died: " + lUser.timesDied);
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.4f, Screen.width*0.8f, Screen.height*0.1f), "Total tokens collected: " + lUser.totalTokens);
					GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.5f, Screen.width*0.8f, Screen.height*0.1f), "Total fortunes told: " + lUser.fortunesTold);
				}
				
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.7f, Screen.width*0.5f, Screen.height*0.1f), "Level Records"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.LEVEL_LIST;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.8f, Screen.width*0.5f, Screen.height*0.1f), "Back to Settings"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.MAIN;
				}
				
				break;
			case MenuScreen.LEVEL_LIST:
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.1f, Screen.width*0.5f, Screen.height*0.1f), "Hallway"))
				{
					chosenLevel = Levels.HALL;
					// The stored record is fetched again on each click, so the records screen
					// shows the user's values at that moment.
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.2f, Screen.width*0.5f, Screen.height*0.1f), "Classroom"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					chosenLevel = Levels.CLASS;
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.3f, Screen.width*0.5f, Screen.height*0.1f), "Gym"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					chosenLevel = Levels.GYM;
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.4f, Screen.width*0.5f, Screen.height*0.1f), "Library"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					chosenLevel = Levels.LIBRARY;
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.1f), "Lab"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					chosenLevel = Levels.LAB;
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.6f, Screen.width*0.5f, Screen.height*0.1f), "Playground"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					chosenLevel = Levels.PLAYGROUND;
					currentLevel = lUser.getLevel(chosenLevel);
					menuScreen = MenuScreen.LEVEL_RECORDS;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.8f, Screen.height*0.1f), "Back to General Records"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.RECORDS;
				}
				break;
			case MenuScreen.LEVEL_RECORDS:
				
				// When paused, this run's figures go in rows at 20%, 40% and 60% of the height,
				// between the record rows at 10%, 30% and 50%.
				if(paused)
				{
					GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.2f, Screen.width*0.7f, Screen.height*0.1f), "Tipperz this run: " + sr.getTipperz());
					GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.4f, Screen.width*0.7f, Screen.height*0.1f), "Distance this run: " + sr.getDistanceString() + "m");
					GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.6f, Screen.width*0.7f, Screen.height*0.1f), "Tokens this run: " + sr.getTokens());
				}
				
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.1f), "Record tipperz: " + currentLevel.tipperz);
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.8f, Screen.height*0.1f), "Record distance: " + currentLevel.distance + "m");
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.5f, Screen.width*0.8f, Screen.height*0.1f), "Record tokens: " + currentLevel.tokens);
				
				if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.8f, Screen.height*0.1f), "Back to Levels"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.LEVEL_LIST;
				}
				
				break;
			case MenuScreen.CREDITS:
				// A smaller font makes the long credits text fit; the line at the top of OnGUI
				// sets the size back on the next pass.
				GUI.skin.label.fontSize = (int)(Screen.height*0.05f);
			
				string credits = "CREDITS\n\nProducer: Alex Grant\nCode: Sam Carter\nArt: Robin Hale\nSound design: Jordan Reese\nMarketing: Casey Moore\nExcecutive Producers: Taylor & Morgan Quinn - ObraTra\nMusic from http://www.freesfx.co.uk\nAdditional music by NTR (http://music.example)\nand Chris Lane:  (tunes.example)\nBoth Licensed under Creative Commons: By Attribution 3.0\nhttp://creativecommons.org/licenses/by/3.0/"; 
				
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.7f), credits);
			
				if(GUI.Button(new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.8f, Screen.height*0.1f), "Back to Settings"))
				{
					ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
					menuScreen = MenuScreen.MAIN;
				}
				break;
			// Any other value draws only the background.
			default:
				break;
		}
	
	}
}
