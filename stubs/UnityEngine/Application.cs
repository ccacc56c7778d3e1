// Stand-in for the Unity engine's Application, Time and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		/// <summary>A desktop player's platform.</summary>
		public static RuntimePlatform platform =>
			RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// Without EngineHost.SaveFolder this is the working directory, whereas Unity gives a
		/// per-user folder named after the company and product.
		/// </summary>
		public static string persistentDataPath => EngineHost.SaveFolder ?? Directory.GetCurrentDirectory();
		/// <summary>
		/// Here dataPath is a Data folder under persistentDataPath, but in Unity it is the game's
		/// own data folder, apart from persistentDataPath.
		/// </summary>
		public static string dataPath => persistentDataPath + "/Data";

		/// <summary>Prints "OpenURL: url" to standard output and adds it to EngineHost.OpenedURLs.</summary>
		public static void OpenURL(string url)
		{
			EngineHost.OpenedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime => Engine.deltaTime;
		public static int frameCount => Engine.frameCount;
	}

	/// <summary>Kept in PlayerPrefs.txt in EngineHost.SaveFolder, written on every change and read by EngineHost.Reset.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static string FilePath => EngineHost.SaveFolder == null ? null : Path.Combine(EngineHost.SaveFolder, "PlayerPrefs.txt");

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");

		static void Set(string key, object value)
		{
			values[key] = value;
			// Every Set rewrites the whole file at once, unlike Unity, which writes PlayerPrefs to
			// disk on Save or when the application quits.
			Save();
		}

		public static void Save()
		{
			string path = FilePath;
			if (path == null) return;
			var text = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text.ToString());
		}

		internal static void Load()
		{
			values.Clear();
			string path = FilePath;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), value = Unescape(p[2]);
				if (p[0] == "int" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[key] = i;
				else if (p[0] == "float" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[key] = f;
				else if (p[0] == "string") values[key] = value;
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length)
				{
					b.Append(s[i]);
					continue;
				}
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}
}
