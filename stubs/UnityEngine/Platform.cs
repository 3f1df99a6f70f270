// Stand-in for the Unity engine: time, input, screen, application, preferences and log, with only
// the members that the game's scripts and the example host call. The host sets the input, the
// platform and the language, and names the preferences file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Each frame is 0.02 s of real time; deltaTime and time are that times timeScale.</summary>
	public static class Time
	{
		public static float timeScale = 1, deltaTime, time, realtimeSinceStartup;
	}

	/// <summary>
	/// What the host sets before a frame; presses, releases, touches and keys last that one frame.
	/// As in Unity by default, a touch beginning or ending also reads as the mouse button's.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool mouseDown, mouseUp, escape;
		public static Touch[] touches = new Touch[0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && (mouseDown || touches.Any(t => t.phase == TouchPhase.Began));
		public static bool GetMouseButtonUp(int button) => button == 0 && (mouseUp || touches.Any(t => t.phase == TouchPhase.Ended));
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		internal static void EndFrame()
		{
			mouseDown = mouseUp = escape = false;
			touches = new Touch[0];
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Ended }

	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width = 1080, height = 1920, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName;

		/// <summary>The scene is loaded at the end of this frame.</summary>
		public static void LoadLevel(string name) => Engine.levelToLoad = name;

		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

		public static void Quit()
		{
			Console.WriteLine("[app] quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[log] " + message);
	}

	/// <summary>Kept in the file that the host names, so that they outlive the program; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>Host side: reads the preferences from this file and keeps them there.</summary>
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[pair[0]] = pair[1];
		}

		public static float GetFloat(string key) => values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
		public static int GetInt(string key) => values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
