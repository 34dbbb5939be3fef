/*
 * Plays each scene through Program.Do, as a typed command would, then checks the items OnGUI drew,
 * the lines printed and the scripts' fields. The constructor sends Engine's output into log,
 * resets quit and errors and registers the scenes again, and Dispose fails the test if any script
 * threw or logged an error. Tests run one at a time because Engine, Input, Resources and GUI keep
 * static state that every test shares. Objects are found by tag with the same 1-based numbers walk
 * takes, and private fields are read and set through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene the start builds and plays it with the start's typed commands.
public class GameTests : System.IDisposable {
	readonly List<string> log = new List<string>();

	public GameTests() {
		Engine.output = log.Add;
		Engine.quit = false;
		Engine.errors = 0;
		// Registering again only overwrites the levels and prefabs kept under the same names.
		Scenes.Register();
	}

	// no script threw or logged an error on the way
	public void Dispose() { Assert.Equal(0, Engine.errors); }

	/// <summary>
	/// LoadLevel only queues the scene; the Frame builds it and draws its first OnGUI.
	/// </summary>
	static void Load(string level) {
		Application.LoadLevel(level);
		Engine.Frame();
	}

	static void Do(string command) { Program.Do(command); }

	/// <summary>
	/// Throws when there are fewer than n objects with that tag.
	/// </summary>
	static GameObject Tagged(string tag, int n = 1) { return GameObject.FindGameObjectsWithTag(tag)[n - 1]; }

	// 1-based number of the first object with that tag that matches, as "walk TAG n" takes it
	static int First(string tag, System.Predicate<GameObject> match) {
		// No match gives 0, which walk rejects with "nothing here tagged".
		return System.Array.FindIndex(GameObject.FindGameObjectsWithTag(tag), match) + 1;
	}

	static PlayerInteractionScript Player { get { return Tagged("Player").GetComponent<PlayerInteractionScript>(); } }
	static TrainCarManagerScript Manager { get { return Tagged("TrainCarManager").GetComponent<TrainCarManagerScript>(); } }
	static CabinDoorScript LadysDoor { get { return Tagged("CabinDoor", 1).GetComponent<CabinDoorScript>(); } }

	/// <summary>
	/// Reads public or private instance fields; a wrong name throws.
	/// </summary>
	static T Field<T>(object o, string name) {
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	static void SetField(object o, string name, object value) {
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}

	static float Fear { get { return Field<float>(Player, "fear"); } }
	static bool CanMove { get { return Tagged("Player").GetComponent<CharacterMotor>().canControl; } }
	static bool Drawn(string item) { return Engine.drawn.Contains(item); }

	// wait out a leg; with tidy, the cars are put right just before the inspection
	static void EndLeg(bool tidy) {
		// At 0.02 seconds a frame, 299 seconds are 14950 frames and the 2 after are 100 more.
		Do("wait 299");
		if (tidy) Manager.resetTrainCarsForNextLeg();
		Do("wait 2");
	}

	// --- one test a job ---

	[Fact]
	public void MainMenuButtonsLoadTheirScenesAndQuit() {
		// The menu is loaded anew for each button because a click that works leaves it.
		foreach (var button in new[] { new[] { "START GAME", "mainLevel" }, new[] { "INSTRUCTIONS", "instructions" } }) {
			Load("mainMenu");
			Do("click " + button[0]);
			Assert.Equal(button[1], Engine.loadedLevel);
		}
		Load("mainMenu");
		Do("click QUIT TO DESKTOP");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void InstructionsGoBackToTheMenu() {
		Load("instructions");
		Assert.True(Drawn("texture: instructionTex"));
		Do("click MAIN MENU");
		Assert.Equal("mainMenu", Engine.loadedLevel);
	}

	[Theory]
	[InlineData("gameEnd", "texture: gameEndTex")]
	[InlineData("gameOver", "texture: gameOverTex")]
	public void EndScreensGoBackToTheMenu(string level, string screen) {
		Load(level);
		Assert.True(Drawn(screen));
		Do("click MAIN MENU");
		Assert.Equal("mainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void AimedObjectsAreShownHighlightedAndUsed() {
		Load("mainLevel");
		// A bench not yet lowered is chosen, so that E lowers it.
		int bench = First("CabinBench", g => !g.GetComponent<CabinBenchScript>().isBenchLowered());
		Do("walk CabinBench " + bench);
		Assert.True(Drawn("label: CabinBench"));
		float fear = Fear;
		Do("key E");
		Assert.True(Tagged("CabinBench", bench).GetComponent<CabinBenchScript>().isBenchLowered());
		Assert.Equal(fear + 1, Fear);
		Assert.Equal(0.8f, Tagged("CabinBench", bench).renderer.material.color.b);

		int window = First("CabinWindow", g => !g.GetComponent<TrainCarWindowScript>().isWindowDown());
		Do("walk CabinWindow " + window);
		Do("key Space");
		Assert.True(Tagged("CabinWindow", window).GetComponent<TrainCarWindowScript>().isWindowDown());
		// Index 1 is the curtains' animation, since the window's own OpenWindow comes before its
		// child's.
		Assert.True(Tagged("CabinWindow", window).GetComponentsInChildren<Animation>()[1].isPlaying);

		Do("walk CarDoor");
		Do("key E");
		Assert.True(Tagged("CarDoor").GetComponent<TrainCarDoorScript>().isTrainCarDoorOpen());

		Do("walk CabinLamp");
		Do("key E");
		Assert.False(Tagged("CabinLamp").GetComponentInChildren<Light>().enabled);
	}

	[Fact]
	public void EscapeTwiceGoesToTheMenu() {
		Load("mainLevel");
		Do("key Escape");
		Assert.Equal("mainLevel", Engine.loadedLevel);
		Do("key Escape");
		Assert.Equal("mainMenu", Engine.loadedLevel);
	}

	[Fact]
	public void CarsOtherThanTheLadysGetMessy() {
		Load("mainLevel");
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Manager.getGarbageCount(), Manager.getNoisyCabinCount(),
			Manager.getLoweredBenchesCount(), Manager.getOpenWindowsCount() });
		Assert.Equal(13, Fear);
		GameObject first = Tagged("Garbage");
		// The player stands in car 1 for 36 seconds, 1800 frames; every new garbage must then lie
		// at x 20 or more, in car 2 or 3.
		Do("walk TrainCarCollider 1");
		Do("wait 36");
		GameObject[] later = GameObject.FindGameObjectsWithTag("Garbage").Where(g => g != first).ToArray();
		Assert.NotEmpty(later);
		Assert.All(later, g => Assert.True(g.transform.position.x >= 20));
	}

	[Fact]
	public void PassedLegGoesOnToTheNextStop() {
		Load("mainLevel");
		Do("wait 299");
		Manager.resetTrainCarsForNextLeg();
		// Window 1 is car 1's first cabin window, at x 12.
		Do("walk CabinWindow 1");
		Do("key E");
		Do("walk CabinDetector");
		Do("wait 2");
		Assert.True(Drawn("label: Inspection Passed. (green)"));
		Assert.True(Drawn("label: Total Penalties  .....1"));
		Assert.True(Field<bool>(LadysDoor, "isLocked"));
		Do("key X");
		Assert.True(Drawn("label: Ekaterinburg -> Kazan"));
		Assert.True(Drawn("label: 05:00"));
		Assert.False(Field<bool>(LadysDoor, "isLocked"));
		// the next leg's inspection counts only its own penalties
		EndLeg(true);
		Assert.True(Drawn("label: Total Penalties  .....0"));
	}

	[Fact]
	public void HudShowsTimeStopCarHandBarsAndTea() {
		Load("mainLevel");
		Assert.True(Drawn("label: 05:00") && Drawn("label: Celjabinsk -> Ekaterinburg") && Drawn("label: 100.00"));
		Assert.True(Drawn("texture: emptyHandIcon") && Drawn("label: 13.00"));
		Do("walk TrainCarCollider 2");
		Assert.True(Drawn("texture: carLocationIcon2"));
		Do("walk Mug");
		Assert.True(Drawn("label: Mug"));
		Do("key E");
		Assert.True(Drawn("texture: teaCupIcon"));
		Do("walk Garbage");
		Do("key E");
		Assert.True(Drawn("texture: garbageInHandIcon"));
		Do("wait 240");
		Assert.Contains(Engine.drawn, d => d.StartsWith("label: 0") && d.EndsWith("(red)"));
	}

	[Fact]
	public void AmbientLightsSoundsGarbageAndIndicatorsRun() {
		Load("mainLevel");
		Assert.True(Drawn("texture: crosshairTexture"));
		GameObject garbage = Tagged("Garbage");
		// 8 and 1 are half the spawner box's 16 by 2 in x and z, so the garbage must lie over a
		// spawner.
		Vector3 spot = garbage.transform.position, turn = garbage.transform.eulerAngles;
		Assert.Contains(GameObject.FindGameObjectsWithTag("GarbageSpawner"), s =>
			System.Math.Abs(spot.x - s.transform.position.x) <= 8 && System.Math.Abs(spot.z - s.transform.position.z) <= 1);
		Assert.True(turn.x == 0 && turn.z == 0 && turn.y >= 0 && turn.y <= 360);
		GameObject noisy = Tagged("RoomDoor", First("RoomDoor", g => g.GetComponent<RoomDoorScript>().isDoorNoisy()));
		// Index 1 is the indicator child's renderer, after the door's own.
		GameObject indicator = noisy.GetComponentsInChildren<Renderer>()[1].gameObject;
		Assert.True(indicator.renderer.enabled && indicator.animation.isPlaying);
		Assert.Contains(GameObject.FindGameObjectsWithTag("WCDoor"), g => g.renderer.material.name.StartsWith("vacantMaterial")
			|| g.renderer.material.name.StartsWith("occupiedMaterial"));

		var untagged = GameObject.FindGameObjectsWithTag("Untagged");
		Light flicker = untagged.First(g => g.GetComponent<LightFlickerScript>() != null).light;
		var seen = new HashSet<bool>();
		// Ten samples 0.1 seconds, 5 frames, apart must catch the light both on and off.
		for (int i = 0; i < 10; i++) {
			Do("wait 0.1");
			seen.Add(flicker.enabled);
		}
		Assert.Equal(2, seen.Count);
		Do("walk TrainCarCollider 3");
		// Walk puts the player at car 3's trigger centre, x 50, and the train sound is expected
		// there too.
		Assert.Equal(50f, untagged.First(g => g.GetComponent<TrainSoundScript>() != null).transform.position.x);
		Do("wait 90");
		Assert.Contains("sound: TrainHorn", log);
		Assert.Contains(log, l => l.StartsWith("sound: partySound"));
	}

	// --- the rules the jobs rest on ---

	[Fact]
	public void LockedCabinDoorRefusesWhileTheLadysOpensAndCloses() {
		Load("mainLevel");
		Do("walk CabinDoor 2");
		Do("key E");
		Assert.False(Tagged("CabinDoor", 2).GetComponent<CabinDoorScript>().isDoorCurrentlyOpen());
		Assert.Contains("sound: doorLocked", log);
		Do("walk CabinDoor 1");
		Do("key E");
		Assert.True(LadysDoor.isDoorCurrentlyOpen());
		Do("key E");
		Assert.False(LadysDoor.isDoorCurrentlyOpen());
	}

	[Fact]
	public void KnockingSilencesNoisyCabinsAndScaresQuietOnes() {
		Load("mainLevel");
		int noisy = First("RoomDoor", g => g.GetComponent<RoomDoorScript>().isDoorNoisy());
		Do("walk RoomDoor " + noisy);
		float fear = Fear;
		Do("key E");
		Assert.False(Tagged("RoomDoor", noisy).GetComponent<RoomDoorScript>().isDoorNoisy());
		Assert.Equal(84, Field<float>(Player, "gruffness"));
		Assert.Equal(fear, Fear);
		Assert.False(CanMove);
		// 1.6 seconds are 80 frames, after which the player must be free to move again.
		Do("wait 1.6");
		Assert.True(CanMove);

		Do("walk RoomDoor " + First("RoomDoor", g => !g.GetComponent<RoomDoorScript>().isDoorNoisy()));
		Do("key E");
		Assert.Equal(fear + 18, Fear);
		Do("wait 1.6");

		// The WC is set with makeVacant(false) before it is knocked on, so its state does not
		// depend on how the level started.
		Tagged("WCDoor").GetComponent<WaterClosetDoorScript>().makeVacant(false);
		Do("walk WCDoor");
		Do("key E");
		Assert.Equal(fear + 26, Fear);
		Do("wait 1.6");

		// With gruffness lowered to 15, the same knock must leave fear unchanged and the player
		// free.
		SetField(Player, "gruffness", 15f);
		Do("key E");
		Assert.Equal(fear + 26, Fear);
		Assert.True(CanMove);
	}

	[Fact]
	public void OnlyOnePieceOfGarbageIsHeldUntilItIsThrownAway() {
		Load("mainLevel");
		Tagged("GarbageSpawner").GetComponent<GarbageSpawnerScript>().spawnGarbage();
		Do("walk Garbage");
		// Instantiate names a clone after its prefab with "(Clone)" added, e.g. GarbageA(Clone).
		string kind = Tagged("Garbage").name == "GarbageA(Clone)" ? "A" : "B";
		Do("key E");
		Assert.Contains(log, l => l.StartsWith("sound: pickupGarbage" + kind));
		Assert.True(Field<bool>(Player, "haveGarbageInHand"));
		Do("walk Garbage");
		Do("key E");
		Assert.Single(GameObject.FindGameObjectsWithTag("Garbage"));
		Assert.Contains("Debug.Log: Already have garbage in hand", log);
		float fear = Fear;
		Do("walk GarbageCan");
		Do("key E");
		Assert.False(Field<bool>(Player, "haveGarbageInHand"));
		Assert.Equal(fear - 1, Fear);
	}

	[Fact]
	public void TeaCalmsOnlyAfterItsCooldown() {
		Load("mainLevel");
		Do("walk Mug");
		Do("key E");
		// Fear starts at 13 and tea brings it to 8; a second cup at once does nothing, and after
		// 4.5 seconds, 225 frames, another brings it to 3.
		Assert.Equal(8, Fear);
		Do("key E");
		Assert.Equal(8, Fear);
		Do("wait 4.5");
		Do("key E");
		Assert.Equal(3, Fear);
	}

	[Fact]
	public void SittingAndViewingThePhotoHoldThePlayerUntilX() {
		Load("mainLevel");
		Do("walk CabinStool");
		Vector3 before = Tagged("Player").transform.position;
		Do("key E");
		Assert.False(CanMove);
		// 3.5 is the z of the stool's sitting spot.
		Assert.Equal(3.5f, Tagged("Player").transform.position.z);
		Do("look SpecialCabinWindow");
		float fear = Fear;
		Do("wait 1");
		Assert.True(Fear < fear);
		Do("key X");
		Assert.True(CanMove);
		Assert.Equal(before.z, Tagged("Player").transform.position.z);

		Do("walk Photo");
		Do("key E");
		Assert.True(Drawn("texture: familyPhoto"));
		Assert.False(CanMove);
		Do("key X");
		Assert.True(CanMove);
	}

	[Theory]
	[InlineData("out", "cabin")]
	[InlineData("door open", "cabin")]
	[InlineData("untidy", "penalties")]
	public void InspectionFailsIntoGameOver(string fault, string reason) {
		Load("mainLevel");
		if (fault == "door open") {
			Do("walk CabinDoor 1");
			Do("key E");
		}
		if (fault != "out") Do("walk CabinDetector");
		// Only "untidy" skips resetting the cars before the inspection.
		EndLeg(fault != "untidy");
		Assert.True(Drawn("label: Inspection Failed. (red)"));
		Assert.Contains(reason, Field<string>(Player, "gameOverReasonString"));
		Do("key X");
		Assert.Equal("gameOver", Engine.loadedLevel);
	}

	[Fact]
	public void ThirdLegEndsTheGame() {
		Load("mainLevel");
		// Setting currentStop to 2 by reflection starts the test on the last leg.
		SetField(Player, "currentStop", 2);
		Do("walk CabinDetector");
		EndLeg(true);
		Do("key X");
		Assert.Equal("gameEnd", Engine.loadedLevel);
	}

	[Fact]
	public void AnotherKeyBetweenEscapesKeepsTheGame() {
		Load("mainLevel");
		Do("key Escape");
		// Space between the two presses keeps the second Escape from leaving.
		Do("key Space");
		Do("key Escape");
		Assert.Equal("mainLevel", Engine.loadedLevel);
	}
}
