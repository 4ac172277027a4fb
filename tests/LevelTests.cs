/*
 * Tests the level scene's actors frame by frame. It covers the shark's speed by its distance to
 * the player and its drift along its facing, the attacking shark's stop on contact and a zombie's
 * walk. It also covers the tutorial's timed steps and shot messages, and the tutorial shark hidden
 * from level three.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>The level scene with its shark placed and facing as given, after the level's first frame.</summary>
	static Transform Shark(float distance, Vector3 facing)
	{
		Scenes.Level();
		var shark = GameObject.Find("Shark").transform;
		shark.position = new Vector3(0, 0, distance);
		shark.forward = facing;
		Scenes.FirstLevelFrame();
		return shark;
	}

	static float Distance(Transform shark) => Vector3.Distance(shark.position, GameObject.Find("Player").transform.position);

	[Fact]
	public void Shark_runs_from_afar_and_bites_within_ten_units()
	{
		var shark = Shark(300, new Vector3(0, 0, -1));
		var agent = shark.GetComponent<NavMeshAgent>();
		Assert.Equal(5, agent.speed);
		Run(2);
		// At speed 5 for 2 s the shark covers about 10 units, so 300 becomes about 290; the range
		// leaves room for the frame steps.
		Assert.InRange(Distance(shark), 289, 290.5f);
		Assert.False(Shown("Enemy_for_Attacking"));
		Run(35);
		// Within those 35 s the shark gets close enough to drop to speed 1 but stays beyond 15
		// units.
		Assert.InRange(Distance(shark), 15, 30);
		Assert.Equal(1, agent.speed);
		Run(22.5f);
		Assert.True(Distance(shark) <= 10);
		Assert.True(Shown("Enemy_for_Attacking"));
		Assert.Equal(1.5f, agent.speed);
	}

	[Fact]
	public void Shark_slows_near_the_player_and_outside_an_attack_pushes_along_its_facing()
	{
		Assert.Equal(1, Shark(20, new Vector3(0, 0, -1)).GetComponent<NavMeshAgent>().speed);
		EngineHost.Reset();
		var shark = Shark(50, new Vector3(1, 0, 0));
		// Facing along x at 50 units, in 0.9 s the shark moves about 2 units along x and about 2
		// toward the player along z.
		Run(0.9f);
		Assert.InRange(shark.position.x, 1.9f, 2);
		Assert.InRange(shark.position.z, 47.9f, 48.1f);
		// With the player moved behind it to z 100, the shark turns back and its z grows past 49.
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 100);
		Run(1);
		Assert.True(shark.position.z > 49);
	}

	[Fact]
	public void Attacking_shark_moves_until_a_contact_then_the_boat_hides_and_the_blood_shows()
	{
		foreach (var contact in new[] { "OnCollisionEnter", "OnTriggerEnter" }) {
			EngineHost.Reset();
			Scenes.Level();
			var attack = GameObject.Find("Enemy_for_Attacking");
			Scenes.FirstLevelFrame();
			attack.SetActive(true);
			Run(1);
			Assert.Equal(55, attack.transform.position.z, 3);
			Assert.Equal(3.3f, attack.transform.position.y, 3);
			Assert.True(Shown("Boat"));
			// The value reaches only a handler with one parameter, so OnCollisionEnter gets a
			// Collision and OnTriggerEnter gets null.
			attack.SendMessage(contact, contact == "OnCollisionEnter" ? new Collision() : null);
			Run(1);
			Assert.Equal(55, attack.transform.position.z, 3);
			Assert.False(Shown("Boat"));
			Assert.True(Shown("Blood_on_Screen"));
		}
	}

	[Fact]
	public void Zombie_walks_toward_the_player_at_its_speed_and_plays_its_walk_clip()
	{
		var player = new GameObject("Player");
		player.transform.position = new Vector3(0, 0, 10);
		var zombie = new GameObject("Zombie");
		zombie.AddComponent<NavMeshAgent>();
		var animation = zombie.AddComponent<Animation>();
		var ai = zombie.AddComponent<ZombieAI>();
		ai.player = player.transform;
		ai.walkSpeed = 1;
		ai.walkAnim = new AnimationClip { name = "walk" };
		Run(1);
		Assert.True(animation.IsPlaying("walk"));
		Assert.Equal(2, zombie.transform.position.z, 3);
		player.transform.position = new Vector3(10, 0, 2);
		Run(1);
		Assert.True(zombie.transform.position.x > 0.5f);
	}

	[Fact]
	public void Tutorial_steps_run_at_their_times_and_shots_show_their_messages()
	{
		Scenes.Level();
		Scenes.FirstLevelFrame();
		var tutorial = Find<TutorialController>("TutorialController");
		var enemy = GameObject.Find("Enemy_Shark").GetComponent<NavMeshAgent>();
		var animator = GameObject.Find("SharkModel").GetComponent<Animator>();
		var view = GameObject.Find("FPSCamera").GetComponent<Camera>();
		tutorial.StartTutorial();
		// The run times add up: the aim button is due by 4.8 s, fire by 9.9 s, the enemy hint by
		// 12.9 s, the zoomed view and moving shark by 14.4 s, Ready by 15.9 s and its end by 19.4
		// s.
		Run(1.2f);
		Assert.Equal(0, enemy.speed);
		Assert.False(animator.enabled);
		Assert.True(Shown("JStickBtn"));
		Run(3.6f);
		Assert.True(Shown("AimBtn"));
		Assert.False(Shown("JStickBtn"));
		Run(5.1f);
		Assert.True(Shown("FireBtn"));
		Assert.False(Shown("AimBtn"));
		Run(3);
		Assert.True(Shown("EnemyHint"));
		Assert.False(Shown("FireBtn"));
		Run(1.5f);
		Assert.Equal(55, view.fieldOfView);
		Assert.False(Shown("EnemyHint"));
		Assert.Equal(3.5f, enemy.speed);
		Assert.True(animator.enabled);
		Run(1.5f);
		Assert.True(Shown("Ready"));
		Assert.True(tutorial.canTouch);
		Run(3.5f);
		Assert.False(Shown("Ready"));
		// A shot right as Ready goes shows no message; one second later a miss and a hit both
		// show.
		tutorial.ShotMissed();
		Assert.False(Shown("ShotMissed"));
		Run(1);
		tutorial.ShotMissed();
		tutorial.EnemyGotShot();
		Assert.True(Shown("ShotMissed") && Shown("EnemyHit"));
		// Together with the next run, this bounds how long the messages stay to between 1.4 and
		// 1.6 s.
		Run(1.4f);
		Assert.True(Shown("ShotMissed") && Shown("EnemyHit"));
		Run(0.2f);
		Assert.False(Shown("ShotMissed") || Shown("EnemyHit"));
	}

	[Fact]
	public void From_level_three_on_the_tutorial_shark_is_hidden()
	{
		PlayerPrefs.SetInt("thisLevel", 3);
		PlayerPrefs.SetInt("NextMissionNum", 4);
		Scenes.Level();
		// For level 3 the tutorial shark is still shown as the scene is built and hides only in
		// the level's first frame.
		Assert.True(Shown("Enemy_Shark"));
		Scenes.FirstLevelFrame();
		Assert.False(Shown("Enemy_Shark"));
	}
}
