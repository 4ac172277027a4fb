/*
 * Tests drive in-app purchases through the menu's purchase handler and check what they grant in
 * PlayerPrefs, gem counts and UI state. SoomlaStore.TestMarketPays decides whether the test market
 * completes a purchase. Each test presses a store button, then calls Run to advance simulated time
 * so the purchase callbacks land before anything is asserted.
 */
using System;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Opening the menu comes first so the handler's Instance is set before a test uses it.
	/// </summary>
	static InAppPurchaseHandler Store()
	{
		OpenMenu();
		return InAppPurchaseHandler.Instance;
	}

	[Fact]
	public void Unpaid_purchases_are_cancelled_and_grant_nothing()
	{
		var store = Store();
		store.GunTwo();
		store.RemoveAds();
		store.BuyGems(12);
		// TestMarketPays is left unset here, so every purchase is cancelled and the gem balance
		// stays at the starting 5.
		Run(0.2f);
		Assert.Contains("Market purchased cancelled.", Output());
		Assert.Equal("", PlayerPrefs.GetString("GunTwoBuyed"));
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
	}

	[Fact]
	public void Each_paid_gun_button_buys_and_selects_its_own_gun_and_no_ads_removes_ads()
	{
		var store = Store();
		SoomlaStore.TestMarketPays = true;
		// Each button is paired with the gun name that forms its keys, e.g. "Two" gives
		// GunTwoBuyed and GunSelectTwo.
		var buttons = new (Action buy, string gun)[] {
			(store.GunTwo, "Two"), (store.GunThree, "Three"), (store.GunFour, "Four"), (store.GunFive, "Five"), (store.GunSix, "Six")
		};
		foreach (var (buy, gun) in buttons) {
			// Checking that the key is empty before each purchase shows that earlier buttons did
			// not also buy later guns.
			Assert.Equal("", PlayerPrefs.GetString("Gun" + gun + "Buyed"));
			buy();
			Run(0.1f);
			Assert.Equal("true", PlayerPrefs.GetString("Gun" + gun + "Buyed"));
			Assert.Equal("true", PlayerPrefs.GetString("GunSelect" + gun));
		}
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		store.RemoveAds();
		Run(0.1f);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
	}

	[Fact]
	public void Paid_special_offer_grants_every_gun_and_no_ads_and_closes_its_popup()
	{
		Store();
		SoomlaStore.TestMarketPays = true;
		// The popup is the InAppHandler's first child; it is activated so the test can see the
		// offer close it.
		var popup = GameObject.Find("InAppHandler").transform.GetChild(0).gameObject;
		popup.SetActive(true);
		Find<BuySpecialOffer>("InAppHandler").buySpecialOffer();
		Run(0.1f);
		Assert.False(popup.activeInHierarchy);
		foreach (var gun in new[] { "Two", "Three", "Four", "Five", "Six" }) {
			Assert.Equal("true", PlayerPrefs.GetString("Gun" + gun + "Buyed"));
		}
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal("true", PlayerPrefs.GetString("SpecialOfferPurchased"));
	}

	[Fact]
	public void Paid_gems_are_added_once_a_purchase_and_the_hundred_only_once_ever()
	{
		var store = Store();
		SoomlaStore.TestMarketPays = true;
		int gems = 5;
		// Pairs are (id, expected gain): ids 8 to 12 add 5, 12, 25, 50 and 100, so the balance
		// climbs from 5 to 197. A second id 12 adds 0 and leaves it at 197.
		foreach (var (id, amount) in new[] { (8, 5), (9, 12), (10, 25), (11, 50), (12, 100), (12, 0) }) {
			store.BuyGems(id);
			Run(0.2f);
			gems += amount;
			Assert.Equal(gems, PlayerPrefs.GetInt("Gems"));
		}
		Assert.Equal("YES", PlayerPrefs.GetString("100gemsBought"));
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal("100 gems bought", Find<Image>("GemImage").sprite.name);
	}

	[Fact]
	public void Restore_shows_the_restore_text_for_a_moment()
	{
		var menu = OpenMenu();
		menu.OnRestore();
		Run(0.1f);
		Assert.True(Shown("restoreText"));
		// The text is still shown after 1.1 s in total but hidden after 1.4 s.
		Run(1f);
		Assert.True(Shown("restoreText"));
		Run(0.3f);
		Assert.False(Shown("restoreText"));
	}

	[Fact]
	public void Market_event_handler_grants_by_item_name()
	{
		// The store is set up without the menu, so only the event handler reacts to the purchases.
		SoomlaStore.Initialize(new MyAssets());
		var handler = new GameObject("MarketEvents").AddComponent<MarketEventHandler>();
		SoomlaStore.TestMarketPays = true;
		StoreInventory.BuyItem(MyAssets.GUNFOUR_ID);
		Assert.Equal("true", PlayerPrefs.GetString("GunFourBuyed"));
		Assert.Equal("true", PlayerPrefs.GetString("GunSelectFour"));
		Assert.Equal("", PlayerPrefs.GetString("GunFiveBuyed"));
		StoreInventory.BuyItem(MyAssets.NOADS_ID);
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
		Assert.Equal("", PlayerPrefs.GetString("CanNotShowAds"));
		// Calling the handler directly with an item named "RemoveAds" sets CanNotShowAds, which
		// the purchase through NOADS_ID left empty.
		handler.onMarketPurchase(new LifetimeVG("RemoveAds", "", "remove.ads", null), "", null);
		Assert.Equal("true", PlayerPrefs.GetString("CanNotShowAds"));
	}
}
