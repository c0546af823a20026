/*
 * The start: does Unity's part and no more. It registers the scenes, loads the first, and runs
 * frames at a fixed rate while it reads typed input from standard input:
 *   tap X Y      a tap at GUI point X, Y (from the top left), then 0.1 s of frames
 *   wait SECONDS runs frames
 *   key escape   the Escape key for one frame
 *   screen       prints what the last frame drew
 *   buy ITEMID   buys from the storefront while it is open
 *   close        closes the storefront
 * The profile lives in the folder named by PERSISTENT_DATA_PATH (else a folder in the user's
 * local application data).
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Screen.width = 1920;
		Screen.height = 1080;
		Application.persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Host.LoadLevel("SplashScene");
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				Command(words);
			}
			catch (Exception e)
			{
				Debug.Log(e.Message);
			}
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				Host.Tap(Number(words[1]), Number(words[2]));
				Host.Run(0.1f);
				break;
			case "wait":
				Host.Run(Number(words[1]));
				break;
			case "key":
				if (words[1] == "escape")
					Host.PressKey(KeyCode.Escape);
				Host.Frame();
				break;
			case "screen":
				foreach (GUI.Drawn d in Host.drawn)
					Console.WriteLine(d);
				break;
			case "buy":
				if (Soomla.StorefrontController.IsOpen)
					Soomla.StoreInventory.BuyItem(words[1]);
				else
					Debug.Log("The store is not open");
				break;
			case "close":
				Soomla.StorefrontController.CloseStore();
				break;
			default:
				Debug.Log("Unknown command: " + words[0]);
				break;
		}
	}
}
