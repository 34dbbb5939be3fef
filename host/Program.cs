// The start: does the engine's part for the game's scripts, loading the first scene and running frames
// between typed commands (click TEXT, key Space|E|X|Escape, look TAG [n], walk TAG [n], wait SECONDS, quit).
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// The object last looked at or walked to, whose enabled renderers Show lists. After a level
	/// load it counts as false, since its object is destroyed, so Show skips it.
	/// </summary>
	static GameObject aimed;

	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("mainMenu");
		// LoadLevel only queues the scene; this frame builds it and runs its first Awake, Start,
		// Update and OnGUI, so Show has something drawn.
		Engine.Frame();
		Show();
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) Do(line);
	}

	public static void Do(string line) {
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		KeyCode key;
		float seconds;
		switch (words[0]) {
			case "click":
				Engine.click = rest;
				Engine.Frame();
				// A matching GUI.Button clears click while OnGUI runs. If click is still set, no
				// button drawn had that text, and it is cleared so it cannot match in a later
				// frame.
				if (Engine.click == null) break;
				Engine.click = null;
				Engine.Print("no button " + rest);
				return;
			case "key":
				// IsDefined turns away numbers such as "7", which TryParse would accept as a key.
				if (!System.Enum.TryParse(rest, true, out key) || !System.Enum.IsDefined(key)) {
					Engine.Print("unknown key " + rest);
					return;
				}
				Engine.Press(key);
				break;
			case "look":
			case "walk":
				GameObject target = Find(words);
				if (!target || !Camera.main) {
					Engine.Print("nothing here tagged " + rest);
					return;
				}
				if (words[0] == "look") Face(target);
				else if (!Walk(target)) return;
				aimed = target;
				break;
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
					Engine.Print("wait how many seconds?");
					return;
				}
				Engine.Run(seconds);
				break;
			case "quit":
				Engine.quit = true;
				return;
			default:
				Engine.Print("unknown command " + words[0]);
				return;
		}
		if (Engine.quit) return;
		Engine.Frame(); // a level asked for in the last frame loads in this one
		Show();
	}

	static GameObject Find(string[] words) {
		GameObject[] tagged = words.Length > 1 ? GameObject.FindGameObjectsWithTag(words[1]) : new GameObject[0];
		int n;
		// The number is 1-based and defaults to 1; a bad or out-of-range one gives null, as does a
		// tag with nothing on it.
		if (words.Length < 3 || !int.TryParse(words[2], out n)) n = 1;
		return n >= 1 && n <= tagged.Length ? tagged[n - 1] : null;
	}

	// into a trigger box, or standing next to an object on the corridor side of it
	static bool Walk(GameObject target) {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (!player.GetComponent<CharacterMotor>().canControl) {
			Engine.Print("you can't move now");
			return false;
		}
		Vector3 to = target.transform.position;
		BoxCollider box = target.GetComponent<BoxCollider>();
		bool into = box != null && box.isTrigger;
		// Stops 0.8 short of a solid object: toward z = 0 when it sits more than 0.3 off the
		// corridor, e.g. a door at z 1.5 leaves the player at z 0.7; otherwise on its lower-x
		// side, e.g. the CarDoor at x 20, z 0 gives x 19.2.
		if (!into) to = to + (System.Math.Abs(to.z) > 0.3f ? new Vector3(0, 0, -System.Math.Sign(to.z)) : new Vector3(-1, 0, 0)) * 0.8f;
		player.transform.position = new Vector3(to.x, 1, to.z);
		if (!into) Face(target);
		return true;
	}

	static void Face(GameObject target) {
		Camera.main.transform.forward = target.transform.position - Camera.main.transform.position;
	}

	static void Show() {
		Engine.Print("[" + Engine.loadedLevel + "]");
		foreach (string item in Engine.drawn) Engine.Print("  " + item);
		if (!aimed) return;
		foreach (Renderer r in aimed.GetComponentsInChildren<Renderer>())
			if (r.enabled) Engine.Print("  you see " + r.gameObject.name + ": " + r.material.name + (r.animation ? ", " + r.animation : ""));
	}
}
