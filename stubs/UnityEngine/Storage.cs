// Stand-in for UnityEngine: PlayerPrefs kept in a file, and Resources read from a folder (text assets only; art and sound are blank placeholders).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string kFileName = "playerprefs.txt";

		static Dictionary<string, (char type, string value)> s_prefs;

		static Dictionary<string, (char type, string value)> Prefs
		{
			get
			{
				if (s_prefs is null)
				{
					s_prefs = new Dictionary<string, (char, string)>();
					string path = Path.Combine(EngineHost.PlayerPrefsFolder, kFileName);
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3 && parts[0].Length == 1)
							{
								s_prefs[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
							}
						}
					}
				}
				return s_prefs;
			}
		}

		internal static void Drop() => s_prefs = null;

		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out var entry) && entry.type == 'i' ? int.Parse(entry.value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) => Prefs[key] = ('i', value.ToString(CultureInfo.InvariantCulture));

		public static string GetString(string key, string defaultValue)
		{
			return Prefs.TryGetValue(key, out var entry) && entry.type == 's' ? entry.value : defaultValue;
		}

		public static void SetString(string key, string value) => Prefs[key] = ('s', value ?? "");

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void DeleteKey(string key) => Prefs.Remove(key);

		public static void DeleteAll() => Prefs.Clear();

		public static void Save()
		{
			if (s_prefs is null)
			{
				return;
			}
			string folder = EngineHost.PlayerPrefsFolder;
			Directory.CreateDirectory(folder);
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, (char type, string value)> pair in s_prefs)
			{
				sb.Append(pair.Value.type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value.value)).Append('\n');
			}
			string path = Path.Combine(folder, kFileName);
			string temp = path + ".tmp";
			File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
			File.Move(temp, path, true);
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> s_loaded = new Dictionary<(string, Type), Object>();

		// Without a type, a text file at the path is a TextAsset and a path in an Audio folder is a (blank) AudioClip.
		public static Object Load(string path)
		{
			Object text = Load(path, typeof(TextAsset));
			if (text is not null)
			{
				return text;
			}
			return path.StartsWith("Audio/", StringComparison.OrdinalIgnoreCase) || path.Contains("/Audio/", StringComparison.OrdinalIgnoreCase) ? Load(path, typeof(AudioClip)) : null;
		}

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (s_loaded.TryGetValue((path, systemTypeInstance), out Object cached) && Object.IsAlive(cached))
			{
				return cached;
			}
			Object asset = null;
			if (systemTypeInstance == typeof(TextAsset))
			{
				// Only .txt and .bytes are looked for in this stub; Unity also loads text assets
				// with other extensions such as .json and .xml.
				foreach (string ext in new[] { ".txt", ".bytes" })
				{
					string file = Path.Combine(EngineHost.ResourcesFolder, path + ext);
					if (File.Exists(file))
					{
						asset = new TextAsset(File.ReadAllBytes(file));
						break;
					}
				}
			}
			else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !typeof(Component).IsAssignableFrom(systemTypeInstance) && systemTypeInstance != typeof(GameObject) && !systemTypeInstance.IsAbstract)
			{
				// Any other loadable type gives a new blank instance whether or not a file exists
				// at the path, whereas Unity returns null for a missing asset.
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			}
			if (asset is null)
			{
				return null;
			}
			asset.name = Path.GetFileName(path);
			s_loaded[(path, systemTypeInstance)] = asset;
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<(string, Type), Object> pair in new List<KeyValuePair<(string, Type), Object>>(s_loaded))
			{
				if (ReferenceEquals(pair.Value, assetToUnload))
				{
					s_loaded.Remove(pair.Key);
				}
			}
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Clears the whole cache at once and returns a finished operation, whereas Unity
			// unloads only unreferenced assets, asynchronously.
			ClearCache();
			return new AsyncOperation { isDone = true };
		}

		internal static void ClearCache() => s_loaded.Clear();
	}
}
