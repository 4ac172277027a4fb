/*
 * Steers a shark toward the object named Player with a NavMeshAgent and chooses speed and
 * animation by distance. Each frame refreshes the destination and then, unless getHit is set,
 * tests the distance bands in order. attackPlayer works as a lock, and PlayAttackAnimation
 * releases it after the clip chosen by the run and bite flags. Within 10 units during an attack,
 * the shark enables the Enemy_for_Attacking object.
 */
using UnityEngine;
using System.Collections;

public class Shark_AI : MonoBehaviour

{
	public Transform destination;
    /// <summary>
    /// PlayAttackAnimation uses indexes 0 to 3 for run, run-bite, big bite and small bite.
    /// </summary>
    public AnimationClip[] attackAnims;
    public AnimationClip[] getHitAnims;
	public AnimationClip walkAnim;
	public NavMeshAgent agent;
	public bool attackPlayer;
	public bool getHit;
	public float walkSpeed;
	public GameObject Attack_on_player_obj;
	bool run_anim;
	bool runbite_anim;
	bool bigbite;
	bool smallbite_anim;

    // Use this for initialization
    void Start()
    {
        
		destination =  GameObject.Find("Player").transform;
		Attack_on_player_obj =  GameObject.Find("Enemy_for_Attacking");

        agent = gameObject.GetComponent<NavMeshAgent>();
		// Uses the Inspector walkSpeed until a band overwrites it. The bands also write walkSpeed
		// so that the manual Move below matches.
		agent.speed = walkSpeed;
        agent.destination = destination.position;
		attackPlayer = false;
		getHit = false;
    }
    void Update()
    {
		
		// The player may move, so the shark heads for where it is now.
		agent.SetDestination(destination.position);
        if (!getHit)
        {
			// At 250 units or more the speed is 5; between 15 and 30 units it is 1. Each band
			// first sets attackPlayer, which blocks the other bands. A run band clears it again once
			// its clip has played; the 15-30 attack lasts until the bite.
			if (Vector3.Distance (transform.position, destination.position) >= 250f && !attackPlayer) {
				attackPlayer = true;
				run_anim = true;
				agent.speed = walkSpeed = 5f;
				StartCoroutine (PlayAttackAnimation ());
			}
			if (Vector3.Distance (transform.position, destination.position) == 100f && !attackPlayer) {
				attackPlayer = true;
				run_anim = true;	
				agent.speed = walkSpeed = 1.5f;
				StartCoroutine (PlayAttackAnimation ());
			}
			if (Vector3.Distance (transform.position, destination.position) <= 30f && Vector3.Distance (transform.position, destination.position) >=15f && !attackPlayer) {
				attackPlayer = true;
				runbite_anim = true;
				agent.speed = walkSpeed = 1f;
			}
			// This needs attackPlayer, so it fires only while a band holds the lock, for example
			// after the 15 to 30 band. It sets bigbite but does not start PlayAttackAnimation.
			if (Vector3.Distance (transform.position, destination.position) <=10f && attackPlayer) {
				attackPlayer = true;
				bigbite = true;
				agent.speed = walkSpeed = 1.5f;
				Attack_on_player_obj.SetActive(true);
			}
			else
            if (!attackPlayer)
            {
                // Move adds a push on top of the agent's path. At walkSpeed 5 and 60 frames per
                // second, that is about 0.08 units per frame.
                agent.Move(transform.forward * Time.deltaTime * walkSpeed);
                Debug.Log("Moving with speed: " + walkSpeed);
            }
        }
    }
    IEnumerator PlayAttackAnimation()
    {
		
		if (run_anim) {
			AnimationClip mycliptoplay = attackAnims [0];
			gameObject.GetComponent<Animation> ().CrossFade (mycliptoplay.name);
			// Waiting 0.15 s past the clip's length keeps the lock held until the crossfaded clip
			// has finished.
			yield return new WaitForSeconds (mycliptoplay.length + .15f);
			attackPlayer = false;
			run_anim = false;
		}
		if (runbite_anim) {
			AnimationClip mycliptoplay = attackAnims [1];
			gameObject.GetComponent<Animation> ().CrossFade (mycliptoplay.name);
			yield return new WaitForSeconds (mycliptoplay.length + .15f);
			attackPlayer = false;		
			runbite_anim = false;
		}
		if (bigbite) {
			AnimationClip mycliptoplay = attackAnims [2];
			gameObject.GetComponent<Animation> ().CrossFade (mycliptoplay.name);
			yield return new WaitForSeconds (mycliptoplay.length + .15f);
			attackPlayer = false;
			bigbite = false;
		}
		if (smallbite_anim) {
			AnimationClip mycliptoplay = attackAnims [3];
			gameObject.GetComponent<Animation> ().CrossFade (mycliptoplay.name);
			yield return new WaitForSeconds (mycliptoplay.length + .15f);
			attackPlayer = false;
			smallbite_anim = false;
		}
    }

}
