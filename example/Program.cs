// The start: does the Unity engine's part and no more. It builds the scenes (Scenes.cs), runs the
// stand-in engine's frames and presses buttons by calling the methods they are wired to; every result
// it prints comes from the game's scripts.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static void Step(string title)
	{
		Console.WriteLine();
		Console.WriteLine("== " + title);
	}

	/// <summary>Prints which of the named objects the player sees: Find sees active objects only.</summary>
	static void Shown(params string[] names)
	{
		var shown = new System.Collections.Generic.List<string>();
		foreach (var name in names) {
			if (GameObject.Find(name) != null) {
				shown.Add(name);
			}
		}
		Console.WriteLine("-> shown: " + string.Join(", ", shown) + " (of " + string.Join(", ", names) + ")");
	}

	static void Pref(string key)
	{
		Console.WriteLine("-> " + key + " = " + (PlayerPrefs.GetInt(key, int.MinValue) != int.MinValue ? PlayerPrefs.GetInt(key).ToString() : "\"" + PlayerPrefs.GetString(key) + "\""));
	}

	static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static int Main()
	{
		// The ratings files ship beside the program; their file:// addresses are relative to it.
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);

		Step("First launch of the main menu");
		Scenes.Start();
		EngineHost.Run(0.5f);
		Console.WriteLine("-> gem label: " + Find<Text>("GemsLabel").text);
		foreach (var key in new[] { "Gems", "CanshowCustomPopup", "rateCounterAtOpening", "rateCounterAtNormal", "rateCounter" }) {
			Pref(key);
		}
		Console.WriteLine("-> camera size: " + Camera.main.orthographicSize);
		Shown("MainMenu", "LevelScreen", "ShopMenu", "removeAdsBtn", "MusicOnIcon");

		var menu = Find<ButtonControll_old>("ButtonActions");
		Step("Play");
		menu.OnPlay();
		EngineHost.Run(0.2f);
		Shown("MainMenu", "LevelScreen");

		Step("Level 1: the gun shop");
		menu.GoToLevel(1);
		EngineHost.Run(0.2f);
		Pref("ButtonNumber");
		Shown("LevelScreen", "ShopMenu", "GunDetails0", "Next");

		Step("Next gun: not bought");
		menu.OnNextGun();
		EngineHost.Run(0.2f);
		Shown("GunDetails0", "GunDetails1", "Next");

		Step("Buy gun two");
		Find<InAppPurchaseHandler>("InAppHandler").GunTwo();
		EngineHost.Run(0.2f);
		Pref("GunTwoBuyed");

		Step("Back to gun 0, then Next");
		menu.OnBackGun();
		EngineHost.Run(0.2f);
		Shown("GunDetails0", "GunDetails1", "Next");
		menu.NextButton();
		EngineHost.Run(0.2f);
		Pref("GunSelected");
		Shown("ShopMenu", "ControlScreen");

		Step("Control choice: joystick");
		menu.ControlSelection(3);
		Pref("IsAccelerometerEnabled");
		Pref("IsJStickEnabled");
		Scenes.FirstLevelFrame();
		Console.WriteLine("-> scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");

		Step("The level: the tutorial runs and the shark closes in");
		var shark = GameObject.Find("Shark").transform;
		var player = GameObject.Find("Player").transform;
		var boat = GameObject.Find("Boat");
		var tutorial = Find<TutorialController>("TutorialController");
		for (int second = 0; second < 120 && GameObject.Find("Enemy_for_Attacking") == null; second++) {
			EngineHost.Run(1);
			if (second % 3 == 1) {
				Console.Write("-> " + Time.time.ToString("F0") + " s: shark " + Vector3.Distance(shark.position, player.position).ToString("F0") + " units away; ");
				Shown("JStickBtn", "AimBtn", "FireBtn", "EnemyHint", "Ready");
			}
			if (second == 22) {
				tutorial.EnemyGotShot();
				Shown("EnemyHit");
			}
		}

		Step("The bite");
		Shown("Enemy_for_Attacking", "Boat", "Blood_on_Screen");
		EngineHost.Run(0.3f);
		// What Unity's physics would send when the attacking shark touches the boat.
		GameObject.Find("Enemy_for_Attacking").SendMessage("OnCollisionEnter", new Collision());
		EngineHost.Run(0.1f);
		Console.WriteLine("-> boat shown: " + boat.activeInHierarchy);
		Shown("Blood_on_Screen");

		Step("The results of a lost round");
		// Written by the rest of the game and its config server, which are not among these sources.
		PlayerPrefs.SetInt("didUserWin", 0);
		PlayerPrefs.SetInt("GameOverCounter", 3);
		PlayerPrefs.SetInt("SOcounter", 3);
		Application.LoadLevel("GameOver");
		EngineHost.Run(0.2f);
		Shown("PlayAgain", "NextLevel", "Main_menu", "Game_win", "StartButtonText", "RateUS", "specialOfferPopUp");
		var results = Find<FinalSceneButtonManager>("FinalSceneButtonManager");
		results.OnClick_SP_Cancel();
		Shown("specialOfferPopUp");

		Step("Play Again");
		results.StartGame();
		EngineHost.Run(0.2f);
		Console.WriteLine("-> scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
		Pref("M_Level");
		Shown("MainMenu", "ShopMenu", "GunDetails0");
		return 0;
	}
}
