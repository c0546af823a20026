// Stand-in for the SOOMLA store SDK: the inventory (balances, giving, taking and buying). Balances
// are kept in soomla_balances.txt under Application.persistentDataPath, one "id=balance" a line,
// read when needed and written on each change, so they outlive a restart. Market billing is a
// stand-in that answers unpaid unless StoreController.billingPaid is set (tests only).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Soomla
{
	public static class StoreInventory
	{
		private const string TAG = "SOOMLA StoreInventory";
		private const string FILE_NAME = "soomla_balances.txt";

		/// <exception cref="VirtualItemNotFoundException">The id is not in the catalogue.</exception>
		public static int GetItemBalance(string itemId)
		{
			StoreInfo.GetItemByItemId(itemId);
			int balance;
			return load().TryGetValue(itemId, out balance) ? balance : 0;
		}

		public static void GiveItem(string itemId, int amount) { change(itemId, amount); }

		/// <summary>A balance never goes below zero; the event reports the change actually made.</summary>
		public static void TakeItem(string itemId, int amount) { change(itemId, -amount); }

		/// <exception cref="VirtualItemNotFoundException">The id is unknown or not for sale (a currency).</exception>
		/// <exception cref="InsufficientFundsException">The price is more than the balance it is paid from.</exception>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem pvi = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem;
			if (pvi == null)
				throw new VirtualItemNotFoundException(itemId, "purchasable item");
			if (pvi is LifetimeVG && GetItemBalance(itemId) > 0) {
				StoreUtils.LogDebug(TAG, pvi.Name + " is already owned; nothing was bought.");
				return;
			}

			PurchaseWithVirtualItem withItem = pvi.PurchaseType as PurchaseWithVirtualItem;
			if (withItem != null) {
				int funds = GetItemBalance(withItem.TargetItemId);
				if (funds < withItem.Amount)
					throw new InsufficientFundsException("Not enough " + withItem.TargetItemId + " to buy " + pvi.Name
						+ ": it costs " + withItem.Amount + ", the balance is " + funds + ".");
				StoreEvents.FireItemPurchaseStarted(pvi);
				TakeItem(withItem.TargetItemId, withItem.Amount);
				give(pvi);
				StoreEvents.FireItemPurchased(pvi);
				return;
			}

			MarketItem marketItem = ((PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			StoreEvents.FireMarketPurchaseStarted(pvi);
			if (!StoreController.billingPaid) {
				StoreUtils.LogDebug(TAG, "Billing stand-in: " + pvi.Name + " was not paid for; nothing was given.");
				StoreEvents.FireMarketPurchaseCancelled(pvi);
				return;
			}
			give(pvi);
			StoreEvents.FireMarketPurchase(pvi, marketItem.ProductId);
			StoreEvents.FireItemPurchased(pvi);
		}

		private static void give(PurchasableVirtualItem pvi)
		{
			VirtualCurrencyPack pack = pvi as VirtualCurrencyPack;
			if (pack != null)
				GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
			else
				GiveItem(pvi.ItemId, 1);
		}

		private static void change(string itemId, int amount)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			Dictionary<string, int> balances = load();
			int old;
			balances.TryGetValue(itemId, out old);
			int balance = Math.Max(0, old + amount);
			if (item is LifetimeVG)
				balance = Math.Min(balance, 1);
			balances[itemId] = balance;
			save(balances);

			if (item is VirtualCurrency)
				StoreEvents.FireCurrencyBalanceChanged((VirtualCurrency)item, balance, balance - old);
			else if (item is VirtualGood)
				StoreEvents.FireGoodBalanceChanged((VirtualGood)item, balance, balance - old);
		}

		private static string path()
		{
			return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME);
		}

		private static Dictionary<string, int> load()
		{
			Dictionary<string, int> balances = new Dictionary<string, int>();
			if (!File.Exists(path()))
				return balances;
			foreach (string line in File.ReadAllLines(path())) {
				int eq = line.LastIndexOf('=');
				int balance;
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out balance))
					balances[line.Substring(0, eq)] = balance;
			}
			return balances;
		}

		private static void save(Dictionary<string, int> balances)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> entry in balances)
				lines.Add(entry.Key + "=" + entry.Value.ToString(CultureInfo.InvariantCulture));
			Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
			File.WriteAllLines(path(), lines);
		}
	}
}
