/*
 * Runs a timed tutorial in Update by comparing Time.time against fixed windows measured from
 * TutorialStartTime, which StartTutorial sets. It first freezes the enemies, then prompts the
 * joystick, aim and fire buttons in turn. It then shows the enemy, releases the enemies and shows
 * the ready prompt. The sequence runs only while NextMissionNum is 0 or 1 or thisLevel is 1. Hits
 * and misses show brief messages through showMessage.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {

	[HideInInspector]
	public bool isTutorialActive;
	[HideInInspector]
	public bool canTouch;
	[HideInInspector]
	public bool gameStart;
	
	private float TutorialStartTime;
	public GameObject temporaryEnemy;
	public GameObject MissionObjectivesUI;
	
	private GameObject[]  objs;
	public GameObject myPlayer;
	
	private bool lookAtDone;
	public GameObject JStickBtn;
	public GameObject AimBtn;
	public GameObject FireBtn;
	public GameObject enemy;
	public GameObject ready;
	
	public GameObject enemyHit;
	public GameObject shotMissed;
	public Camera FPSCamera;
	
	// Use this for initialization
	void Start () {
		
		temporaryEnemy = GameObject.Find("Enemy_Shark");
		
		isTutorialActive = false;
		canTouch = false;
		gameStart = false;
		lookAtDone = false;
		
		// stopEnemies activates the shark again if the tutorial windows run.
		if (PlayerPrefs.GetInt("thisLevel") > 2) {
			temporaryEnemy.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// level 1 tutorial message is shown only when a player starts its ...
		// ... journey and when a player reaches level 2 after 1st mission...
		if (PlayerPrefs.GetInt("NextMissionNum") == 0 || PlayerPrefs.GetInt("NextMissionNum") == 1 || PlayerPrefs.GetInt("thisLevel") == 1) {
			
			// Tagged enemies are collected again every frame, so the freeze and release loops act
			// on whichever are present now.
			objs = GameObject.FindGameObjectsWithTag("Enemy");
			
			// With a start time of 10, enemies are frozen on every frame from 11 to 11.5. The
			// joystick shows from 11 to 14.5, aim from 14.5 to 18, and fire from 18 to 21.5.
			// Buttons hide at 21.5, the enemy shows from 21.6, and ready ends at 28.5.
			if (Time.time >= TutorialStartTime+1 && Time.time < TutorialStartTime+1.5f) {
				stopEnemies ();
			}
		
			if (Time.time >= TutorialStartTime+1 && Time.time < TutorialStartTime+4.5f) {
				JStickBtn.SetActive (true);
				// PunchPosition is called on every frame inside the window, not only once.
				iTween.PunchPosition (JStickBtn, new Vector3(0,6,0), 3.0f);
			}
			
			if (Time.time >= TutorialStartTime+4.5f && Time.time < TutorialStartTime+8f) {
				JStickBtn.SetActive(false);
				AimBtn.SetActive(true);
				iTween.PunchPosition (AimBtn, new Vector3(0,6,0), 3.0f);
			}
			
			if (Time.time >= TutorialStartTime+8f && Time.time < TutorialStartTime+11.5f) {
				JStickBtn.SetActive(false);
				AimBtn.SetActive(false);
				FireBtn.SetActive(true);
				iTween.PunchPosition (FireBtn, new Vector3(0,6,0), 3.0f);
			}
			
			// The window lasts only 0.1 s, so a frame longer than that skips it.
			if (Time.time >= TutorialStartTime+11.5f && Time.time < TutorialStartTime+11.6f) {
				JStickBtn.SetActive(false);
				AimBtn.SetActive(false);
				FireBtn.SetActive(false);
			}
			
			if (Time.time >= TutorialStartTime+11.6f && Time.time < TutorialStartTime+14.5f) {
				enemy.SetActive(true);
				LookAtEnemy();
				iTween.PunchPosition (enemy, new Vector3(0,6,0), 3.0f);
			}
			
			// This overlaps the last 0.25 s of the enemy window. Because it runs later in the same
			// frame, the enemy ends those frames hidden.
			if (Time.time >= TutorialStartTime+14.25f && Time.time < TutorialStartTime+14.5f) {
				enemy.SetActive(false);
				// Restores the speed that stopEnemies set to zero.
				temporaryEnemy.GetComponent<NavMeshAgent>().speed = 3.5f;
				foreach (GameObject obj in objs) {
		    		obj.transform.GetChild(0).GetComponent<Animator>().enabled = true; 
				}
			}
			
			if (Time.time >= TutorialStartTime+14.5f && Time.time < TutorialStartTime+18.5f) {
				ready.SetActive(true);
				canTouch = true;
				// Both flags stay true, since nothing here clears them.
				gameStart = true;
				iTween.PunchPosition (ready, new Vector3(0,6,0), 3.0f);
			}
			
			if (Time.time >= TutorialStartTime+18.5f && Time.time < TutorialStartTime+20.75f) {
				ready.SetActive (false);
			}
			
		}
	}
	
	public void StartTutorial() {
		isTutorialActive = true;
		TutorialStartTime = Time.time;
	}
	
	private void stopEnemies() {
		
		temporaryEnemy.SetActive(true);
		// A zero speed holds the agent in place until the release window.
		temporaryEnemy.GetComponent<NavMeshAgent>().speed = 0f;
		
		foreach (GameObject obj in objs) {
		    // Expects an Animator on the first child of each tagged object.
		    obj.transform.GetChild(0).GetComponent<Animator>().enabled = false; 
		}
	}
	
	private void LookAtEnemy() {
		myPlayer.transform.GetChild(0).LookAt(temporaryEnemy.transform);
		// Called every frame of the look step; the view zooms in by 5 once.
		if (!lookAtDone) {
			FPSCamera.fieldOfView -= 5;
			lookAtDone = true;
		}
	}
	
	public void EnemyGotShot() {
		StartCoroutine (showMessage (1));
		// The hit message stays up for 1.5 s.
		isTutorialActive = false;
	}
	
	public void ShotMissed() {
		// Misses count only after 20 s, once the ready prompt has gone.
		if (Time.time > TutorialStartTime + 20.0f) {
			StartCoroutine (showMessage (2));
		}
	}
	
	/// <summary>
	/// Ids 1 and 2 toggle the hit and miss messages. Any other id just waits.
	/// </summary>
	IEnumerator showMessage(int msgId) {
		
		if (msgId == 1) {
			enemyHit.SetActive(true);
		} else if (msgId == 2) {
			shotMissed.SetActive(true);
		}
		
		yield return new WaitForSeconds(1.5f);
		
		if (msgId == 1) {
			enemyHit.SetActive(false);
		} else if (msgId == 2) {
			shotMissed.SetActive(false);
		}
	}
}
