// Stand-in for the Unity engine (namespace UnityEngine): not Unity, only the types and members that the
// game's scripts call. EngineHost runs the scripts as Unity would: life cycle, frames, coroutines and
// scene loads; what would be drawn or played is only kept, so that a result can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: the build's scenes, the frame driver and a clean start.</summary>
	public static class EngineHost
	{
		/// <summary>The build's scene names by index, as Application.LoadLevel reads them.</summary>
		public static string[] SceneNames = new string[0];
		/// <summary>Called with a scene's name when Application.LoadLevel has ended the old one.</summary>
		public static Action<string> BuildScene;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		internal static int? pendingLevel;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public float since;
			public int frame;
		}

		/// <summary>A fresh start: no objects, prefs or coroutines, time 0, store and ad services as new.</summary>
		public static void Reset()
		{
			foreach (var gameObject in objects.ToList()) {
				gameObject.Destroy();
			}
			routines.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			frame = 0;
			pendingLevel = null;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			SceneNames = new string[0];
			BuildScene = null;
			Soomla.Store.SoomlaStore.Reset();
			ChartboostSDK.CBExternal.Reset();
			AppLovin.Reset();
		}

		/// <summary>Runs frames of the given length until that much game time has gone by.</summary>
		public static void Run(float seconds, float frameLength = 0.1f)
		{
			for (float done = 0; done < seconds - 1e-4f; done += frameLength) {
				Frame(frameLength);
			}
		}

		/// <summary>One frame: a pending scene load, then Awake and OnEnable, Start, Update and FixedUpdate, then coroutines.</summary>
		public static void Frame(float seconds)
		{
			if (pendingLevel != null) {
				LoadLevel(pendingLevel.Value);
			}
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake waits for the next frame and only reaches an enabled script, unlike Unity,
			// which calls it as soon as an active object gets the script, even a disabled one.
			foreach (var behaviour in Behaviours().Where(b => !b.awakened)) {
				if (Running(behaviour)) {
					behaviour.awakened = true;
					Call(behaviour, "Awake");
					if (Running(behaviour)) {
						Call(behaviour, "OnEnable");
					}
				}
			}
			foreach (var behaviour in Behaviours().Where(b => b.awakened && !b.started)) {
				if (Running(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			// FixedUpdate runs once a frame after Update, over the frame's own length, unlike
			// Unity, which calls it on a fixed time step before Update, as many times as that step
			// fits.
			foreach (var name in new[] { "Update", "FixedUpdate" }) {
				foreach (var behaviour in Behaviours().Where(b => b.started)) {
					if (Running(behaviour)) {
						Call(behaviour, name);
					}
				}
			}
			foreach (var routine in routines.ToList()) {
				if (!routines.Contains(routine)) {
					continue;
				}
				// A script with enabled set to false loses its coroutines here, unlike Unity,
				// where disabling a script leaves its coroutines running and only deactivating or
				// destroying its object stops them.
				if (!Running(routine.owner)) {
					routines.Remove(routine);
				} else if (Ready(routine)) {
					Advance(routine);
				}
			}
		}

		static List<Behaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		}

		static bool Running(Behaviour behaviour)
		{
			return behaviour.gameObject == null ? !behaviour.destroyed
				: behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Calls a script's message method, public or not; an exception is written to the console as Unity does.</summary>
		internal static bool Call(Component target, string name, object value = null)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method)) {
				method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator body = null)
		{
			routines.RemoveAll(r => ReferenceEquals(r.owner, owner) && (body == null || r.body == body));
		}

		static bool Ready(Routine routine)
		{
			if (routine.wait is WaitForSeconds wait) {
				return Time.time >= routine.since + wait.seconds - 1e-4f;
			}
			if (routine.wait is WWW www) {
				return www.isDone;
			}
			return frame > routine.frame;
		}

		static void Advance(Routine routine)
		{
			try {
				if (routine.body.MoveNext()) {
					routine.wait = routine.body.Current;
					routine.since = Time.time;
					routine.frame = frame;
					return;
				}
			} catch (Exception e) {
				Debug.LogError(e);
			}
			routines.Remove(routine);
		}

		static void LoadLevel(int index)
		{
			pendingLevel = null;
			foreach (var gameObject in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) {
				gameObject.Destroy();
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = index < SceneNames.Length ? SceneNames[index] : index.ToString();
			BuildScene?.Invoke(Application.loadedLevelName);
		}
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>As in Unity, a destroyed object compares equal to null and tests false.</summary>
		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object FindObjectOfType(Type type)
		{
			return EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var gameObject = target as GameObject ?? (target as Component)?.gameObject;
			if (gameObject != null) {
				gameObject.kept = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool activeSelf = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed
			&& (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active {
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		/// <summary>Activating calls OnEnable on the scripts that have had Awake; deactivating stops their coroutines and calls OnDisable.</summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) {
				Changed(value);
			}
		}

		void Changed(bool value)
		{
			foreach (var behaviour in components.OfType<Behaviour>().ToList()) {
				if (!value) {
					EngineHost.StopCoroutines(behaviour as MonoBehaviour);
				}
				if (behaviour.awakened && behaviour.enabled) {
					EngineHost.Call(behaviour, value ? "OnEnable" : "OnDisable");
				}
			}
			foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList()) {
				child.gameObject.Changed(value);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal void RemoveComponent(Component component)
		{
			component.destroyed = true;
			components.Remove(component);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method, public or private, on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var component in components.ToList()) {
				received |= EngineHost.Call(component, methodName, value);
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Ends the object and its children at once and calls no OnDisable or OnDestroy, unlike
		/// Unity, whose Destroy waits until the current update is over and calls both.
		/// </summary>
		internal void Destroy()
		{
			foreach (var child in transform.children.ToList()) {
				child.gameObject.Destroy();
			}
			foreach (var component in components) {
				component.destroyed = true;
			}
			destroyed = true;
			EngineHost.objects.Remove(this);
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined gives an empty array here, unlike Unity, which throws.
			return EngineHost.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject?.transform;

		public override string name {
			get { return gameObject?.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
		internal bool awakened;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			EngineHost.StartCoroutine(this, routine);
			return new Coroutine();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			EngineHost.StopCoroutines(this, routine);
		}
	}

	public class Coroutine { }

	public class AsyncOperation { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 forward = Vector3.forward;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>Moves along the object's own axes: x to its right, y up, z along its facing.</summary>
		public void Translate(Vector3 translation)
		{
			var right = Vector3.Cross(Vector3.up, forward).normalized;
			var up = Vector3.Cross(forward, right);
			position = position + right * translation.x + up * translation.y + forward * translation.z;
		}

		public void LookAt(Transform target)
		{
			forward = (target.position - position).normalized;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Whole numbers from min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Screen
	{
		/// <summary>Set by the host: the size of the screen the game shows on.</summary>
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory, unlike Unity, which saves the values to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Ends the scene's objects but those kept by DontDestroyOnLoad at the next frame, then builds the scene.</summary>
		public static void LoadLevel(int index)
		{
			EngineHost.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(EngineHost.SceneNames, name);
			if (index < 0) {
				Debug.LogError("Scene '" + name + "' is not in the build");
			} else {
				LoadLevel(index);
			}
		}

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	/// <summary>A download: http(s) through the framework's HTTP client, file:// from disk (a relative path from the working folder).</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string[]> download;

		public WWW(string url)
		{
			download = Download(url);
		}

		static async Task<string[]> Download(string url)
		{
			try {
				if (url.StartsWith("file://")) {
					return new[] { File.ReadAllText(url.Substring("file://".Length)), null };
				}
				using (var response = await client.GetAsync(url)) {
					if (!response.IsSuccessStatusCode) {
						return new[] { "", (int)response.StatusCode + " " + response.ReasonPhrase };
					}
					return new[] { await response.Content.ReadAsStringAsync(), null };
				}
			} catch (Exception e) {
				return new[] { "", e.Message };
			}
		}

		public bool isDone => download.IsCompleted;
		public string text => isDone ? download.Result[0] : "";
		public string error => isDone ? download.Result[1] : null;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
