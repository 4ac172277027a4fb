/*
 * Sets up the Soomla store with MyAssets, turns store button presses into purchase requests, and
 * writes what each purchase grants into PlayerPrefs. The three public static fields link the two
 * halves: other code sets inAppID and raises isPurchased or isTransactionRestored. Update polls
 * them every frame and hands off to UpdateInApStatus, which applies the reward for inAppID and
 * resets it. inAppID must already hold the right product by the time the flag is seen, because it
 * is read in that same frame.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

using Soomla;
using Soomla.Store;
using UnityEngine.UI;

	public class StoreHandler : MonoBehaviour
	{
		/// <summary>
		/// Each value except DEFAULT has a case in UpdateInApStatus. DEFAULT means nothing is
		/// pending, matches no case, and so writes nothing.
		/// </summary>
		public enum InAppID{
			GUN_TWO,
			GUN_THREE,
			GUN_FOUR,
			GUN_FIVE,
			GUN_SIX,
			NOADS,
			SO,
			GEM_5,
			GEM_12,
			GEM_25,
			GEM_50,
			GEM_100,
			DEFAULT
		};

		private EventHandler eventHandler;
		/// <summary>
		/// These fields are static, so they are shared by every StoreHandler and any code that sets
		/// them, not owned by one instance.
		/// </summary>
		public static bool isPurchased=false;
		public static bool isTransactionRestored = false;
		public static InAppID inAppID = InAppID.DEFAULT;
		void Awake() {
		}
		
		// Use this for initialization
		void Start ()
        {
			eventHandler=new EventHandler();

			//init SOOMLA
			if(!SoomlaStore.Initialized) {
				SoomlaStore.Initialize(new MyAssets());
                Debug.Log("~~~~~~ SOOMLA INITIALIZED ~~~~~~");
			}
			//inAppUpdateStatus
			isPurchased = false;
			isTransactionRestored = false;
			inAppID = InAppID.DEFAULT;
		}
		
		// Update is called once per frame
		void Update () {
			// Either flag triggers one status update, and both are cleared before UpdateInApStatus
			// runs, so each raise grants the reward once and not on every following frame.
			if (isPurchased || isTransactionRestored) {
                Debug.Log("!!** isPURCHASE / isTRANSACTIOn UPDATE CONDITION **!!");
				isPurchased = false;
				//if restore then call popup to confirm
				if (isTransactionRestored) {
                    Debug.Log("--Calling pop up FUNC--");
                    // This needs an active object named ButtonActions in the scene with a
                    // RestorePopUpTxtShow method. GameObject.Find returns null when no such object
                    // exists.
                    GameObject.Find("ButtonActions").SendMessage("RestorePopUpTxtShow");
				}
				isTransactionRestored = false;
				//update inapp status
				UpdateInApStatus ();
			}

		}

		/// <summary>
		/// Grants are stored as the string "true" under fixed keys, so anything that reads them
		/// must check for that exact string. After the switch, inAppID goes back to DEFAULT, so a
		/// later flag with no new id grants nothing.
		/// </summary>
		private void UpdateInApStatus(){
            Debug.Log("^^^^^ UPDATING STATUS ^^^^^^");
			switch (inAppID) {
			case InAppID.GUN_TWO:
				Debug.Log("*!*!**GUN 2 Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("GunTwoBuyed", "true");
				PlayerPrefs.SetString ("GunSelectTwo", "true");
				break;
			case InAppID.GUN_THREE:
				Debug.Log("*!*!**GUN 3 Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("GunThreeBuyed", "true");
				PlayerPrefs.SetString ("GunSelectThree", "true");
				break;
			case InAppID.GUN_FOUR:
				Debug.Log("*!*!**GUN 4 Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("GunFourBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFour", "true");
				break;
			case InAppID.GUN_FIVE:
				Debug.Log("*!*!**GUN 5 Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("GunFiveBuyed", "true");
				PlayerPrefs.SetString ("GunSelectFive", "true");
				break;
			case InAppID.GUN_SIX:
				Debug.Log("*!*!**GUN 6 Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("GunSixBuyed", "true");
				PlayerPrefs.SetString ("GunSelectSix", "true");
				break;
			case InAppID.NOADS:
				Debug.Log("*!*!**NO ADS Purchased Successfully **!*!*");
				PlayerPrefs.SetString ("RemoveAds", "true");
				  //set this so that ads won't show
				PlayerPrefs.SetString (SharedPreferences.RemoveAds, "true");
				break;
			// The special offer unlocks and selects all five guns and sets the literal RemoveAds
			// key. It also records SpecialOfferPurchased.
			case InAppID.SO:
				Debug.Log("*!*!*SpecialOffer Purchased Successfully **!*!*");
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
				PlayerPrefs.SetString ("SpecialOfferPurchased", "true");
				break;
			case InAppID.GEM_5:
				Debug.Log("***GEM 5 Bought***");
				// gemVal is declared in this case, but it is scoped to the whole switch block, so
				// the later gem cases reuse it without declaring it again. The update is read,
				// add, write: a stored 7 plus GEM_12 becomes 19, and a missing key counts as 0.
				int gemVal = PlayerPrefs.GetInt (SharedPreferences.Gems, 0);
				gemVal += 5;
				PlayerPrefs.SetInt (SharedPreferences.Gems, gemVal);
				break;
			case InAppID.GEM_12:
				Debug.Log("***GEM 12 Bought***");
				gemVal = PlayerPrefs.GetInt (SharedPreferences.Gems, 0);
				gemVal += 12;
				PlayerPrefs.SetInt (SharedPreferences.Gems, gemVal);
				break;
			case InAppID.GEM_25:
				Debug.Log("***GEM 25 Bought***");
				gemVal = PlayerPrefs.GetInt (SharedPreferences.Gems, 0);
				gemVal += 25;
				PlayerPrefs.SetInt (SharedPreferences.Gems, gemVal);
				break;
			case InAppID.GEM_50:
				Debug.Log("***GEM 50 Bought***");
				gemVal = PlayerPrefs.GetInt (SharedPreferences.Gems, 0);
				gemVal += 50;
				PlayerPrefs.SetInt (SharedPreferences.Gems, gemVal);
				break;
			case InAppID.GEM_100:
				Debug.Log("***GEM 100 Bought***");
				//100 gems done in eventhandler
				break;
			}
			inAppID = InAppID.DEFAULT;
		}
		
		/// <summary>
		/// itemID 1 to 12 follows the enum order from GUN_TWO to GEM_100, so 8 is GEM_5 and 12 is
		/// GEM_100. Any other value does nothing. The method only starts a purchase; the reward is
		/// written later, when the flags are raised and Update runs.
		/// </summary>
		public void BuyItem(int itemID){
			switch (itemID) {
			case 1:
				Debug.Log ("!!+++!!\t" + MyAssets.GUNTWO.Name + "'s button clicked");
				// CanAfford is checked before BuyItem, and when it returns false the method only
				// logs and buys nothing.
				if (StoreInventory.CanAfford (MyAssets.GUNTWO_ID)) {
					Debug.Log (MyAssets.GUNTWO.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GUNTWO_ID);
				} else {
					Debug.Log("Can not afford.");
				}
				break;
			case 2:
				Debug.Log ("!!+++!!\t" + MyAssets.GUNTHREE.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GUNTHREE_ID)) {
					Debug.Log (MyAssets.GUNTHREE.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GUNTHREE_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 3:
				Debug.Log ("!!+++!!\t" + MyAssets.GUNFOUR.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GUNFOUR_ID)) {
					Debug.Log (MyAssets.GUNFOUR.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GUNFOUR_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 4:
				Debug.Log ("!!+++!!\t" + MyAssets.GUNFIVE.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GUNFIVE_ID)) {
					Debug.Log (MyAssets.GUNFIVE.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GUNFIVE_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 5:
				Debug.Log ("!!+++!!\t" + MyAssets.GUNSIX.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GUNSIX_ID)) {
					Debug.Log (MyAssets.GUNSIX.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GUNSIX_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 6:
				Debug.Log ("!!+++!!\t" + MyAssets.NOADS.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.NOADS_ID)) {
					Debug.Log (MyAssets.NOADS.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.NOADS_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 7:
				Debug.Log ("!!+++!!\t" + MyAssets.SO.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.SO_ID)) {
					Debug.Log (MyAssets.SO.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.SO_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 8:
				Debug.Log ("+++\t" + MyAssets.GEM5.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GEM5_ID)) {
					Debug.Log (MyAssets.GEM5.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GEM5_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 9:
				Debug.Log ("+++\t" + MyAssets.GEM12.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GEM12_ID)) {
					Debug.Log (MyAssets.GEM12.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GEM12_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 10:
				Debug.Log ("+++\t" + MyAssets.GEM25.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GEM25_ID)) {
					Debug.Log (MyAssets.GEM25.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GEM25_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 11:
				Debug.Log ("+++\t" + MyAssets.GEM50.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GEM50_ID)) {
					Debug.Log (MyAssets.GEM50.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GEM50_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			case 12:
				Debug.Log ("+++\t" + MyAssets.GEM100.Name + "'s button clicked");
				if (StoreInventory.CanAfford (MyAssets.GEM100_ID)) {
					Debug.Log (MyAssets.GEM100.Name + " purchase in progress");
					StoreInventory.BuyItem (MyAssets.GEM100_ID);
				}else {
					Debug.Log("Can not afford.");
				}
				break;
			}
		}

		/// <summary>
		/// The first log shows whether Soomla has already restored transactions.
		/// RestoreTransactions is then called either way, and any restore reaches the popup through
		/// isTransactionRestored in Update.
		/// </summary>
		public void RestoreTransaction(){
			Debug.Log("Restore status: "+SoomlaStore.TransactionsAlreadyRestored ().ToString());
            Debug.Log("<<<<<<<<<<<<< RestoreTransaction Function >>>>>>>>>> ");
			SoomlaStore.RestoreTransactions ();
		}
	}
