// Stand-in for the engine (UnityEngine), not the engine itself: the components the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AnimationState {
		public float speed = 1, time, length;
		public bool loop; // host's side: the clip's wrap mode
	}

	public class Animation : Behaviour {
		List<KeyValuePair<string, AnimationState>> states = new List<KeyValuePair<string, AnimationState>>();
		public bool isPlaying { get; private set; }

		// host's side: the clips the scene gives this object; the first one is the default
		public AnimationState Add(string clip, float length, bool loop = false) {
			AnimationState s = new AnimationState { length = length, loop = loop };
			states.Add(new KeyValuePair<string, AnimationState>(clip, s));
			return s;
		}

		public AnimationState this[string clip] { get { return states.First(s => s.Key == clip).Value; } }

		public void Play() { isPlaying = states.Count > 0; }

		public void Stop() {
			isPlaying = false;
			states[0].Value.time = 0;
		}

		float pose; // where the object was last posed: a clip that ends rewinds, the object stays put

		public override string ToString() {
			return states[0].Key + " " + pose.ToString("0.0") + "/" + states[0].Value.length + (isPlaying ? " playing" : "");
		}

		internal void Advance(float dt) {
			if (!isPlaying) return;
			AnimationState s = states[0].Value;
			s.time += s.speed * dt;
			pose = System.Math.Clamp(s.time, 0, s.length);
			if (s.time >= 0 && s.time <= s.length) return;
			if (s.loop) s.time = s.speed > 0 ? s.time - s.length : s.time + s.length;
			else Stop();
		}

		internal override Component CloneFor(GameObject owner) {
			Animation a = (Animation)base.CloneFor(owner);
			a.states = new List<KeyValuePair<string, AnimationState>>();
			foreach (var s in states) a.Add(s.Key, s.Value.length, s.Value.loop);
			return a;
		}
	}

	public class AudioClip : Object {
		public float length = 1; // host's side
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop; // host's side
		float playingUntil = -1;

		public bool isPlaying { get { return loop ? playingUntil >= 0 : Time.time < playingUntil; } }

		public void Play() {
			if (clip == null) return;
			playingUntil = Time.time + clip.length;
			Engine.Print("sound: " + clip.name);
		}

		public void Stop() { playingUntil = -1; }
	}

	public class Light : Behaviour { }

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material shared;
		bool own;

		// as the engine does: reading material gives this renderer its own copy of the one it was given
		public Material material {
			get {
				if (!own && shared != null) {
					shared = new Material { name = shared.name + " (Instance)", color = shared.color };
					own = true;
				}
				return shared;
			}
			set { shared = value; own = false; }
		}
	}

	public class Texture : Object {
		public int width = 32, height = 32; // a blank placeholder's size
	}

	public class Texture2D : Texture { }

	public class Collider : Component {
		public bool isTrigger; // host's side
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }

		internal bool Overlaps(BoxCollider o) {
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		// distance along the ray to where it enters the box; none when it starts inside or misses
		internal float Entry(Ray ray) {
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs(d[i]) < 1e-7f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near > 0 && near <= far ? near : -1;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g ? g.GetComponent<Camera>() : null;
			}
		}

		// only the centre of the view is asked for: the ray along the camera's forward
		public Ray ViewportPointToRay(Vector3 position) {
			return new Ray(transform.position, transform.forward);
		}
	}
}
