using UnityEngine;

public class CameraController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {


		// Fixed width in world units the screen must always show.
		float orthographicSize = 8.815789f;
		
		// Keeps width fixed and scales height by aspect; at 1920x1080 the size is 8.815789 / 1920
		// * 1080, about 4.96.
		Camera.main.orthographicSize = orthographicSize / Screen.width * Screen.height ;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	    
	
	}
}
