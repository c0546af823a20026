/*
 * The scenes, built as Unity would load them: the plainest objects that the scripts look up by name,
 * with the components and fields they read. Art and sound are blank placeholders.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MibeNix;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Static builders only: every method here creates objects and sets their fields, and no state is
/// kept between calls.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Pairs each scene name with its builder; Program calls this before loading SplashScene by
	/// name, so registration has to come first.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("SplashScene", Splash);
		Host.RegisterScene("IntroScene", Intro);
		Host.RegisterScene("CharacterSelectScene", CharacterSelect);
		Host.RegisterScene("LevelSelectScene", LevelSelect);
		Host.RegisterScene("SettingsScene", Settings);
		// The three level scenes share Level and differ only in their boss; each lambda builds a
		// new boss blueprint every time it runs instead of reusing one.
		Host.RegisterScene("HallLevelScene", () => Level(Monitor()));
		Host.RegisterScene("GymLevelScene", () => Level(Coach()));
		Host.RegisterScene("ClassLevelScene", () => Level(Teacher()));
	}

	/// <summary>
	/// The object is parented before localPosition is set, so x and y are offsets from the parent
	/// (z is always 0); the tag is set only when one is given.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>
	/// Passes the object to Host.Prefab and returns the same object, so a builder can mark a
	/// blueprint inline, as in Prefab(shot).
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		Host.Prefab(go);
		return go;
	}

	/// <summary>
	/// Names run from prefix0 to prefix(count-1); Clips("fx", 13, 1) gives fx0 to fx12, each of
	/// length 1.
	/// </summary>
	static List<AudioClip> Clips(string prefix, int count, float length)
	{
		return Enumerable.Range(0, count).Select(i => new AudioClip(prefix + i, length)).ToList();
	}

	/// <summary>
	/// One animation per name, all of the same duration.
	/// </summary>
	static SkeletonDataAsset Skeleton(float duration, params string[] names)
	{
		return new SkeletonDataAsset(names.Select(n => new Spine.Animation(n, duration)).ToArray());
	}

	/// <summary>
	/// Make puts the camera at z 0, so its position is set again to z -10 afterwards; orthographic
	/// size 30 gives a view 60 units high.
	/// </summary>
	static GameObject MainCamera()
	{
		GameObject cam = Make("Main Camera", 0, 0, null, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 30;
		return cam;
	}

	static void Splash()
	{
		GameObject engine = Make("EngineObject");
		engine.AddComponent<GameManager>();
		// The save prototype is read from savePrototype.json beside the program; if that file is
		// missing, File.ReadAllText throws and the scene is not built.
		engine.AddComponent<AssetPasser>().savePrototype = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "savePrototype.json")));
		// AudioBox and FXBox are children of EngineObject, each with its own AudioSource.
		GameObject audioBox = Make("AudioBox", 0, 0, engine);
		audioBox.AddComponent<AudioSource>();
		// Ten tracks, music0 to music9, one for each of the ten Music values in the same order.
		audioBox.AddComponent<MusicManager>().tracks = Clips("music", 10, 120);
		GameObject fxBox = Make("FXBox", 0, 0, engine);
		fxBox.AddComponent<AudioSource>();
		fxBox.AddComponent<FXManager>().tracks = Clips("fx", 13, 1);
		Make("FPS").AddComponent<FPS>();
		GameObject splash = Make("Splash");
		GUIScreenFill fill = splash.AddComponent<GUIScreenFill>();
		fill.cloudyImage = new Texture("cloudy");
		fill.atomImage = new Texture("atom");
		// The splash waits 4 and then moves on to IntroScene.
		WaitThenNextScene wait = splash.AddComponent<WaitThenNextScene>();
		wait.secondsToWait = 4;
		wait.nextSceneName = "IntroScene";
	}

	static void Intro()
	{
		Make("shot0", -50, 0);
		GameObject cam = MainCamera();
		cam.AddComponent<WholeScreenInputReceiver>();
		// A tap anywhere on the screen can skip the cutscene to character select.
		cam.AddComponent<SkipToScene>().sceneToSkipTo = "CharacterSelectScene";
		AnimationSequence sequence = Make("Cutscene").AddComponent<AnimationSequence>();
		sequence.subSkin = new GUISkin();
		sequence.animationList = new List<GameObject>();
		// Shots 1 to 3 become prefabs in play order; each one holds a subtitle and a child whose
		// skeleton has a single animation named after the shot, of length 3.
		for (int i = 1; i <= 3; i++)
		{
			GameObject shot = Make("shot" + i);
			Subtitle subtitle = shot.AddComponent<Subtitle>();
			subtitle.dialog = new List<string> { "Shot " + i + ", line 1", "Shot " + i + ", line 2" };
			// One timing for each dialog line, so both lists have two entries.
			subtitle.timings = new List<float> { 1.5f, -1 };
			Make("shot" + i + "Anim", 0, 0, shot).AddComponent<SkeletonAnimation>().skeletonDataAsset = Skeleton(3, "shot" + i);
			sequence.animationList.Add(Prefab(shot));
		}
		GameObject voice = Make("Voice");
		voice.AddComponent<AudioSource>().clip = new AudioClip("voice", 8);
		// The voice clip (length 8) starts after a delay of 1.
		voice.AddComponent<DelayAndPlay>().delay = 1;
	}

	static void CharacterSelect()
	{
		MainCamera();
		// Three animations, each of length 1.5.
		Make("PartA").AddComponent<SkeletonAnimation>().skeletonDataAsset = Skeleton(1.5f, "charactersEnter", "titleAppears", "titleLoop");
		// Each character has a 16 by 16 cube and an arrow at the same x (-20 for Tipper, 20 for
		// Pippa); the arrows sit 12 higher and start hidden.
		Make("TipperCube", -20, 0).AddComponent<Renderer>().size = new Vector3(16, 16, 0);
		Make("PippaCube", 20, 0).AddComponent<Renderer>().size = new Vector3(16, 16, 0);
		Make("Arrow1", -20, 12).AddComponent<Renderer>().enabled = false;
		Make("Arrow2", 20, 12).AddComponent<Renderer>().enabled = false;
		CharacterSelection selection = Make("CharacterSelection").AddComponent<CharacterSelection>();
		selection.blankSkin = new GUISkin();
		selection.subSkin = new GUISkin();
		selection.blackText = new Texture("tapToChooseBlack");
		selection.orangeText = new Texture("tapToChooseOrange");
	}

	static void LevelSelect()
	{
		LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
		// Six levels at three per row make two rows.
		selection.levelsPerRow = 3;
		selection.levels = new List<Levels> { Levels.HALL, Levels.CLASS, Levels.GYM, Levels.LAB, Levels.LIBRARY, Levels.PLAYGROUND };
		// One texture per level, named by its enum value (for example "HALL"), kept in the same
		// order as levels.
		selection.levelImages = selection.levels.Select(l => new Texture(l.ToString())).ToList();
		selection.blankSkin = new GUISkin();
		selection.bgImage = new Texture("levelSelectBackground");
		selection.padlock = new Texture("padlock");
	}

	static void Settings()
	{
		// HUDLayer loads this scene additively when Pause is pressed, so it adds only the menu and
		// no camera.
		SettingsCore settings = Make("SettingsMenu").AddComponent<SettingsCore>();
		settings.menuSkin = new GUISkin();
		settings.bgBox = new Texture2D("settingsBox");
	}

	// A pickup, hazard or coin: a trigger box, and a body when it moves itself.
	static GameObject Piece(string name, float x, float y, GameObject parent, float width = 3, float height = 3, bool body = false)
	{
		GameObject go = Make(name, x, y, parent);
		// The renderer and the trigger box share one size (3 by 3 unless given), so what is drawn
		// and what is hit match.
		go.AddComponent<Renderer>().size = new Vector3(width, height, 0);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
		if (body)
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
		return go;
	}

	static GameObject Collect(CollectibleItems item, float x, float y, GameObject parent, int value = 1)
	{
		GameObject go = Piece(item.ToString(), x, y, parent);
		Collectible c = go.AddComponent<Collectible>();
		c.itemType = item;
		// Defaults to 1; TipperFlood's coins pass 2.
		c.value = value;
		return go;
	}

	// Sequences stand at the top of the band (pickHeight puts their root at maxVertPoint.y): local y
	// -42 runs along the floor, above -30 is the air, where a wall closes every sequence.
	static GameObject MakeSequence(string name, SequenceType type, int weight, params System.Action<GameObject>[] parts)
	{
		GameObject root = Make(name);
		Sequence s = root.AddComponent<Sequence>();
		s.type = type;
		s.weight = weight;
		// Five floor coins at x 0, 6, 12, 18 and 24, at y -42.
		for (int i = 0; i < 5; i++)
			Collect(CollectibleItems.COIN, i * 6, -42, root);
		// The wall's centre is at y -13.5 and it is 33 high, so it spans y -30 to 3 at x 50;
		// Damage makes it harmful to touch.
		Piece("Wall", 50, -13.5f, root, 6, 33).AddComponent<Damage>();
		// Extra parts are added after the coins and the wall, each given the root to build under.
		foreach (System.Action<GameObject> part in parts)
			part(root);
		// The whole root becomes the prefab, with all of its children.
		return Prefab(root);
	}

	static void Drone(GameObject root, float x, float y)
	{
		// A 4 by 4 trigger with a body, moved up and down by its Patroller.
		GameObject drone = Piece("Drone", x, y, root, 4, 4, true);
		drone.AddComponent<Hazard>();
		Patroller p = drone.AddComponent<Patroller>();
		p.vertical = true;
		p.amplitudeMultiplier = 0.5f;
		p.frequencyMultiplier = 1;
	}

	static List<Object> Sequences()
	{
		// Seven sequences, typed as Object so the list can be assigned to
		// LevelGenerator.sequenceList directly; their weights add up to 19.
		return new List<Object>
		{
			MakeSequence("Coins", SequenceType.OTHER, 5),
			MakeSequence("Drones", SequenceType.DRONELAND, 3, r => Drone(r, 70, -6), r => Drone(r, 85, -14)),
			MakeSequence("TipperFlood", SequenceType.TIPPERFLOOD, 2, r => { for (int i = 0; i < 10; i++) Collect(CollectibleItems.COIN, 60 + i * 3, -40, r, 2); }),
			MakeSequence("Shield", SequenceType.OTHER, 2, r => Collect(CollectibleItems.SHIELD, 36, -42, r)),
			MakeSequence("Boost", SequenceType.OTHER, 2, r => Collect(CollectibleItems.BOOST, 36, -42, r)),
			MakeSequence("Magnet", SequenceType.OTHER, 2, r => Collect(CollectibleItems.MAGNET, 36, -42, r)),
			MakeSequence("Token", SequenceType.OTHER, 3, r => Collect(CollectibleItems.TOKEN, 36, -42, r)),
		};
	}

	/// <summary>
	/// The AI is named only by a string; associated objects such as projectile prefabs are handed
	/// to BossLogic as a list. The caller makes the boss a prefab.
	/// </summary>
	static GameObject Boss(string name, string ai, params Object[] associated)
	{
		GameObject boss = Make(name);
		boss.AddComponent<Rigidbody2D>().gravityScale = 0;
		boss.AddComponent<Renderer>().size = new Vector3(10, 10, 0);
		BossLogic logic = boss.AddComponent<BossLogic>();
		logic.individualAI = ai;
		logic.associatedObjects = associated.ToList();
		return boss;
	}

	static Object Monitor()
	{
		GameObject boss = Boss("HallMonitor", "MonitorAI");
		Make("HallMonitorFlyAnim", 0, 0, boss).AddComponent<Renderer>();
		Make("HallMonitorDriveAnim", 0, 0, boss).AddComponent<Renderer>();
		return Prefab(boss);
	}

	static Object Coach()
	{
		GameObject ball = Piece("Dodgeball", 0, 0, null, 4, 4, true);
		// Piece always makes a trigger, so the dodgeball is switched back to a solid collider.
		ball.GetComponent<BoxCollider2D>().isTrigger = false;
		ball.AddComponent<Dodgeball>();
		ball.AddComponent<Damage>();
		return Prefab(Boss("Coach", "CoachAI", Prefab(ball)));
	}

	static Object Teacher()
	{
		GameObject plane = Piece("PaperPlane", 0, 0, null, 4, 4, true);
		plane.AddComponent<PaperPlane>();
		plane.AddComponent<Damage>();
		GameObject boss = Boss("Teacher", "TeacherAI", Prefab(plane));
		// The Teacher's skeleton has run (length 1) and shoot (length 1.2).
		boss.AddComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset(new Spine.Animation("run", 1), new Spine.Animation("shoot", 1.2f));
		return Prefab(boss);
	}

	static GameObject PlayerSpine(string name)
	{
		// Tagged Player like the Player object itself.
		GameObject spine = Make(name, 0, 0, null, "Player");
		SkeletonAnimation sa = spine.AddComponent<SkeletonAnimation>();
		// Seventeen animations, each of length 1, with names kept as they stand.
		sa.skeletonDataAsset = Skeleton(1, "standardFlight", "asend", "desend", "fastRocketFlight", "fastRocketAsend", "fastRocketDesend", "fastRocketEnd",
			"magnetReveal", "magnetUse", "magnetUseAsend", "magnetUseDesend", "magnetAsend", "magnetDesend", "magnetRetract", "fallStart", "fallMiddle", "fallEnd");
		// The spine starts by looping standardFlight.
		sa.animationName = "standardFlight";
		sa.loop = true;
		BoxCollider2D box = spine.AddComponent<BoxCollider2D>();
		box.size = new Vector2(6, 14);
		// The 6 by 14 box is raised 3, so it spans y -4 to 10 around the spine's origin.
		box.center = new Vector2(0, 3);
		box.sharedMaterial = new PhysicsMaterial2D();
		return Prefab(spine);
	}

	static void Level(Object boss)
	{
		GameObject cam = MainCamera();
		cam.AddComponent<CameraFocus>();
		cam.AddComponent<WholeScreenInputReceiver>();
		// HUDLayer draws the run's HUD from this camera.
		cam.AddComponent<HUDLayer>();

		GameObject player = Make("Player", 0, 0, null, "Player");
		// Gravity 10 pulls the player down between lifts.
		player.AddComponent<Rigidbody2D>().gravityScale = 10;
		PlayerCharacter pc = player.AddComponent<PlayerCharacter>();
		pc.pippaSpine = PlayerSpine("pippaSpine");
		pc.tipperSpine = PlayerSpine("tipperSpine");
		// The shield and the magnet field share the same offset from the player, (2.5, -15); the
		// field is a 60 by 60 trigger.
		Make("playerShield", 2.5f, -15, player, "playerShield").AddComponent<Renderer>().size = new Vector3(10, 10, 0);
		BoxCollider2D field = Make("magField", 2.5f, -15, player, "magField").AddComponent<BoxCollider2D>();
		field.size = new Vector2(60, 60);
		field.isTrigger = true;

		// HUDLayer.Start finds this object by the name RunDataObject to get its SingleRunData, so
		// the name must not change.
		Make("RunDataObject").AddComponent<SingleRunData>();

		LevelGenerator generator = Make("World").AddComponent<LevelGenerator>();
		GameObject barrier = Make("Barrier");
		barrier.AddComponent<BoxCollider2D>().size = new Vector2(50, 4);
		// The barrier is 50 wide, the same as bgWidth.
		generator.barrierObject = Prefab(barrier);
		generator.sequenceList = Sequences();
		GameObject wall = Make("WallImage");
		wall.AddComponent<SpriteRenderer>().size = new Vector3(50, 60, 0);
		generator.bgList = new List<Object> { Prefab(wall) };
		// Six wall sprites, wall0 to wall5.
		generator.wallImages = Enumerable.Range(0, 6).Select(i => new Sprite("wall" + i)).ToList();
		generator.bgWidth = 50;
		GameObject parallax = Make("ParallaxImage");
		// The parallax image is 150 wide, three times bgWidth.
		parallax.AddComponent<Renderer>().size = new Vector3(150, 40, 0);
		generator.parallaxBGImage = Prefab(parallax);
		// The token prefab is a TOKEN collectible with a gravity-free body and a WaveMover.
		GameObject token = Collect(CollectibleItems.TOKEN, 0, 0, null);
		token.AddComponent<Rigidbody2D>().gravityScale = 0;
		WaveMover wave = token.AddComponent<WaveMover>();
		wave.lateralMotion = 20;
		wave.amplitudeMultiplier = 0.5f;
		wave.frequencyMultiplier = 1;
		generator.token = Prefab(token);
		generator.bossBluePrint = boss;
		generator.bossSpawn = new Vector2(0.8f, 0.5f);
		generator.bossPeriod = 60;
	}
}
