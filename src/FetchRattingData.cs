/*
 * Downloads a plist-style list from serverUrl1, or from serverUrl2 and then serverUrl3 after a
 * network error. It takes the entry keyed by SBR as a second URL, downloads that list, and stores
 * its popup flag and rate counters in PlayerPrefs. Both lists are parsed by manipulateXMLString,
 * which pairs keys with values in document order. The object survives scene loads, and the chain
 * runs once from Start and again on each GetRattingData call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class FetchRattingData : MonoBehaviour {

	/// <summary>
	/// The key looked up in the first list to pick the second URL.
	/// </summary>
	public static string SBR = "44";
	
	//************************************************ VARIABLES ***************************************************

	private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();
	private Dictionary<string, string> ratingDictionary2 = new Dictionary<string, string>();
	/// <summary>
	/// The 1-based index of the URL being tried.
	/// </summary>
	private int optionCounter;

	private WWW www;

	public string serverUrl1 = "https://ratings.example/s/first/1stSBR.plist";
	
	public string serverUrl2 = "https://ratings.example/s/second/2ndSBR.plist";
	
	public string serverUrl3 = "https://ratings.example/s/third/3rdSBR.plist";
	
	//************************************************ FUNCTIONS ***************************************************			
	
	// Use this for initialization.
	public void Awake() {
			
			DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {		
		GetRattingData();
	}

	public void GetRattingData() {

		// Resetting to 1 makes every call start again at serverUrl1.
		optionCounter = 1;
		StartCoroutine(startFetchingRattingData(serverUrl1));		
	}
	
	private IEnumerator startFetchingRattingData(string url) {
		
		www = new WWW(url); 
			
		yield return www;
			
		if (string.IsNullOrEmpty(www.error)) {
			
			StartCoroutine(startRattingToSelectedSBR(www));
			
			} else {
			
			Debug.Log(www.error);
				
			// Failure on URL 1 gives 2, so URL 2 is tried. Failure there gives 3, so URL 3 is
			// tried. Failure there gives 4, no branch matches, and the chain ends.
			optionCounter ++;
				
			if(optionCounter == 2){
				
				StartCoroutine(startFetchingRattingData(serverUrl2));
				
			} else if(optionCounter == 3) {
				
				StartCoroutine(startFetchingRattingData(serverUrl3));

			}
		}
	}
	
	IEnumerator startRattingToSelectedSBR(WWW www) {
		
		ratingDictionary = manipulateXMLString(www.text);

		// If the list has no SBR key, the indexer throws and the second download never starts.
		string url = ratingDictionary[SBR];
		
		Debug.Log(url);
			
		WWW wwwFinal = new WWW(url);
		
		yield return wwwFinal;
			
		if (string.IsNullOrEmpty(wwwFinal.error)) {

			ratingDictionary2 = manipulateXMLString(wwwFinal.text);
				
			Debug.Log(ratingDictionary2["rateCounterAtOpening"]);
			
			PlayerPrefs.SetString("CanshowCustomPopup", ratingDictionary2["CanshowCustomPopup"]);
			
			// Int32.Parse throws on non-numeric text, which skips the SetInt calls after it.
			// CanshowCustomPopup is already saved by then.
			PlayerPrefs.SetInt("rateCounterAtOpening", Int32.Parse(ratingDictionary2["rateCounterAtOpening"]));
			PlayerPrefs.SetInt("rateCounterAtNormal", Int32.Parse(ratingDictionary2["rateCounterAtNormal"]));
			// Each successful fetch resets rateCounter to the opening value.
			PlayerPrefs.SetInt("rateCounter",PlayerPrefs.GetInt("rateCounterAtOpening"));
			
		}
	}

	/// <summary>
	/// Splitting on opening tags leaves pieces like "name&lt;/key&gt;\n\t". Removing the closing
	/// tag and trimming gives "name". Integer and string values share one list, and the i-th key
	/// pairs with the i-th value. Other value elements add nothing, which shifts the pairing.
	/// </summary>
	Dictionary<string, string> manipulateXMLString(string xmlFile) {		
		
		List<string> keysList = new List<string>();
		
		List<string> valuesList = new List<string>();		
		
		Dictionary<string, string> strDictionary = new Dictionary<string, string>();
		
		string strkey = string.Empty;
		
		string strValue = string.Empty;
		
		string[] results = xmlFile.Split(new string[]{"<key>", "<string>", "<integer>" }, StringSplitOptions.None);

		foreach (string str in results) {

			if (str.Contains("</key>")) {
				
				strkey = str.Replace("</key>", string.Empty);
				
				strkey = strkey.Trim();
				
				keysList.Add(strkey);				
			}			

			if (str.Contains("</string>")) {
				
				strValue = str.Replace("</string>", string.Empty);
				
				strValue = strValue.Trim();
				
				valuesList.Add(strValue);				
			} else if (str.Contains("</integer>")) {
				
				strValue = str.Replace("</integer>", string.Empty);
				
				strValue = strValue.Trim();
				
				valuesList.Add(strValue);				
			}
		}

		for (int i = 0; i < keysList.Count; i++) {
			
			// Add throws on a duplicate key. The index throws if keys outnumber values.
			strDictionary.Add(keysList[i], valuesList[i]);
			
		}
        return strDictionary;
    }

}
