// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the game's scripts call, and Engine, through which the host (example/) registers its
// scenes, presses keys and runs frames. No rendering, physics or sound: it runs the scripts' messages,
// coroutines and scene loads in frames of 0.02 s, and writes logs and opened URLs to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>True when the object exists and is not destroyed.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				Engine.objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.Where(c => c).OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			if (activeSelf && !value)
				foreach (var b in GetComponents<MonoBehaviour>().Where(b => b.awoken))
					Engine.Send(b, "OnDisable");
			activeSelf = value;
		}

		/// <summary>Calls methodName on each script of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var b in GetComponents<MonoBehaviour>())
				Engine.Send(b, methodName, value);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs routine up to its first yield now, and the rest in the frames to come.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>The host's side of the engine: its scenes in build order, key presses and frames.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static (string name, Action build)[] Scenes;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, Func<bool> ready)> coroutines = new();
		internal static int? pendingScene;
		static double time, realtime;
		static HashSet<string> pressed = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();

		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>The key counts as pressed down in the next frame.</summary>
		public static void Press(string key) => pressed.Add(key);

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			if (pendingScene is int scene)
				Load(scene);
			time += FrameTime * Time.timeScale;
			realtime += FrameTime;
			(down, pressed) = (pressed, new HashSet<string>());
			foreach (var b in Scripts().Where(b => !b.awoken))
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (var b in Scripts().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			if (Time.timeScale > 0)
				foreach (var b in Scripts())
					Send(b, "FixedUpdate");
			foreach (var b in Scripts())
				Send(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeSelf)
					coroutines.Remove(c);
				else if (c.ready())
				{
					coroutines.Remove(c);
					Step(c.owner, c.routine);
				}
			}
		}

		/// <summary>Drops the scene's objects (OnDisable first) but those kept on load, then builds the new one.</summary>
		static void Load(int scene)
		{
			pendingScene = null;
			foreach (var o in objects.Where(o => !o.kept).ToList())
			{
				o.SetActive(false);
				Object.Destroy(o);
			}
			Application.loadedLevel = scene;
			Scenes[scene].build();
		}

		/// <summary>The live scripts of active objects, each checked again just before it is handed on.</summary>
		public static IEnumerable<MonoBehaviour> Scripts() =>
			objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b && b.gameObject.activeSelf);

		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(b, method.GetParameters().Length == 0 ? null : args);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			double start = time, realStart = realtime;
			Func<bool> ready = routine.Current switch
			{
				WaitForSeconds w => () => time >= start + w.seconds - 1e-4,
				WaitForSecondsRealtime w => () => realtime >= realStart + w.seconds - 1e-4,
				_ => () => true,
			};
			coroutines.Add((owner, routine, ready));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float time) => seconds = time;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => Engine.FrameTime * timeScale;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the scene of that build index at the next frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingScene = index;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Environment.Exit(0);
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.down.Contains(name);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Application.LoadLevel(Array.FindIndex(Engine.Scenes, s => s.name == sceneName));
	}
}
