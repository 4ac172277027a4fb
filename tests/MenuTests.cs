/*
 * Drives the main menu the way a player would. Each test opens a fresh menu through OpenMenu and
 * calls the methods its buttons are wired to. It then checks which panels GameObject.Find sees,
 * what PlayerPrefs holds and what was printed. Loading scene 0 again plays the part of the next
 * launch. Runs of a tenth of a second let changes made in Update, such as the gem label and the
 * Next button, catch up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void First_launch_grants_five_gems_once_and_the_label_follows_the_count()
	{
		OpenMenu();
		Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
		Assert.Equal("5", Find<Text>("GemsLabel").text);
		// Loading the menu again must not grant the gems a second time. The label shows the new
		// count of 9 only after a frame.
		Application.LoadLevel(0);
		Run(0.1f);
		Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
		PlayerPrefs.SetInt("Gems", 9);
		Run(0.1f);
		Assert.Equal("9", Find<Text>("GemsLabel").text);
	}

	[Fact]
	public void Menu_buttons_switch_panels()
	{
		var menu = OpenMenu();
		menu.OnPlay();
		Assert.True(Shown("LevelScreen"));
		Assert.False(Shown("MainMenu"));
		// OnPlay is expected to show an interstitial as well as switching panels.
		Assert.Contains("interstitial shown", Output());
		menu.GoToLevel(3);
		Assert.Equal(3, PlayerPrefs.GetInt("ButtonNumber"));
		Assert.True(Shown("ShopMenu"));
		Assert.False(Shown("LevelScreen"));
		menu.BackButton();
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("ShopMenu"));
		menu.On_How_to_play();
		Assert.True(Shown("Tutorial"));
		menu.got_it_tutorial();
		Assert.False(Shown("Tutorial"));
		menu.OpenStore();
		Assert.True(Shown("store"));
		Assert.False(Shown("MainMenu"));
		menu.CloseStore();
		Assert.False(Shown("store"));
		menu.ControlBtnClick();
		Assert.True(Shown("ControlScreen"));
		Assert.False(Shown("MainMenu"));
	}

	[Fact]
	public void Gun_shop_wraps_and_offers_next_only_for_owned_guns()
	{
		var menu = OpenMenu();
		menu.GoToLevel(1);
		// Guns are numbered 0 to 5 and wrap both ways. Next from 0 gives 1; two Backs from 1 give
		// 0 and then 5; Next from 5 gives 0.
		menu.OnNextGun();
		Run(0.1f);
		Assert.True(Shown("GunDetails1"));
		Assert.False(Shown("GunDetails0"));
		// Next stays hidden on gun 1 until GunTwoBuyed is true, while gun 0 shows it with no
		// purchase.
		Assert.False(Shown("Next"));
		PlayerPrefs.SetString("GunTwoBuyed", "true");
		Run(0.1f);
		Assert.True(Shown("Next"));
		menu.OnBackGun();
		menu.OnBackGun();
		Run(0.1f);
		Assert.True(Shown("GunDetails5"));
		Assert.True(Shown("GunNew5"));
		Assert.False(Shown("Next"));
		menu.OnNextGun();
		Run(0.1f);
		Assert.True(Shown("GunDetails0"));
		Assert.True(Shown("Next"));
		menu.OnBackGun();
		// Gun 5's owned flag is GunSixBuyed; NextButton then stores 5 as GunSelected, and a second
		// NextButton, on the control screen, loads scene 2.
		PlayerPrefs.SetString("GunSixBuyed", "true");
		Run(0.1f);
		menu.NextButton();
		Assert.Equal(5, PlayerPrefs.GetInt("GunSelected"));
		Assert.True(Shown("ControlScreen"));
		Assert.False(Shown("ShopMenu"));
		menu.NextButton();
		Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void First_control_choice_loads_the_level_and_later_ones_return_to_the_menu()
	{
		var menu = OpenMenu();
		menu.NextButton();
		// Choice 2 turns the accelerometer on and the joystick off. This first choice loads the
		// level, scene 2, while choice 3 after a reload only swaps the flags and shows the main
		// menu.
		menu.ControlSelection(2);
		Assert.Equal(1, PlayerPrefs.GetInt("IsAccelerometerEnabled"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsJStickEnabled"));
		Run(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Application.LoadLevel(0);
		Run(0.1f);
		menu = Find<ButtonControll_old>("ButtonActions");
		menu.ControlBtnClick();
		menu.ControlSelection(3);
		Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("IsAccelerometerEnabled"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsJStickEnabled"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("ControlScreen"));
	}

	[Fact]
	public void Music_buttons_swap_the_icons_and_mute_the_music_from_the_next_launch_on_too()
	{
		var menu = OpenMenu();
		// OnMusic turns the music off and OFFMusic turns it back on; the mute set by OnMusic
		// carries over a reload of scene 0.
		menu.OnMusic();
		Run(0.1f);
		Assert.Equal("true", PlayerPrefs.GetString("MusicOff"));
		Assert.True(Shown("MusicOffIcon"));
		Assert.False(Shown("MusicOnIcon"));
		Assert.True(Find<AudioSource>("Music").mute);
		menu.OFFMusic();
		Run(0.1f);
		Assert.Equal("false", PlayerPrefs.GetString("MusicOff"));
		Assert.True(Shown("MusicOnIcon"));
		Assert.False(Find<AudioSource>("Music").mute);
		menu.OnMusic();
		Application.LoadLevel(0);
		Run(0.1f);
		Assert.True(Shown("MusicOffIcon"));
		Assert.False(Shown("MusicOnIcon"));
		Assert.True(Find<AudioSource>("Music").mute);
	}

	[Fact]
	public void Rating_opens_the_store_page_and_unlocks_gun_two()
	{
		var menu = OpenMenu();
		Assert.False(Shown("MoreGamesBtn"));
		Assert.False(Shown("rate2getGun"));
		// The rate and more-games buttons appear only after a frame with CanRate_ set to YES.
		PlayerPrefs.SetString("CanRate_", "YES");
		Run(0.1f);
		Assert.True(Shown("MoreGamesBtn"));
		Assert.True(Shown("rate2getGun"));
		menu.openRatePopup();
		Assert.True(Shown("RateUsPopUp"));
		menu.RateUsBtn();
		// Rating opens the store page, stores RateUs and grants gun two; rate2getGun goes away
		// after the next frame.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", Output());
		Assert.Equal("true", PlayerPrefs.GetString("RateUs"));
		Assert.Equal("true", PlayerPrefs.GetString("GunTwoBuyed"));
		Assert.False(Shown("RateUsPopUp"));
		Run(0.1f);
		Assert.False(Shown("rate2getGun"));
		menu.openRatePopup();
		menu.closeRate();
		Assert.False(Shown("RateUsPopUp"));
		menu.OnMoreGames();
		Assert.Contains("Chartboost: more apps", Output());
	}

	[Fact]
	public void Coming_back_from_the_results_opens_the_shop_once()
	{
		// M_Level is set to GameOver before the first frame, so the shop opens instead of the main
		// menu. M_Level is then reset to MainMenu, so the next load shows the main menu.
		OpenMenu(() => PlayerPrefs.SetString("M_Level", "GameOver"));
		Assert.True(Shown("ShopMenu"));
		Assert.False(Shown("MainMenu"));
		Assert.Equal("MainMenu", PlayerPrefs.GetString("M_Level"));
		Application.LoadLevel(0);
		Run(0.1f);
		Assert.False(Shown("ShopMenu"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void Failed_sign_in_is_logged_and_the_leaderboard_opens_by_its_id()
	{
		var menu = OpenMenu();
		// The stub's sign-in always fails, so opening the menu prints the failure.
		Assert.Contains("Failed to authenticate", Output());
		menu.OnLeaderBoardFun();
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Output());
	}
}
