/*
 * Drives the game without a window. The static constructor registers every public static
 * parameterless void method of Scenes as a scene under its own name; the constructor loads the
 * preferences and starts a scene; Run turns one text command into frames with pointer input. The
 * pointer is kept in world units in pointer and held between commands, and is converted to screen
 * coordinates through the main camera each frame. show prints the scene's object tree and only the
 * log entries added since the last show.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace GameHost {
	/// <summary>Plays the engine's part: builds the scenes, runs the frames and turns typed commands into input.</summary>
	public class Host {
		Vector3 pointer;
		bool held;
		/// <summary>
		/// Count of Engine.Log entries that Show has already printed.
		/// </summary>
		int logShown;
		public bool Quit { get { return Engine.QuitRequested; } }

		static Host() {
			foreach (MethodInfo m in typeof(Scenes).GetMethods(BindingFlags.Public | BindingFlags.Static))
				if (m.GetParameters().Length == 0 && m.ReturnType == typeof(void))
					Engine.Scenes[m.Name] = (Action)Delegate.CreateDelegate(typeof(Action), m);
		}

		public Host(string scene = "Logo", string prefsFile = null) {
			// Prefabs left from an earlier Host are dropped before the scene registers its own.
			Engine.Prefabs.Clear();
			// The file is set before Load so preferences come from it.
			PlayerPrefs.File = prefsFile;
			PlayerPrefs.Load();
			Engine.Start(scene);
		}

		public void Frames(int n) {
			// Stops early once quit is requested; every frame re-sends the same pointer state.
			for (int i = 0; i < n && !Quit; i++) {
				Input.Set(Screen(pointer), held);
				Engine.Frame();
			}
		}

		static Vector3 Screen(Vector3 world) {
			Camera cam = Camera.main;
			// With no main camera the world position is passed through unchanged.
			return cam == null ? world : cam.WorldToScreenPoint(world);
		}

		void Step(float x, float y, bool button) { pointer = new Vector3(x, y, 0); held = button; Frames(1); }

		/// <summary>Runs one command line and returns what it prints.</summary>
		public string Run(string line) {
			string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) return "";
			// Numbers are parsed with the invariant culture, so a dot is always the decimal point.
			Func<int, float> f = i => float.Parse(a[i], CultureInfo.InvariantCulture);
			switch (a[0]) {
				case "wait": Frames(int.Parse(a[1])); break;
				case "click": Step(f(1), f(2), true); Step(f(1), f(2), false); break;
				case "press":
				case "moveto": Step(f(1), f(2), true); break;
				case "release": Step(pointer.x, pointer.y, false); break;
				case "drag": {
					// drag 0 0 10 0 with the default of 10 steps presses at (0, 0), moves pressed
					// through x = 1 to 10, then releases at (10, 0): 12 frames.
					int n = a.Length > 5 ? int.Parse(a[5]) : 10;
					Step(f(1), f(2), true);
					for (int i = 1; i <= n; i++) Step(f(1) + (f(3) - f(1)) * i / n, f(2) + (f(4) - f(2)) * i / n, true);
					Step(f(3), f(4), false);
					break;
				}
				case "key":
					// A key press takes one frame, sent with the current pointer state.
					Input.Set(Screen(pointer), held, (KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
					Engine.Frame();
					break;
				// Everything after the word "type" is sent, inner spaces kept: "type my stage"
				// sends "my stage".
				case "type": GUI.typed = line.Trim().Substring(4).Trim(); Frames(1); break;
				case "move": {
					GameObject go = GameObject.Find(a[1]);
					if (go == null) return "no object " + a[1] + "\n";
					// Only x and y move; z is kept.
					go.transform.position = new Vector3(f(2), f(3), go.transform.position.z);
					break;
				}
				case "show": return Show();
				case "prefs": return string.Join("", PlayerPrefs.Lines().Select(l => l + "\n"));
				case "quit": PlayerPrefs.Save(); Engine.QuitRequested = true; break;
				default: return "unknown command " + a[0] + "\n";
			}
			return "";
		}

		string Show() {
			StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + ", frame " + Engine.FrameCount + "\n");
			foreach (GameObject go in Engine.Objects())
				if (go.transform.parent == null) Describe(sb, go.transform, 1);
			foreach (string e in Engine.Log.Skip(logShown)) sb.Append("> ").Append(e).Append('\n');
			logShown = Engine.Log.Count;
			return sb.ToString();
		}

		static void Describe(StringBuilder sb, Transform t, int depth) {
			Vector3 p = t.position;
			// Two spaces of indent per depth, then the name and the world position to two
			// decimals.
			sb.Append(' ', depth * 2).Append(t.name).AppendFormat(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
			TextMesh text = t.GetComponent<TextMesh>();
			if (text != null) sb.Append(" text \"").Append(text.text).Append('"');
			if (t.renderer != null) sb.AppendFormat(CultureInfo.InvariantCulture, " alpha {0:0.##}", t.renderer.material.color.a);
			sb.Append('\n');
			foreach (Transform child in t) Describe(sb, child, depth + 1);
		}
	}
}
