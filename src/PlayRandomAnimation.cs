using UnityEngine;

public class PlayRandomAnimation : MonoBehaviour {

	private Animator animator;
	
    void Awake() {
        animator = gameObject.GetComponent<Animator>();
    }
		
	void OnEnable ()  {
	
	     // Integer Random.Range excludes its upper bound, so only Anim0 or Anim1 is chosen. A new
	     // choice is made each time the object is enabled.
	     if(animator) {
	
		 // choose which animation to play
	     string anim = string.Format("Anim{0}",Random.Range(0,2));
	
		 // play it on the animator
	     gameObject.GetComponent<Animator>().Play(anim);
		    Debug.Log("Animation State: " + anim);
	     }
	}
}
