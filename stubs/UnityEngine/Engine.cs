// Stand-in for the Unity engine (not Unity): the frame loop that calls the scripts' messages, and
// the plain services they use (time, input, PlayerPrefs in memory, scene loading, the log).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames: physics, Start, Update, coroutines and invokes, LateUpdate, then destroys and
	/// the pending scene load. The host calls Frame.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 1f / 60;
		internal static int frameCount;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float until;
			public int frame;
			public bool done;
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics.Step();
			foreach (MonoBehaviour b in Running())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			Call("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.done || !r.owner || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.frame < frameCount && Time.time >= r.until) Advance(r);
			}
			routines.RemoveAll(r => r.done);
			Call("LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (Time.time >= d.Value)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			Application.Load();
		}

		/// <summary>Calls a message on every enabled, started behaviour of an active object.</summary>
		public static void Call(string message)
		{
			foreach (MonoBehaviour b in Running())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
		}

		static MonoBehaviour[] Running()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.ToArray();
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		/// <summary>Calls a message by name, private ones too; an exception is logged and play goes on.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				LogError(e.InnerException, b, message);
			}
		}

		static void LogError(Exception e, MonoBehaviour b, string where)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + ")");
		}

		internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				r.done = r.done || !r.body.MoveNext();
			}
			catch (Exception e)
			{
				r.done = true;
				LogError(e, r.owner, r.name ?? "coroutine");
			}
			WaitForSeconds wait = r.done ? null : r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = frameCount;
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (Transform child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Return }

	/// <summary>The host sets the mouse and the key that is down or up for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static string keyDown, keyUp;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(string name) { return string.Equals(name, keyDown, StringComparison.OrdinalIgnoreCase); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return string.Equals(key.ToString(), keyUp, StringComparison.OrdinalIgnoreCase); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary, and only as ints. Save does nothing here, unlike
		/// Unity, which keeps PlayerPrefs in the device's storage.
		/// </summary>
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>The scene builders the host registers, by build index.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel;
		public static bool quit;
		static int pending = -1;

		/// <summary>
		/// platform always reports Android in this stub, unlike Unity, which reports the platform
		/// the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel(int index) { pending = index; }
		/// <summary>
		/// OpenURL only logs the link here, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		public static void Quit()
		{
			// Quit only sets the flag that Host.Main checks before reading the next command,
			// unlike Unity, which ends the player.
			quit = true;
			Debug.Log("Application.Quit: the app quits");
		}

		internal static void Load()
		{
			if (pending < 0) return;
			int index = pending;
			pending = -1;
			if (!levels.ContainsKey(index))
			{
				Debug.Log("Level " + index + " couldn't be loaded");
				return;
			}
			foreach (GameObject go in Engine.objects.ToArray())
				if ((object)go.transform.parent == null) Engine.DestroyNow(go);
			Engine.routines.Clear();
			Engine.destroys.Clear();
			loadedLevel = index;
			Debug.Log("Loaded level " + index);
			levels[index]();
		}
	}

	public static class Debug
	{
		public static readonly List<string> log = new List<string>();
		public static void Log(object message) { log.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with 0, so every run draws the same numbers. Unity's generator
		/// starts from a seed that differs between runs.
		/// </summary>
		static System.Random random = new System.Random(0);
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
