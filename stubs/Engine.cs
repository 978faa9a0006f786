// Stand-in for Unity's engine: the frame loop, scene loading, time, input and saved settings,
// written from what src/ calls, not Unity's code. Engine, and members marked "host", are the
// handles by which the example and the tests do Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string sceneToLoad;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The objects of the scene, prefabs left out.</summary>
		public static IReadOnlyList<GameObject> objects { get { return scene; } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Keeps the object and its children out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			scene.RemoveAll(Tree(prefab).ToList().Contains);
			return prefab;
		}

		/// <summary>Clears the scene and what it had asked for, builds the one registered under the name,
		/// then wakes it.</summary>
		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not registered.");
				return;
			}
			scene.Clear();
			destroyed.Clear();
			sceneToLoad = null;
			Physics2D.overlaps.Clear();
			Application.loadedLevelName = name;
			scenes[name]();
			Awake(scene.ToList());
		}

		/// <summary>Each frame: FixedUpdate, a physics step, Update, then destroys and a scene load.</summary>
		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				Time.time += step;
				Run("FixedUpdate");
				Physics2D.Step(step);
				Run("Update");
				foreach (GameObject gone in destroyed.ToList())
				{
					gone.transform.Attach(null);
					scene.RemoveAll(Tree(gone).ToList().Contains);
				}
				destroyed.Clear();
				Input.EndFrame();
				if (sceneToLoad != null)
				{
					string name = sceneToLoad;
					sceneToLoad = null;
					Load(name);
				}
			}
		}

		static void Run(string callback)
		{
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				if (!script.gameObject.activeInHierarchy)
					continue;
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
				Call(script, callback);
			}
		}

		internal static List<T> Active<T>()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));
		}

		internal static void Awake(IEnumerable<GameObject> objects)
		{
			foreach (MonoBehaviour script in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				Call(script, "Awake");
		}

		/// <summary>Calls a script's method by name, whatever its access; false when it has none. An
		/// exception is printed, and the game goes on.</summary>
		internal static bool Call(MonoBehaviour script, string method, params object[] args)
		{
			var key = (script.GetType(), method);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
				methods[key] = found = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return false;
			try
			{
				found.Invoke(script, found.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + key.Item1.Name + "." + method + ")");
			}
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.step; } }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Q, R }

	/// <summary>What the host holds (keys, buttons, axes, the mouse in screen pixels) until it lets go.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>(); // host
		public static HashSet<string> buttons = new HashSet<string>(); // host
		public static Dictionary<string, float> axes = new Dictionary<string, float>(); // host
		public static Vector3 mousePosition;
		static HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysLastFrame.Contains(key); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		internal static void EndFrame() { keysLastFrame = new HashSet<KeyCode>(keys); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.GetValueOrDefault(key) as int? ?? 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.GetValueOrDefault(key) as string ?? ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); } // host
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool quitRequested { get; private set; } // host

		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void Quit() { quitRequested = true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.sceneToLoad = sceneName; }
	}
}
