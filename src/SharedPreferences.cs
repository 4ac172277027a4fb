/*
 * Names the PlayerPrefs keys shared across scripts, so readers and writers use the same strings.
 * The fields are static and writable rather than constants. Each value equals its field name
 * except UVEnabled and canRate.
 */
using UnityEngine;

public class SharedPreferences {

	public static string currentGameAdsCounter = "currentGameAdsCounter";

	public static string adOneID = "adOneID";
	public static string adTwoID = "adTwoID";
	public static string adThreeID = "adThreeID";
	public static string adFourID = "adFourID";
	public static string adFiveID = "adFiveID";

	public static string showThreeAds = "showThreeAds";

	public static string videoAdCounter = "videoAdCounter";

	public static string CBEnabled = "CBEnabled";
	public static string ALEnabled = "ALEnabled";
	/// <summary>
	/// The stored key is "UAEnabled", not the field name.
	/// </summary>
	public static string UVEnabled = "UAEnabled";
	public static string LBVEnabled = "LBVEnabled";
	public static string ADMEnabled = "ADMEnabled";
    /// <summary>
    /// GameData reads these keys to replace its built-in ad IDs.
    /// </summary>
    public static string UnityAds_ID = "UnityAds_ID";
    public static string AdMobInterstitial_ID = "AdMobInterstitial_ID";
    public static string AppLovin_ID = "AppLovin_ID";
    public static string Chartboost_ID = "Chartboost_ID";
    public static string Chartboost_SIG = "Chartboost_SIG";
    public static string RemoveAds = "RemoveAds";

	/// <summary>
	/// FinalSceneButtonManager takes GameOverCounter modulo the rate and special-offer counters to
	/// choose which popup to show.
	/// </summary>
	public static string rateCounter = "rateCounter";
	public static string alertcounterafterno="alertcounterafterno";
	public static string comparableRateCounter = "comparableRateCounter";
	public static string SOcounter="SOcounter";

	public static string CanshowCustomPopup = "CanshowCustomPopup";
	public static string custom_popup_url = "custom_popup_url";
	public static string custom_popup_name = "custom_popup_name";
	public static string custom_popup_text = "custom_popup_text";

	/// <summary>
	/// The trailing underscore is part of the key, and FinalSceneButtonManager compares the stored
	/// value with "YES".
	/// </summary>
	public static string canRate = "CanRate_";

	public static string didSBRFinish="didSBRFinish";


	public static string AdsCounter="AdsCounter";
	public static string AdsPrefs = "AdsPrefs";
	public static string CB = "CB";
	public static string AL = "AL";
	public static string AM="AM";
    public static string SBR_text = "SBR_text";
    public static string Gems = "Gems";
    public static string Ads="Ads";
}
