// The start's scenes: what the engine's scene files would hold, built in code with the game's own scripts.
// Textures, clips and materials are blank placeholders named after the field or object that holds them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Objects built since the last FillBlanks; only these get placeholders, and the list is
	/// emptied after each pass.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject>();

	public static void Register() {
		Level("mainMenu", () => Menu<MainMenuScript>("MainMenu"));
		Level("instructions", () => Menu<Instructionator>("Instructions"));
		Level("gameEnd", () => Menu<gameEndThinger>("GameEnd"));
		// The game-over screen uses the end screen's script, but its texture is set here, so
		// FillBlanks leaves it and it draws as gameOverTex.
		Level("gameOver", () => Menu<gameEndThinger>("GameOver").gameEndTex = new Texture { name = "gameOverTex" });
		Level("mainLevel", MainLevel);
		// The garbage prefabs are built now, outside any level, and Resources.Add takes them out
		// of the scene's objects; Garbage fills their blanks itself because no level load will
		// visit them.
		Resources.Add("GarbageA", Garbage("GarbageA"));
		Resources.Add("GarbageB", Garbage("GarbageB"));
	}

	static void Level(string name, System.Action build) {
		Engine.AddLevel(name, () => {
			// The level is built first and its blanks filled after, so the settings made during
			// the build are kept.
			build();
			FillBlanks();
		});
	}

	static T Menu<T>(string name) where T : MonoBehaviour, new() {
		return Make(name, "Untagged", 0, 0, 0).AddComponent<T>();
	}

	static GameObject Garbage(string name) {
		GameObject g = Interactable("Garbage", 0, 0, 0, 0.3f);
		g.name = name;
		g.AddComponent<GarbageScript>().maxRotation = new Vector3(0, 360, 0);
		FillBlanks();
		return g;
	}

	static void MainLevel() {
		for (int car = 1; car <= 3; car++) {
			// Each car is 20 long in x: car 1 spans 0 to 20, car 2 spans 20 to 40 and car 3 spans
			// 40 to 60, and its trigger covers all of it.
			float x0 = (car - 1) * 20;
			Trigger(Make("TrainCarCollider", "TrainCarCollider", x0 + 10, 1, 0), 20, 3, 10)
				.AddComponent<TrainCarColliderScript>().trainCarNumber = car;
			// The spawner's box is 16 by 2 in x and z, centred in the car, so it spans x0 + 2 to
			// x0 + 18.
			Trigger(Make("GarbageSpawner", "GarbageSpawner", x0 + 10, 0.5f, 0), 16, 1, 2)
				.AddComponent<GarbageSpawnerScript>().trainCarNumber = car;
			for (int i = 0; i < 2; i++) {
				// Two cabins a car: doors on the z 1.5 side at x0 + 4 and x0 + 8, a bench facing
				// each at z -1.5, and windows at x0 + 12 and x0 + 14.
				GameObject door = Interactable("RoomDoor", x0 + 4 + 4 * i, 1, 1.5f);
				door.AddComponent<RoomDoorScript>().trainCarNumber = car;
				door.AddComponent<AudioSource>();
				// Door, indicator and child form a chain, so the door's
				// GetComponentsInChildren<Renderer> gives the door's own renderer first and the
				// child's second.
				GameObject indicator = Make("CabinNoiseIndicator", "CabinNoiseIndicator", x0 + 4 + 4 * i, 2.2f, 1.4f, door.transform);
				indicator.AddComponent<CabinNoiseIndicatorScript>();
				GameObject child = Make("NoiseIndicator", "CabinNoiseIndicatorChild", x0 + 4 + 4 * i, 2.2f, 1.4f, indicator.transform);
				child.AddComponent<Renderer>().material = new Material { name = "NoiseIndicator" };
				child.AddComponent<Animation>().Add("NoiseIndicator", 1, true);

				GameObject bench = Interactable("CabinBench", x0 + 4 + 4 * i, 0.5f, -1.5f);
				bench.AddComponent<CabinBenchScript>().trainCarNumber = car;
				bench.AddComponent<Animation>().Add("RaiseBench", 1);

				Window("CabinWindow", x0 + 12 + 2 * i, 1.2f, -1.5f).trainCarNumber = car;
			}
			Interactable("WCDoor", x0 + 17, 1, 1.5f).AddComponent<WaterClosetDoorScript>().trainCarNumber = car;
			CabinDoorScript cabinDoor = Door("CabinDoor", x0 + 2, 1.5f).AddComponent<CabinDoorScript>();
			cabinDoor.trainCarNumber = car;
			cabinDoor.isTrainLadysDoor = car == 1;
			cabinDoor.isLocked = car != 1;
			// Doors between cars stand at x 20 and 40; the far end at x 60 gets only
			// CarDoorNoEntry, with no door script.
			if (car < 3) Door("CarDoor", x0 + 20, 0).AddComponent<TrainCarDoorScript>();
		}
		Interactable("CarDoorNoEntry", 60, 1, 0);
		GameObject can = Interactable("GarbageCan", 1, 0.5f, -1.5f);
		can.AddComponent<GarbageCanScript>();
		can.AddComponent<Animation>().Add("ThrowAway", 0.5f);
		can.AddComponent<AudioSource>();

		// the lady's own cabin, behind her door in car 1
		Trigger(Make("CabinDetector", "CabinDetector", 2, 1, 3), 3, 3, 2.8f).AddComponent<CabinDetectorScript>();
		Interactable("CabinStool", 1, 0.4f, 3.5f);
		Make("CabinStoolSittingTransform", "CabinStoolSittingTransform", 1, 1, 3.5f);
		Window("SpecialCabinWindow", 1, 1.2f, 4.4f);
		Interactable("Mug", 2.5f, 0.8f, 4.2f, 0.3f);
		Interactable("Photo", 3, 0.8f, 4.2f, 0.3f);
		GameObject lamp = Interactable("CabinLamp", 2, 2.2f, 4.2f, 0.5f);
		lamp.AddComponent<CabinLampScript>();
		lamp.AddComponent<AudioSource>();
		Make("LampLight", "Untagged", 2, 2.1f, 4.2f, lamp.transform).AddComponent<Light>();

		GameObject manager = Make("TrainCarManager", "TrainCarManager", 0, 0, 0);
		manager.AddComponent<TrainCarManagerScript>();
		manager.AddComponent<CountdownTimerScript>();

		// The player's box is solid, not a trigger, so Engine.Triggers pairs it with each trigger
		// box; it starts at x 6, inside car 1.
		GameObject player = Make("Player", "Player", 6, 1, 0);
		player.AddComponent<PlayerInteractionScript>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<AudioSource>();
		player.AddComponent<BoxCollider>().size = new Vector3(0.6f, 2, 0.6f);
		// The camera rides on the player and faces +x, down the corridor; Camera.main finds it by
		// the MainCamera tag.
		Make("MainCamera", "MainCamera", 6, 1.6f, 0, player.transform).AddComponent<Camera>().transform.forward = new Vector3(1, 0, 0);

		Make("Control", "Untagged", 0, 0, 0).AddComponent<ReticuleScript>();
		GameObject flicker = Make("FlickeringLight", "Untagged", 30, 2.5f, 0);
		flicker.AddComponent<Light>();
		flicker.AddComponent<LightFlickerScript>();
		GameObject trainSound = Make("TrainSound", "Untagged", 6, 1, 0);
		trainSound.AddComponent<TrainSoundScript>();
		trainSound.AddComponent<AudioSource>().loop = true;
		Make("TrainHorn", "Untagged", 30, 3, 0).AddComponent<TrainHornSound>().gameObject.AddComponent<AudioSource>();
		FillBlanks();
		trainSound.audio.Play(); // the scene's play-on-awake, once its placeholder clip is in
	}

	static GameObject Make(string name, string tag, float x, float y, float z, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		made.Add(g);
		return g;
	}

	static GameObject Trigger(GameObject g, float x, float y, float z) {
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(x, y, z);
		return g;
	}

	static GameObject Interactable(string tag, float x, float y, float z, float size = 1) {
		GameObject g = Make(tag, tag, x, y, z);
		g.AddComponent<InteractableObjectScript>();
		g.AddComponent<Renderer>().material = new Material { name = tag };
		// Name and tag are the same, the material is named after the tag, and the box is solid so
		// a raycast can hit it.
		g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return g;
	}

	static GameObject Door(string tag, float x, float z) {
		GameObject g = Interactable(tag, x, 1, z);
		g.AddComponent<Animation>().Add("OpenDoor", 1);
		g.AddComponent<AudioSource>();
		return g;
	}

	static TrainCarWindowScript Window(string tag, float x, float y, float z) {
		GameObject g = Interactable(tag, x, y, z);
		g.AddComponent<Animation>().Add("OpenWindow", 1);
		g.AddComponent<AudioSource>();
		GameObject curtains = Make("Curtains", "Curtains", x, y + 0.3f, z, g.transform);
		curtains.AddComponent<TrainCarWindowCurtainScript>();
		curtains.AddComponent<Renderer>().material = new Material { name = "Curtains" };
		curtains.AddComponent<Animation>().Add("Wiggle", 1, true);
		return g.AddComponent<TrainCarWindowScript>();
	}

	// blank placeholders for the scene's art and sound: each clip, texture and material a script leaves unset
	static void FillBlanks() {
		foreach (GameObject g in made) {
			// Children are also in made themselves, so a child can be visited twice; the second
			// time its fields are no longer null and nothing changes.
			foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>())
				foreach (FieldInfo f in b.GetType().GetFields())
					if (f.GetValue(b) == null && f.FieldType.IsSubclassOf(typeof(Object)) && f.FieldType != typeof(GameObject)) {
						Object blank = (Object)System.Activator.CreateInstance(f.FieldType);
						blank.name = f.Name;
						f.SetValue(b, blank);
					}
			AudioSource source = g.GetComponent<AudioSource>();
			// A source with no clip gets one named after its object, so the horn plays as "sound:
			// TrainHorn".
			if (source != null && source.clip == null) source.clip = new AudioClip { name = g.name };
		}
		made.Clear();
	}
}
