/*
 * Draws the level-select screen as a grid of image buttons, levelsPerRow to a row, each half the
 * screen tall. Clicking an unlocked level stores it on the GameManager and loads its scene;
 * clicking a locked one opens the store.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour
{
	public int levelsPerRow;
	public List<Levels> levels;
	public List<Texture> levelImages;
	public GUISkin blankSkin;
	public Texture bgImage;
	public Texture padlock;

	private GameManager gm;
	private LithiumUser lUser;

	// Use this for initialization
	void Start()
	{
		gm = GameObject.Find("EngineObject").GetComponent<GameManager>();
		lUser = (LithiumUser)ServiceLocator.getUserData().getUser();

	}

	void OnGUI()
	{
		GUI.skin = blankSkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgImage);
		GUILayout.BeginHorizontal();
		int x = 0, y = 0;

		for (int i = 0; i < levelImages.Count; i++)
		{
			if (i % levelsPerRow == 0 && i > 0)
			{
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				y++;
				x = 0;
			}
			if (GUILayout.Button(levelImages[i], GUILayout.Height(Screen.height * 0.5f), GUILayout.Width(Screen.width * (1f / levelsPerRow))))
			{
				ServiceLocator.getFXManager().playFX((int)FXIndexes.MENU_BUTTON_SELECT);
				if (lUser.getLevel(i).unlocked)
				{

					gm.SelectedLevel = levels[i];
				
					Debug.Log("LevelScene");
					Application.LoadLevel(gm.getLevelName());
					gm.freshLevel = true;
					Debug.Log("Load level called");
				}
				else
				{
					Debug.Log("Level locked");
					// open up store
					Soomla.StorefrontController.OpenStore();
				}
			}
			if (!lUser.getLevel(i).unlocked)
			{
				// x and y track the button's column and row, so the padlock lands over the centre
				// half of that cell. The levels list, the level images and the user's levels all
				// share index i.
				Rect backgroundRect = new Rect(Screen.width * (((float)x) / levelsPerRow), Screen.height * (0.5f * y), Screen.width * (1f / levelsPerRow), Screen.height * 0.5f);
				GUI.DrawTexture(HalfSizeRect(backgroundRect), padlock);
			}
			x++;
		}
		GUILayout.EndHorizontal();
	}

	private Rect HalfSizeRect(Rect full)
	{
		// Example: a 200 by 100 rect at (0,0) becomes a 100 by 50 rect at (50,25).
		return new Rect(full.x + (full.width * 0.25f), full.y + (full.height * 0.25f), full.width * 0.5f, full.height * 0.5f);
	}
}
