// Stand-in for the SOOMLA store SDK: the catalogue classes (items, goods, currencies, packs,
// categories, purchase types, market items and the IStoreAssets interface the game implements).
// Written from the game's callers; only what they use.
using System.Collections.Generic;

namespace Soomla
{
	public abstract class VirtualItem
	{
		public string Name { get; }
		public string Description { get; }
		public string ItemId { get; }

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType { get; }

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	/// <summary>Buying it adds CurrencyAmount to the currency named by CurrencyItemId.</summary>
	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount { get; }
		public string CurrencyItemId { get; }

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Each purchase adds one to the balance.</summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Owned once: the balance is 0 or 1, and buying it again when owned changes nothing.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Only named by the game's event handlers; no equipping is modelled.</summary>
	public class EquippableVG : LifetimeVG
	{
		public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Only named by the game's event handlers; no upgrading is modelled.</summary>
	public class UpgradeVG : LifetimeVG
	{
		public UpgradeVG(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Only named by IStoreAssets; the game's catalogues have none.</summary>
	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCategory
	{
		public string Name { get; }
		public List<string> GoodItemIds { get; }

		public VirtualCategory(string name, List<string> goodItemIds)
		{
			Name = name;
			GoodItemIds = goodItemIds;
		}
	}

	/// <summary>How an item is paid for: PurchaseWithVirtualItem or PurchaseWithMarket.</summary>
	public abstract class PurchaseType
	{
		internal PurchaseType() { }
	}

	/// <summary>Priced in Amount of the item (normally the currency) named by TargetItemId.</summary>
	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId { get; }
		public int Amount { get; }

		public PurchaseWithVirtualItem(string targetItemId, int amount)
		{
			TargetItemId = targetItemId;
			Amount = amount;
		}
	}

	/// <summary>Paid with real money through the platform's billing (stood in for by StoreInventory.BuyItem).</summary>
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem { get; }

		public PurchaseWithMarket(MarketItem marketItem)
		{
			MarketItem = marketItem;
		}
	}

	public class MarketItem
	{
		public enum Consumable { CONSUMABLE }

		public string ProductId { get; }
		public double Price { get; }

		public MarketItem(string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}
}
