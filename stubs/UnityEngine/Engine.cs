// Stand-in for the Unity engine (UnityEngine): the static services that the scripts call, and Engine,
// the small loop that loads the scenes a host registers and sends the scripts their messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }
	public enum ScreenOrientation { LandscapeLeft }
	public enum KeyCode { Escape }

	public static class Application
	{
		/// <summary>The game is built for Android.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Count) Engine.pending = index;
			else Debug.Log("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index >= 0) LoadLevel(index);
			else Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit() { Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	/// <summary>The host sets the pointer, the held button and the one-frame presses.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonHeld, buttonDown;
		public static KeyCode? keyDown;
		public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float time; }

		/// <summary>The frame's length in unscaled seconds.</summary>
		public static float step = 1f / 30;
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static int? pending;
		static HashSet<Tuple<Collider, Collider>> overlaps = new HashSet<Tuple<Collider, Collider>>();

		public static string loadedLevelName { get { return scenes[Application.loadedLevel].Key; } }

		/// <summary>Adds a scene in build order, with the method that builds its objects.</summary>
		public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Forgets the scenes, the objects and every value kept, and loads scene 0 at the next frame.</summary>
		public static void Reset()
		{
			scenes.Clear(); objects.Clear(); invokes.Clear(); overlaps.Clear(); PlayerPrefs.values.Clear();
			Time.timeScale = 1; quit = false; pending = 0;
			Input.buttonHeld = Input.buttonDown = false; Input.keyDown = null;
		}

		/// <summary>The components of type T on objects active in the hierarchy.</summary>
		public static List<T> Active<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) foreach (Component c in o.components.ToArray()) if (c is T) found.Add((T)c);
			return found;
		}

		/// <summary>Calls a script's method by name, private ones too; an exception is logged. False when it has none.</summary>
		public static bool Send(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo m = script == null ? null : script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { m.Invoke(script, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace); }
			return true;
		}

		static void SendAll(GameObject o, string method, params object[] args)
		{
			foreach (Component c in o.components.ToArray()) Send(c as MonoBehaviour, method, args);
		}

		public static void Frame()
		{
			if (pending != null)
			{
				objects.Clear(); invokes.Clear(); overlaps.Clear();
				Application.loadedLevel = pending.Value;
				pending = null;
				scenes[Application.loadedLevel].Value();
			}
			List<MonoBehaviour> scripts = Active<MonoBehaviour>();
			foreach (MonoBehaviour s in scripts) if (!s.awoken) { s.awoken = true; Send(s, "Awake"); }
			foreach (MonoBehaviour s in scripts) if (!s.started && s.enabled) { s.started = true; Send(s, "Start"); }

			// A trigger is entered when an object with a Rigidbody starts to overlap it.
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<BoxCollider> colliders = Active<BoxCollider>().FindAll(c => c.enabled);
			foreach (BoxCollider a in colliders)
				if (a.rigidbody != null)
					foreach (BoxCollider t in colliders)
						if (t.isTrigger && t.gameObject != a.gameObject && a.Overlaps(t))
						{
							Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, t);
							now.Add(pair);
							if (overlaps.Contains(pair)) continue;
							SendAll(a.gameObject, "OnTriggerEnter", t);
							SendAll(t.gameObject, "OnTriggerEnter", a);
						}
			overlaps = now;

			foreach (MonoBehaviour s in Active<MonoBehaviour>()) if (s.started && s.enabled) Send(s, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				i.time -= Time.deltaTime;
				if (i.time > 0) continue;
				invokes.Remove(i);
				Send(i.target, i.method);
			}
			foreach (MonoBehaviour s in Active<MonoBehaviour>()) if (s.started && s.enabled) Send(s, "OnGUI");
			Input.buttonDown = false;
			Input.keyDown = null;
		}
	}
}
