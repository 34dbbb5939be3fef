// Stand-in for the engine (UnityEngine), not the engine itself: objects, components and the scene they live in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && o.alive;
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned here; any other object throws an invalid cast,
			// unlike Unity, which also clones components and assets.
			return ((GameObject)original).Clone(null, "(Clone)");
		}

		public static void DestroyObject(Object obj) {
			GameObject go = obj as GameObject;
			// A component passed in is ignored here, unlike Unity, which removes it; a GameObject
			// goes at once, not at the end of the frame as in Unity.
			if (go == null) return;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children) DestroyObject(child.gameObject);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// host's side: what the scene file would hold
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal IEnumerable<Component> all { get { return components; } }

		internal GameObject Clone(Transform parent, string suffix) {
			GameObject copy = new GameObject(name + suffix);
			copy.tag = tag;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components.Skip(1)) copy.components.Add(c.CloneFor(copy));
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform, "");
			return copy;
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			return components.OfType<T>()
				.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		internal override bool alive { get { return gameObject; } }

		internal virtual Component CloneFor(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Light light { get { return gameObject.light; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 eulerAngles;

		// host's side: the scene's hierarchy
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate(Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}

		public Vector3 forward {
			get {
				float yaw = eulerAngles.y * Mathf.Deg2Rad, pitch = eulerAngles.x * Mathf.Deg2Rad;
				return new Vector3(System.MathF.Sin(yaw) * System.MathF.Cos(pitch), -System.MathF.Sin(pitch),
				                   System.MathF.Cos(yaw) * System.MathF.Cos(pitch));
			}
			set {
				Vector3 d = value.normalized;
				eulerAngles = new Vector3(-System.MathF.Asin(d.y) / Mathf.Deg2Rad, System.MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
			}
		}
	}
}
