// Stands in for the Unity engine: application, time, input, screen, logging, PlayerPrefs kept in a
// file, and Resources and WWW reading files beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// Carried out at the end of the frame; the last request of a frame wins.
		public static void LoadLevel(string name) { Engine.requestedLevel = name; }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.Quitting = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }

		internal static void Advance(float frame)
		{
			unscaledDeltaTime = frame;
			deltaTime = frame * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// What the host sets for one frame; cleared when the frame ends.
	public static class Input
	{
		static readonly List<string> buttons = new List<string>();
		static readonly List<Touch> fingers = new List<Touch>();
		static bool mouseDown;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return fingers.Count; } }
		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static Touch GetTouch(int index) { return fingers[index]; }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
		/// <summary>
		/// Only button 0 can ever be down, unlike Unity, which also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static void PressButton(string buttonName) { buttons.Add(buttonName); }
		public static void AddTouch(Vector2 position) { fingers.Add(new Touch { position = position, phase = TouchPhase.Began }); }
		public static void PressMouse(Vector2 position) { mouseDown = true; mousePosition = position; }

		internal static void Clear()
		{
			buttons.Clear();
			fingers.Clear();
			mouseDown = false;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, settable fields, unlike Unity's read-only properties that report the
		/// real screen.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class QualitySettings
	{
		/// <summary>
		/// The level is always 3, not the project's setting.
		/// </summary>
		static int level = 3;
		public static int GetQualityLevel() { return level; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// Kept in PlayerPrefs.json beside the program; read once, written by Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return values;
			}
		}

		static string Get(string key, string kind)
		{
			string value;
			return Values.TryGetValue(key, out value) && value.StartsWith(kind) ? value.Substring(kind.Length) : null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = "s:" + value; }
		public static int GetInt(string key) { string v = Get(key, "i:"); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { string v = Get(key, "f:"); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Get(key, "s:") ?? string.Empty; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	public static class Resources
	{
		/// Finds Resources/path.* beside the program and gives an AudioClip named after it.
		public static Object Load(string path)
		{
			string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			if (file.Length == 0 || !Directory.Exists(dir) || Directory.GetFiles(dir, file + ".*").Length == 0) return null;
			// An AudioClip is given whatever the file is, unlike Unity, which returns the asset's
			// real type.
			return new AudioClip { name = file };
		}

		/// <summary>
		/// The type argument is ignored, while Unity filters by it.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public class WWW
	{
		string url;
		public bool isDone { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			if (!File.Exists(path)) error = "Couldn't open file " + path;
			// Only local files are checked, and the result is known as soon as the object is
			// built, unlike Unity's asynchronous download.
			isDone = true;
		}

		public AudioClip GetAudioClip(bool threeD, bool stream) { return new AudioClip { name = Path.GetFileNameWithoutExtension(url) }; }
	}
}
