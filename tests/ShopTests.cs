/*
 * Store purchases and fortune prizes are checked to keep the profile, the StoreInventory balances,
 * the SoomlaLocalStoreInfo cache and the save file in step. Balance asks the store and Cached
 * reads the cache, so a test can see when the two differ.
 */
using System.Collections.Generic;
using SimpleJSON;
using Soomla;
using Soomla.Example;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static int Balance(string itemId)
	{
		return StoreInventory.GetItemBalance(itemId);
	}

	static int Cached(string itemId)
	{
		return SoomlaLocalStoreInfo.GoodsBalances[itemId];
	}

	[Fact]
	public void ShopSellsForEnoughTipperzRefusesTooFewAndPacksNeedPayment()
	{
		ToCharacterSelect();
		// 5500 are given and 500 are left after item_124, so item_124 costs 5000. It also unlocks
		// the gym in both the profile and the file.
		StoreInventory.GiveItem("currency_tipperz", 5500);
		TapButton("Shop");
		Assert.True(StorefrontController.IsOpen);

		StoreInventory.BuyItem("item_124");
		Assert.Equal(500, Balance("currency_tipperz"));
		Assert.Equal(1, Balance("item_124"));
		Assert.Equal(500, user.tipperz);
		Assert.True(user.gym.unlocked);
		JSONNode saved = RunTests.Saved();
		Assert.Equal(500, saved["items"]["tipperz"].AsInt);
		Assert.True(saved["records"]["levels"]["gym"]["unlocked"].AsBool);

		// Too few tipperz throw, and no balance, profile value or unlock changes.
		Assert.Throws<InsufficientFundsException>(() => StoreInventory.BuyItem("item_119"));
		Assert.Equal(500, Balance("currency_tipperz"));
		Assert.Equal(0, Balance("item_119"));
		Assert.Equal(500, user.tipperz);
		Assert.False(user.classRoom.unlocked);

		// Without billingPaid the pack adds nothing. Once it is set, the pack adds 2000, taking
		// 500 to 2500.
		StoreInventory.BuyItem("banana_pack");
		Assert.Equal(500, Balance("currency_tipperz"));
		Assert.Equal(500, user.tipperz);
		StoreController.billingPaid = true;
		StoreInventory.BuyItem("banana_pack");
		Assert.Equal(2500, Balance("currency_tipperz"));
		Assert.Equal(2500, user.tipperz);
	}

	[Fact]
	public void PrizesLandWhereTheySayAndTheStoreFollowsUsedGivenAndTakenGoods()
	{
		UnityEngine.Random.seed = 3;
		SingleRunData sr = ToLevel(0, () =>
		{
			user.tokens = 40;
			StoreInventory.GiveItem("item_92", 40);
			user.shield = 1;
			StoreInventory.GiveItem("item_107", 1);
		});
		Assert.Equal(40, sr.getTokens());
		// Goods given during setup show in the run but not in the cache, which stays 0.
		Assert.Equal(0, Cached("item_92"));
		Assert.Equal(0, Cached("item_107"));
		TapButton("Tap to fly!");
		RunTests.Crash(sr);

		HashSet<string> seen = new HashSet<string>();
		// Each token is spent under its own seed (0, 1, 2 and so on) until five different prizes
		// are seen or the tokens run out.
		for (int seed = 0; seen.Count < 5 && sr.getTokens() > 0; seed++)
		{
			int tipperz = sr.getTipperz(), headStart = user.headStart, passes = user.hallPasses;
			int item97 = Balance("item_97"), item82 = Balance("item_82"), boosts = Balance("trampoline");
			UnityEngine.Random.seed = seed;
			TapButton("Spend a token");
			Host.Frame();
			// The 14 characters of "Your fortune: " are cut off, leaving the prize name.
			string prize = Drawn("Your fortune: ").text.Substring(14);
			seen.Add(prize);
			// Expected changes: TIPPERZ1, TIPPERZ10 and TIPPERZ100 add to the run. HEADSTART adds
			// one head start and one item_97. RESTART adds one pass and one item_82. Trampoline
			// never changes.
			int head = prize == "HEADSTART" ? 1 : 0, pass = prize == "RESTART" ? 1 : 0;
			Assert.Equal(tipperz + (prize == "TIPPERZ1" ? 1 : prize == "TIPPERZ10" ? 10 : prize == "TIPPERZ100" ? 100 : 0), sr.getTipperz());
			Assert.Equal(headStart + head, user.headStart);
			Assert.Equal(item97 + head, Balance("item_97"));
			Assert.Equal(passes + pass, user.hallPasses);
			Assert.Equal(item82 + pass, Balance("item_82"));
			Assert.Equal(boosts, Balance("trampoline"));
			Assert.Equal(Balance("item_97"), Cached("item_97"));
			Assert.Equal(Balance("item_82"), Cached("item_82"));
			JSONNode saved = RunTests.Saved();
			Assert.Equal(user.headStart, saved["items"]["headStart"].AsInt);
			Assert.Equal(user.hallPasses, saved["items"]["hallPasses"].AsInt);
		}
		Assert.Equal(5, seen.Count);

		TapButton("Go on");
		Host.Frame();
		// A hall pass lowers the profile, the store and the cache by one each.
		int left = user.hallPasses - 1;
		TapButton("Use a hall pass");
		Assert.Equal(left, user.hallPasses);
		Assert.Equal(left, Balance("item_82"));
		Assert.Equal(left, Cached("item_82"));

		// A later purchase syncs the profile from the store's cache: used goods stay used.
		Host.Frame();
		TapButton("Pause");
		Host.Frame();
		TapButton("Main Menu");
		Assert.True(RunUntil(() => Drawn("Shop") != null, 6));
		StoreInventory.GiveItem("currency_tipperz", 500);
		TapButton("Shop");
		StoreInventory.BuyItem("item_92");
		// The profile is refilled from the cache, so tokens comes out as 1, the shield used at the
		// start stays 0, and the passes keep their count.
		Assert.Equal(1, user.tokens);
		Assert.Equal(0, user.shield);
		Assert.Equal(left, user.hallPasses);
	}
}
