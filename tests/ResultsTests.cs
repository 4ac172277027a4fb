/*
 * Tests the results screen that loads after a round. Results builds the scenes and writes the
 * prefs the rest of the game would leave: the outcome, the game-over count, the offer interval and
 * any extras. It then loads GameOver. The tests check which prompts and labels show, when an
 * interstitial is printed, and what StartGame, the prompt buttons and the links write or open.
 */
using System;
using UnityEngine;
using Xunit;

public class ResultsTests : GameTest
{
	/// <summary>The results screen after a round; prefs that the rest of the game would write come first.</summary>
	FinalSceneButtonManager Results(int didUserWin, int gameOver = 1, int offerEvery = 2, Action prefs = null)
	{
		Scenes.Start();
		PlayerPrefs.SetInt("didUserWin", didUserWin);
		PlayerPrefs.SetInt("GameOverCounter", gameOver);
		PlayerPrefs.SetInt("SOcounter", offerEvery);
		prefs?.Invoke();
		Application.LoadLevel("GameOver");
		Run(0.1f);
		return Find<FinalSceneButtonManager>("FinalSceneButtonManager");
	}

	static void RateEvery3()
	{
		PlayerPrefs.SetString("CanRate_", "YES");
		PlayerPrefs.SetInt("rateCounter", 3);
	}

	[Fact]
	public void Layout_follows_the_outcome_of_the_round()
	{
		Results(0);
		Assert.True(Shown("PlayAgain") && Shown("Main_menu"));
		Assert.False(Shown("NextLevel") || Shown("Game_win") || Shown("StartButtonText"));
		Results(1);
		Assert.True(Shown("Game_win") && Shown("NextLevel") && Shown("StartButtonText"));
		Assert.False(Shown("PlayAgain"));
		Results(2);
		Assert.True(Shown("StartButtonText"));
		Assert.False(Shown("PlayAgain") || Shown("NextLevel") || Shown("Game_win"));
	}

	[Fact]
	public void Rate_prompt_comes_on_its_interval_before_the_special_offer()
	{
		// The counts are picked so that 6 is a multiple of the rate interval 3 and the rate prompt
		// wins. 4 is not a multiple of 3 but is one of SOcounter 2, so the offer shows. 5 is
		// neither, so an interstitial is printed.
		Results(0, 6, 2, RateEvery3);
		Assert.True(Shown("RateUS"));
		Assert.False(Shown("specialOfferPopUp"));
		Assert.Equal("true", PlayerPrefs.GetString("isRateUsShowing"));
		// After a No, alertcounterafterno 4 gives the interval: 8 is no multiple of 3 but is one
		// of 4, so the prompt still shows.
		Results(0, 8, 3, () => {
			RateEvery3();
			PlayerPrefs.SetInt("alertcounterafterno", 4);
			PlayerPrefs.SetString("OnClickNo", "true");
		});
		Assert.True(Shown("RateUS"));
		Results(0, 4, 2, RateEvery3);
		Assert.False(Shown("RateUS"));
		Assert.True(Shown("specialOfferPopUp"));
		// A bought offer stays hidden, and on this count no interstitial is printed in its place.
		Results(0, 4, 2, () => {
			RateEvery3();
			PlayerPrefs.SetString("SpecialOfferPurchased", "true");
		});
		Assert.False(Shown("specialOfferPopUp"));
		Assert.DoesNotContain("interstitial shown", Output());
		Results(0, 5, 2, RateEvery3);
		Assert.False(Shown("RateUS") || Shown("specialOfferPopUp"));
		Assert.Contains("interstitial shown", Output());
	}

	[Fact]
	public void Without_the_rate_prompt_the_offer_comes_on_its_interval_unless_bought_and_ads_otherwise()
	{
		// With RateUs already true the rate prompt is skipped, and count 6 on interval 2 shows the
		// offer without an ad.
		Results(0, 6, 2, () => {
			RateEvery3();
			PlayerPrefs.SetString("RateUs", "true");
		});
		Assert.False(Shown("RateUS"));
		Assert.True(Shown("specialOfferPopUp"));
		Assert.DoesNotContain("interstitial shown", Output());
		Results(0, 4, 2, () => PlayerPrefs.SetString("SpecialOfferPurchased", "true"));
		Assert.False(Shown("specialOfferPopUp"));
		Assert.Contains("interstitial shown", Output());
		Results(0, 5, 2);
		Assert.False(Shown("specialOfferPopUp"));
		Assert.Contains("interstitial shown", Output());
	}

	[Fact]
	public void Start_game_sets_the_new_level_and_goes_back_to_the_menu()
	{
		// Each tuple is NextMissionNum, didUserWin and the expected newLevel, with thisLevel 2 and
		// newLevel 9 written first. 3 won gives 1, 2 won gives 2, 6 won gives 3, 6 lost gives 4,
		// and 4 won leaves 9 as it was.
		foreach (var (next, won, newLevel) in new[] { (3, 1, 1), (2, 1, 2), (6, 1, 3), (6, 0, 4), (4, 1, 9) }) {
			var results = Results(won, prefs: () => {
				PlayerPrefs.SetInt("NextMissionNum", next);
				PlayerPrefs.SetInt("thisLevel", 2);
				PlayerPrefs.SetInt("newLevel", 9);
			});
			results.StartGame();
			Assert.Equal(newLevel, PlayerPrefs.GetInt("newLevel"));
			// StartGame also stores GameOver as M_Level, which the menu reads on loading. It shows
			// Loading, and scene 0 is loaded by the next frame.
			Assert.Equal("GameOver", PlayerPrefs.GetString("M_Level"));
			Assert.True(Shown("Loading"));
			Run(0.1f);
			Assert.Equal(0, Application.loadedLevel);
		}
		Results(0).BackToMainMenu();
		Run(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Prompt_buttons_write_their_prefs_open_their_pages_and_show_ads()
	{
		Scenes.Start();
		Run(0.1f);
		PlayerPrefs.SetInt("SOcounter", 2);
		Application.LoadLevel("GameOver");
		Run(0.1f);
		var results = Find<FinalSceneButtonManager>("FinalSceneButtonManager");
		// Drops what was printed while loading, so each check sees only its own button's output.
		Output();
		results.RateUs();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.sharkgame", Output());
		Assert.Equal("true", PlayerPrefs.GetString("RateUs"));
		// This grants gun two and clears isRateUsShowing.
		results.RateUs_ON_SBR();
		Assert.Equal("true", PlayerPrefs.GetString("GunTwoBuyed"));
		Assert.Equal("false", PlayerPrefs.GetString("isRateUsShowing"));
		results.Cancel();
		Assert.Equal("true", PlayerPrefs.GetString("OnClickNo"));
		Assert.Contains("interstitial shown", Output());
		// The offer popup is shown by hand so that its cancel can be seen to hide it.
		results.specialOfferPopUp.SetActive(true);
		results.OnClick_SP_Cancel();
		Assert.False(Shown("specialOfferPopUp"));
		Assert.Contains("interstitial shown", Output());
		results.OnClick_DontLike();
		var output = Output();
		Assert.Contains("OpenURL: mailto:feedback@sharkgame.example?", output);
		Assert.Contains("interstitial shown", output);
		results.Face_Book_Page_Link();
		Assert.Contains("OpenURL: https://www.facebook.com/RenreTia", Output());
		results.OnMoreGames();
		Assert.Contains("Chartboost: more apps", Output());
		results.removeAdsBtn();
		// The stub market leaves the No Ads purchase unpaid.
		Assert.Contains("Market: No Ads not paid", Output());
	}
}
