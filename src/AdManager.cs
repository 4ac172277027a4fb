using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Shows one interstitial when asked: the one Chartboost has cached, or else the one AppLovin has
/// preloaded. Nothing shows once the player has removed ads.
/// </summary>
public class AdManager : MonoBehaviour {

	public void ShowAds () {
		// The results screen asks without checking RemoveAds, so the check is made here.
		if (PlayerPrefs.GetString (SharedPreferences.RemoveAds) == "true") {
			return;
		}
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
		} else if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
		}
	}
}
