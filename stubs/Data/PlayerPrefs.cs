// Part of the Unity engine stand-in: PlayerPrefs, kept in the text file named by Host.PrefsFile.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// One line a key: escaped key, TAB, type (i, f or s), TAB, escaped value.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in one text file instead of Unity's per-platform store, and loaded only once, so
		/// changing Host.PrefsFile afterwards has no effect until ResetStore clears both fields.
		/// </summary>
		static Dictionary<string, KeyValuePair<char, string>> store;
		static string loadedFrom;

		static string FilePath { get { return string.IsNullOrEmpty(Host.PrefsFile) ? "PlayerPrefs.prefs" : Host.PrefsFile; } }

		static Dictionary<string, KeyValuePair<char, string>> Store
		{
			get
			{
				if (store != null)
					return store;
				store = new Dictionary<string, KeyValuePair<char, string>>();
				loadedFrom = FilePath;
				if (File.Exists(loadedFrom))
				{
					foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 3 && parts[1].Length == 1)
							store[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
					}
				}
				return store;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var kv in store)
				sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.Key).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(loadedFrom));
			Directory.CreateDirectory(dir);
			string tmp = loadedFrom + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, loadedFrom, true);
		}

		/// <summary>
		/// Rewrites the whole file on every set, and DeleteKey does the same, whereas Unity holds
		/// changes in memory until PlayerPrefs.Save or application quit.
		/// </summary>
		static void Set(string key, char type, string value)
		{
			Store[key] = new KeyValuePair<char, string>(type, value);
			Write();
		}

		static bool TryGet(string key, char type, out string value)
		{
			KeyValuePair<char, string> e;
			if (Store.TryGetValue(key, out e) && e.Key == type)
			{
				value = e.Value;
				return true;
			}
			value = null;
			return false;
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return TryGet(key, 'i', out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v;
			return TryGet(key, 'f', out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return TryGet(key, 's', out v) ? v : defaultValue;
		}

		public static bool HasKey(string key) { return Store.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Store.Remove(key))
				Write();
		}

		/// For the host: forget every key, delete the file, and read Host.PrefsFile again on next use.
		internal static void ResetStore()
		{
			if (loadedFrom != null && File.Exists(loadedFrom))
				File.Delete(loadedFrom);
			if (File.Exists(FilePath))
				File.Delete(FilePath);
			store = null;
			loadedFrom = null;
		}
	}
}
