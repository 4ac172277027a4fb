/*
 * Each frame, switches the display for guns 2 to 5 from their Lock and Recom objects to their
 * Owned object once that gun's saved PlayerPrefs string reads exactly "true". Each gun is checked
 * on its own.
 */
using UnityEngine;

public class GunLockUnLockDisplay : MonoBehaviour {
	
	public GameObject Gun2Lock;
	public GameObject Gun2Owned;
	public GameObject Gun2Recom;

	public GameObject Gun3Lock;
	public GameObject Gun3Owned;
	public GameObject Gun3Recom;
	
	public GameObject Gun4Lock;
	public GameObject Gun4Owned;
	public GameObject Gun4Recom;
	
	public GameObject Gun5Lock;
	public GameObject Gun5Owned;
	public GameObject Gun5Recom;
	
	void Start () {
		
	}
	
	void Update () {
		// The swap runs only while both Lock and Recom are active, so it happens once, and
		// PlayerPrefs is not read after it. Any value other than "true" leaves the gun shown as
		// locked.
		if (Gun2Lock.active == true && Gun2Recom.active == true && PlayerPrefs.GetString("canUseGun2") == "true") {
			Gun2Lock.SetActive(false);
			Gun2Recom.SetActive(false);
			Gun2Owned.SetActive(true);
		}
		
		if (Gun3Lock.active == true && Gun3Recom.active == true && PlayerPrefs.GetString("canUseGun3") == "true") {
			Gun3Lock.SetActive(false);
			Gun3Recom.SetActive(false);
			Gun3Owned.SetActive(true);
		}
		
		if (Gun4Lock.active == true && Gun4Recom.active == true && PlayerPrefs.GetString("canUseGun4") == "true") {
			Gun4Lock.SetActive(false);
			Gun4Recom.SetActive(false);
			Gun4Owned.SetActive(true);
		}
		
		// Gun 5 is the last one checked.
		if (Gun5Lock.active == true && Gun5Recom.active == true && PlayerPrefs.GetString("canUseGun5") == "true") {
			Gun5Lock.SetActive(false);
			Gun5Recom.SetActive(false);
			Gun5Owned.SetActive(true);
		}
	}
}
