/*
 * Holds ad-network IDs, config URLs and store details on one scene object that is reached through
 * Instance. Awake first sets built-in defaults, then lets values saved under SharedPreferences
 * keys replace them. It then passes the resolved Chartboost ID and signature to Chartboost's
 * settings.
 */
using UnityEngine;

public class GameData : MonoBehaviour {


    
    static GameData instance;
    /// <summary>
    /// The first access searches the scene and caches the result. FindObjectOfType returns null
    /// when no GameData exists, so the search repeats on each access until one appears.
    /// </summary>
    public static GameData Instance
    {
        get
        {
            if (instance == null){
                instance = FindObjectOfType(typeof(GameData)) as GameData;
            }
            
            return instance;
        }
    }
    [HideInInspector]
    public string SBR = string.Empty;
    [HideInInspector]
    public bool isProVersion = false;
    [HideInInspector]
    public string unityAdID;
    [HideInInspector]
    public string adMobId;
    [HideInInspector]
    public string applovinSDKKey;
    [HideInInspector]
    public string chartboostAppId;
    [HideInInspector]
    public string chartboostAppSignature;
    #region Server Urls
    [HideInInspector]
    public string serverUrl1 = string.Empty;
    [HideInInspector]
    public string serverUrl2 = string.Empty;
    [HideInInspector]
    public string serverUrl3 = string.Empty;
    #endregion

    #region Player Prefs Variable
    /// <summary>
    /// Each of these serves as the default passed to PlayerPrefs.GetString below, and is used only
    /// when no value is saved under the matching key.
    /// </summary>
    [HideInInspector]
    public string kUnityAdID;
    [HideInInspector]
    public string kAdMobID;
    [HideInInspector]
    public string kAppLovinID;
    [HideInInspector]
    public string kChartboostID;
    [HideInInspector]
    public string kChartboostSig;
    #endregion

    void Awake()
    {
        serverUrl1 = "https://config.sharkgame.example/1stSBRn.plist";
        serverUrl2 = "https://config.sharkgame.example/2ndSBRn.plist";
        serverUrl3 = "https://config.sharkgame.example/3rdSBRn.plist";
        isProVersion = false;
        kUnityAdID = "YOUR_UNITY_ADS_GAME_ID";
        kAdMobID = "YOUR_ADMOB_INTERSTITIAL_ID";
        kAppLovinID = "YOUR_APPLOVIN_SDK_KEY";
        kChartboostID = "YOUR_CHARTBOOST_APP_ID";
        kChartboostSig = "YOUR_CHARTBOOST_APP_SIGNATURE";
        // These reads have to come after the k-fields are set, since those fields supply the
        // fallback values.
        unityAdID = PlayerPrefs.GetString(SharedPreferences.UnityAds_ID,kUnityAdID);
        adMobId = PlayerPrefs.GetString(SharedPreferences.AdMobInterstitial_ID,kAdMobID);
        applovinSDKKey = PlayerPrefs.GetString(SharedPreferences.AppLovin_ID,kAppLovinID);
        chartboostAppId = PlayerPrefs.GetString(SharedPreferences.Chartboost_ID,kChartboostID);
        chartboostAppSignature = PlayerPrefs.GetString(SharedPreferences.Chartboost_SIG,kChartboostSig);
        // Chartboost receives the already resolved values, so a saved override takes effect during
        // this same Awake.
        ChartboostSDK.CBSettings.Instance.SetAndroidAppId(chartboostAppId);
        ChartboostSDK.CBSettings.Instance.SetAndroidAppSecret(chartboostAppSignature);
        SBR = "133";
        leaderBoardID = "YOUR_LEADERBOARD_ID";
        packageURL = "https://play.google.com/store/apps/details?id=com.example.sharkgame";
    }
    [HideInInspector]
    public string appleGameID;
    [HideInInspector]
    public string leaderBoardID;
    [HideInInspector]
    public string packageURL;

}
