// Stand-in for the engine (UnityEngine), not the engine itself: the host's side, holding the loaded scene
// and running the frame loop as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;
		public static string loadedLevel;
		public static bool quit;
		public static int errors;
		public static string click;
		public static readonly List<string> drawn = new List<string>();
		public static Action<string> output = Console.WriteLine;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static readonly HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
		static long frames;

		public static void AddLevel(string name, Action build) { levels[name] = build; }

		public static void Print(string line) { output(line); }

		internal static void Draw(string kind, string text) {
			string tint = GUI.color.Equals(Color.red) ? " (red)" : GUI.color.Equals(Color.green) ? " (green)"
				: GUI.color.Equals(Color.yellow) ? " (yellow)" : "";
			drawn.Add(kind + ": " + text + tint);
		}

		public static void Press(KeyCode key) {
			Input.released.Add(key);
			Frame();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Ceiling(seconds / frameTime) && !quit; i++) Frame();
		}

		// one frame: a level asked for last frame is loaded, then Awake, Start, triggers, Update, animations, OnGUI
		public static void Frame() {
			if (pendingLevel != null) {
				foreach (GameObject g in objects) g.destroyed = true;
				objects.Clear();
				touching.Clear();
				loadedLevel = pendingLevel;
				pendingLevel = null;
				levels[loadedLevel]();
			}
			frames++;
			// Each frame is a fixed 0.02 seconds of game time, unlike Unity, where deltaTime is
			// the real time the last frame took.
			Time.deltaTime = frameTime;
			Time.time = frames * frameTime;
			var behaviours = objects.SelectMany(g => g.all.OfType<MonoBehaviour>()).ToList();
			// Objects made during a frame, Instantiate clones too, get Awake only at the start of
			// the next frame, unlike Unity, which calls Awake inside Instantiate.
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.enabled)) {
				b.started = true;
				Send(b, "Start");
			}
			Triggers();
			foreach (MonoBehaviour b in behaviours) if (b.started && b.enabled && b) Send(b, "Update");
			foreach (Animation a in objects.SelectMany(g => g.all.OfType<Animation>()).ToList()) a.Advance(frameTime);
			drawn.Clear();
			GUI.color = Color.white;
			foreach (MonoBehaviour b in behaviours) if (b.started && b.enabled && b) Send(b, "OnGUI");
			Input.released.Clear();
		}

		static void Triggers() {
			var colliders = objects.SelectMany(g => g.all.OfType<BoxCollider>()).ToList();
			foreach (BoxCollider t in colliders.Where(c => c.isTrigger))
				foreach (BoxCollider c in colliders.Where(c => !c.isTrigger && c.gameObject != t.gameObject)) {
					var pair = Tuple.Create(t, c);
					bool inside = t.Overlaps(c);
					if (inside == touching.Contains(pair)) continue;
					if (inside) touching.Add(pair); else touching.Remove(pair);
					string message = inside ? "OnTriggerEnter" : "OnTriggerExit";
					SendAll(t.gameObject, message, c);
					SendAll(c.gameObject, message, t);
				}
		}

		static void SendAll(GameObject g, string message, Collider other) {
			// Disabled behaviours get no trigger message here, unlike Unity, which sends trigger
			// events to disabled MonoBehaviours as well.
			foreach (MonoBehaviour b in g.all.OfType<MonoBehaviour>().ToList()) if (b.enabled) Send(b, message, other);
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		static void Send(MonoBehaviour b, string message, params object[] args) {
			var key = Tuple.Create(b.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				errors++;
				Print("Exception: " + e.InnerException);
			}
		}
	}
}
