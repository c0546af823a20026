/*
 * Settings menus are walked from character select and from a paused run, and the test checks the
 * records shown and the return paths.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	// A menu button, then the frame that draws the screen it chose.
	static void Press(string text)
	{
		TapButton(text);
		Host.Frame();
	}

	[Fact]
	public void SettingsFromCharacterSelectShowRecordsCreditsAndMainMenu()
	{
		ToCharacterSelect();
		// The values are set after the scene loads. The records screens must therefore read the
		// live profile.
		user.tipperz = 7;
		user.timesDied = 3;
		user.classRoom.tipperz = 42;
		CharacterSelection selection = Find<CharacterSelection>("CharacterSelection");
		Press("Settings");
		Press("Records");
		Assert.NotNull(Drawn("Total Tipperz: 7"));
		Assert.NotNull(Drawn("Total times died: 3"));
		Press("Level Records");
		Press("Classroom");
		Assert.NotNull(Drawn("Record tipperz: 42"));
		Press("Back to Levels");
		Press("Back to General Records");
		Press("Back to Settings");
		Press("Credits");
		Assert.NotNull(Drawn("CREDITS"));
		Press("Back to Settings");
		Press("Main Menu");
		Assert.Equal("CharacterSelectScene", Host.currentScene);
		Assert.Null(GameObject.Find("SettingsMenu"));
		// Main Menu reloads the scene: the menu object is gone, and a new CharacterSelection
		// instance replaces the old one.
		Assert.NotSame(selection, Find<CharacterSelection>("CharacterSelection"));
	}

	[Fact]
	public void PausedRunShowsItsRecordsAndContinues()
	{
		SingleRunData sr = ToLevel();
		TapButton("Tap to fly!");
		Assert.True(RunUntil(() => sr.getTipperz() > 0, 12));
		Press("Pause");
		Assert.Equal(LevelStates.PAUSED, sr.getCurrentState());
		// Pausing stops time with a time scale of 0, and Continue later restores 1.
		Assert.Equal(0f, Time.timeScale);
		Press("Records");
		Assert.NotNull(Drawn("Tipperz this run: " + sr.getTipperz()));
		Assert.NotNull(Drawn("Distance this run: " + sr.getDistanceString() + "m"));
		Press("Back to Settings");
		Press("Continue");
		Assert.Equal(LevelStates.RUNNING, sr.getCurrentState());
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("SettingsMenu"));
	}
}
