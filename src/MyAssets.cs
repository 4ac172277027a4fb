/*
 * Declares the store catalogue that is handed to the store library through IStoreAssets: twelve
 * market-priced virtual goods, with no currencies, currency packs or categories. The static ID
 * strings are used to build these goods and also by the purchase handler to decide what each
 * completed purchase unlocks. Each ID must therefore match the product registered in the platform
 * store.
 */
using Soomla.Store;

/// <summary>
/// This class defines our game's economy, which includes virtual goods, virtual currency, etc.
/// </summary>
public class MyAssets : IStoreAssets {
	
	/// <summary>
	/// see parent.
	/// </summary>
	public int GetVersion() {
		// Returns a fixed catalogue version of 0.
		return 0;
	}
	
	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{};
	}
	
	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualGood[] GetGoods() {
		// The twelve entries are the static goods declared below; a good left out of this array is
		// not offered to the store.
		return new VirtualGood[] { GUNTWO, GUNTHREE, GUNFOUR, GUNFIVE, GUNSIX, NOADS, SO, GEM5, GEM12,GEM25,GEM50,GEM100};
	}
	
	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {};
	}
	
	/// <summary>
	/// see parent.
	/// </summary>
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[] {};
	}
	
	/** Static Final Members **/
	public static string GUNTWO_ID    ="com.evlaren.shark.char1";
	public static string GUNTHREE_ID  ="com.evlaren.shark.char2";
	public static string GUNFOUR_ID   ="com.evlaren.shark.char3";
	public static string GUNFIVE_ID   ="com.evlaren.shark.char4";
	public static string GUNSIX_ID    ="com.evlaren.shark.char5";
	public static string SO_ID		  ="com.evlaren.shark.specialoffer";
	public static string NOADS_ID	  ="com.evlaren.shark.noads";


	//gems
	public static string GEM5_ID = "com.evlaren.shark.gold5";
	public static string GEM12_ID="com.evlaren.shark.gold12";
	public static string GEM25_ID="com.evlaren.shark.gold25";
	public static string GEM50_ID="com.evlaren.shark.gold50";
	public static string GEM100_ID="com.evlaren.shark.gold100noads";


	/** Virtual Goods **/
	public static VirtualGood GUNTWO= new LifetimeVG(
		"GUNTWO", 
		"Get GUN TWO",
		GUNTWO_ID,
		new PurchaseWithMarket(GUNTWO_ID, 3.99));
	public static VirtualGood GUNTHREE= new LifetimeVG(
		"GUNTHREE", 
		"Get GUN THREE",
		GUNTHREE_ID,
		new PurchaseWithMarket(GUNTHREE_ID, 1.99));
	public static VirtualGood GUNFOUR= new LifetimeVG(
		"GUNFOUR", 
		"Get GUN FOUR",
		GUNFOUR_ID,
		new PurchaseWithMarket(GUNFOUR_ID, 1.99));
	public static VirtualGood GUNFIVE=new LifetimeVG(
		"GUNFIVE", 
		"Get GUN FIVE",
		GUNFIVE_ID,
		new PurchaseWithMarket(GUNFIVE_ID, 1.99));

	public static VirtualGood GUNSIX= new LifetimeVG(
		"GUNSIX", 
		"Get GUN SIX",
		GUNSIX_ID,
		new PurchaseWithMarket(GUNSIX_ID, 1.99));
	public static VirtualGood NOADS= new LifetimeVG(
		"No Ads", 
		"Get no ads for life time",
		NOADS_ID,
		new PurchaseWithMarket(NOADS_ID, 2.99));
	public static VirtualGood SO=new LifetimeVG (
		"No Ads",
		"Get Special Offer",SO_ID,
		new PurchaseWithMarket (SO_ID, 9.99));

	//GEMS
	public static VirtualGood GEM5= new SingleUseVG(
		"5 GEMS", 
		"Get 5 Gems",
		GEM5_ID,
		new PurchaseWithMarket(GEM5_ID, 0.99));
	public static VirtualGood GEM12= new SingleUseVG(
		"12 GEMS", 
		"Get 12 Gems",
		GEM12_ID,
		new PurchaseWithMarket(GEM12_ID, 1.99));
	public static VirtualGood GEM25= new SingleUseVG(
		"25 GEMS", 
		"Get 25 Gems",
		GEM25_ID,
		new PurchaseWithMarket(GEM25_ID, 2.99));
	public static VirtualGood GEM50= new SingleUseVG(
		"50 GEMS", 
		"Get 50 Gems",
		GEM50_ID,
		new PurchaseWithMarket(GEM50_ID, 4.99));
	/// <summary>
	/// GEM100 is a lifetime good, unlike the other gem packs, which fits the one-time 100-gem grant
	/// in the purchase handler.
	/// </summary>
	public static VirtualGood GEM100= new LifetimeVG(
		"100 GEMS", 
		"Get 100 Gems",
		GEM100_ID,
		new PurchaseWithMarket(GEM100_ID, 8.99));
}
