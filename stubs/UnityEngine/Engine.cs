// Stands in for the Unity engine: its static services (input, time, screen, application,
// saved preferences, random numbers) and the host surface that the example drives: it builds
// scenes through Engine.scenes, runs frames and reads the objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		/// <summary>Set by the host for the current frame.</summary>
		public static Touch[] touches = new Touch[0];
		public static KeyCode[] keys = new KeyCode[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>One frame is 0.02 s, scaled.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>The host may set a wider device; Engine.Reset goes back to 1280.</summary>
		public static int width = 1280;
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static bool quitCalled;
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.nextScene = name; }
		public static void Quit() { quitCalled = true; Console.WriteLine("Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// <summary>A key-value store in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		/// <summary>The top is left out.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	/// <summary>The host's surface: scene loading and the frame loop, as the engine runs them.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static string nextScene;
		static bool running;
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>Starts over with no objects, empty PlayerPrefs, time at normal speed and a 1280 x 720 screen, then builds the scene.</summary>
		public static void Reset(string scene)
		{
			foreach (var o in objects) o.kept = false;
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			Screen.width = 1280;
			Application.quitCalled = false;
			Input.touches = new Touch[0];
			Input.keys = new KeyCode[0];
			Load(scene);
		}

		/// <summary>Every object not kept by DontDestroyOnLoad goes, the scene is built, and its active scripts wake.</summary>
		public static void Load(string name)
		{
			nextScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("Scene '" + name + "' is not built");
				return;
			}
			foreach (var o in objects.Where(o => !Root(o).kept).ToList()) Remove(o);
			touching.Clear();
			running = false;
			build();
			running = true;
			foreach (var o in objects.ToList()) Wake(o);
			Application.loadedLevelName = name;
			Console.WriteLine("Loaded scene " + name);
		}

		static GameObject Root(GameObject o) { return o.transform.parent == null ? o : Root(o.transform.parent.gameObject); }

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			foreach (var c in o.components) c.destroyed = true;
			objects.Remove(o);
		}

		static IEnumerable<MonoBehaviour> Scripts(Func<GameObject, bool> which)
		{
			return objects.Where(o => o.activeInHierarchy && which(o)).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Awake on each script of the object and its children that is active and not yet awake.</summary>
		internal static void Wake(GameObject target)
		{
			if (!running) return;
			foreach (var script in Scripts(o => o == target || IsUnder(o, target)).Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
		}

		static bool IsUnder(GameObject o, GameObject ancestor)
		{
			for (var t = o.transform.parent; t != null; t = t.parent) if (t.gameObject == ancestor) return true;
			return false;
		}

		/// <summary>One frame: Start for scripts not yet started, motion and contacts, Update, then
		/// destruction and a scene load at the end of the frame.</summary>
		public static void Frame()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts(o => true).Where(s => !s.started).ToList()).Count > 0)
				foreach (var script in fresh)
				{
					script.started = true;
					script.Call("Start");
				}
			Move();
			Contacts();
			foreach (var script in Scripts(o => true))
				if (script.started && script.gameObject.activeInHierarchy && !script.destroyed) script.Call("Update");
			foreach (var animation in Object.FindObjectsOfType(typeof(Animation)).Cast<Animation>()) animation.time += Time.deltaTime;
			foreach (var o in doomed.OfType<GameObject>().ToList())
				foreach (var gone in objects.Where(x => x == o || IsUnder(x, o)).ToList()) Remove(gone);
			doomed.Clear();
			if (nextScene != null) Load(nextScene);
		}

		static void Move()
		{
			foreach (var joint in Object.FindObjectsOfType(typeof(WheelJoint2D)).Cast<WheelJoint2D>()) joint.Drive();
			foreach (var body in Object.FindObjectsOfType(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Where(b => !b.isKinematic))
				body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime);
		}

		/// <summary>Each side of a pair that begins to overlap gets OnCollisionEnter2D, or OnTriggerEnter2D
		/// if either is a trigger; a trigger pair that parts gets OnTriggerExit2D. One side needs a Rigidbody2D.</summary>
		static void Contacts()
		{
			var all = Physics2D.Colliders();
			touching.RemoveWhere(p => !p.Item1 || !p.Item2);
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					bool trigger = a.isTrigger || b.isTrigger, meet = a.Meets(b);
					if (meet && touching.Add((a, b)))
					{
						if (trigger)
						{
							a.SendMessage("OnTriggerEnter2D", b);
							b.SendMessage("OnTriggerEnter2D", a);
						}
						else
						{
							a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
							b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
						}
					}
					else if (!meet && touching.Remove((a, b)) && trigger)
					{
						a.SendMessage("OnTriggerExit2D", b);
						b.SendMessage("OnTriggerExit2D", a);
					}
				}
		}
	}
}
