// Stand-in for the Unity engine: the frame loop, level loading, time, input, screen, saved
// preferences and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Settable here. In Unity, platform is read-only and reports where the build runs.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName;
		public static bool hasQuit;
		// The builder of each scene, by its name.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static string pendingLevel;

		public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor; } }

		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void Quit()
		{
			// Unity ignores Quit in the editor. Here it always destroys every scene object,
			// sending OnDestroy, and sets hasQuit.
			Clear();
			hasQuit = true;
		}

		// One frame standing for the given real seconds.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = GameObject.SceneComponents<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && !script.destroyed)
				{
					script.started = true;
					script.Send("Start", null);
				}
			Send(scripts, "Update");
			Collider.Touch();
			GUI.frame.Clear();
			Send(scripts, "OnGUI");
			GUI.drawn = new List<string>(GUI.frame);
			GUI.tapped = null;
			Input.keyDown = KeyCode.None;
			foreach (GameObject obj in GameObject.dying.ToArray())
				if (!obj.destroyed)
					obj.Kill();
			GameObject.dying.Clear();
			if (pendingLevel == null)
				return;
			Clear();
			loadedLevelName = pendingLevel;
			pendingLevel = null;
			levels[loadedLevelName]();
			foreach (GameObject obj in GameObject.scene.ToArray())
				obj.SendMessage("Awake", null);
		}

		static void Send(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour script in scripts)
				if (!script.destroyed)
					script.Send(method, null);
		}

		static void Clear()
		{
			foreach (GameObject obj in GameObject.scene.ToArray())
				obj.Kill();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// A phone lying flat, face up.
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		// Down for one frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size here, where Unity reports the real screen's pixels.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
