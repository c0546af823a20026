// Stand-in for the SOOMLA store SDK: the store's setup and catalogue lookup (StoreController,
// StoreInfo), the cloud service (HighwayController), logging (StoreUtils) and the store's
// exceptions. Written from the game's callers; only what they use.
using System;
using System.Collections.Generic;

namespace Soomla
{
	/// <summary>The catalogue the store was last initialised with; empty before that.</summary>
	public static class StoreInfo
	{
		private static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		private static List<VirtualCurrency> currencies = new List<VirtualCurrency>();
		private static List<VirtualGood> goods = new List<VirtualGood>();
		private static List<VirtualCurrencyPack> packs = new List<VirtualCurrencyPack>();

		/// <exception cref="VirtualItemNotFoundException">No currency, good or pack has this id.</exception>
		public static VirtualItem GetItemByItemId(string itemId)
		{
			VirtualItem item;
			if (itemId == null || !items.TryGetValue(itemId, out item))
				throw new VirtualItemNotFoundException(itemId);
			return item;
		}

		public static List<VirtualCurrency> GetVirtualCurrencies() { return new List<VirtualCurrency>(currencies); }
		public static List<VirtualGood> GetVirtualGoods() { return new List<VirtualGood>(goods); }
		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks() { return new List<VirtualCurrencyPack>(packs); }

		internal static void Set(IStoreAssets assets)
		{
			Clear();
			currencies.AddRange(assets.GetCurrencies());
			goods.AddRange(assets.GetGoods());
			packs.AddRange(assets.GetCurrencyPacks());
			foreach (VirtualItem item in currencies) items[item.ItemId] = item;
			foreach (VirtualItem item in goods) items[item.ItemId] = item;
			foreach (VirtualItem item in packs) items[item.ItemId] = item;
		}

		internal static void Clear()
		{
			items.Clear();
			currencies.Clear();
			goods.Clear();
			packs.Clear();
		}
	}

	public static class StoreController
	{
		/// <summary>
		/// Whether the billing stand-in answers a market purchase as paid. Nothing in the game, the
		/// stubs or the start program sets it; only tests do (through InternalsVisibleTo).
		/// </summary>
		internal static bool billingPaid;

		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.Set(storeAssets);
			StoreEvents.FireStoreControllerInitialized();
		}

		public static void StartIabServiceInBg() { StoreEvents.FireIabServiceStarted(); }

		public static void StopIabServiceInBg() { StoreEvents.FireIabServiceStopped(); }

		/// <summary>
		/// Clears all static store state between tests: every store and storefront event, the
		/// catalogue, the open storefront and billingPaid. Balances live in a file and are left.
		/// </summary>
		internal static void Reset()
		{
			StoreEvents.Clear();
			StorefrontEvents.Clear();
			StoreInfo.Clear();
			StorefrontController.IsOpen = false;
			billingPaid = false;
		}
	}

	/// <summary>Stands in for the cloud service; there is nothing to set up.</summary>
	public static class HighwayController
	{
		public static void Initialize() { }
	}

	public static class StoreUtils
	{
		public static void LogDebug(string tag, string message) { UnityEngine.Debug.Log(tag + " " + message); }

		public static void LogError(string tag, string message) { UnityEngine.Debug.Log(tag + " ERROR " + message); }
	}

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId, string what = "virtual item")
			: base("No " + what + " with item id '" + itemId + "' in the store catalogue.") { }
	}

	/// <summary>Thrown by StoreInventory.BuyItem when the price is more than the balance; nothing changes.</summary>
	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string message) : base(message) { }
	}
}
