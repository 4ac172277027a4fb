// Stand-in for Unity's built-in components and assets (namespace UnityEngine): nothing is drawn, played
// or simulated; each keeps what it was last told, so that a result can be read. NavMeshAgent moves its
// object straight toward its destination, as there is no navmesh here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Renderer : Component
	{
		Material shared;

		public Material material => shared ?? (shared = new Material());
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var value) ? value : new Vector2(0, 0);
		public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
		public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var value) ? value : new Vector2(1, 1);
	}

	public class Animator : Behaviour
	{
		string state;

		public void Play(string stateName) => state = stateName;
		public bool IsPlaying(string stateName) => state == stateName;
	}

	public class Animation : Behaviour
	{
		string clip;

		public void Play(string animation) => clip = animation;
		public void CrossFade(string animation) => clip = animation;
		public bool IsPlaying(string animation) => clip == animation;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		/// <summary>There is no sound here: nothing is played.</summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Collider : Component { }

	/// <summary>A contact, as Unity's physics would send it with OnCollisionEnter.</summary>
	public class Collision { }

	public class NavMeshAgent : Behaviour
	{
		Vector3? target;

		public float speed = 3.5f;

		public Vector3 destination {
			get { return target ?? transform.position; }
			set { target = value; }
		}

		public bool SetDestination(Vector3 value)
		{
			target = value;
			return true;
		}

		public void Move(Vector3 offset)
		{
			transform.position = transform.position + offset;
		}

		void Update()
		{
			if (target != null) {
				var way = target.Value - transform.position;
				float step = speed * Time.deltaTime;
				transform.position = way.magnitude <= step ? target.Value : transform.position + way.normalized * step;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
