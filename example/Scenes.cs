// The game's scenes, built in code because Unity scenes are not part of these sources: each holds only
// the objects, names, tags, components and wired fields that the scripts use.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and hands the engine host the scene list plus Load as its
/// builder, so loading a scene by index or name ends in Menu, Level or GameOver. Obj and Row create
/// the objects each builder wires into its scripts' fields, with hidden panels made inactive.
/// FirstLevelFrame belongs after the level is built and runs its first frame.
/// </summary>
public static class Scenes
{
	/// <summary>The build's scene list: the scripts load the menu as 0, the level as 2 and the results by name.</summary>
	public static readonly string[] Build = { "MainMenu", "Scene1", "Level", "GameOver" };

	/// <summary>A fresh install on a 1920x1080 screen; the menu is built at the next frame.</summary>
	public static void Start()
	{
		EngineHost.Reset();
		EngineHost.SceneNames = Build;
		EngineHost.BuildScene = Load;
		Screen.width = 1920;
		Screen.height = 1080;
		// Index 0 maps through Build to "MainMenu", which the host passes to Load once it builds
		// the scene.
		Application.LoadLevel(0);
	}

	static void Load(string name)
	{
		// Names other than these three, such as "Scene1", build nothing, so that scene loads
		// empty.
		if (name == "MainMenu") {
			Menu();
		} else if (name == "Level") {
			Level();
		} else if (name == "GameOver") {
			GameOver();
		}
	}

	static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		var gameObject = new GameObject(name);
		// Active state is set before parenting; an inactive object stays hidden from
		// GameObject.Find until something activates it.
		gameObject.SetActive(active);
		if (parent != null) {
			gameObject.transform.parent = parent.transform;
		}
		return gameObject;
	}

	static GameObject[] Row(string name, int count)
	{
		var row = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// Objects are named by suffix, so Row("GunNew", 6) gives GunNew0 to GunNew5, with only
			// GunNew0 active.
			row[i] = Obj(name + i, i == 0);
		}
		return row;
	}

	static void AdManager()
	{
		var ads = Obj("AdManager");
		// The tag lets scripts find the ad object by tag; Menu and GameOver each build their own.
		ads.tag = "AdManager";
		ads.AddComponent<AdManager>();
	}

	public static void Menu()
	{
		var actions = Obj("ButtonActions");
		actions.AddComponent<AudioSource>();
		var menu = actions.AddComponent<ButtonControll_old>();
		menu.Button_Sound = new AudioClip();
		// The main menu and its background start shown, while the level, shop, control, loading
		// and tutorial screens start hidden until the menu script opens them.
		menu.MainMenu = Obj("MainMenu");
		menu.main_menu_bg = Obj("main_menu_bg");
		menu.LevelScreen = Obj("LevelScreen", false);
		menu.ShopMenu = Obj("ShopMenu", false);
		menu.shop_menu_bg = Obj("shop_menu_bg", false);
		menu.Guns_Details = Row("GunDetails", 6);
		menu.GunsNew = Row("GunNew", 6);
		menu.Next = Obj("Next");
		menu.ControlScreen = Obj("ControlScreen", false);
		menu.LoadingScene = Obj("LoadingScene", false);
		menu.Tutorial = Obj("Tutorial", false);
		menu.Got_it = Obj("Got_it");
		// Element 0 is the shown "on" icon and element 1 the hidden "off" icon, matching music
		// starting on.
		menu.Music = new[] { Obj("MusicOnIcon"), Obj("MusicOffIcon", false) };
		menu.restoreText = Obj("restoreText", false);
		menu.MoreGamesBtn = Obj("MoreGamesBtn", false);
		menu.store = Obj("store", false);
		menu.RateUsPopUp = Obj("RateUsPopUp", false);
		menu.rate2getGun = Obj("rate2getGun", false);
		menu.rate2getGun.AddComponent<btnAnim>().isRateUs = true;
		menu.removeAdsBtn = Obj("removeAdsBtn");
		menu.removeAdsBtn.AddComponent<btnAnim>().isNoAds = true;

		var inApp = Obj("InAppHandler");
		inApp.AddComponent<InAppPurchaseHandler>();
		inApp.AddComponent<StoreHandler>();
		// The offer popup is parented under InAppHandler, so it goes with that object.
		inApp.AddComponent<BuySpecialOffer>().specialOfferPopup = Obj("specialOfferPopup", false, inApp);

		AdManager();
		Obj("GameData").AddComponent<GameData>();
		var ratings = Obj("FetchRattingData").AddComponent<FetchRattingData>();
		ratings.serverUrl1 = ratings.serverUrl2 = ratings.serverUrl3 = "file://ratings/keys.plist";

		var gems = Obj("GemsLabel");
		gems.AddComponent<Text>();
		gems.AddComponent<GemsCounterScript>();
		var gemImage = Obj("GemImage");
		gemImage.AddComponent<Image>();
		gemImage.AddComponent<gemImgScript>().bought = new Sprite { name = "100 gems bought" };

		var music = Obj("Music");
		// The music toggle script drives the AudioSource on its own object.
		music.AddComponent<SoundOFf>().Clip = music.AddComponent<AudioSource>();
		var camera = Obj("Main Camera");
		// MainCamera is the tag Unity's Camera.main looks up.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>();
	}

	public static void Level()
	{
		var player = Obj("Player");
		// The view camera is a child of Player, and the tutorial gets both.
		var view = Obj("FPSCamera", true, player).AddComponent<Camera>();
		Obj("Boat");

		var shark = Obj("Shark");
		shark.tag = "Enemy";
		// The shark starts 260 units down the z axis facing -z, back toward the origin where
		// Player is created.
		shark.transform.position = new Vector3(0, 0, 260);
		shark.transform.forward = new Vector3(0, 0, -1);
		Obj("SharkModel", true, shark).AddComponent<Animator>();
		shark.AddComponent<NavMeshAgent>();
		shark.AddComponent<Animation>();
		var ai = shark.AddComponent<Shark_AI>();
		ai.walkSpeed = 2;
		// A blank stand-in for the run clip, the one of its attack clips that the shark plays.
		ai.attackAnims = new[] { new AnimationClip { name = "Run", length = 1 } };

		// Built active so Shark_AI can find it on the first frame; FirstLevelFrame then hides it.
		Obj("Enemy_for_Attacking").AddComponent<GameOver_Shark_Attack>().Blood_on_Screen = Obj("Blood_on_Screen", false);

		var enemy = Obj("Enemy_Shark");
		// Both sharks carry the Enemy tag, so a tag search returns two objects.
		enemy.tag = "Enemy";
		Obj("EnemyModel", true, enemy).AddComponent<Animator>();
		enemy.AddComponent<NavMeshAgent>();

		var tutorial = Obj("TutorialController").AddComponent<TutorialController>();
		tutorial.myPlayer = player;
		tutorial.FPSCamera = view;
		// Every tutorial prompt starts hidden for the tutorial script to reveal step by step.
		tutorial.JStickBtn = Obj("JStickBtn", false);
		tutorial.AimBtn = Obj("AimBtn", false);
		tutorial.FireBtn = Obj("FireBtn", false);
		tutorial.enemy = Obj("EnemyHint", false);
		tutorial.ready = Obj("Ready", false);
		tutorial.enemyHit = Obj("EnemyHit", false);
		tutorial.shotMissed = Obj("ShotMissed", false);

		var water = Obj("Water");
		// RealisticWater is added after Renderer, which it sits beside on the water object.
		water.AddComponent<Renderer>();
		water.AddComponent<RealisticWater>();
	}

	/// <summary>
	/// Runs the level's first frame, in which Shark_AI looks up Enemy_for_Attacking (Find sees active
	/// objects only), then hides that object until the shark bites, as the level holds it.
	/// </summary>
	public static void FirstLevelFrame()
	{
		// One frame of 0.1 seconds, while Enemy_for_Attacking is still active.
		EngineHost.Frame(0.1f);
		GameObject.Find("Enemy_for_Attacking").SetActive(false);
	}

	public static void GameOver()
	{
		var screen = Obj("FinalSceneButtonManager");
		screen.AddComponent<AudioSource>();
		var results = screen.AddComponent<FinalSceneButtonManager>();
		results.Button_Sound = new AudioClip();
		var startText = Obj("StartButtonText", false);
		// The label text is set even though the object starts hidden.
		startText.AddComponent<Text>().text = "Start";
		results._startButtonText = startText;
		// All result screens start hidden; the results script chooses which to show.
		results.PlayAgain = Obj("PlayAgain", false);
		results.NextLevel = Obj("NextLevel", false);
		results.Main_menu = Obj("Main_menu", false);
		results.Game_win = Obj("Game_win", false);
		results.Loading = Obj("Loading", false);
		results.RateUS = Obj("RateUS", false);
		results.specialOfferPopUp = Obj("specialOfferPopUp", false);
		AdManager();
	}
}
