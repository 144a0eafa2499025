// Working replacement of the Anti-Cheat Toolkit's ObscuredPrefs: the saved values, kept in memory
// for the run as given, with no encoding.
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes {

	public static class ObscuredPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static string GetString (string key) { return strings.GetValueOrDefault(key, ""); }
		public static void SetString (string key, string value) { strings[key] = value; }
	}
}
