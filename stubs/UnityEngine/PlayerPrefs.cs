// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a plain text file, a line a key
// ("key<TAB>int|string<TAB>value"), under Application.persistentDataPath. Read at first use and
// written by Save, which the host calls when it quits.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					prefs = new Dictionary<string, object> ();
					foreach (string line in File.Exists (loadedFrom) ? File.ReadAllLines (loadedFrom) : new string[0]) {
						string[] part = line.Split ('\t', 3);
						int value;
						if (part.Length == 3 && part [1] == "string") {
							prefs [part [0]] = part [2];
						}
						else if (part.Length == 3 && part [1] == "int" && int.TryParse (part [2], NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
							prefs [part [0]] = value;
						}
					}
				}
				return prefs;
			}
		}

		// Drops what was not saved, as a new run of the app would; the next use reads the file.
		internal static void Forget ()
		{
			prefs = null;
		}

		public static void SetInt (string key, int value) { Prefs [key] = value; }
		public static void SetString (string key, string value) { Prefs [key] = value; }
		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static void DeleteAll () { Prefs.Clear (); }

		// A key of another type reads as the default, as in Unity.
		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return Prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> pref in Prefs) {
				lines.Add (pref.Key + "\t" + (pref.Value is int ? "int" : "string") + "\t" + pref.Value);
			}
			File.WriteAllLines (FilePath, lines);
		}
	}
}
