/*
 * Attaches handlers to the store library's static StoreEvents when an instance is constructed.
 * Purchases are turned into string "true" flags in PlayerPrefs, and the other handlers only log.
 * Market purchases are matched on the item name "RemoveAds" and set CanNotShowAds. Item purchases
 * map each gun name to two flags and "No Ads" to a RemoveAds flag. The name tests are exact and
 * case-sensitive, so any other item name changes nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;


/// <summary>
///  This class defines our reactions to business events.
///  We log some info and save purchased items.
/// </summary>
public class MarketEventHandler : MonoBehaviour {	
	
	
	/**
	 * We are subscribing to the events that StoreEvents provide
	 */
	
	public MarketEventHandler () {

	        // The events are static and nothing here removes the handlers. Each constructed
	        // instance therefore adds another full set, and every attached set runs on each event.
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
	        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
	        StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
	        StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
	        StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
	        StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
	    
	}
	
	
	/**
	 * Here are the implementations for our observer functions 
	 */
	
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		
	        Debug.Log("onMarketPurchase");
	
	        // Matches on the item's Name, not on its id.
	        if (pvi.Name == "RemoveAds") {
	            // unlock content
				PlayerPrefs.SetString("CanNotShowAds", "true");
	        }
	    }

	    public void onMarketRefund (PurchasableVirtualItem pvi) {
	        Debug.Log("onMarketRefund");
	    }
	
	    public void onItemPurchased  (PurchasableVirtualItem pvi, string payload) {
	
	        // Each gun writes two keys: its ...Buyed key and its GunSelect... key. Only the first
	        // matching branch runs.
	        if (pvi.Name == "GUNTWO" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				PlayerPrefs.SetString("GunTwoBuyed", "true");
				PlayerPrefs.SetString ("GunSelectTwo", "true");
			}
			
			else if (pvi.Name == "GUNTHREE" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				PlayerPrefs.SetString("GunThreeBuyed", "true");
				PlayerPrefs.SetString ("GunSelectThree", "true");
			}
			
			else if (pvi.Name == "GUNFOUR" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				PlayerPrefs.SetString("GunFourBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFour", "true");
			}
			
			else if (pvi.Name == "GUNFIVE" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				PlayerPrefs.SetString("GunFiveBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFive", "true");
			}
			
			else if (pvi.Name == "GUNSIX" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				PlayerPrefs.SetString("GunSixBuyed", "true");
				PlayerPrefs.SetString ("GunSelectSix", "true");
			}
			
			else if (pvi.Name == "No Ads" ) {
				
				Debug.Log("onItemPurchased"+pvi.Name);
				// This key differs from the CanNotShowAds key set by onMarketPurchase. Code
				// reading either flag sees only the purchase path that wrote it.
				PlayerPrefs.SetString("RemoveAds", "true");
			}
	    }

	    public void onGoodEquipped (EquippableVG good) {
	        Debug.Log("onGoodEquipped");
	    }

	    public void onGoodUnequipped (EquippableVG good) {
	        Debug.Log("onGoodUnequipped");
	    }

	    public void onGoodUpgrade (VirtualGood good, UpgradeVG currentUpgrade) {
	        Debug.Log("onGoodUpgrade");
	    }
	
	    public void onBillingSupported () {
	        Debug.Log("onBillingSupported");
	    }

	    public void onBillingNotSupported () {
	        Debug.Log("onBillingNotSupported");
	    }

	    public void onMarketPurchaseStarted (PurchasableVirtualItem pvi) {
	        Debug.Log("!!!---onMarketPurchaseStarted---!!!");
	    }

	    public void onItemPurchaseStarted (PurchasableVirtualItem pvi) {
	        Debug.Log("!!!---onItemPurchaseStarted---!!!");
	    }

	    public void onMarketPurchaseCancelled (PurchasableVirtualItem pvi) {
	        Debug.Log("!!!---onMarketPurchaseCancelled---!!!");
	    }

	    public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded) {
	        Debug.Log("onCurrencyBalanceChanged");
	    }

	    public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded) {
	        Debug.Log("onGoodBalanceChanged");
	    } 
	
	    public void onRestoreTransactionsStarted () {
	        Debug.Log("onRestoreTransactionsStarted");
	    }

	    public void onRestoreTransactionsFinished (bool success) {
	        Debug.Log("onRestoreTransactionsStarted");
	    }
	
	public void onSoomlaStoreInitialized () {
	    Debug.Log("onStoreControllerInitialized");
	    }

}
