// Stand-in for Unity's engine (not Unity's code): time, input, saved preferences, the screen and the application.
// The player host (stubs/Player) sets Time and Input once a frame and acts on LoadLevel and Quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		internal const float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		C,
		F,
		R,
		Q,
		Return,
		Space,
		LeftShift,
		RightShift
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) {
			return axes.GetValueOrDefault(axisName);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	// Kept in a file, "key=value" a line: its path is the setting PLAYERPREFS, by default PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		private static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		private static Dictionary<string, int> prefs = File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) {
			return prefs.GetValueOrDefault(key);
		}

		/// <summary>
		/// Writes the file on every change; Unity writes prefs to disk on quit or on
		/// PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value) {
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			prefs.Clear();
			Save();
		}

		private static void Save() {
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public struct Resolution {
		public int width;
		public int height;
		public int refreshRate;
	}

	// No display: the resolution is kept, and the screen refreshes once a frame of the host.
	public static class Screen {
		private static int width;
		private static int height;
		public static bool lockCursor;

		public static Resolution currentResolution {
			get { return new Resolution { width = width, height = height, refreshRate = Application.targetFrameRate }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		public static int targetFrameRate = 60;
		internal static int levelToLoad = -1;
		internal static bool quit;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}

		public static void Quit() {
			quit = true;
		}
	}
}
