using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does: a fresh engine, its own persistentDataPath, the
// start's scene builders and the splash scene. Debug.Log lines are kept in log; a script that
// threw fails the test.
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(log);
		Host.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
		Scenes.Register();
		Host.LoadLevel("SplashScene");
	}

	public virtual void Dispose()
	{
		Console.SetOut(console);
		Host.Reset();
		Directory.Delete(Application.persistentDataPath, true);
		Assert.DoesNotContain("Exception in", log.ToString());
	}

	protected static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Host.frameTime)
			Host.Frame();
		return done();
	}

	protected static void Tap(float x, float y)
	{
		Host.Tap(x, y);
		Host.Frame();
	}

	protected static GUI.Drawn Drawn(string text)
	{
		return Host.drawn.FirstOrDefault(d => d.text != null && d.text.StartsWith(text));
	}

	// Taps the centre of the button drawn last frame whose text starts with text.
	protected static void TapButton(string text)
	{
		GUI.Drawn d = Drawn(text);
		Assert.True(d != null, "no button " + text);
		Tap(d.rect.center.x, d.rect.center.y);
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameManager gm { get { return Find<GameManager>("EngineObject"); } }

	protected static LithiumUser user { get { return (LithiumUser)ServiceLocator.getUserData().getUser(); } }

	// Splash, intro skipped by a tap, character select ready for a choice.
	protected static void ToCharacterSelect()
	{
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 5));
		Tap(100, 100);
		Assert.True(RunUntil(() => Drawn("Shop") != null, 6));
	}

	// Tipper, then the level at index of level select (0 is the hall), in its tutorial;
	// beforeStart runs once the level is built, before its scripts' Start.
	protected static SingleRunData ToLevel(int index = 0, System.Action beforeStart = null)
	{
		ToCharacterSelect();
		Tap(600, 540);
		Host.Frame();
		Tap(320 + 640 * (index % 3), 270 + 540 * (index / 3));
		beforeStart?.Invoke();
		Host.Frame();
		return Find<SingleRunData>("RunDataObject");
	}
}
