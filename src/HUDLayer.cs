/*
 * The level's heads-up display, on the Main Camera. By the run's state it shows the tutorial, the
 * run's counts with Pause and Boost, the fortune teller, the results with a hall-pass respawn, and
 * at NEXT hands the run to the profile and returns to level select. buttonBeingPressed is true from
 * the OnGUI in which a HUD button is pressed until the next OnGUI, and while paused, so that a tap on
 * the HUD or the pause menu doesn't lift the player.
 */
using UnityEngine;

public class HUDLayer : MonoBehaviour
{
	public bool buttonBeingPressed;
	public LevelRecord currentLevel;

	private SingleRunData sr;
	private GameManager gm;
	private LithiumUser lUser;
	private string fortune;

	void Start()
	{
		sr = GameObject.Find("RunDataObject").GetComponent<SingleRunData>();
		gm = GameObject.Find("EngineObject").GetComponent<GameManager>();
		lUser = (LithiumUser)ServiceLocator.getUserData().getUser();
		currentLevel = lUser.getLevel(gm.SelectedLevel);
	}

	void OnGUI()
	{
		buttonBeingPressed = false;
		switch(sr.getCurrentState())
		{
			case LevelStates.TUTORIAL:
				if(hudButton(new Rect(0, 0, Screen.width, Screen.height), "Tap to fly!"))
				{
					sr.finishTutorial();
				}
				break;
			case LevelStates.RUNNING:
				GUI.Label(new Rect(Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.3f, Screen.height*0.08f), "Tipperz: " + sr.getTipperz());
				GUI.Label(new Rect(Screen.width*0.35f, Screen.height*0.02f, Screen.width*0.3f, Screen.height*0.08f), sr.getDistanceString() + "m");
				GUI.Label(new Rect(Screen.width*0.02f, Screen.height*0.1f, Screen.width*0.3f, Screen.height*0.08f), "Tokens: " + sr.getTokens());
				if(hudButton(new Rect(Screen.width*0.85f, 0, Screen.width*0.15f, Screen.height*0.12f), "Pause"))
				{
					gm.paused = true;
					sr.pausePress();
					Application.LoadLevelAdditive("SettingsScene");
				}
				if(sr.hasBoost && hudButton(new Rect(Screen.width*0.85f, Screen.height*0.85f, Screen.width*0.15f, Screen.height*0.15f), "Boost"))
				{
					sr.useBoost();
				}
				break;
			case LevelStates.PAUSED:
				// the settings menu is on screen, and its taps don't lift the player either
				buttonBeingPressed = true;
				break;
			case LevelStates.FORTUNE_TELLER:
				GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.1f, Screen.width*0.6f, Screen.height*0.1f), "Fortune teller - tokens: " + sr.getTokens());
				if(fortune != null)
				{
					GUI.Label(new Rect(Screen.width*0.2f, Screen.height*0.25f, Screen.width*0.6f, Screen.height*0.1f), "Your fortune: " + fortune);
				}
				if(sr.getTokens() > 0 && hudButton(new Rect(Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.4f, Screen.height*0.15f), "Spend a token"))
				{
					sr.spendToken();
					fortune = sr.getPrize().ToString();
					lUser.fortunesTold++;
				}
				if(hudButton(new Rect(Screen.width*0.3f, Screen.height*0.6f, Screen.width*0.4f, Screen.height*0.15f), "Go on"))
				{
					sr.FinishedFortunes();
				}
				break;
			case LevelStates.RESULTS:
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.1f), "Tipperz: " + sr.getTipperz() + " (record " + currentLevel.tipperz + ")");
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.2f, Screen.width*0.8f, Screen.height*0.1f), "Distance: " + sr.getDistanceString() + "m (record " + currentLevel.distance + "m)");
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.3f, Screen.width*0.8f, Screen.height*0.1f), "Tokens: " + sr.getTokens() + " (record " + currentLevel.tokens + ")");
				if(lUser.hallPasses > 0 && hudButton(new Rect(Screen.width*0.1f, Screen.height*0.6f, Screen.width*0.35f, Screen.height*0.15f), "Use a hall pass"))
				{
					sr.respawn();
				}
				if(hudButton(new Rect(Screen.width*0.55f, Screen.height*0.6f, Screen.width*0.35f, Screen.height*0.15f), "Next"))
				{
					sr.nextChoice();
				}
				break;
			case LevelStates.NEXT:
				sr.finishWithLevelData();
				Application.LoadLevel("LevelSelectScene");
				break;
			default:
				break;
		}
	}

	private bool hudButton(Rect rect, string text)
	{
		if(GUI.Button(rect, text))
		{
			ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
			buttonBeingPressed = true;
			return true;
		}
		return false;
	}
}
