// Stand-in for the Unity engine, which cannot run here: only the members the scripts call, plus Engine, the
// host's part (frames that call Awake, Start and Update, Invoke and coroutines by method name, presses).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Here this is only a null test; Unity's operator also answers false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object
	{
		bool self = true;
		internal readonly List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }
		public void SetActive(bool value) { self = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			// Awake runs at once even when the object or a parent is inactive, whereas Unity holds
			// Awake back until the object becomes active.
			Engine.Call(c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Transform parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Vector3 position
		{
			// Only the parents' positions are added; Unity also applies each parent's rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public void SetParent(Transform p) { parent = p; p.children.Add(this); }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>The components of type T on this object and its children, active objects only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found) where T : Component
		{
			if (!gameObject.activeInHierarchy) return;
			found.AddRange(gameObject.components.OfType<T>());
			foreach (Transform child in children) child.Collect(found);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time)
		{
			Engine.After(time, () => { Engine.Call(this, methodName); return -1; });
		}
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
			Func<float> step = () => !routine.MoveNext() ? -1 : routine.Current is WaitForSeconds w ? w.seconds : 0;
			float wait = step();
			if (wait >= 0) Engine.After(wait, step);
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		/// <summary>The transform's position, as a fraction of the screen, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour { public string text; }
	public class Texture : Object { }
	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only logs the object's name, where Unity plays the clip.
		/// </summary>
		public void Play() { Debug.Log("plays " + gameObject.name); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed step, unlike Unity, where deltaTime follows real frame time.
		/// </summary>
		public static float time, deltaTime = 0.05f;
	}

	public static class Input
	{
		internal static bool mouse;
		internal static KeyCode? key;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return mouse && button == 0; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	/// <summary>Kept in memory, and in a file of key=value lines once Open names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}
		public static void DeleteAll() { values.Clear(); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return int.TryParse(GetString(key, "0"), out int v) ? v : 0; }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString();
			// The whole file is rewritten on every SetInt, whereas Unity keeps changes in memory
			// until Save is called or the application quits.
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		/// <summary>The scene last asked for; the host loads it.</summary>
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name and loads nothing, unlike Unity; the host or test has to build the
		/// new scene.
		/// </summary>
		public static void LoadLevel(string name) { Debug.Log("LoadLevel " + name); loadedLevelName = name; }
		/// <summary>
		/// Only logs the link, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>The host's part: every object made, the frames, the presses and the timers of Invoke and coroutines.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		class Timer { public float due; public Func<float> run; }
		static readonly List<Timer> timers = new List<Timer>();

		/// <summary>Runs run after delay seconds; run answers the next delay, or less than 0 when done.</summary>
		internal static void After(float delay, Func<float> run) { timers.Add(new Timer { due = Time.time + delay, run = run }); }

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(target, args);
		}

		/// <summary>A left press at screen pixel x,y (origin bottom-left) that lasts the next frame.</summary>
		public static void Click(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.mouse = true; }
		public static void Press(KeyCode key) { Input.key = key; }

		/// <summary>Unloads the scene: every object and its timers.</summary>
		public static void Clear() { objects.Clear(); timers.Clear(); }

		/// <summary>One frame: Start before the first Update, Update for enabled scripts on active objects, then due timers.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
					if (go.activeInHierarchy && script.enabled)
					{
						if (!script.started) { script.started = true; Call(script, "Start"); }
						Call(script, "Update");
					}
			foreach (Timer t in timers.ToArray())
				if (t.due <= Time.time + 0.001f)
				{
					float next = t.run();
					if (next < 0) timers.Remove(t); else t.due = Time.time + next;
				}
			Input.mouse = false;
			Input.key = null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}
