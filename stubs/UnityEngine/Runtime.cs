// Stand-in for Unity's runtime services: Time, Application, Resources, Input, Screen, Camera, Debug, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float time;
		/// <summary>
		/// deltaTime is a fixed 0.02 scaled by timeScale in this stub, unlike Unity, which reports
		/// the measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void Quit() { Engine.QuitRequested = true; Engine.Log.Add("quit"); }
		public static void OpenURL(string url) { Engine.Log.Add("open " + url); }
	}

	public static class Resources {
		/// <summary>
		/// A path with no prefab gets a new empty GameObject named after its last segment, so this
		/// stub never returns null, unlike Unity, which returns null when nothing is found at the
		/// path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) {
			Object prefab;
			if (!Engine.Prefabs.TryGetValue(path, out prefab))
				Engine.Prefabs[path] = prefab = Engine.Prefab(() => new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
			if (systemTypeInstance == typeof(GameObject)) return Engine.TransformOf(prefab).gameObject;
			return Engine.TransformOf(prefab).gameObject.GetComponent(systemTypeInstance);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static bool nextHeld;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }

		/// <summary>The host's input for the next frame: the pointer in screen pixels, the left button, the keys held.</summary>
		public static void Set(Vector3 screenPosition, bool button, params KeyCode[] keysHeld) {
			mousePosition = screenPosition;
			nextHeld = button;
			nextKeys.Clear();
			nextKeys.UnionWith(keysHeld);
		}
		internal static void BeginFrame() {
			wasHeld = held; held = nextHeld;
			keysBefore.Clear(); keysBefore.UnionWith(keys);
			keys.Clear(); keys.UnionWith(nextKeys);
		}
		/// <summary>
		/// Only button 0 can be pressed in this stub; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed at 1280 by 720 here, unlike Unity, which reports the actual screen or
		/// window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public sealed class Camera : Behaviour {
		public float orthographicSize = 10;
		public static Camera main {
			get {
				foreach (GameObject go in Engine.live)
					if (!go.destroyed && go.tag == "MainCamera") { Camera c = go.GetComponent<Camera>(); if (c != null) return c; }
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Log.Add("log " + message); }
		public static void LogError(object message) { Engine.Log.Add("error " + message); }
	}

	public static class PlayerPrefs {
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		/// <summary>The file the host keeps them in; null keeps them in memory only.</summary>
		public static string File;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		/// <summary>One line a key: key, type (i, f or s) and value, tab-separated.</summary>
		public static IEnumerable<string> Lines() {
			foreach (var kv in values)
				yield return kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
					+ (kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value);
		}
		public static void Load() {
			values.Clear();
			if (File == null || !System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File)) {
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string value = string.Join("\t", p, 2, p.Length - 2);
				values[p[0]] = p[1] == "i" ? int.Parse(value) : p[1] == "f" ? (object)float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : value;
			}
		}
		public static void Save() {
			if (File != null) System.IO.File.WriteAllLines(File, Lines());
		}
	}
}
