// Stand-in for the SOOMLA store SDK: the static store and storefront events, with the signatures
// the game's SoomlaEventHandler subscribes with. System.Action is written out in full because the
// game has a global enum named Action.
namespace Soomla
{
	public static class StoreEvents
	{
		public static event System.Action<PurchasableVirtualItem, string> OnMarketPurchase;
		/// <summary>
		/// In this stub only the events with a Fire method below are ever raised. OnMarketRefund,
		/// OnGoodEquipped, OnGoodUnEquipped, OnGoodUpgrade, both billing-support events,
		/// OnUnexpectedErrorInStore and both restore events never are, because a static event can
		/// only be invoked inside its own class. The SOOMLA SDK raises them on the matching store
		/// activity.
		/// </summary>
		public static event System.Action<PurchasableVirtualItem> OnMarketRefund;
		public static event System.Action<PurchasableVirtualItem> OnItemPurchased;
		public static event System.Action<EquippableVG> OnGoodEquipped;
		public static event System.Action<EquippableVG> OnGoodUnEquipped;
		public static event System.Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static event System.Action OnBillingSupported;
		public static event System.Action OnBillingNotSupported;
		public static event System.Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static event System.Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static event System.Action<string> OnUnexpectedErrorInStore;
		public static event System.Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static event System.Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static event System.Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static event System.Action OnRestoreTransactionsStarted;
		public static event System.Action<bool> OnRestoreTransactionsFinished;
		public static event System.Action OnStoreControllerInitialized;
		public static event System.Action OnIabServiceStarted;
		public static event System.Action OnIabServiceStopped;

		internal static void FireMarketPurchase(PurchasableVirtualItem pvi, string productId) { OnMarketPurchase?.Invoke(pvi, productId); }
		internal static void FireItemPurchased(PurchasableVirtualItem pvi) { OnItemPurchased?.Invoke(pvi); }
		internal static void FireMarketPurchaseStarted(PurchasableVirtualItem pvi) { OnMarketPurchaseStarted?.Invoke(pvi); }
		internal static void FireItemPurchaseStarted(PurchasableVirtualItem pvi) { OnItemPurchaseStarted?.Invoke(pvi); }
		internal static void FireCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded) { OnCurrencyBalanceChanged?.Invoke(currency, balance, amountAdded); }
		internal static void FireGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) { OnGoodBalanceChanged?.Invoke(good, balance, amountAdded); }
		internal static void FireMarketPurchaseCancelled(PurchasableVirtualItem pvi) { OnMarketPurchaseCancelled?.Invoke(pvi); }
		internal static void FireStoreControllerInitialized() { OnStoreControllerInitialized?.Invoke(); }
		internal static void FireIabServiceStarted() { OnIabServiceStarted?.Invoke(); }
		internal static void FireIabServiceStopped() { OnIabServiceStopped?.Invoke(); }

		internal static void Clear()
		{
			OnMarketPurchase = null;
			OnMarketRefund = null;
			OnItemPurchased = null;
			OnGoodEquipped = null;
			OnGoodUnEquipped = null;
			OnGoodUpgrade = null;
			OnBillingSupported = null;
			OnBillingNotSupported = null;
			OnMarketPurchaseStarted = null;
			OnItemPurchaseStarted = null;
			OnUnexpectedErrorInStore = null;
			OnCurrencyBalanceChanged = null;
			OnGoodBalanceChanged = null;
			OnMarketPurchaseCancelled = null;
			OnRestoreTransactionsStarted = null;
			OnRestoreTransactionsFinished = null;
			OnStoreControllerInitialized = null;
			OnIabServiceStarted = null;
			OnIabServiceStopped = null;
		}
	}

	public static class StorefrontEvents
	{
		public static event System.Action OnOpeningStore;
		public static event System.Action OnClosingStore;

		internal static void FireOpeningStore() { OnOpeningStore?.Invoke(); }
		internal static void FireClosingStore() { OnClosingStore?.Invoke(); }

		internal static void Clear()
		{
			OnOpeningStore = null;
			OnClosingStore = null;
		}
	}
}
