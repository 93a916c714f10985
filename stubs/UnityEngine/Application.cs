// Stand-in for the Unity engine's Application, Time, Screen, Debug, PlayerPrefs, Resources and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Japanese,
		Unknown,
	}

	public static class Application
	{
		internal static string pendingLevel;

		/// <summary>Set by the host: the device language.</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; }

		/// <summary>True while a level load destroys the old scene and builds the new one.</summary>
		public static bool isLoadingLevel { get; internal set; }

		/// <summary>True once the game has called Quit.</summary>
		public static bool isQuitting { get; internal set; }

		/// <summary>The last URL the game opened.</summary>
		public static string openedURL { get; internal set; }

		/// <summary>The last screenshot file the game asked for.</summary>
		public static string capturedScreenshot { get; internal set; }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-data")).FullName; }
		}

		/// <summary>Like Unity, the scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void Quit()
		{
			isQuitting = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		/// <summary>Like Unity, the file is written at the end of the frame: a blank image here.</summary>
		public static void CaptureScreenshot(string filename)
		{
			capturedScreenshot = filename;
			pendingScreenshot = filename;
		}

		internal static string pendingScreenshot;
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>The log goes to the standard error stream.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept in memory; a value read as another type than it was saved gives the default.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>
	/// Loads Resources/&lt;path&gt;.&lt;ext&gt; from beside the assembly: a .prefab is a blank
	/// GameObject named after the file, a .controller a RuntimeAnimatorController, a .wav an
	/// AudioClip. A path with no file gives null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) {
				return asset;
			}
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir)) {
				return null;
			}
			foreach (string found in Directory.GetFiles(dir, file + ".*")) {
				switch (Path.GetExtension(found)) {
				case ".prefab":
					asset = new GameObject(file, true);
					break;
				case ".controller":
					asset = new RuntimeAnimatorController();
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				default:
					asset = null;
					break;
				}
				if (asset != null) {
					asset.name = file;
					loaded[path] = asset;
					return asset;
				}
			}
			return null;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
