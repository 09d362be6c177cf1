// Stand-in for the Unity engine's platform classes: Time, Screen, Camera, Physics, Application, Debug and PlayerPrefs, on this
// machine's clock, console and files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public float orthographicSize;
	}

	public static class Physics
	{
		public static Vector3 gravity;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { Arabic, Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, Turkish, Vietnamese }

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// In this stub this always reports Android, whereas Unity reports the platform the player
		/// is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// The device's language, from this machine's culture.
		public static SystemLanguage systemLanguage {
			get { return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage lang) ? lang : SystemLanguage.English; }
		}

		// Where the saved data lives: $SLOT_DATA, else ~/.local/share/slot-game; the host may point it elsewhere.
		public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("SLOT_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "slot-game");

		public static string temporaryCachePath {
			get {
				string path = Path.Combine(persistentDataPath, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// This only prints the address, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Kept in a plain file, prefs.txt under persistentDataPath, one "key=value" a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static string File { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		/// <summary>
		/// Until the host calls Load, every Get returns its default, whereas Unity reads the saved
		/// prefs without such a call.
		/// </summary>
		internal static void Load()
		{
			values = System.IO.File.Exists(File)
				? System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
				: new Dictionary<string, string>();
		}

		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

		/// <summary>
		/// Each Set rewrites prefs.txt at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
