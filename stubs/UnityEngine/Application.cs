// Stand-in for Unity's scripting API: saved preferences (in memory), the application and its
// resources (files under Assets/Resources of the current directory). Scenes are not written:
// loading one records its name.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }
		public static string persistentDataPath { get { return Path.TrimEndingDirectorySeparator(Path.GetTempPath()); } }

		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class Resources
	{
		// A .png as a Texture2D of its size, a .wav as an AudioClip; null where none exists.
		public static Object Load(string path)
		{
			string file = Path.Combine(Application.dataPath, "Resources", path);
			Object asset = null;
			if (File.Exists(file + ".png"))
			{
				byte[] png = File.ReadAllBytes(file + ".png");
				asset = new Texture2D(png[18] << 8 | png[19], png[22] << 8 | png[23]);
			}
			else if (File.Exists(file + ".wav"))
				asset = new AudioClip();
			if (asset != null)
				asset.name = path;
			return asset;
		}
	}
}
