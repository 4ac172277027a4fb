using UnityEngine;
using UnityEngine.UI;

public class gemImgScript : MonoBehaviour {

	public Sprite bought;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The comparison is exact against "YES". The default "NO" keeps the original sprite.
		if (PlayerPrefs.GetString ("100gemsBought", "NO") == "YES") {
			GetComponent<Image>().sprite = bought;
		}
	}
}
