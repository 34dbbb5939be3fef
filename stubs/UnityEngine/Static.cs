// Stand-in for the engine (UnityEngine), not the engine itself: the static services the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * (source.Next(16777217) / 16777216f); }
	}

	public static class Mathf {
		internal const float Deg2Rad = System.MathF.PI / 180;
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Print("Debug.Log: " + message); }
		public static void LogError(object message) {
			Engine.errors++;
			Engine.Print("Debug.LogError: " + message);
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed size here, unlike Unity, where it is the window's.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool showCursor = true;
	}

	public static class Application {
		public static void LoadLevel(string name) {
			if (Engine.levels.ContainsKey(name)) Engine.pendingLevel = name;
			else Debug.LogError("Level '" + name + "' is not in the build");
		}

		public static void Quit() {
			Engine.quit = true;
			Engine.Print("the game quits");
		}
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// host's side: a prefab kept out of the scene
		public static void Add(string path, GameObject prefab) {
			assets[path] = prefab;
			Engine.objects.Remove(prefab);
		}

		public static Object Load(string path) {
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (GameObject g in Engine.objects)
				foreach (BoxCollider c in g.all.OfType<BoxCollider>()) {
					// Triggers are never hit here, unlike Unity, where by default a ray hits
					// trigger colliders too; only box colliders are tested.
					if (c.isTrigger) continue;
					float t = c.Entry(ray);
					if (t >= 0 && t <= nearest) {
						nearest = t;
						hitInfo.transform = g.transform;
					}
				}
			return hitInfo.transform != null;
		}
	}

	public static class GUI {
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { Engine.Draw("label", text); }

		public static bool Button(Rect position, string text) {
			Engine.Draw("button", text);
			if (text != Engine.click) return false;
			Engine.click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) { Engine.Draw("texture", image ? image.name : "none"); }

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { DrawTexture(position, image); }

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { DrawTexture(position, image); }
	}
}
