using UnityEngine;
using Soomla;
using UnityEngine.UI;
public class GemsCounterScript : MonoBehaviour {
    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Rereads the gem count every frame, so the label follows any change without notification.
        // Needs a Text component on this object.
        this.GetComponent<Text>().text = PlayerPrefs.GetInt(SharedPreferences.Gems, 0).ToString();
    }
}
