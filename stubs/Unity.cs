// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), a host this machine lacks: only the members the
// game's scripts call, plus MonoBehaviour.Step, the one frame step a host calls to play the engine's part.
// Nothing is rendered: Debug.Log, GUI.DrawTexture and Application print a line instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal static readonly List<GameObject> loaded = new List<GameObject>();

		// The copy comes out active, as a prefab's does.
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied in this stub: passing a component makes source null,
			// and the next line throws. Unity instead copies the component's whole object and
			// returns the copied component.
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(false);
			copy.transform = (Transform)source.transform.MemberwiseClone();
			copy.transform.gameObject = copy;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.SetActive(true);
			return copy as T;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			return loaded.Where(g => includeInactive || g.activeSelf).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}

		/// <summary>
		/// In this stub Destroy takes effect at once, accepts only a GameObject and never sends
		/// OnDestroy. Unity waits until the end of the frame, accepts any Object and sends
		/// OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var gameObject = (GameObject)obj;
			gameObject.SetActive(false);
			foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
				behaviour.CancelInvoke();
			loaded.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; internal set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			loaded.Add(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// This stub sends OnEnable and OnDisable but never Awake, and there are no child objects
		/// to carry along. Unity sends Awake on an object's first activation.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (var behaviour in GetComponents<MonoBehaviour>())
				if (behaviour.enabled) behaviour.Send(value ? "OnEnable" : "OnDisable");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Pending { public MonoBehaviour owner; public string method; public float due, repeatRate; }
		static readonly List<Pending> pending = new List<Pending>();
		bool started;

		internal void Send(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			pending.Add(new Pending { owner = this, method = methodName, due = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke() => pending.RemoveAll(p => p.owner == this);

		// One frame: that frame's touches and keys (each down and up), Start once before the first Update of each
		// active, enabled behaviour, then Update, then the Invoke calls that are due on the game clock.
		public static void Step(float deltaTime, Touch[] touches, params KeyCode[] keys)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.touches = touches;
			Input.keys = keys;
			var live = FindObjectsOfType<MonoBehaviour>();
			foreach (var behaviour in live)
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (var behaviour in live)
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeSelf) behaviour.Send("Update");
			foreach (var call in pending.Where(p => p.due <= Time.time).ToArray())
			{
				if (call.repeatRate > 0) call.due += call.repeatRate;
				else pending.Remove(call);
				call.owner.Send(call.method);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// This stub adds the angles axis by axis. Unity composes the rotation in local space,
		/// which gives the same result only for turns about one axis while the other two angles are
		/// zero.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			eulerAngles = new Vector3(Degrees(eulerAngles.x + eulers.x), Degrees(eulerAngles.y + eulers.y), Degrees(eulerAngles.z + eulers.z));
		}

		static float Degrees(float angle) => (angle % 360 + 360) % 360;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var p = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(p.x + (position.x * 2 - 1) * orthographicSize * aspect, p.y + (position.y * 2 - 1) * orthographicSize, p.z + position.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode[] keys = new KeyCode[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	// Ints kept as KEY=VALUE lines in a plain text file, read at first use and written on Save.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		public static void DeleteAll() => values = new Dictionary<string, int>();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1280 × 720 in this stub, unlike Unity, where it is the size of the
		/// game's window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		/// <summary>
		/// This stub draws from anywhere, unlike Unity, which throws when a GUI function is called
		/// outside OnGUI.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) => Console.WriteLine($"GUI: {image.name} drawn at {position}");
	}

	public static class Application
	{
		// Quit clears isPlaying and LoadLevel records levelToLoad, for the host to end or to load.
		public static bool isPlaying = true;
		public static string levelToLoad;

		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			isPlaying = false;
		}

		public static void LoadLevel(string name)
		{
			Console.WriteLine("Load level: " + name);
			levelToLoad = name;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
