/*
 * Runs the end-of-mission screen. Awake reads the stored win flag and shows the matching buttons.
 * Start then uses stored counters to pick at most one follow-up: the rate prompt, the
 * special-offer popup or an interstitial ad. The public button handlers play the shared click
 * sound and write the player's choice back to PlayerPrefs. They then reload scene 0, open an
 * outside page, or close a popup and fall through to Show_My_Ads. Keys written here, such as
 * RateUs and OnClickNo, decide what Start picks on later visits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class FinalSceneButtonManager : MonoBehaviour
{
    /// <summary>
    /// Awake caches the Text component of this object, and both the won case and the default case
    /// show it.
    /// </summary>
    public GameObject _startButtonText;
    public GameObject PlayAgain;
    public GameObject NextLevel;
    public GameObject Loading;
    public GameObject RateUS;
    public GameObject Game_win;
    public GameObject Game_Over;
    public GameObject Main_menu;
    public AudioClip Button_Sound;

    /// <summary>
    /// Comes from this same GameObject in Awake, and every handler's PlayOneShot uses it.
    /// </summary>
    AudioSource My_Audio_Source;

    private Text startButtonText;

    static bool Open_Shop = false;
    public GameObject specialOfferPopUp;
    private void Awake()
    {
        My_Audio_Source = GetComponent<AudioSource>();
        startButtonText = _startButtonText.GetComponent<Text>();

        // GetInt returns 0 for a missing key, so a run with no stored result takes the lost case.
        // In that case NextLevel ends hidden. Any value other than 0 or 1 only shows the start
        // text.
        switch (PlayerPrefs.GetInt("didUserWin")) {
            case 0 ://lost
                Game_win.SetActive (false);
                NextLevel.SetActive(true);
                PlayAgain.SetActive(true);
                NextLevel.SetActive(false);
                Main_menu.SetActive (true);
                break;
            case 1 ://won
                Game_win.SetActive (true);
                NextLevel.SetActive(true);
                _startButtonText.SetActive(true);
                PlayAgain.SetActive(false);
                break;
            default :
                _startButtonText.SetActive(true);
                break;
        }
    }
    void Start()
    {
        // Each counter reads as 0 when its key was never saved.
        int rCounter = PlayerPrefs.GetInt(SharedPreferences.rateCounter, 0);
        int arCounter = PlayerPrefs.GetInt(SharedPreferences.alertcounterafterno,0);
        int compCounter = PlayerPrefs.GetInt(SharedPreferences.comparableRateCounter, 0);
        int gOver = PlayerPrefs.GetInt("GameOverCounter");
        int special = PlayerPrefs.GetInt(SharedPreferences.SOcounter,0);

        // Once Cancel or OnClick_DontLike has set OnClickNo to "true", the prompt interval changes
        // from rateCounter to alertcounterafterno. The comparableRateCounter value read above is
        // replaced in both branches.
        if(PlayerPrefs.GetString("OnClickNo")!="true")
        {
            compCounter = rCounter;
        }
        else
        {
            compCounter = arCounter;
        }
        Debug.LogError("RC:\t"+rCounter);
        Debug.LogError("ARC:\t"+arCounter);
        Debug.LogError("ComPare:\t"+compCounter);
        Debug.LogError("GO:\t"+gOver);
        Debug.LogError("SO:\t"+special);
        // The prompt stays eligible until RateUs or RateUs_ON_SBR stores "true", and only while
        // the CanRate_ key holds "YES".
        if (PlayerPrefs.GetString("RateUs") != "true" && PlayerPrefs.GetString(SharedPreferences.canRate) == "YES")
        {
            // For example, with compCounter 3 and special 5, a GameOverCounter of 6 shows the rate
            // prompt, 10 shows the offer and 7 shows an ad. At 15 the rate prompt wins because it
            // is tested first.
            if (gOver % compCounter == 0)
            {
                RateUS.SetActive(true);
                // Storing "false" keeps the prompt eligible on later visits. isRateUsShowing marks
                // it as open until a button closes it.
                PlayerPrefs.SetString("RateUs", "false");
                PlayerPrefs.SetString("isRateUsShowing", "true");
            }
            else if(gOver % special == 0)
            {
                // In this branch a purchased offer shows nothing, not even an ad.
                if (PlayerPrefs.GetString("SpecialOfferPurchased", "false") != "true")
                {
                    specialOfferPopUp.SetActive(true);
                }
            }
            else
            {
                Show_My_Ads();
            }
        }
        else
        {
            Debug.LogError("5 Rate Us ELSE");
            // Here a purchased offer falls back to an ad instead.
            if (gOver % special == 0)
            {

                if (PlayerPrefs.GetString("SpecialOfferPurchased", "false") != "true")
                {
                    specialOfferPopUp.SetActive(true);
                }
                else
                {
                    Show_My_Ads();
                }
            }
            else
            {
                Show_My_Ads();
            }

        }
    }
    /// <summary>
    /// Preloads an AppLovin interstitial and caches a Chartboost one at the default location. It
    /// then asks the AdManager on the object tagged AdManager to show ads, so such an object must
    /// exist in the scene.
    /// </summary>
    private void Show_My_Ads()
    {
        
        AppLovin.PreloadInterstitial();
        ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        GameObject.FindGameObjectWithTag("AdManager").GetComponent<AdManager>().ShowAds();
    }

    public void Face_Book_Page_Link()
    {

        Application.OpenURL("https://www.facebook.com/RenreTia");

    }

    /// <summary>
    /// Stores a newLevel code by comparing NextMissionNum with thisLevel, saves the current scene
    /// name under M_Level and loads scene 0. With thisLevel 4: NextMissionNum 5 gives 1, and 4
    /// gives 2. NextMissionNum 7 gives 3 after a win and 4 otherwise. NextMissionNum 6 matches no
    /// test, so the previous newLevel stays.
    /// </summary>
    public void StartGame()
    {
		My_Audio_Source.PlayOneShot (Button_Sound);
        Debug.Log("Next Level");
        Loading.SetActive(true);
        PlayerPrefs.SetString("Shop","true");
        Debug.LogError("-> Next:\t" + PlayerPrefs.GetInt("NextMissionNum"));
        Debug.LogError("-> This:\t" + PlayerPrefs.GetInt("thisLevel"));
        if (PlayerPrefs.GetInt("NextMissionNum") == PlayerPrefs.GetInt("thisLevel") + 1)
        {
            PlayerPrefs.SetInt("newLevel", 1);
        }
        if (PlayerPrefs.GetInt("NextMissionNum") == PlayerPrefs.GetInt("thisLevel"))
        {
            PlayerPrefs.SetInt("newLevel", 2);
        }
        if (PlayerPrefs.GetInt("thisLevel") < (PlayerPrefs.GetInt("NextMissionNum") - 2))
        {
            if (PlayerPrefs.GetInt("didUserWin") == 1)
            {
                PlayerPrefs.SetInt("newLevel", 3);
            }
            else
            {
                PlayerPrefs.SetInt("newLevel", 4);
            }
        }
        PlayerPrefs.SetString("M_Level",Application.loadedLevelName);
        // Index 0 is the first scene in the build settings.
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Loads scene 0 without touching any of the level keys that StartGame writes.
    /// </summary>
    public void BackToMainMenu()
    {

		My_Audio_Source.PlayOneShot (Button_Sound);
        Debug.Log("Go To Main Menu");
        Loading.SetActive(true);
        Application.LoadLevel(0);

    }

    /// <summary>
    /// Opens the store page in the browser and stores RateUs "true", which stops Start from
    /// offering the prompt again.
    /// </summary>
    public void RateUs()
    {
		My_Audio_Source.PlayOneShot (Button_Sound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sharkgame");
        PlayerPrefs.SetString("RateUs", "true");
    }
    /// <summary>
    /// Marks the game as rated and closes the prompt without opening the store, and also stores
    /// GunTwoBuyed as "true".
    /// </summary>
    public void RateUs_ON_SBR()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
        PlayerPrefs.SetString("RateUs", "true");
        PlayerPrefs.SetString("isRateUsShowing", "false");
        RateUS.SetActive(false);
        PlayerPrefs.SetString("GunTwoBuyed", "true");
    }
    /// <summary>
    /// Leaves RateUs alone, so the prompt stays eligible but later uses the alertcounterafterno
    /// interval.
    /// </summary>
    public void Cancel()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
        RateUS.SetActive(false);
        PlayerPrefs.SetString("OnClickNo","true");
        PlayerPrefs.SetString("isRateUsShowing", "false");
        Show_My_Ads();
    }
    public void OnClick_SP_Cancel()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
        specialOfferPopUp.SetActive(false);
        Show_My_Ads();
    }
    /// <summary>
    /// Does the same as Cancel and also opens a mail draft asking for feedback.
    /// </summary>
    public void OnClick_DontLike()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
        PlayerPrefs.SetString("isRateUsShowing", "false");
        RateUS.SetActive(false);
        PlayerPrefs.SetString("OnClickNo","true");
        string body = "Please send us your advise: " +
            "3D SharkHunt FREE ";

        // EscapeDataString percent-encodes spaces and colons, which keeps the subject and body
        // valid inside the mailto query.
        Application.OpenURL("mailto:feedback@sharkgame.example?" +
            "subject=" + System.Uri.EscapeDataString("SharkHuntGame Feedback") +
            "&body=" + System.Uri.EscapeDataString(body));
        Show_My_Ads();
    }
    public void OnMoreGames()
    {
        My_Audio_Source.PlayOneShot(Button_Sound);
        Debug.Log("OnMoreGames");
        ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
    }
    public void removeAdsBtn()
    {
        // Depends on a scene object named InAppHandler that carries an InAppPurchaseHandler.
        GameObject.Find("InAppHandler").GetComponent<InAppPurchaseHandler>().RemoveAds();
    }
    /// <summary>
    /// Turns the stored GameLostReason into a line of text, only when GameoverTag is "YouLost" and
    /// the reason is not "Default". An unknown reason leaves the text empty. The result, with coins
    /// and kills, only goes to the log.
    /// </summary>
    void ShowGameStats()
    {
        int coins = PlayerPrefs.GetInt("EarnedCoinsInThisMission");
        int killedTargets = PlayerPrefs.GetInt("TargetsKilled");
        string missionLostReasonScore = string.Empty;
        if (PlayerPrefs.GetString("GameLostReason") != "Default" && PlayerPrefs.GetString("GameoverTag") == "YouLost")
        {

            if (PlayerPrefs.GetString("GameLostReason") == "YouKilled")
                missionLostReasonScore = "\n\nGame Lost Reason : You killed by target";
            if (PlayerPrefs.GetString("GameLostReason") == "TargetsNotKilled")
                missionLostReasonScore = "\n\nGame Lost Reason : You didn't kill all targets";
            if (PlayerPrefs.GetString("GameLostReason") == "TimeOver")
                missionLostReasonScore = "\n\nGame Lost Reason : Mission time is over";
            if (PlayerPrefs.GetString("GameLostReason") == "NotEnoughHeadShot")
                missionLostReasonScore = "\n\nGame Lost Reason : Head shots was not enough";
            if (PlayerPrefs.GetString("GameLostReason") == "YouMissedShot")
                missionLostReasonScore = "\n\nGame Lost Reason : You missed too much shots";
            if (PlayerPrefs.GetString("GameLostReason") == "TargetsEscaped")
                missionLostReasonScore = "\n\nGame Lost Reason : You let targets to escape";
        }
        else
        {
            missionLostReasonScore = string.Empty;
        }
        Debug.Log("Coins : " + coins + "Targets Killed : " + killedTargets + "GameLostReason : " + missionLostReasonScore);

    }
}
