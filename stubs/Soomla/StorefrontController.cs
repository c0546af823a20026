// Stand-in for the SOOMLA store SDK: the storefront. The store's own screen is not rebuilt;
// opening it prints the catalogue with prices and balances, and the console start program buys
// with StoreInventory.BuyItem while IsOpen and closes it with CloseStore.
using System.Globalization;

namespace Soomla
{
	public static class StorefrontController
	{
		public static bool IsOpen { get; internal set; }

		/// <summary>Nothing to set up: there is no storefront screen to load.</summary>
		public static void Initialize() { }

		public static void OpenStore()
		{
			IsOpen = true;
			StorefrontEvents.FireOpeningStore();

			UnityEngine.Debug.Log("=== Store ===");
			foreach (VirtualCurrency currency in StoreInfo.GetVirtualCurrencies())
				UnityEngine.Debug.Log(currency.Name + " balance: " + StoreInventory.GetItemBalance(currency.ItemId));
			UnityEngine.Debug.Log("Goods:");
			foreach (VirtualGood good in StoreInfo.GetVirtualGoods())
				UnityEngine.Debug.Log("  " + good.ItemId + "  " + good.Name + "  price " + priceOf(good)
					+ "  balance " + StoreInventory.GetItemBalance(good.ItemId));
			UnityEngine.Debug.Log("Packs:");
			foreach (VirtualCurrencyPack pack in StoreInfo.GetVirtualCurrencyPacks())
				UnityEngine.Debug.Log("  " + pack.ItemId + "  " + pack.Name + "  price " + priceOf(pack)
					+ "  gives " + pack.CurrencyAmount + " " + StoreInfo.GetItemByItemId(pack.CurrencyItemId).Name);
		}

		public static void CloseStore()
		{
			if (!IsOpen)
				return;
			IsOpen = false;
			StorefrontEvents.FireClosingStore();
		}

		private static string priceOf(PurchasableVirtualItem pvi)
		{
			PurchaseWithVirtualItem withItem = pvi.PurchaseType as PurchaseWithVirtualItem;
			if (withItem != null)
				return withItem.Amount + " " + StoreInfo.GetItemByItemId(withItem.TargetItemId).Name;
			MarketItem marketItem = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			return marketItem.Price.ToString("0.00", CultureInfo.InvariantCulture) + " at market (product " + marketItem.ProductId + ")";
		}
	}
}
