// Stands in for PreviewLabs.PlayerPrefs (a file-backed replacement of Unity's PlayerPrefs): typed key/value
// pairs kept in memory and written by Flush() to Application.persistentDataPath/PlayerPrefs.txt, read back
// on first use (again when persistentDataPath changes), so values survive a restart of the program.
// File: one pair a line, "type<TAB>key<TAB>value" (type i, s or b; \\, \t, \n, \r escaped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loaded_from;

		static string file_path { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> store()
		{
			if (loaded_from == file_path) return values;
			loaded_from = file_path;
			values.Clear();
			if (File.Exists(file_path)) {
				foreach (string line in File.ReadAllLines(file_path)) {
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					string key = unescape(parts[1]), value = unescape(parts[2]);
					switch (parts[0]) {
					case "i": values[key] = int.Parse(value); break;
					case "b": values[key] = value == "1"; break;
					default: values[key] = value; break;
					}
				}
			}
			return values;
		}

		public static void Flush()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in store()) {
				string type = kv.Value is int ? "i" : (kv.Value is bool ? "b" : "s");
				string value = kv.Value is bool b ? (b ? "1" : "0") : kv.Value.ToString();
				sb.Append(type).Append('\t').Append(escape(kv.Key)).Append('\t').Append(escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(file_path, sb.ToString());
		}

		public static bool HasKey(string key) { return store().ContainsKey(key); }

		public static void SetInt(string key, int value) { store()[key] = value; }
		public static void SetBool(string key, bool value) { store()[key] = value; }
		public static void SetString(string key, string value) { store()[key] = value ?? ""; }
		public static void SetStringArray(string key, string[] value, string separator) { store()[key] = string.Join(separator, value); }

		public static int GetInt(string key) { return store().TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static bool GetBool(string key) { return store().TryGetValue(key, out object v) && v is bool b && b; }
		public static string GetString(string key) { return store().TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static string[] GetStringArray(string key, string separator)
		{
			return HasKey(key) ? GetString(key).Split(new string[] { separator }, StringSplitOptions.None) : new string[0];
		}

		static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					i++;
					sb.Append(s[i] == 't' ? '\t' : (s[i] == 'n' ? '\n' : (s[i] == 'r' ? '\r' : s[i])));
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
