// Stand-in for the Unity engine: only the members that the game's scripts call, and a small player
// loop (PlayerLoop) that a host drives in Unity's place. What Unity would draw or do on a device is
// printed on the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed, kept;

		/// <summary>
		/// This stub marks the object, and a GameObject's components, destroyed at once, whereas
		/// Unity defers destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				GameObject.live.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Start(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name, tag;

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			PlayerLoop.Invoke(c, "Awake");
			PlayerLoop.Invoke(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// This stub gives null, or an object, for any tag string, whereas Unity throws when the
		/// tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return live.Find(g => g.tag == tag);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Unity's player loop, run by the host: each Frame is one frame of the given length.
	public static class PlayerLoop
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public long at; public int frame; }

		static List<Routine> routines = new List<Routine>();
		static long ms;
		static int frame;
		internal static KeyCode? key;
		internal static string pendingScene;

		public static void Frame(float seconds)
		{
			ms += (long)Math.Round(seconds * 1000);
			frame++;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				SceneManagement.SceneManager.Load(scene);
			}
			foreach (MonoBehaviour b in Live().Where(c => !c.started))
			{
				b.started = true;
				Invoke(b, "Start");
			}
			foreach (MonoBehaviour b in Live()) Invoke(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frame && r.at <= ms) Step(r);
			}
			key = null;
		}

		public static void Press(KeyCode pressed)
		{
			key = pressed;
		}

		// Sends a message, such as OnApplicationPause, to every live component.
		public static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Live()) Invoke(b, message, args);
		}

		// A button's click: calls the public method on the first live component that has it.
		public static void Click(string method)
		{
			MonoBehaviour b = Live().Find(c => c.GetType().GetMethod(method) != null);
			if (b == null) Debug.Log("No button calls " + method);
			else Invoke(b, method);
		}

		internal static void Invoke(Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = ms + (wait == null ? 0 : (long)Math.Round(wait.seconds * 1000));
			r.frame = frame;
		}

		static List<MonoBehaviour> Live()
		{
			return GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList();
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

	public static class Screen
	{
		/// <summary>
		/// These are writable fields with a fixed starting size here; in Unity, Screen.width and
		/// Screen.height are read-only and report the device's screen.
		/// </summary>
		public static int width = 1080, height = 1920;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return PlayerLoop.key == key;
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitting?.Invoke();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// This stub keeps only ints, in memory, for the current run; Unity's PlayerPrefs also
		/// stores floats and strings and saves them to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Debug.Log("AudioSource.Play");
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Debug.Log("Handheld.Vibrate");
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Raised with the scene's name once the old scene's objects are gone: the host builds the new ones.
		public static event Action<string> sceneLoaded;

		// As in Unity, the scene loads at the start of the next frame.
		public static void LoadScene(string sceneName)
		{
			PlayerLoop.pendingScene = sceneName;
		}

		internal static void Load(string sceneName)
		{
			foreach (GameObject go in GameObject.live.ToArray())
			{
				if (!go.kept) Object.Destroy(go);
			}
			sceneLoaded?.Invoke(sceneName);
		}
	}
}

namespace UnityEngine.SocialPlatforms { }
