/*
 * Turns store purchase events into saved game state. The constructor attaches every handler to the
 * static StoreEvents events, so the callbacks run whenever the store library raises them; most
 * handlers only log or do nothing. onItemPurchased does the real work: it matches the bought
 * item's ID against the IDs declared in MyAssets, records the matching product in
 * StoreHandler.inAppID, and writes unlock flags to PlayerPrefs. Purchase completion and restore
 * completion are also published as static flags on StoreHandler, where other code can read them
 * after the event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using UnityEngine.UI;

	public class EventHandler : MonoBehaviour
	{
		
		/// <summary>
		/// Each handler is added with += to a static event and none are removed in this class, so
		/// every constructed instance adds its own set of subscriptions.
		/// </summary>
		public EventHandler(){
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
			StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
		}
		
		public void onUnexpectedStoreError(int errorCode) {
			SoomlaUtils.LogError("ExampleEventHandler", "error with code: " + errorCode);
		}
		
		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
			Debug.Log("market purchase end for: " + pvi.Name);
		}
		
		public void onMarketRefund(PurchasableVirtualItem pvi) {
			Debug.Log("Market Refund.");
		}
		
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
			// The flag is set before the ID match, so it becomes true even for an item ID that no
			// branch recognises; in that case inAppID keeps whatever value it held before.
			StoreHandler.isPurchased = true;

			//***Purchase Processing
			if (pvi.ItemId == MyAssets.GUNTWO_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GUN_TWO;
				PlayerPrefs.SetString ("GunTwoBuyed", "true");
				PlayerPrefs.SetString ("GunSelectTwo", "true");
			} else if (pvi.ItemId == MyAssets.GUNTHREE_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GUN_THREE;
				PlayerPrefs.SetString ("GunThreeBuyed", "true");
				PlayerPrefs.SetString ("GunSelectThree", "true");
			} else if (pvi.ItemId == MyAssets.GUNFOUR_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GUN_FOUR;
				PlayerPrefs.SetString ("GunFourBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFour", "true");
			} else if (pvi.ItemId == MyAssets.GUNFIVE_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GUN_FIVE;
				PlayerPrefs.SetString ("GunFiveBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFive", "true");
			} else if (pvi.ItemId == MyAssets.GUNSIX_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GUN_SIX;
				PlayerPrefs.SetString ("GunSixBuyed", "true");
				PlayerPrefs.SetString ("GunSelectSix", "true");
			} else if (pvi.ItemId == MyAssets.NOADS_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.NOADS;
				PlayerPrefs.SetString ("RemoveAds", "true");
				PlayerPrefs.SetString (SharedPreferences.RemoveAds, "true");
			} else if (pvi.ItemId == MyAssets.SO_ID) {
				// The special offer unlocks all five guns and ad removal in one purchase by
				// writing the same keys as the single-gun branches, and it adds its own purchased
				// marker.
				StoreHandler.inAppID = StoreHandler.InAppID.SO;
				PlayerPrefs.SetString ("RemoveAds", "true");

				PlayerPrefs.SetString ("GunTwoBuyed", "true");
				PlayerPrefs.SetString ("GunSelectTwo", "true");
				PlayerPrefs.SetString ("GunThreeBuyed", "true");
				PlayerPrefs.SetString ("GunSelectThree", "true");
				PlayerPrefs.SetString ("GunFourBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFour", "true");
				PlayerPrefs.SetString ("GunFiveBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFive", "true");
				PlayerPrefs.SetString ("GunSixBuyed", "true");
				PlayerPrefs.SetString ("GunSelectSix", "true");
				//specialOfferBuy
				PlayerPrefs.SetString ("SpecialOfferPurchased", "true");
			} else if (pvi.ItemId == MyAssets.GEM5_ID) {
				// The gem packs below GEM100 only record the product in inAppID; this method
				// changes no gem balance for them.
				StoreHandler.inAppID = StoreHandler.InAppID.GEM_5;

			} else if (pvi.ItemId == MyAssets.GEM12_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GEM_12;
			} else if (pvi.ItemId == MyAssets.GEM25_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GEM_25;
			} else if (pvi.ItemId == MyAssets.GEM50_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GEM_50;
			} else if (pvi.ItemId == MyAssets.GEM100_ID) {
				StoreHandler.inAppID = StoreHandler.InAppID.GEM_100;
				// The 100 gems are granted only once: "awarded" reads as "NO" when the key is
				// missing and is set to "YES" on the first grant. Example: with Gems at 40, the
				// first purchase stores 140; a later purchase leaves it at 140, but the ad-removal
				// keys below are still written.
				if (PlayerPrefs.GetString ("awarded", "NO") == "NO") {
					PlayerPrefs.SetString ("awarded", "YES");
					PlayerPrefs.SetString ("100gemsBought", "YES");
					int gemVal = PlayerPrefs.GetInt (SharedPreferences.Gems, 0);//add gems
					gemVal += 100;
					PlayerPrefs.SetInt (SharedPreferences.Gems, gemVal);
				}
				PlayerPrefs.SetString ("RemoveAds", "true");
				PlayerPrefs.SetString (SharedPreferences.RemoveAds, "true");
			}

			Debug.Log (pvi.Name + " purchased.");
		}
		
		public void onGoodEquipped(EquippableVG good) {
		}
		
		public void onGoodUnequipped(EquippableVG good) {
		}
		
		public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {
		}
		
		public void onBillingSupported() {
		}
		
		public void onBillingNotSupported() {
		}
		
		public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
			Debug.Log("market purchase started for: " + pvi.Name);
		}
		
		public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {
			Debug.Log (pvi.Name + "'s purchase started.");
		}
	
		public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
			Debug.Log ("Market purchased cancelled.");
		}
		
		public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
			
		}
		
		public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		}
		
		public void onRestoreTransactionsStarted() {
			Debug.Log ("******** Restore Started ********");
		}

		public void onRestoreTransactionsFinished(bool success) {
			Debug.Log ("*************** Restore Ended *************");
			// This flag is set whatever the success argument is, so it signals only that restoring
			// ended, not that it worked.
			StoreHandler.isTransactionRestored = true;
		}
		
		public void onSoomlaStoreInitialized() {
		}

		
	}
