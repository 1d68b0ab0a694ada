// A stand-in for the Unity engine: the components and assets the Stump It scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture { get; set; }

		// Nothing reads shader values here.
		public void SetFloat(string name, float value) {
		}
	}

	public class TextAsset : Object {
		public string text { get; private set; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public class Renderer : Component {
		public Material material { get; set; }
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class TrailRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text { get; set; } = "";
	}

	public class GUIText : Component {
		public string text { get; set; } = "";
	}

	// Placed as in Unity: transform.position in viewport units (0..1) plus pixelInset in pixels.
	public class GUITexture : Component {
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal Rect screenRect {
			get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest(Vector3 screenPosition) {
			return screenRect.Contains(screenPosition);
		}
	}

	// A box centred on the object.
	public class Collider : Component {
		public bool isTrigger { get; set; }
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public enum RigidbodyConstraints {
		FreezeAll = 126
	}

	public class Rigidbody : Component {
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
	}

	public class Collision {
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }

		internal Collision(Collider other) {
			collider = other;
		}
	}

	// Orthographic, looking along +z.
	public class Camera : Component {
		public float orthographicSize = 5;

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * unitsPerPixel, p.y + (position.y - Screen.height / 2f) * unitsPerPixel, p.z), new Vector3(0, 0, 1));
		}

		internal Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - p.x) / unitsPerPixel, Screen.height / 2f + (position.y - p.y) / unitsPerPixel, position.z - p.z);
		}
	}

	public class AudioSource : Component {
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true for good once Play is called, unlike Unity, where it turns false
		/// when the clip ends or the source stops.
		/// </summary>
		public void Play() {
			isPlaying = true;
		}
	}

	public class AnimationState {
		public string name { get; internal set; }
		public float speed { get; set; } = 1;
		public float length { get; set; } = 1;
		// Where a clip takes its object: it moves there in a straight line while the clip plays.
		public Vector3? endPosition;
		internal float time;
		internal bool playing;
		internal Vector3 from;
	}

	public class Animation : Component, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// A name with no clip makes a new state here, so this never gives null, unlike Unity,
		/// which gives null for a clip the Animation lacks.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState state = states.FirstOrDefault(s => s.name == name);
				if(state == null) {
					state = new AnimationState { name = name };
					states.Add(state);
				}
				return state;
			}
		}

		public bool isPlaying { get { return states.Any(s => s.playing); } }

		public IEnumerator GetEnumerator() {
			return states.ToList().GetEnumerator();
		}

		public void Play(string name) {
			AnimationState state = this[name];
			if(state.playing) {
				return;
			}
			Stop();
			state.playing = true;
			state.time = 0;
			state.from = transform.position;
		}

		/// <summary>
		/// The fade length is ignored and the clip starts at once, unlike Unity, which blends the
		/// clips over fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) {
			Play(name);
		}

		public bool IsPlaying(string name) {
			return states.Any(s => s.name == name && s.playing);
		}

		public void Stop() {
			foreach(AnimationState s in states) {
				s.playing = false;
			}
		}

		internal void Step(float deltaTime) {
			foreach(AnimationState s in states.Where(s => s.playing)) {
				s.time += deltaTime * s.speed;
				s.playing = s.time < s.length;
				if(s.endPosition.HasValue) {
					Vector3 d = s.endPosition.Value - s.from;
					transform.position = s.from + d * System.Math.Min(1, s.time / s.length);
				}
			}
		}
	}
}
