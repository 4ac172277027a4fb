using UnityEngine;

public class SoundOFf : MonoBehaviour {
	
	public AudioSource Clip;
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetString("MusicOff") == "true")
		{
			Clip.mute = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so a change to MusicOff takes effect without a scene reload.
		if (PlayerPrefs.GetString("MusicOff") == "true")
		{
			Clip.mute = true;
		}
		else
		{
			Clip.mute = false;
		}
	}
}
