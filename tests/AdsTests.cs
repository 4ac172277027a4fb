/*
 * Checks the ad calls from the player's side: playing from the menu shows exactly one
 * interstitial, opening the shop shows the Chartboost one, and none show once RemoveAds is set.
 * AdManager shows AppLovin's interstitial once that is preloaded. The no-ads button pulses between
 * two scales and hides for a pro version or once ads are removed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void Menu_and_results_show_one_interstitial_each_time_until_ads_are_removed()
	{
		var menu = OpenMenu();
		Output();
		menu.OnPlay();
		Assert.Single(Regex.Matches(Output(), "interstitial shown"));
		menu.OpenShop();
		Assert.Contains("Chartboost: interstitial shown", Output());
		PlayerPrefs.SetString("RemoveAds", "true");
		menu.OnPlay();
		menu.OpenShop();
		PlayerPrefs.SetInt("GameOverCounter", 1);
		PlayerPrefs.SetInt("SOcounter", 2);
		Application.LoadLevel("GameOver");
		Run(0.1f);
		Find<FinalSceneButtonManager>("FinalSceneButtonManager").Cancel();
		Assert.DoesNotContain("interstitial shown", Output());
	}

	[Fact]
	public void Ad_manager_falls_back_to_the_applovin_interstitial()
	{
		var ads = new GameObject("AdManager").AddComponent<AdManager>();
		AppLovin.PreloadInterstitial();
		ads.ShowAds();
		Assert.Contains("AppLovin: interstitial shown", Output());
	}

	[Fact]
	public void No_ads_button_pulses_once_a_second_and_hides_for_a_pro_version_or_once_ads_are_removed()
	{
		OpenMenu();
		var button = GameObject.Find("removeAdsBtn").transform;
		Run(0.5f);
		Assert.Equal(1 / 1.3f, button.localScale.x, 4);
		Run(0.5f);
		Assert.Equal(1f, button.localScale.x, 4);
		Run(0.5f);
		Assert.Equal(1 / 1.3f, button.localScale.x, 4);
		// Toggling the button off and on restarts the pulse: one second later it is at full size,
		// as at the first second, where the old cycle would have put it at 1/1.3.
		button.gameObject.SetActive(false);
		button.gameObject.SetActive(true);
		Run(1);
		Assert.Equal(1f, button.localScale.x, 4);
		GameData.Instance.isProVersion = true;
		Run(0.1f);
		Assert.False(Shown("removeAdsBtn"));
		Application.LoadLevel(0);
		Run(0.1f);
		Assert.True(Shown("removeAdsBtn"));
		PlayerPrefs.SetString("RemoveAds", "true");
		Run(0.1f);
		Assert.False(Shown("removeAdsBtn"));
	}
}
