/*
 * Starting the game must reach character select with the services, the profile and the store set
 * up.
 */
using Soomla;
using Soomla.Example;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartReachesCharacterSelectWithServicesAndStore()
	{
		ToCharacterSelect();
		Assert.Equal("CharacterSelectScene", Host.currentScene);
		Assert.NotNull(ServiceLocator.getUserData());
		Assert.NotNull(ServiceLocator.getMusicManager());
		Assert.NotNull(ServiceLocator.getFXManager());
		Assert.True(user.hallWay.unlocked);
		Assert.Equal(TipperzStore.TIPPERZ_CURRENCY_ITEM_ID, SoomlaLocalStoreInfo.VirtualCurrencies[0].ItemId);
		// The store cache must hold balances for eight goods.
		Assert.Equal(8, SoomlaLocalStoreInfo.GoodsBalances.Count);
		Assert.Contains("Store Controller initialized", log.ToString());
	}
}
