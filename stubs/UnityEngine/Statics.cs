// A stand-in for the Unity engine: the static services the Stump It scripts call
// (GUI, Screen, PlayerPrefs, Input, Time, Application, Debug, Physics, Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class GUIStyle {
		public static GUIStyle none { get; } = new GUIStyle();
	}

	public class GUISkin : Object {
	}

	// GUI rectangles have their origin top left; what is drawn is kept for the host's show.
	public static class GUI {
		public static GUISkin skin { get; set; }

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			Host.Drawn("button", position, image);
			return Input.released && position.Contains(Input.ToGui(Input.pressPosition)) && position.Contains(Input.ToGui(Input.mouse));
		}

		public static void DrawTexture(Rect position, Texture image) {
			Host.Drawn("texture", position, image);
		}

		public static void Label(Rect position, string text) {
			Host.Drawn("label \"" + text + "\"", position, null);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			// Returns the scroll position unchanged and clips nothing, whereas Unity's
			// BeginScrollView moves the position in response to input and clips what is drawn
			// inside.
			return scrollPosition;
		}

		public static void EndScrollView() {
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480 in this stub, whereas Unity reports the real screen or window size;
		/// GUI rectangles and the tests' click points rely on these numbers.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Kept in memory.
	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key) {
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}

	public enum KeyCode {
		Escape = 27,
		S = 115,
		Mouse0 = 323
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public int tapCount;
	}

	// The host sets what is pressed and touched for each frame (Host.Mouse, Host.Touch, Host.Key).
	public static class Input {
		internal static Vector3 mouse, lastMouse, pressPosition;
		internal static bool held, wasHeld;
		internal static Touch[] touchList = new Touch[0];
		// keys held, with the frames they have been held; a key is let go once a script has seen it, or after three frames
		internal static Dictionary<KeyCode, int> keys = new Dictionary<KeyCode, int>();
		static HashSet<KeyCode> seen = new HashSet<KeyCode>();

		internal static bool pressed { get { return held && !wasHeld; } }
		internal static bool released { get { return !held && wasHeld; } }

		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return touchList; } }
		public static int touchCount { get { return touchList.Length; } }

		public static Touch GetTouch(int index) {
			return touchList[index];
		}

		public static bool GetKey(KeyCode key) {
			if(key == KeyCode.Mouse0) {
				return held;
			}
			if(!keys.ContainsKey(key)) {
				return false;
			}
			seen.Add(key);
			return true;
		}

		public static bool GetKey(string name) {
			KeyCode key;
			return Enum.TryParse(name, true, out key) && GetKey(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == KeyCode.Mouse0 ? pressed : keys.ContainsKey(key) && keys[key] == 0 && GetKey(key);
		}

		// Unity's mouse axes: the movement in pixels this frame times 0.1.
		public static float GetAxis(string axisName) {
			return axisName == "Mouse X" ? (mouse.x - lastMouse.x) * 0.1f : axisName == "Mouse Y" ? (mouse.y - lastMouse.y) * 0.1f : 0;
		}

		internal static Vector3 ToGui(Vector3 screen) {
			return new Vector3(screen.x, Screen.height - screen.y, 0);
		}

		internal static void EndFrame() {
			wasHeld = held;
			lastMouse = mouse;
			foreach(KeyCode key in keys.Keys.ToList()) {
				if(seen.Contains(key) || ++keys[key] >= 3) {
					keys.Remove(key);
				}
			}
			seen.Clear();
			touchList = new Touch[0];
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) {
			Host.LoadLevel(name);
		}

		public static void Quit() {
			Host.Print("Quit");
			Host.quit = true;
		}

		public static void OpenURL(string url) {
			Host.Print("OpenURL " + url);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.Print("" + message);
		}

		public static void LogError(object message) {
			Host.Print("Error: " + message);
		}

		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the line in the editor's scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) {
		}
	}

	// Ray casts against the active box colliders; the nearest is hit.
	public static class Physics {
		public static bool Raycast(Ray ray) {
			RaycastHit hit;
			return Raycast(ray, out hit, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = distance, t;
			foreach(GameObject o in Host.objects.Where(o => o.activeInHierarchy && o.collider != null)) {
				if(Hit(o.collider, origin, direction, out t) && t <= nearest) {
					nearest = t;
					hitInfo.collider = o.collider;
				}
			}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int i) {
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		static bool Hit(Collider c, Vector3 origin, Vector3 direction, out float near) {
			near = 0;
			float far = float.PositiveInfinity;
			for(int i = 0; i < 3; i++) {
				float o = Axis(origin, i), d = Axis(direction, i), min = Axis(c.min, i), max = Axis(c.max, i);
				if(d == 0) {
					if(o < min || o > max) {
						return false;
					}
					continue;
				}
				float t1 = (min - o) / d, t2 = (max - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if(near > far) {
					return false;
				}
			}
			return true;
		}
	}

	// Assets are the files under a Resources folder beside the game (blank placeholders).
	public static class Resources {
		/// <summary>
		/// Unity loads the asset's contents; this stub only checks that a file with that name and
		/// any extension exists, then returns a new empty instance of the requested type named
		/// after the file.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if(!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any()) {
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}
