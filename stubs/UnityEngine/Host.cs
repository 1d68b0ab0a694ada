// A stand-in for the Unity engine: the host side. It keeps the scene's objects, runs a frame as the
// Unity player would (Start, Update, Invoke, animations, collisions, mouse, LateUpdate, OnGUI, destroys,
// scene loads), takes the input for each frame, loads the scenes it was given and prints what happens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	public static class Host {
		public const float frameTime = 1 / 30f;
		// what is due within a millisecond of a frame runs in it, so that float time does not put it off a frame
		const float epsilon = 0.001f;

		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float time, rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static List<string> drawn = new List<string>();
		static string pendingLevel, lastLine;
		static GameObject mouseTarget;
		static int frame, lastLineFrame;

		public static bool quit;
		// Every line printed, in order; a line repeated in consecutive frames is written out once.
		public static List<string> log = new List<string>();
		public static Action<string> output = Console.WriteLine;

		public static void AddScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void Reset() {
			foreach(GameObject o in objects.ToList()) {
				Kill(o);
			}
			scenes.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			drawn.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Input.keys.Clear();
			Input.held = Input.wasHeld = false;
			pendingLevel = lastLine = null;
			mouseTarget = null;
			quit = false;
			Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
		}

		public static void Print(string line) {
			log.Add(line);
			if(line != lastLine || frame - lastLineFrame > 1) {
				output(line);
			}
			lastLine = line;
			lastLineFrame = frame;
		}

		// A prefab: an object and its children kept out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			foreach(Transform child in go.transform.children) {
				Prefab(child.gameObject);
			}
			return go;
		}

		public static void Mouse(float x, float y, bool down) {
			Input.mouse = new Vector3(x, y, 0);
			if(down && !Input.held) {
				Input.pressPosition = Input.mouse;
			}
			Input.held = down;
		}

		public static void Touch(TouchPhase phase, float x, float y, float dx, float dy) {
			Input.touchList = new[] { new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), tapCount = 1 } };
		}

		public static void Key(KeyCode key) {
			Input.keys[key] = 0;
		}

		internal static void LoadLevel(string name) {
			if(scenes.Any(s => s.Key == name)) {
				pendingLevel = name;
			}
			else {
				Print("Error: Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			}
		}

		public static void Frame() {
			frame++;
			// Every frame advances game time by exactly 1/30 s times timeScale, whatever real time
			// passes, unlike Unity, where deltaTime follows the measured frame; at timeScale 0
			// Time.time stands still, so Invokes and timed destroys that are not yet due wait too.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> live = Behaviours();
			foreach(MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			SendAll(live, "Update");
			foreach(Call call in invokes.Where(c => c.time <= Time.time + epsilon).OrderBy(c => c.time).ToList()) {
				if(!invokes.Contains(call)) {
					continue;
				}
				if(call.rate < 0) {
					invokes.Remove(call);
				}
				else {
					call.time += Math.Max(call.rate, frameTime);
				}
				Send(call.target, call.method);
			}
			foreach(GameObject o in objects.Where(o => o.activeInHierarchy && o.animation != null).ToList()) {
				o.animation.Step(Time.deltaTime);
			}
			// Collisions and mouse messages come after Update and the Invokes of the same frame,
			// whereas Unity handles physics and mouse events before Update.
			Collide();
			if(Input.pressed) {
				Camera main = MainCamera();
				RaycastHit hit;
				mouseTarget = main != null && Physics.Raycast(main.ScreenPointToRay(Input.mouse), out hit, float.PositiveInfinity) ? hit.collider.gameObject : null;
			}
			if(mouseTarget != null) {
				// Only OnMouseDrag while the button is held and one OnMouseUp on release go to the
				// object hit at the press; unlike Unity, no OnMouseDown, OnMouseEnter, OnMouseExit
				// or OnMouseUpAsButton is sent.
				SendAll(Scripts(mouseTarget), Input.held ? "OnMouseDrag" : "OnMouseUp");
				mouseTarget = Input.held ? mouseTarget : null;
			}
			SendAll(Behaviours(), "LateUpdate");
			drawn.Clear();
			SendAll(Behaviours(), "OnGUI");
			foreach(KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time + epsilon).ToList()) {
				destroys.Remove(d);
				Kill(d.Key);
			}
			if(pendingLevel != null) {
				Load(pendingLevel);
			}
			Input.EndFrame();
		}

		static void Load(string name) {
			pendingLevel = null;
			foreach(GameObject o in objects.Where(o => !Root(o).keep).ToList()) {
				Kill(o);
			}
			int index = scenes.FindIndex(s => s.Key == name);
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Print("Loaded scene " + name);
			scenes[index].Value();
		}

		static GameObject Root(GameObject o) {
			return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
		}

		static void Kill(Object obj) {
			if(obj.destroyed) {
				return;
			}
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if(go == null) {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(call => call.target == c);
				return;
			}
			foreach(Transform child in go.transform.children.ToList()) {
				Kill(child.gameObject);
			}
			foreach(Component c in go.components) {
				c.destroyed = true;
			}
			invokes.RemoveAll(call => call.target.gameObject == go);
			objects.Remove(go);
			if(go.transform.parent != null) {
				go.transform.parent.children.Remove(go.transform);
			}
			if(mouseTarget == go) {
				mouseTarget = null;
			}
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(Scripts).ToList();
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject o) {
			return o.components.OfType<MonoBehaviour>();
		}

		static void SendAll(IEnumerable<MonoBehaviour> targets, string name, params object[] args) {
			foreach(MonoBehaviour b in targets.ToList().Where(b => b.started && !b.destroyed)) {
				Send(b, name, args);
			}
		}

		// Messages are found by name, private ones included; what one throws is printed and the frame goes on.
		static void Send(MonoBehaviour target, string name, params object[] args) {
			Tuple<Type, string> key = Tuple.Create(target.GetType(), name);
			MethodInfo method;
			if(!messages.TryGetValue(key, out method)) {
				messages[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if(method == null || target.destroyed) {
				return;
			}
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch(TargetInvocationException e) {
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")");
			}
		}

		static bool Overlap(Collider a, Collider b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
		}

		// When two boxes start to overlap: OnTriggerEnter if either is a trigger, else OnCollisionEnter when either has a Rigidbody.
		static void Collide() {
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy && o.collider != null).Select(o => o.collider).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for(int i = 0; i < colliders.Count; i++) {
				for(int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if(!Overlap(a, b)) {
						continue;
					}
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if(touching.Contains(pair)) {
						continue;
					}
					// Only the Enter messages exist here: a pair that stays overlapped gets
					// nothing more and parting sends nothing, unlike Unity, which also sends Stay
					// and Exit messages.
					if(a.isTrigger || b.isTrigger) {
						SendAll(Scripts(a.gameObject), "OnTriggerEnter", b);
						SendAll(Scripts(b.gameObject), "OnTriggerEnter", a);
					}
					else if(a.rigidbody != null || b.rigidbody != null) {
						SendAll(Scripts(a.gameObject), "OnCollisionEnter", new Collision(b));
						SendAll(Scripts(b.gameObject), "OnCollisionEnter", new Collision(a));
					}
				}
			}
			touching = now;
		}

		static Camera MainCamera() {
			GameObject o = objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera" && g.camera != null);
			return o == null ? null : o.camera;
		}

		// Instantiate: the object with its components and children; fields that point into the original point into the copy.
		internal static GameObject Copy(GameObject original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, copies, null);
			copy.name = original.name + "(Clone)";
			foreach(Component c in copies.Values.OfType<Component>()) {
				for(Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						Array array = value as Array;
						if(array != null) {
							array = (Array)array.Clone();
							for(int i = 0; i < array.Length; i++) {
								array.SetValue(CopyOf(array.GetValue(i), copies), i);
							}
							f.SetValue(c, array);
						}
						else if(value is Object) {
							f.SetValue(c, CopyOf(value, copies));
						}
					}
				}
			}
			return copy;
		}

		static object CopyOf(object value, Dictionary<Object, Object> copies) {
			Object copy;
			return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies, Transform parent) {
			GameObject go = new GameObject(original.name) { tag = original.tag, active = original.active };
			copies[original] = go;
			copies[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			foreach(Component c in original.components.Skip(1)) {
				Component copy = c.Clone();
				copy.gameObject = go;
				if(copy is MonoBehaviour) {
					((MonoBehaviour)copy).started = false;
				}
				go.components.Add(copy);
				copies[c] = copy;
			}
			foreach(Transform child in original.transform.children) {
				Copy(child.gameObject, copies, go.transform);
			}
			return go;
		}

		internal static void Drawn(string kind, Rect r, Texture image) {
			drawn.Add("gui " + kind + (image == null ? "" : " " + image.name) + " at " + Math.Round(r.x + r.width / 2) + " " + Math.Round(Screen.height - r.y - r.height / 2) + " (" + Math.Round(r.width) + "x" + Math.Round(r.height) + ")");
		}

		static string Look(GameObject o) {
			Renderer r = o.renderer;
			TextMesh t = o.GetComponent<TextMesh>();
			return (r != null && r.enabled && r.material != null ? " " + r.material.name + (r.material.mainTexture != null ? " " + r.material.mainTexture.name : "") : "")
				+ (t != null ? " \"" + t.text + "\"" : "");
		}

		static void Parts(GameObject o, StringBuilder s) {
			foreach(Transform child in o.transform.children.Where(c => c.gameObject.activeInHierarchy)) {
				string look = Look(child.gameObject);
				if(look != "") {
					s.AppendLine("  " + child.name + ":" + look);
				}
				Parts(child.gameObject, s);
			}
		}

		static bool UnderCollider(GameObject o) {
			return o.collider != null || (o.transform.parent != null && UnderCollider(o.transform.parent.gameObject));
		}

		// What the GUI drew in the last frame, the objects that can be clicked or tapped with their screen points,
		// the texts, the pictures (GUITextures), the sounds and the PlayerPrefs.
		public static string Show() {
			StringBuilder s = new StringBuilder();
			foreach(string d in drawn) {
				s.AppendLine(d);
			}
			Camera main = MainCamera();
			List<GameObject> live = objects.Where(o => o.activeInHierarchy).ToList();
			foreach(GameObject o in live.Where(o => o.collider != null && main != null)) {
				Vector3 p = main.WorldToScreenPoint(o.transform.position);
				s.AppendLine("object " + o.name + " at " + Math.Round(p.x) + " " + Math.Round(p.y) + Look(o));
				Parts(o, s);
			}
			foreach(GameObject o in live.Where(o => !UnderCollider(o))) {
				TextMesh mesh = o.GetComponent<TextMesh>();
				GUIText text = o.GetComponent<GUIText>();
				GUITexture picture = o.GetComponent<GUITexture>();
				AudioSource audio = o.audio;
				if(mesh != null || text != null) {
					s.AppendLine("text " + o.name + ": " + (mesh != null ? mesh.text : text.text));
				}
				if(picture != null && picture.color.a > 0 && picture.pixelInset.width > 0) {
					Rect r = picture.screenRect;
					s.AppendLine("picture " + o.name + " at " + Math.Round(r.x + r.width / 2) + " " + Math.Round(r.y + r.height / 2));
				}
				if(audio != null) {
					s.AppendLine("audio " + o.name + " volume " + audio.volume + (audio.isPlaying ? " playing" : ""));
				}
			}
			foreach(KeyValuePair<string, object> p in PlayerPrefs.values) {
				s.AppendLine("pref " + p.Key + " = " + ("" + p.Value).Replace("\n", "\\n"));
			}
			return s.ToString();
		}
	}
}
