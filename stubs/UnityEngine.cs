// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not the engine itself: only the members the
// menu calls, so that its scripts run on plain .NET. Nothing is rendered and no input is read. PlayerLoop is
// the stand-in's own entry, not Unity API: it runs the scene's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// The behaviour is only queued for the next frame, while Unity calls Awake, and OnEnable
		/// on an active object, inside AddComponent itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour)
			{
				PlayerLoop.added.Add(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// As in Unity, a change calls OnDisable or OnEnable on the behaviours that have woken.
		public void SetActive(bool value)
		{
			if(value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.awake).ToList())
			{
				PlayerLoop.Enable(behaviour, value);
			}
		}

		public void SendMessage(string method, object value)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(method, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = localEulerAngles + axis * angle;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, enabled, started;

		internal MethodInfo Method(string method)
		{
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal void Call(string method, object value = null)
		{
			MethodInfo info = Method(method);
			info?.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { value });
		}

		public void Invoke(string method, float seconds)
		{
			if(Method(method) == null)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			PlayerLoop.invokes.Add((this, method, Time.time + seconds));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Runs the scene in fixed frames. Behaviours added since the last frame get Awake then OnEnable, in the
	/// order added, and Start before their first Update; Invoke delays and WaitForSeconds count in scaled time.
	/// </summary>
	public static class PlayerLoop
	{
		public const float frame = 1f / 30;
		internal static readonly List<MonoBehaviour> added = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(IEnumerator routine, float due)> coroutines = new List<(IEnumerator, float)>();

		public static void Run(float seconds)
		{
			for(int i = (int)Math.Ceiling(seconds / frame - 0.001f); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>
		/// Closes the scene: OnDisable on every enabled behaviour, then all of them are forgotten.
		/// </summary>
		public static void Close()
		{
			foreach(MonoBehaviour behaviour in behaviours.Where(b => b.enabled).ToList())
			{
				Enable(behaviour, false);
			}
			behaviours.Clear();
			added.Clear();
			invokes.Clear();
			coroutines.Clear();
		}

		internal static void Enable(MonoBehaviour behaviour, bool value)
		{
			if(behaviour.enabled != value)
			{
				behaviour.enabled = value;
				behaviour.Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		static void Frame()
		{
			Time.deltaTime = frame * Time.timeScale;
			while(added.Count > 0)
			{
				MonoBehaviour behaviour = added[0];
				added.RemoveAt(0);
				behaviours.Add(behaviour);
				behaviour.awake = true;
				behaviour.Call("Awake");
				// Awake runs here even when the object is inactive, while Unity holds Awake until
				// the object is first activated.
				if(behaviour.gameObject.activeSelf)
				{
					Enable(behaviour, true);
				}
			}
			foreach(MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started).ToList())
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.started).ToList())
			{
				behaviour.Call("Update");
			}
			Time.time += Time.deltaTime;
			foreach(var invoke in invokes.Where(i => i.due <= Time.time + 0.0001f).ToList())
			{
				invokes.Remove(invoke);
				invoke.behaviour.Call(invoke.method);
			}
			foreach(var coroutine in coroutines.Where(c => c.due <= Time.time + 0.0001f).ToList())
			{
				coroutines.Remove(coroutine);
				Resume(coroutine.routine);
			}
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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// This only sets the flag: no sound plays and isPlaying stays true, while Unity clears it
		/// when a clip that does not loop ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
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

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void OpenURL(string url)
		{
			Debug.Log("No browser here; the link is " + url);
		}

		/// <summary>
		/// This only records the name, and the running scene and its objects stay, while Unity
		/// unloads them and loads the named scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("Loading scene " + name);
			loadedLevelName = name;
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			Environment.Exit(0);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, one key=value a line, written on every Set.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			// Every value is kept as text, so a key last written by SetString with no number in it
			// makes int.Parse throw here, while Unity's GetInt returns 0 for a key of another
			// type.
			return prefs.TryGetValue(key, out string value) ? int.Parse(value) : 0;
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			File.WriteAllLines(file, new string[0]);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
