// A stand-in for the Unity engine, which these machines lack: its static services.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	// Kept in a plain text file, a "key<TAB>value" line each, at Engine.prefsPath.
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values() {
			if (loadedFrom != Engine.prefsPath) {
				loadedFrom = Engine.prefsPath;
				values = new Dictionary<string, string>();
				if (File.Exists(loadedFrom)) {
					foreach (string line in File.ReadAllLines(loadedFrom)) {
						int tab = line.IndexOf('\t');
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteKey(string key) { Values().Remove(key); }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static string GetString(string key) {
			string value;
			return Values().TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key) {
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values()) {
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(loadedFrom, lines);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		internal static int pendingLevel = -1;

		public static void LoadLevel(int index) {
			pendingLevel = index;
		}

		public static void Quit() {
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public static class Input {
		public static bool GetButton(string buttonName) {
			// A name that was never set up gives false here, while Unity throws for a button that
			// is not set up in the Input Manager.
			return buttonName == Engine.button;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// This is always the fixed step here, while in Unity it is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed here, while Unity reports the actual screen or window.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
