/*
 * The game's local cache of the store: its currencies, the balance of every good and the first
 * currency's balance. Init builds it from the store's catalogue and inventory once the store
 * controller is initialised; the event handler then refreshes single balances as they change, and
 * reads them back when it syncs the saved user.
 */
using System.Collections.Generic;

namespace Soomla.Example {
	public static class SoomlaLocalStoreInfo {

		public static List<VirtualCurrency> VirtualCurrencies { get; private set; } = new List<VirtualCurrency>();

		/// <summary>
		/// Item id to balance for every good of the catalogue.
		/// </summary>
		public static Dictionary<string, int> GoodsBalances { get; private set; } = new Dictionary<string, int>();

		/// <summary>
		/// The balance of the first currency, the only one the game has.
		/// </summary>
		public static int CurrencyBalance { get; private set; }

		public static void Init() {
			VirtualCurrencies = StoreInfo.GetVirtualCurrencies();
			GoodsBalances = new Dictionary<string, int>();
			foreach (VirtualGood good in StoreInfo.GetVirtualGoods()) {
				GoodsBalances[good.ItemId] = StoreInventory.GetItemBalance(good.ItemId);
			}
			UpdateCurrencyBalances();
		}

		/// <summary>
		/// Refreshes a good's cached balance; any other item (a bought pack, say) has none here and
		/// is left alone. An unknown id throws VirtualItemNotFoundException.
		/// </summary>
		public static void UpdateItemBalance(string itemId) {
			if (StoreInfo.GetItemByItemId(itemId) is VirtualGood) {
				GoodsBalances[itemId] = StoreInventory.GetItemBalance(itemId);
			}
		}

		public static void UpdateCurrencyBalances() {
			CurrencyBalance = VirtualCurrencies.Count > 0 ? StoreInventory.GetItemBalance(VirtualCurrencies[0].ItemId) : 0;
		}
	}
}
