// Stand-in for the Unity engine: the screen, time, input, logging, the application, scenes, resources and saved preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;

		public static int height { get; internal set; } = 768;

		/// <summary>
		/// The modes the display of this machine offers.
		/// </summary>
		public static Resolution[] resolutions => new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1024, height = 768 }, new Resolution { width = 1920, height = 1080 } };

		/// <summary>
		/// The fullscreen argument is ignored here, unlike Unity, which switches the window mode
		/// with it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			Console.WriteLine($"[screen] {width}x{height}");
		}
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Only prints the index; unlike Unity, no quality settings change.
		/// </summary>
		public static void SetQualityLevel(int index) => Console.WriteLine($"[quality] {index}");
	}

	public static class Time
	{
		public static float time => Engine.frame * Engine.FrameTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine($"[log] {message}");
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Application
	{
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quitting = true;
			Console.WriteLine("[quit]");
		}

		public static void OpenURL(string url) => Console.WriteLine($"[url] {url}");

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;
	}

	/// <summary>
	/// Kept in the file that PLAYERPREFS_PATH names, PlayerPrefs.txt in the working folder by default, a
	/// key, its type and its value a line; written by Save and at quit.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(Path))
						foreach (string[] line in File.ReadAllLines(Path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2], CultureInfo.InvariantCulture) : float.Parse(line[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		internal static void Reload() => values = null;

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void SetFloat(string key, float value) => Values[key] = value;

		public static void Save() => File.WriteAllLines(Path, Values.Select(p => string.Join("\t", p.Key, p.Value is int ? "int" : "float", Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The scene loads after the frame.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
	}
}
