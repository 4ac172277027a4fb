/*
 * Loads the scene with the given name through Application.LoadLevel.
 */
using UnityEngine;

public class ScreenChanger : MonoBehaviour {

	public void LoadScene (string name) {
		Application.LoadLevel(name);
	}
}
