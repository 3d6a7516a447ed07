// Stand-in for the game engine's (UnityEngine) services: time, screen, input, saved preferences, quality,
// the application, the log, loaded resources and the coroutine waits, written from what src/, the start
// program and the tests call. The host sets the time, screen and input (see Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool held, released;
		internal static KeyCode pressed;

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
		public static bool GetKeyDown(KeyCode key) { return key == pressed; }
	}

	// Kept in a plain file, so that a new run finds what an earlier one saved.
	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		static PlayerPrefs() { Load(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { strings[key] = value; }

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in ints) lines.Add("int\t" + p.Key + "\t" + p.Value);
			foreach (KeyValuePair<string, string> p in strings) lines.Add("string\t" + p.Key + "\t" + p.Value);
			System.IO.File.WriteAllLines(File, lines);
		}

		internal static void Load() {
			ints.Clear();
			strings.Clear();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File)) {
				string[] part = line.Split('\t');
				if (part[0] == "int") ints[part[1]] = int.Parse(part[2]);
				else strings[part[1]] = part[2];
			}
		}
	}

	public static class QualitySettings {
		public static int masterTextureLimit;
	}

	public static class Application {
		public static int targetFrameRate;
		// The host stops when the game quits.
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	// The prefabs that the host registered (Engine.Register), by name.
	public static class Resources {
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static Object Load(string path) { GameObject g; return prefabs.TryGetValue(path, out g) ? g : null; }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame {
	}
}
