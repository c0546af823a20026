/*
 * Persistent game manager: Awake keeps it across scene loads, registers the user data, music and
 * sound services with ServiceLocator so later scripts can fetch them, and sets the default
 * character, level and user; Start sets the flags and initialises the store library. It also maps
 * the selected level to scene and display names and opens or closes an Android ad view.
 */
using UnityEngine;
using Soomla;
using Soomla.Example;
using MibeNix;

public class GameManager : MonoBehaviour {
    public bool selectedBefore;
	public bool paused;
	public bool freshLevel;
	
	public Characters CurrentCharacter { get; set; }
    public Levels SelectedLevel { get; set; }
	
	AndroidJavaObject ad;
	
	public LithiumUser PlayerUser { get; set; }
	
	public static SoomlaEventHandler soomlaHandler;
	
	void Awake ()
    {
        // Without this, loading another scene would destroy the manager and lose the chosen
        // character, level and flags.
        DontDestroyOnLoad (gameObject);
		
		IUserDataManager userDataManager = new LithiumUserDataManager();
		// Both lookups need objects named "AudioBox" and "FXBox" in the scene where this first
		// wakes.
		IMusicManager musicManager = GameObject.Find("AudioBox").GetComponent<MusicManager>();
		IFXManager fxManager = GameObject.Find("FXBox").GetComponent<FXManager>();
		
		ServiceLocator.provide(userDataManager);
		ServiceLocator.provide(musicManager);
		ServiceLocator.provide(fxManager);
		
		CurrentCharacter = Characters.PIPPA;
		SelectedLevel = Levels.HALL;
		// Must follow the provide calls, since it reads the user data service just registered.
		PlayerUser = ((LithiumUser)ServiceLocator.getUserData().getUser());
    }
	
	// Initialization
	void Start () 
	{
		soomlaHandler = new SoomlaEventHandler();
		freshLevel = true;
		paused = false;
		selectedBefore = false;
		

		// All of SOOMLA's classes are initialized.
		StorefrontController.Initialize();
		HighwayController.Initialize();
		
		// Open up the shop
		StoreController.Initialize(new TipperzStore());
	}
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        Application.Quit();
    }

    public string getLevelName() {
		string selectedLevel = string.Empty;
        // Unknown levels fall back to the hall scene, so the result is never empty.
        switch (SelectedLevel)
        {
            case Levels.CLASS:
                selectedLevel = "ClassLevelScene";
                break;
            case Levels.GYM:
                selectedLevel = "GymLevelScene";
                break;
            case Levels.HALL:
                selectedLevel = "HallLevelScene";
                break;
            case Levels.LAB:
                selectedLevel = "LabLevelScene";
                break;
            case Levels.LIBRARY:
                selectedLevel = "LibraryLevelScene";
                break;
            case Levels.PLAYGROUND:
                selectedLevel = "PlaygroundLevelScene";
                break;
            default:
                selectedLevel = "HallLevelScene";
                break;
        }
		return selectedLevel;
    }
	
	public string getLevelShortName() {
		string selectedLevel = getLevelName();
        // The default branch uses getLevelName, so an unmapped level shows the full scene name,
        // e.g. "HallLevelScene".
        switch (SelectedLevel)
        {
            case Levels.CLASS:
                selectedLevel = "Classroom";
                break;
            case Levels.GYM:
                selectedLevel = "Gym";
                break;
            case Levels.HALL:
                selectedLevel = "Hall";
                break;
            case Levels.LAB:
                selectedLevel = "Lab";
                break;
            case Levels.LIBRARY:
                selectedLevel = "Library";
                break;
            case Levels.PLAYGROUND:
                selectedLevel = "Playground";
                break;
            default:
                selectedLevel = getLevelName();
                break;
        }
		return selectedLevel;
	}
	
	public void displayAd() {
		Debug.Log("open ad");
		// Builds the ad wrapper from the Unity player's current Android activity; the wrapper is
		// kept in ad so closeAd can destroy it, while the class and activity handles are disposed.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
			ad = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity",currentActivity);
			ad.Call("loadAd", "LEADBOLT_SECTION_ID");
		}
	}
	
	public void checkShopBalances() {
		
	}
	
	public void closeAd() {
		// Does nothing if displayAd was never called.
		if (ad != null) {
			Debug.Log("close ad");
			ad.Call("destroyAd");
		}
	}
}
