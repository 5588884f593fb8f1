// Stand-in for the Unity engine, the host that runs the scripts: only the members that the
// scripts and the example call. No rendering, no scene files, no transform hierarchy: a scene is
// a flat list of GameObjects that the host builds in code, and PlayerLoop.Run steps its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) { PlayerLoop.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Messages are found by name, private ones too, as Unity does.
		internal bool Message(string name, params object[] args)
		{
			var key = (GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out var method))
			{
				for (var type = GetType(); type != null && method == null; type = type.BaseType)
					foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == args.Length) method = m;
				methods[key] = method;
			}
			if (method == null) return false;
			var parameters = method.GetParameters();
			for (int i = 0; i < args.Length; i++)
				args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType);
			try { method.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
			return true;
		}
	}

	public class GameObject
	{
		// The objects of the loaded scene.
		public static readonly List<GameObject> all = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; all.Add(this); }

		public bool activeSelf { get { return active; } }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (active) Enable(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
				if (component is T found) return found;
			return default;
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			if (value == active) return;
			active = value;
			if (value)
				foreach (var component in components.ToArray()) Enable(component);
			else
				PlayerLoop.StopCoroutines(this);
		}

		static void Enable(Component component)
		{
			if (!(component is MonoBehaviour behaviour)) return;
			if (!behaviour.awake)
			{
				behaviour.awake = true;
				behaviour.Message("Awake");
			}
			if (behaviour.gameObject.active) behaviour.Message("OnEnable");
		}

		// Unity's SendMessage reaches active objects only.
		public void SendMessage(string methodName, params object[] args)
		{
			bool received = false;
			if (active)
				foreach (var component in components.ToArray())
					if (component is MonoBehaviour behaviour && behaviour.Message(methodName, args)) received = true;
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>
		/// Any tag string is accepted here, unlike Unity, which throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (var gameObject in all)
				if (gameObject.active && gameObject.tag == tag) return gameObject;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal static void DestroyAll()
		{
			// No OnDisable or OnDestroy is sent to the dropped objects, unlike a scene change in
			// Unity.
			foreach (var gameObject in all) gameObject.active = false;
			all.Clear();
		}

		internal IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour behaviour) yield return behaviour;
		}
	}

	// The engine's frame loop: Start before a behaviour's first Update, Update each frame, then
	// the coroutines whose wait is over.
	public static class PlayerLoop
	{
		const double FrameTime = 0.02;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		static readonly List<Routine> routines = new List<Routine>();

		public static void Run(float seconds)
		{
			double end = Time.now + seconds;
			do
			{
				Time.now = Math.Min(Time.now + FrameTime, end);
				frame++;
				var objects = GameObject.all.ToArray();
				foreach (var gameObject in objects)
					foreach (var behaviour in gameObject.Behaviours())
						if (gameObject.activeSelf && !behaviour.started)
						{
							behaviour.started = true;
							behaviour.Message("Start");
						}
				foreach (var gameObject in objects)
					foreach (var behaviour in gameObject.Behaviours())
						if (gameObject.activeSelf) behaviour.Message("Update");
				foreach (var routine in routines.ToArray())
					if (routines.Contains(routine) && routine.frame < frame && routine.until <= Time.now) Step(routine);
			} while (Time.now < end);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			bool more = false;
			try { more = routine.body.MoveNext(); }
			catch (Exception e) { Debug.Log(e); }
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = frame;
			routine.until = routine.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		internal static void StopCoroutines(GameObject gameObject) { routines.RemoveAll(r => r.owner.gameObject == gameObject); }

		internal static void Clear() { routines.Clear(); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		internal static double now;

		public static float time { get { return (float)now; } }
	}

	public static class Application
	{
		public static event Action quitting;
		// Set by the host: the scenes of the build by index, and what builds a scene by name.
		public static string[] levels;
		public static Action<string> onLoadLevel;

		public static int loadedLevel { get; private set; }

		public static void Quit() { quitting?.Invoke(); }

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void LoadLevel(string name)
		{
			loadedLevel = Array.IndexOf(levels, name);
			GameObject.DestroyAll();
			PlayerLoop.Clear();
			onLoadLevel(name);
		}
	}

	// Saved in memory only.
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return saved.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return saved.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// A plain writable field here; in Unity isPlaying is read-only and follows actual
		/// playback.
		/// </summary>
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				// Any name yields a state, made on first use; Unity returns null for a clip the
				// Animation lacks.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// The clip never ends here: IsPlaying stays true until another Play, while in Unity it
		/// turns false when the clip finishes.
		/// </summary>
		public void Play(string name) { playing = name; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Texture2D { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
