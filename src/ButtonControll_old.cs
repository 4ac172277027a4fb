/*
 * Drives a Unity main menu: button handlers switch which panels are active, play a click sound,
 * and save choices such as music, control scheme and selected gun in PlayerPrefs. Awake grants a
 * one-time gem bonus and opens the shop when the stored M_Level value is "GameOver"; Start
 * restores the music toggle and authenticates the local social user. Update runs every frame,
 * matching button visibility to PlayerPrefs flags and redrawing the gun carousel from
 * CurrentIndex, which OnNextGun and OnBackGun cycle through 0 to 5. NextButton and
 * ControlSelection share the isControlInfoGiven flag so the control screen appears once before
 * scene 2 first loads.
 */
using UnityEngine;
using UnityEngine.UI ;
using ChartboostSDK;

public class ButtonControll_old : MonoBehaviour {

	public AudioClip Button_Sound;
	public AudioSource My_Audio_Source;
	public GameObject Next;
	public GameObject ShopMenu;
	public GameObject MainMenu;
	public GameObject LevelScreen;
	public GameObject LoadingScene;
	public GameObject shop_menu_bg;
	public GameObject ControlScreen;
	public GameObject main_menu_bg;
	public GameObject Got_it;
	public GameObject Tutorial;
	public GameObject How_To_Play;
	public GameObject[] Select;
	public GameObject[] Buy;
	public GameObject[] Selected;
	/// <summary>
	/// Element 0 is shown while music is on and element 1 while it is off; Start, OnMusic and
	/// OFFMusic keep exactly one of them active.
	/// </summary>
	public GameObject[] Music;
	public GameObject[] GunLocked;
	public GameObject[] DoSelect;
	public GameObject[] DoSelected;
	public GameObject[] Guns_Details;
	/// <summary>
	/// Guns_Details and GunsNew are used in step by index; Update, Active_Gun_Details and
	/// NextButton read indices 0 through 5, so each array needs at least six elements.
	/// </summary>
	public GameObject[] GunsNew;
	
	private AsyncOperation Level;
	private bool isLevelload = false;
	/// <summary>
	/// Carousel position, kept in 0..5 by the wrap-around in OnNextGun and OnBackGun and applied to
	/// the panels on every Update.
	/// </summary>
	private int CurrentIndex=0;
	private float Shop_in_speed = 50f;
	/// <summary>
	/// Time of the last RestorePopUpTxtShow call; Update hides restoreText once 1.2 seconds have
	/// passed since this value.
	/// </summary>
	private float restoreTxtTime;
    private bool adFlag;

	public GameObject restoreText;
	public GameObject removeAdsBtn;
	public GameObject MoreGamesBtn;
    public GameObject store;
    public GameObject RateUsPopUp;
    public GameObject rate2getGun;
	bool isMusic=true;

	
	void Awake () {

		// A missing key reads as "NO", so only the first launch adds the bonus, for example 0 gems
		// becoming 5; the flag is then "YES" and later launches skip it.
		if(PlayerPrefs.GetString("onstart5gold","NO")=="NO") {

			PlayerPrefs.SetString("onstart5gold","YES");

			int gems = PlayerPrefs.GetInt(SharedPreferences.Gems, 0);
			
			gems += 5;

			PlayerPrefs.SetInt(SharedPreferences.Gems, gems);

		}


		// OpenShop overwrites M_Level with the current scene name, so this redirect happens once
		// per return from a game over.
		if(PlayerPrefs.GetString("M_Level") == "GameOver"){
			Debug.LogError("+++ Come From GameOver");
			
			OpenShop();
			
		}
		
		// This replaces any audio source set in the Inspector. OpenShop above runs before it, but
		// its GameOver branch skips the click sound and so never uses the field.
		My_Audio_Source = this.GetComponent<AudioSource>();
		
	}

	void Start() {

		adFlag = false;
		// Time.timeScale persists across scene loads, so a value of 0 left by another scene would
		// otherwise stall time-based effects here.
		Time.timeScale = 1;

		UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner (true);

		Social.localUser.Authenticate ((bool success) => {
			if (success) {
			}
			else {
				Debug.Log ("Failed to authenticate");
			}
		});
		
	
		// A missing key reads as an empty string, so music defaults to on until OnMusic stores
		// "true".
		if (PlayerPrefs.GetString ("MusicOff") == "true") {
			Music[0].SetActive(false);
			Music[1].SetActive(true);
			isMusic=false;
		} else if (PlayerPrefs.GetString ("MusicOff") != "true") {
			Music[0].SetActive(true);
			Music[1].SetActive(false);
			isMusic=true;
		}
		// GetInt returns 0 when the key is missing, so the Got_it punch plays only on the first
		// run; its duration scales with that frame's delta, about 0.33 seconds at 60 frames per
		// second.
		if (PlayerPrefs.GetInt ("Installed_Once") == 0) {
			PlayerPrefs.SetInt ("Installed_Once", 1);
			iTween.PunchScale (Got_it, new Vector3(20,20,0), 20 * Time.deltaTime);
		}


	}

	public void got_it_tutorial(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		MainMenu.SetActive (true);
		Tutorial.SetActive (false);
	}

	public void On_How_to_play(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		MainMenu.SetActive (false);
		Tutorial.SetActive (true);
		iTween.PunchScale (Got_it, new Vector3(20,20,0), 20 * Time.deltaTime);
	}

	/// <summary>
	/// 1 enables both inputs, 2 accelerometer only and 3 joystick only; any other value leaves the
	/// stored flags unchanged but still closes the screen below.
	/// </summary>
	public void ControlSelection (int value){
		if (value ==1) {
			My_Audio_Source.PlayOneShot(Button_Sound);
			Debug.Log ("++ BOTH");
			PlayerPrefs.SetInt("IsAccelerometerEnabled",1);
			PlayerPrefs.SetInt("IsJStickEnabled",1);
		}
		
		if (value ==2) {
			My_Audio_Source.PlayOneShot(Button_Sound);
			Debug.Log ("++ ACCELEROMETER");
			PlayerPrefs.SetInt("IsAccelerometerEnabled",1);
			PlayerPrefs.SetInt("IsJStickEnabled",0);
		}
		
		if (value ==3) {
			My_Audio_Source.PlayOneShot(Button_Sound);
			Debug.Log ("++ JOYSTICK");
			PlayerPrefs.SetInt("IsAccelerometerEnabled",0);
			PlayerPrefs.SetInt("IsJStickEnabled",1);
		}
		
		ControlScreen.SetActive (false);
		// "NO" is written by NextButton on the first play, so that first choice goes straight to
		// scene 2; a choice made after ControlBtnClick returns to the main menu.
		if (PlayerPrefs.GetString ("isControlInfoGiven", "empty") == "NO") {

			PlayerPrefs.SetString ("isControlInfoGiven", "YES");
			
			LoadingScene.SetActive(true);
			Application.LoadLevel(2);

		} else {
				MainMenu.SetActive (true);
		}
	}



	public void RestorePopUpTxtShow(){
		restoreTxtTime = Time.time;
		Debug.Log ("--RestorePopUpTxtShow--");
		// The timestamp is refreshed even when the text is already visible, so repeated calls
		// extend the 1.2 second display.
		if (!restoreText.active) {
			restoreText.SetActive (true);
		}
	}

	void Update() {
		// canRate drives two buttons: MoreGamesBtn follows it directly, and rate2getGun is shown
		// only while RateUs has not yet been set to "true".
		if (PlayerPrefs.GetString (SharedPreferences.canRate) == "YES") {
						if (!MoreGamesBtn.active) {
								MoreGamesBtn.SetActive (true);
						}
		} 
		if (PlayerPrefs.GetString (SharedPreferences.canRate) != "YES") {
						if (MoreGamesBtn.active) {
								MoreGamesBtn.SetActive (false);
						}
		}
		
		if (PlayerPrefs.GetString (SharedPreferences.canRate) == "YES") {
			if (!rate2getGun.active && PlayerPrefs.GetString("RateUs") != "true") {
				rate2getGun.SetActive (true);
			}
		} 
		if (PlayerPrefs.GetString (SharedPreferences.canRate) != "YES") {
			if (rate2getGun.active) {
				rate2getGun.SetActive (false);
			}
		}
			if (PlayerPrefs.GetString ("RemoveAds") == "true") {
						if (removeAdsBtn.active) {
								removeAdsBtn.SetActive (false);
						}
		}
		
		if(Time.time >= restoreTxtTime+1.2f){
			if(restoreText.active){
				restoreText.SetActive(false);
			}
		}
		
		// Reapplied every frame so the shown panels always match CurrentIndex after any button
		// press.
		Active_Gun_Details (CurrentIndex);
		
		// Active_Gun_Details has just left exactly one detail panel active; gun 0 always allows
		// Next, guns 1 to 5 only when their purchase flag is "true".
		if(Guns_Details[0].active ==true){
			Next.SetActive(true);
		}
		
		if(Guns_Details[1].active && PlayerPrefs.GetString("GunTwoBuyed")=="true")		Next.SetActive(true);
		if(Guns_Details[1].active && PlayerPrefs.GetString("GunTwoBuyed")!="true")		Next.SetActive(false);
		

		
		if(Guns_Details[2].active ==true && PlayerPrefs.GetString("GunThreeBuyed")=="true")		Next.SetActive(true);
		if(Guns_Details[2].active ==true && PlayerPrefs.GetString("GunThreeBuyed")!="true")		Next.SetActive(false);
		
		
		if(Guns_Details[3].active ==true && PlayerPrefs.GetString("GunFourBuyed")=="true")		Next.SetActive(true);
		if(Guns_Details[3].active ==true && PlayerPrefs.GetString("GunFourBuyed")!="true")		Next.SetActive(false);
		
		
		if(Guns_Details[4].active ==true && PlayerPrefs.GetString("GunFiveBuyed")=="true")		Next.SetActive(true);
		if(Guns_Details[4].active ==true && PlayerPrefs.GetString("GunFiveBuyed")!="true")		Next.SetActive(false);
		
		
		if(Guns_Details[5].active ==true && PlayerPrefs.GetString("GunSixBuyed")=="true")		Next.SetActive(true);
		if(Guns_Details[5].active ==true && PlayerPrefs.GetString("GunSixBuyed")!="true")		Next.SetActive(false);
		
		
	}

	/// <summary>
	/// Activates the Guns_Details and GunsNew entries at index and deactivates the other five of
	/// each; an index outside 0..5 matches no case and changes nothing.
	/// </summary>
	public void Active_Gun_Details(int index)
	{

		
		switch(index) 
		{

		case 0: 
			Guns_Details[0].SetActive(true);
			GunsNew[0].SetActive(true);
			GunsNew[1].SetActive(false);
			GunsNew[2].SetActive(false);
			GunsNew[3].SetActive(false);
			GunsNew[4].SetActive(false);
			GunsNew[5].SetActive(false);
			Guns_Details[1].SetActive(false);
			Guns_Details[2].SetActive(false);
			Guns_Details[3].SetActive(false);
			Guns_Details[4].SetActive(false);
			Guns_Details[5].SetActive(false);
			break; 
		case 1: 
			Guns_Details[0].SetActive(false);
			Guns_Details[1].SetActive(true);
			GunsNew[0].SetActive(false);
			GunsNew[1].SetActive(true);
			GunsNew[2].SetActive(false);
			GunsNew[3].SetActive(false);
			GunsNew[4].SetActive(false);
			GunsNew[5].SetActive(false);
			Guns_Details[2].SetActive(false);
			Guns_Details[3].SetActive(false);
			Guns_Details[4].SetActive(false);
			Guns_Details[5].SetActive(false);
			break;
		case 2: 
			Guns_Details[0].SetActive(false);
			Guns_Details[1].SetActive(false);
			Guns_Details[2].SetActive(true);
			GunsNew[0].SetActive(false);
			GunsNew[1].SetActive(false);
			GunsNew[2].SetActive(true);
			GunsNew[3].SetActive(false);
			GunsNew[4].SetActive(false);
			GunsNew[5].SetActive(false);
			Guns_Details[3].SetActive(false);
			Guns_Details[4].SetActive(false);
			Guns_Details[5].SetActive(false);
			break;  
		case 3:
			Guns_Details[0].SetActive(false);
			Guns_Details[1].SetActive(false);
			Guns_Details[2].SetActive(false);
			Guns_Details[3].SetActive(true);
			GunsNew[0].SetActive(false);
			GunsNew[1].SetActive(false);
			GunsNew[2].SetActive(false);
			GunsNew[3].SetActive(true);
			GunsNew[4].SetActive(false);
			GunsNew[5].SetActive(false);
			Guns_Details[4].SetActive(false);
			Guns_Details[5].SetActive(false);
			break;
		case 4: 
			Guns_Details[0].SetActive(false);
			Guns_Details[1].SetActive(false);
			Guns_Details[2].SetActive(false);
			Guns_Details[3].SetActive(false);
			Guns_Details[4].SetActive(true);
			GunsNew[0].SetActive(false);
			GunsNew[1].SetActive(false);
			GunsNew[2].SetActive(false);
			GunsNew[3].SetActive(false);
			GunsNew[4].SetActive(true);
			GunsNew[5].SetActive(false);
			
			Guns_Details[5].SetActive(false);
			break;
		case 5: 
			Guns_Details[0].SetActive(false);
			Guns_Details[1].SetActive(false);
			Guns_Details[2].SetActive(false);
			Guns_Details[3].SetActive(false);
			Guns_Details[4].SetActive(false);
			Guns_Details[5].SetActive(true);
			GunsNew[0].SetActive(false);
			GunsNew[1].SetActive(false);
			GunsNew[2].SetActive(false);
			GunsNew[3].SetActive(false);
			GunsNew[4].SetActive(false);
			GunsNew[5].SetActive(true);
			
			break;
			
		}
		
	}
	
	
	public void OnPlay()
	{
		My_Audio_Source.PlayOneShot(Button_Sound);
		Debug.Log ("OnPlay");
		main_menu_bg.SetActive (true);
		LevelScreen.SetActive(true);
		MainMenu.SetActive(false);
		Show_my_ads();
	}

	public void OpenShop(){


		// On the GameOver path from Awake the key is replaced with the scene name and no click
		// sound plays; a button press plays the sound instead.
		if (PlayerPrefs.GetString ("M_Level") == "GameOver") {

						PlayerPrefs.SetString ("M_Level", Application.loadedLevelName);
				} else {
						My_Audio_Source.PlayOneShot (Button_Sound);
				}


		ShopMenu.SetActive(true);
		shop_menu_bg.SetActive (true);
		main_menu_bg.SetActive (false);
		MainMenu.SetActive(false);
		Show_my_ads();
	}
	
	public void OnMoreGames(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		Debug.Log ("OnMoreGames");
		Chartboost.showMoreApps (CBLocation.Default);

	}
	
	public void OnRestore()
	{
		My_Audio_Source.PlayOneShot(Button_Sound);
		Debug.Log ("OnRestore");

		InAppPurchaseHandler.Instance.Restore ();

	}
	
	

	
	public void OnLeaderBoard() {
		Debug.Log ("OnLeaderBoard");
	}

	public void OnMusic() {
		Debug.Log ("OnMusic");
		if (isMusic) {
			My_Audio_Source.PlayOneShot(Button_Sound);
			Music[1].SetActive(true);
			Music[0].SetActive(false);
			isMusic=false;
		}
		PlayerPrefs.SetString("MusicOff","true");
	}

	public void OFFMusic() {
		Debug.Log ("OFFMusic");
		if (!isMusic) {
			My_Audio_Source.PlayOneShot(Button_Sound);
			Music[1].SetActive(false);
			Music[0].SetActive(true);
			isMusic=true;
		}
		PlayerPrefs.SetString("MusicOff","false");
	}

	public void OnLeaderBoardFun()
	{
		My_Audio_Source.PlayOneShot(Button_Sound);
		Debug.Log ("OnLeaderBoard");
		UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI (GameData.Instance.leaderBoardID, UnityEngine.SocialPlatforms.TimeScope.AllTime);
		
	}
	
	
	public void OnInfo() {
		Debug.Log ("OnInfo");
		
	}
	
	public void OnNextGun(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		// Wraps forward, so 5 goes back to 0.
		if(CurrentIndex < 5){
			CurrentIndex +=1;
		}else {
			CurrentIndex = 0;
		}
		
	}
	
	public void OnBackGun(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		// Wraps backward, so 0 goes to 5.
		if(CurrentIndex >0){
			CurrentIndex -=1;
		}else {
			CurrentIndex = 5;
		}
	}
	
	
	public void BackButton()
	{
		My_Audio_Source.PlayOneShot(Button_Sound);
		main_menu_bg.SetActive(true);
		ShopMenu.SetActive(false);
		shop_menu_bg.SetActive (false);
		main_menu_bg.SetActive (true);
		MainMenu.SetActive(true);
	}

	public void ControlBtnClick(){
		My_Audio_Source.PlayOneShot(Button_Sound);
		MainMenu.SetActive (false);
		ControlScreen.SetActive (true);
	}

	
	/// <summary>
	/// Saves the index of the active detail panel as GunSelected; only one panel is active at a
	/// time, so only one of the checks below writes.
	/// </summary>
	public void NextButton()
	{
		isLevelload = true;
		if(Guns_Details[0].active==true){
			PlayerPrefs.SetInt("GunSelected",0);
		}
		if(Guns_Details[1].active==true){
			PlayerPrefs.SetInt("GunSelected",1);
		}
		
		if(Guns_Details[2].active==true){
			PlayerPrefs.SetInt("GunSelected",2);
		}
		if(Guns_Details[3].active==true){
			PlayerPrefs.SetInt("GunSelected",3);
		}
		
		if(Guns_Details[4].active==true){
			PlayerPrefs.SetInt("GunSelected",4);
		}
		if(Guns_Details[5].active==true){
			PlayerPrefs.SetInt("GunSelected",5);
		}
		ShopMenu.SetActive(false);
		shop_menu_bg.SetActive (false);

		// "empty" means the control screen has never been shown: the flag becomes "NO" and
		// ControlSelection later loads scene 2. Any other value loads scene 2 right away.
		if (PlayerPrefs.GetString ("isControlInfoGiven", "empty") == "empty") {
						PlayerPrefs.SetString ("isControlInfoGiven", "NO");
						ControlScreen.SetActive (true);
				} else {
						LoadingScene.SetActive (true);
						Application.LoadLevel (2);
				}



	}
	

    public void RemoveAds()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
		InAppPurchaseHandler.Instance.RemoveAds();
    }
	



	public void Show_my_ads()
	{

		// Ads run only until RemoveAds is "true"; interstitials are preloaded before the object
		// tagged AdManager is asked to show ads.
		if (PlayerPrefs.GetString ("RemoveAds") != "true") {
			AppLovin.PreloadInterstitial();
			CBExternal.cacheInterstitial(CBLocation.Default);
			GameObject.FindGameObjectWithTag("AdManager").GetComponent<AdManager>().ShowAds();

		}
	}

	
	/// <summary>
	/// Saves the chosen level id as ButtonNumber and moves from the level screen to the shop, where
	/// NextButton picks the gun and continues.
	/// </summary>
	public void GoToLevel(int id)
	{
		Debug.Log (">> LeVeL Got:\t" + id);
		
		isLevelload = true;
		PlayerPrefs.SetInt ("ButtonNumber", id);
		PlayerPrefs.SetString ("ButtonClicked", "true");
		LevelScreen.SetActive(false);
		ShopMenu.SetActive(true);
		main_menu_bg.SetActive(false);
		shop_menu_bg.SetActive (true);
	}

	
	public void OpenStore(){
		store.SetActive (true);
		MainMenu.SetActive (false);

	}

	public void CloseStore(){
		store.SetActive (false);
		MainMenu.SetActive (true);
	}

    public void openRatePopup()
    {
        RateUsPopUp.SetActive(true);
    }

    /// <summary>
    /// Marks the game as rated, opens the store page, and sets GunTwoBuyed so gun 1 passes the Next
    /// check in Update.
    /// </summary>
    public void RateUsBtn()
    {
        PlayerPrefs.SetString("RateUs", "true");
        PlayerPrefs.SetString("isRateUsShowing", "false");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		PlayerPrefs.SetString("GunTwoBuyed", "true");
        RateUsPopUp.SetActive(false);
    }

    public void closeRate()
    {
        RateUsPopUp.SetActive(false);
    }
}
