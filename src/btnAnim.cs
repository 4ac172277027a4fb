using UnityEngine;
using System.Collections;
public class btnAnim : MonoBehaviour {

	Vector3 orgSize;
	
	public bool isNoAds;
	public bool isRateUs;
	public bool isGameOverRateUs;
	// Use this for initialization
	 void OnEnable () {
		// The scale is captured on every enable, so the pulse always returns to the size the
		// button had when it appeared.
		orgSize = transform.localScale;
		StartCoroutine (startAnim ());
	}
	// Deactivation can stop the pulse while the button is shrunk, so its size is restored here.
	void OnDisable () {
		transform.localScale = orgSize;
	}
	/// <summary>
	/// Waits 0.5 s, shrinks the button to 1/1.3 (about 77 %), waits 0.5 s, restores it, then starts
	/// a new copy. That gives one pulse per second. Deactivation stops the chain and OnEnable
	/// starts it again.
	/// </summary>
	IEnumerator startAnim(){
		yield return new WaitForSeconds (0.5f);
		gameObject.transform.localScale = gameObject.transform.localScale/1.3f;
		yield return new WaitForSeconds (0.5f);
		gameObject.transform.localScale = orgSize;
		StopCoroutine (startAnim());
		StartCoroutine (startAnim ());
	}
	
	// Update is called once per frame
	void Update () {
		if (isNoAds) {
			if (PlayerPrefs.GetString (SharedPreferences.RemoveAds,"false") == "true" || GameData.Instance.isProVersion) {
				gameObject.SetActive (false);
			} else {
				gameObject.SetActive (true);
			}
		}
		if (isRateUs && PlayerPrefs.GetString ("RateUs","false") == "true") {
			gameObject.SetActive (false);
		}
		if (isGameOverRateUs) {
			gameObject.SetActive (true);
		}
	
	}
}
