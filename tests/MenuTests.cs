/*
 * Walks the menus from the splash scene: splash timing, the intro's slides, subtitles and skip
 * tap, choosing Tipper, shop and settings over character select, an ad on the second visit, locked
 * and unlocked levels, and quitting by Escape. Taps are in GUI points from the top left of the
 * fixed 1920 by 1080 screen.
 */
using Soomla;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashSwitchesImageThenMovesOnToIntro()
	{
		Host.Frame();
		Assert.NotNull(Drawn("cloudy"));
		Assert.True(RunUntil(() => Drawn("atom") != null, 2.1f));
		// With the second image up by 2.1 s, the scene stays 1.8 s more and changes within the
		// next 0.2 s, about 4 s in all.
		Host.Run(1.8f);
		Assert.Equal("SplashScene", Host.currentScene);
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 0.2f));
	}

	[Fact]
	public void IntroSlidesBackdropOutPlaysShotsWithSubtitlesThenCharacterSelect()
	{
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 5));
		Host.Frame();
		Host.Frame();
		Assert.True(GameObject.Find("shot0").transform.position.x < -50);
		Assert.True(RunUntil(() => GameObject.Find("shot0") == null, 1));
		AudioSource voice = Find<AudioSource>("Voice");
		Assert.False(voice.isPlaying);
		Assert.True(RunUntil(() => Drawn("Shot 1, line 1") != null, 0.1f));
		Assert.True(RunUntil(() => Drawn("Shot 1, line 2") != null, 1.6f));
		Assert.True(voice.isPlaying);
		Assert.True(RunUntil(() => Drawn("Shot 2, line 1") != null, 1.6f));
		Host.Frame();
		// Drawn matches by prefix, so this finds no line of shot 1 at all.
		Assert.Null(Drawn("Shot 1"));
		Assert.True(RunUntil(() => Drawn("Shot 3, line 1") != null, 3.1f));
		Host.Frame();
		Assert.Null(Drawn("Shot 2"));
		Assert.True(RunUntil(() => Host.currentScene == "CharacterSelectScene", 3.1f));
	}

	[Fact]
	public void TapSkipsIntroToCharacterSelect()
	{
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 5));
		Host.Run(2);
		Tap(900, 500);
		Assert.True(RunUntil(() => Host.currentScene == "CharacterSelectScene", 0.1f));
	}

	[Fact]
	public void TipperChosenAfterIntroAnimationOpensLevelSelect()
	{
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 5));
		Tap(100, 100);
		Assert.True(RunUntil(() => Host.currentScene == "CharacterSelectScene", 0.1f));
		// below the screen's middle, Tipper's button is too (GUI y from the top: 576 to 864)
		GameObject.Find("TipperCube").transform.position = new Vector3(-20, -10, 0);
		Host.Frame();
		// While the intro animation still runs this tap is ignored; once Shop is drawn, the same
		// tap picks Tipper.
		Tap(600, 720);
		Assert.Equal("CharacterSelectScene", Host.currentScene);
		Assert.True(RunUntil(() => Drawn("Shop") != null, 6));
		Tap(600, 720);
		Assert.Equal(Characters.TIPPER, gm.CurrentCharacter);
		Assert.Equal("LevelSelectScene", Host.currentScene);
	}

	[Fact]
	public void ShopAndSettingsOpenOverCharacterSelect()
	{
		ToCharacterSelect();
		TapButton("Shop");
		Assert.True(StorefrontController.IsOpen);
		TapButton("Settings");
		Assert.NotNull(GameObject.Find("SettingsMenu"));
		Host.Frame();
		Assert.Null(Drawn("Shop"));
		Assert.Equal("CharacterSelectScene", Host.currentScene);
	}

	[Fact]
	public void SecondVisitToCharacterSelectShowsAnAd()
	{
		ToCharacterSelect();
		Assert.DoesNotContain("open ad", log.ToString());
		TapButton("Settings");
		Host.Frame();
		// Leaving settings by Main Menu returns to character select for a second visit, which
		// opens the ad; the Java calls show up as the stub's log lines.
		TapButton("Main Menu");
		Host.Frame();
		Assert.Contains("open ad", log.ToString());
		Assert.Contains("AndroidJavaObject com.unity.wrapper.LeadBoltUnity.loadAd(LEADBOLT_SECTION_ID)", log.ToString());
		gm.closeAd();
		Assert.Contains("AndroidJavaObject com.unity.wrapper.LeadBoltUnity.destroyAd()", log.ToString());
	}

	[Fact]
	public void LockedLevelOpensStoreAndUnlockedOneLoads()
	{
		ToCharacterSelect();
		Tap(600, 540);
		Host.Frame();
		// Level index 5 by ToLevel's grid: 320 + 640 × 2 = 1600 and 270 + 540 × 1 = 810; it is
		// locked, so the store opens.
		Tap(1600, 810);
		Assert.True(StorefrontController.IsOpen);
		Host.Frame();
		Assert.Equal("LevelSelectScene", Host.currentScene);
		// Cleared so that a true value afterwards can only come from the tap on the hall at (320,
		// 270).
		gm.freshLevel = false;
		Tap(320, 270);
		Assert.Equal("HallLevelScene", Host.currentScene);
		Assert.True(gm.freshLevel);
	}

	[Fact]
	public void EscapeQuits()
	{
		Host.Frame();
		Assert.False(Host.quit);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(Host.quit);
	}
}
