/*
 * Listens to store events and keeps the saved user in step with store balances. The constructor
 * hooks every handler onto static store events, so each new instance adds its own full set. Most
 * handlers only log. A finished purchase refreshes the cached balance, then copies all goods and
 * currency balances into the user. Store initialization builds the local store info, and opening
 * or closing the storefront starts or stops the billing service in the background.
 */
using UnityEngine;

namespace Soomla.Example {
	public class SoomlaEventHandler {

		private const string TAG = "SOOMLA SoomlaEventHandler";

	    /// <summary>
	    /// Nothing here unsubscribes, so the static events keep this object reachable and calling
	    /// it for the life of the program.
	    /// </summary>
	    public SoomlaEventHandler()
		{
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
		    StoreEvents.OnGoodEquipped += onGoodEquipped;
		    StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
		    StoreEvents.OnGoodUpgrade += onGoodUpgrade;
		    StoreEvents.OnBillingSupported += onBillingSupported;
		    StoreEvents.OnBillingNotSupported += onBillingNotSupported;
		    StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		    StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		    StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
		    StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		    StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		    StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactions;
		    StoreEvents.OnStoreControllerInitialized += onStoreControllerInitialized;
			StorefrontEvents.OnOpeningStore += onStoreOpened; 
			StorefrontEvents.OnClosingStore += onStoreClosed;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted; 
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		}

		public void onMarketPurchase(PurchasableVirtualItem pvi, string itemID) {
			Debug.Log(" Soomla Event Handler: onMarketPurchase with itemID: " + itemID);
		}
		
		public void onMarketRefund(PurchasableVirtualItem pvi) {
			Debug.Log(" Soomla Event Handler: onMarketRefund");

			Debug.Log("Soomla Event Handler: Store Closed");
		}
		
		public void onItemPurchased(PurchasableVirtualItem pvi) {
			Debug.Log(" Soomla Event Handler: onItemPurchased");
			// Refreshes the bought item's cached balance first, because both syncs below read the
			// cached balances.
			SoomlaLocalStoreInfo.UpdateItemBalance(pvi.ItemId);
			// THIS IS GOING TO BREAK IF WE ADD MORE ITEMS LATER!!!
			syncUserItemDataWithShopData();
			// Each sync saves the user on its own, so a purchase saves twice.
			syncUserCurrencyData();
		}
		
		public void onGoodEquipped(EquippableVG good) {
			Debug.Log(" Soomla Event Handler: onGoodEquipped");
		}
		
		public void onGoodUnequipped(EquippableVG good) {
			Debug.Log(" Soomla Event Handler: onGoodUnequipped");
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
			Debug.Log(" Soomla Event Handler: onGoodUpgrade");
		}
		
		public void onBillingSupported() {
			Debug.Log(" Soomla Event Handler: onBillingSupported");
		}
		
		public void onBillingNotSupported() {
			Debug.Log(" Soomla Event Handler: onBillingNotSupported");
		}
		
		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
			Debug.Log(" Soomla Event Handler: onMarketPurchaseStarted");
		}
		
		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
			Debug.Log(" Soomla Event Handler: onItemPurchaseStarted");
		}

		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
			Debug.Log(" Soomla Event Handler: onMarketPurchaseCancelled");
		}
		
		public void onUnexpectedErrorInStore(string message) {
			Debug.Log(" Soomla Event Handler: onUnexpectedErrorInStore");
		}
		
		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)  {
			// Refreshes only the cached currency balance; the user's tipperz are copied from it in
			// syncUserCurrencyData.
			SoomlaLocalStoreInfo.UpdateCurrencyBalances();
			Debug.Log(" Soomla Event Handler: onCurrencyBalanceChanged");
		}
		
		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
			SoomlaLocalStoreInfo.UpdateItemBalance(good.ItemId);
			Debug.Log(" Soomla Event Handler: onGoodBalanceChanged");
		}
		
		public void onRestoreTransactionsStarted() {
			Debug.Log(" Soomla Event Handler: onRestoreTransactionsStarted");

		}
		
		public void onRestoreTransactions(bool success) {
			Debug.Log(" Soomla Event Handler: onRestoreTransactions");
		}
		
		// not currently used because soomla does ALL currency management itself
		public void addCoins(int coinAmount)
	    {
			Debug.Log("Soomla Event Handler: Attemping to add coins");
			
		        try {
		            // Gives to the first currency in the local list; an unknown item ID is logged
		            // by the catch instead of being thrown on.
		            StoreInventory.GiveItem(SoomlaLocalStoreInfo.VirtualCurrencies[0].ItemId, coinAmount);
		            StoreUtils.LogDebug(TAG, "Currency balance:" + StoreInventory.GetItemBalance(SoomlaLocalStoreInfo.VirtualCurrencies[0].ItemId));
		        } catch (VirtualItemNotFoundException ex) {
		            StoreUtils.LogError(TAG, ex.Message);
		        }
			
		}
		
		public void onStoreControllerInitialized() {
			Debug.Log("Soomla Event Handler: Store Controller initialized");
			// Builds the local balance cache that the purchase and sync handlers read.
			SoomlaLocalStoreInfo.Init();
		}
		
		public void onStoreOpened() //on pause you break it
	    {
	        Debug.Log("Soomla Event Starting Handler iab service");


			StoreController.StartIabServiceInBg();

	    }

	    public void onStoreClosed() //on game resumes this shouldn't be called though
	    {
	        Debug.Log("Soomla Event Stopping Handler iab service");
			StoreController.StopIabServiceInBg();
	    }
		
		// syncs up local store data with the user data for persistence
		public void syncUserItemDataWithShopData(){
			// Every counter is overwritten with the cached store balance, replacing what the user
			// held.
			LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
			
			user.boost = SoomlaLocalStoreInfo.GoodsBalances["trampoline"];
			user.shield = SoomlaLocalStoreInfo.GoodsBalances["item_107"];
			user.magnet = SoomlaLocalStoreInfo.GoodsBalances["item_102"];
			user.headStart = SoomlaLocalStoreInfo.GoodsBalances["item_97"];
			user.tokens = SoomlaLocalStoreInfo.GoodsBalances["item_92"];
			user.hallPasses = SoomlaLocalStoreInfo.GoodsBalances["item_82"];
			// Unlock flags are only ever set to true here; a zero balance leaves an earlier unlock
			// in place.
			if(SoomlaLocalStoreInfo.GoodsBalances["item_124"]>0){
				user.gym.unlocked = true;
			}
			if(SoomlaLocalStoreInfo.GoodsBalances["item_119"]>0){
				user.classRoom.unlocked = true;
			}
			
			Debug.Log("Soomla Event Handler Syncing item data with user data");
			
			// save the user
			ServiceLocator.getUserData().saveUser(user);
		}
		
		// syncs up the soomla currency data with the user data
		public void syncUserCurrencyData(){
			LithiumUser user = (LithiumUser)ServiceLocator.getUserData().getUser();
			
			Debug.Log("Syncing currency data with user data");
			// Tipperz are replaced by the store's currency balance, not added to.
			user.tipperz = SoomlaLocalStoreInfo.CurrencyBalance;

			
			ServiceLocator.getUserData().saveUser(user);
		}
		
	    public void onIabServiceStarted() 
	    {
	        Debug.Log("Soomla Event Handler iab service started");
	    }

	    public void onIabServiceStopped() 
	    {
	        Debug.Log("Soomla Event Handler iab service stopped");
	    }

		
	}
}
