// Stands in for the Unity engine: prefs kept in a file beside the program, so they last from one run to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static readonly string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, int> prefs = File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		// A missing key reads 0
		public static int GetInt (string key) => prefs.GetValueOrDefault (key);

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			prefs.Clear ();
			File.Delete (path);
		}
	}
}
