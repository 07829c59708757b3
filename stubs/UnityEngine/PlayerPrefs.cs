// Part of the stand-in for the Unity engine (not Unity's code): PlayerPrefs, kept in memory and in Player.PrefsFile.
// File format, one key a line: KEY<TAB>TYPE<TAB>VALUE, TYPE being int, float or string; a backslash, tab,
// line feed or carriage return inside KEY or VALUE is written \\, \t, \n, \r. Floats use invariant "R" text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		/// <summary>
		/// This stub has no SetFloat, unlike Unity's PlayerPrefs, so a float value can only come
		/// from Read loading a float line from the prefs file.
		/// </summary>
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value ?? "";
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();

		internal static void Write()
		{
			if (string.IsNullOrEmpty(Player.PrefsFile)) return;
			var sb = new StringBuilder();
			foreach (var kv in prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal))
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string value = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(Player.PrefsFile, sb.ToString());
		}

		internal static void Read(string path)
		{
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string key = Unescape(f[0]), value = Unescape(f[2]);
				if (f[1] == "int" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) prefs[key] = i;
				else if (f[1] == "float" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float x)) prefs[key] = x;
				else if (f[1] == "string") prefs[key] = value;
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
