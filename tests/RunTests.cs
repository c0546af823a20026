/*
 * These tests play whole runs and check the results against the profile, the store balances and
 * the saved JSON. Crash taps until the player hits something. Saved reads the file as it is on
 * disk, and ShopTests uses both helpers as well. Fixed random seeds keep the generated course the
 * same from run to run.
 */
using System.IO;
using System.Linq;
using SimpleJSON;
using Soomla;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	internal static JSONNode Saved()
	{
		// The file is parsed again on each call, so the result shows the last write to disk, not
		// the profile in memory.
		return JSON.Parse(File.ReadAllText(Application.persistentDataPath + "/savedata.json"));
	}

	// Taps (away from every HUD button) now and then, until the player hits something and the
	// run reaches the fortune teller.
	internal static void Crash(SingleRunData sr)
	{
		int frame = 0;
		Assert.True(RunUntil(() =>
		{
			if (sr.getCurrentState() == LevelStates.FORTUNE_TELLER)
				return true;
			// The counter lives in the closure, so a tap happens on every eighth frame. The check
			// fails if the fortune teller doesn't appear within the limit of 60.
			if (++frame % 8 == 0)
				Host.Tap(200, 500);
			return false;
		}, 60));
	}

	[Fact]
	public void RunFromTapToFlyToLevelSelectSavesIntoProfileAndStore()
	{
		UnityEngine.Random.seed = 1;
		SingleRunData sr = ToLevel(0, () =>
		{
			// Each consumable is set both in the profile and in the store: a token with item_92, a
			// hall pass with item_82.
			user.tokens = 1;
			StoreInventory.GiveItem("item_92", 1);
			user.hallPasses = 1;
			StoreInventory.GiveItem("item_82", 1);
		});
		Rigidbody2D body = GameObject.Find("Player").rigidbody2D;
		Assert.Equal(1, sr.getTokens());
		TapButton("Tap to fly!");
		Assert.Equal(LevelStates.RUNNING, sr.getCurrentState());
		float y = body.transform.position.y;
		Tap(200, 500);
		Host.Frame();
		// One tap must lift the player within one frame, with an upward velocity above 40.
		Assert.True(body.velocity.y > 40 && body.transform.position.y > y);
		Assert.True(RunUntil(() => sr.getTipperz() > 0, 15));
		TapButton("Pause");
		Assert.Equal(LevelStates.PAUSED, sr.getCurrentState());
		Host.Frame();
		TapButton("Continue");
		Assert.Equal(LevelStates.RUNNING, sr.getCurrentState());

		Crash(sr);
		TapButton("Spend a token");
		Host.Frame();
		Assert.Equal(0, sr.getTokens());
		Assert.NotNull(Drawn("Your fortune: "));
		TapButton("Go on");
		Host.Frame();
		Assert.Equal(LevelStates.RESULTS, sr.getCurrentState());
		int passes = user.hallPasses;
		// A hall pass restarts the run. The state returns to RUNNING, one pass is used and the
		// player is alive again.
		TapButton("Use a hall pass");
		Assert.Equal(LevelStates.RUNNING, sr.getCurrentState());
		Assert.Equal(passes - 1, user.hallPasses);
		Assert.True(GameObject.Find("Player").GetComponent<PlayerCharacter>().alive);

		// The only token is spent, so the test goes straight through "Go on".
		Crash(sr);
		TapButton("Go on");
		Host.Frame();
		int tipperz = sr.getTipperz();
		float distance = sr.getDistance();
		// Leaving the results writes the run into the profile, the store currency and the file.
		// There are two crashes, yet timesDied is 1, because the hall pass undid the first.
		TapButton("Next");
		Host.Frame();
		Assert.Equal("LevelSelectScene", Host.currentScene);
		Assert.Equal(tipperz, user.tipperz);
		Assert.Equal(tipperz, StoreInventory.GetItemBalance("currency_tipperz"));
		Assert.Equal(distance, user.hallWay.distance);
		Assert.Equal(tipperz, user.hallWay.tipperz);
		Assert.Equal(1, user.timesDied);
		JSONNode saved = Saved();
		Assert.Equal(tipperz, saved["items"]["tipperz"].AsInt);
		Assert.Equal(tipperz, saved["records"]["general"]["totalTipperz"].AsInt);
		Assert.Equal(distance, saved["records"]["levels"]["hallWay"]["distance"].AsFloat);
		Assert.Equal(1, saved["records"]["levels"]["hallWay"]["deaths"].AsInt);
	}

	[Fact]
	public void HudTapsDontLiftNoTokenNoPassAndAWorseRunKeepsTheBest()
	{
		// The hallway records already stand at 500, so this run can't beat the best distance or
		// tipperz.
		UnityEngine.Random.seed = 2;
		LevelRecord hall = null;
		SingleRunData sr = ToLevel(0, () =>
		{
			user.boost = 1;
			StoreInventory.GiveItem("trampoline", 1);
			hall = user.hallWay;
			hall.distance = 500;
			hall.tipperz = 500;
			hall.totalDistance = 600;
			hall.totalTipperz = 700;
			hall.deaths = 4;
		});
		Rigidbody2D body = GameObject.Find("Player").rigidbody2D;
		TapButton("Tap to fly!");
		Host.Run(1);
		// A tap on the "Tap to fly!" button, and later on "Boost", must not lift the player.
		// Tapping Boost with a stocked boost must also leave hasBoost false.
		Assert.Equal(0, body.velocity.y);
		TapButton("Boost");
		Host.Frame();
		Assert.False(sr.hasBoost);
		Assert.Equal(0, body.velocity.y);
		TapButton("Pause");
		Host.Frame();
		TapButton("Continue");
		Host.Frame();
		// checked last, so that the rules below are checked either way
		float afterPause = body.velocity.y;

		Crash(sr);
		Assert.Equal(0, sr.getTokens());
		// With no token the spend button isn't drawn, and with no pass the hall pass button isn't
		// drawn either.
		Assert.Null(Drawn("Spend a token"));
		TapButton("Go on");
		Host.Frame();
		Assert.Null(Drawn("Use a hall pass"));
		int tipperz = sr.getTipperz();
		float distance = sr.getDistance();
		TapButton("Next");
		Host.Frame();
		// Best values keep 500 while totals add this run. totalTipperz becomes 700 plus the run's
		// tipperz, and deaths go from 4 to 5.
		Assert.Equal(500, hall.distance);
		Assert.Equal(500, hall.tipperz);
		Assert.Equal(600 + distance, hall.totalDistance);
		Assert.Equal(700 + tipperz, hall.totalTipperz);
		Assert.Equal(5, hall.deaths);
		Assert.Equal(500, Saved()["records"]["levels"]["hallWay"]["distance"].AsFloat);
		Assert.Equal(0, afterPause);
	}

	// The three parallax backgrounds stand edge to edge after the first is moved ahead.
	[Fact]
	public void ParallaxBackgroundsStayEdgeToEdge()
	{
		ToLevel(0);
		TapButton("Tap to fly!");
		Host.Run(7);
		// Backgrounds are sorted by x. A first x above 100 shows it was moved ahead, and each gap
		// must be 150 within half a unit.
		float[] xs = Host.objects.Where(g => g.name.StartsWith("ParallaxImage")).Select(g => g.transform.position.x).OrderBy(x => x).ToArray();
		Assert.True(xs[0] > 100);
		Assert.InRange(xs[1] - xs[0], 149.5f, 150.5f);
		Assert.InRange(xs[2] - xs[1], 149.5f, 150.5f);
	}

	// A stocked magnet is used at the start, and coins in its field are pulled to the player and counted.
	[Fact]
	public void StockedMagnetPullsCoins()
	{
		SingleRunData sr = ToLevel(0, () =>
		{
			user.magnet = 1;
			StoreInventory.GiveItem("item_102", 1);
		});
		Assert.True(sr.magnetOn());
		TapButton("Tap to fly!");
		Collectible coin = null;
		// The predicate stores the first collectible marked as pulled, so the same coin is
		// followed afterwards.
		Assert.True(RunUntil(() => (coin = Host.objects.Select(g => g.GetComponent<Collectible>()).FirstOrDefault(c => c != null && c.pulled)) != null, 15));
		int tipperz = sr.getTipperz();
		Assert.True(RunUntil(() => !coin.gameObject.activeSelf, 3));
		// The comparison is "at least" because other coins may be collected while this one is
		// pulled in.
		Assert.True(sr.getTipperz() >= tipperz + coin.value);
	}
}
