/*
 * Coordinates the three train cars by sorting the scene's garbage spawners, room doors, benches,
 * windows and WC doors by trainCarNumber. On Start and every 20–35 seconds after that, it messes
 * up one car other than the one the player was last reported in. Messing up a car spawns garbage,
 * makes a door noisy, lowers a bench, opens a window, sets the WC sign and raises the player's
 * fear. Update also recounts garbage, lowered benches, open windows, noisy cabins and open car
 * doors each frame for the getters, and resetTrainCarsForNextLeg clears most of that mess.
 */
using UnityEngine;

// controls train car status, train scares, etc.

public class TrainCarManagerScript : MonoBehaviour {
	
	/// <summary>
	/// Car number last set by setTrainLadyLocation; it stays 0 until the first call, and
	/// makeRandomTrainCarNoise treats 0 like 3.
	/// </summary>
	private int trainLadyLocation;
	
	private float timeSinceLocationChange;
	
	private GameObject[] garbageSpawners;
	private GameObject garbageSpawner1;
	private GameObject garbageSpawner2;
	private GameObject garbageSpawner3;
	
	/// <summary>
	/// Each all-cars array from the tag search is kept for counting and resetting, while the 1–3
	/// arrays hold the same objects split by car for messUpTrainCar to pick from.
	/// </summary>
	private GameObject[] roomDoors;
	private GameObject[] roomDoors1;
	private GameObject[] roomDoors2;
	private GameObject[] roomDoors3;
	
	private GameObject[] cabinBenches;
	private GameObject[] cabinBenches1;
	private GameObject[] cabinBenches2;
	private GameObject[] cabinBenches3;
	
	private GameObject[] cabinWindows;
	private GameObject[] cabinWindows1;
	private GameObject[] cabinWindows2;
	private GameObject[] cabinWindows3;
	
	private GameObject[] WCDoors;
	private GameObject WCDoor1;
	private GameObject WCDoor2;
	private GameObject WCDoor3;
	
	private GameObject[] trainCarDoors;
	
	/// <summary>
	/// Bounds in seconds for the random gap between mess-ups.
	/// </summary>
	private float minTimeToMess = 20.0f;
	private float maxTimeToMess = 35.0f;
	
	// status variables to report
	private int piecesOfGarbageOnFloor;
	/// <summary>
	/// Recomputed from scratch every Update, so the getters return the counts from the most recent
	/// frame.
	/// </summary>
	private int windowsOpen;
	private int benchesDown;
	private int noisyCabins;
	private int openTrainCarDoors;
	
	private GameObject thePlayer;
	
	private float timeToNextMessCounter;
	
	
	void Awake(){
		
		thePlayer = GameObject.FindGameObjectWithTag("Player");
		if(!thePlayer)
			Debug.LogError("TrainCarManager:: Cannot find Player!");
		
		garbageSpawners = GameObject.FindGameObjectsWithTag("GarbageSpawner");
		foreach(GameObject g in garbageSpawners) {
			// A later spawner with the same car number overwrites the earlier one, and spawners
			// numbered outside 1–3 are ignored.
			if(g.GetComponent<GarbageSpawnerScript>().trainCarNumber==1)
				garbageSpawner1 = g;
			else if(g.GetComponent<GarbageSpawnerScript>().trainCarNumber==2)
				garbageSpawner2 = g;
			else if(g.GetComponent<GarbageSpawnerScript>().trainCarNumber==3)
				garbageSpawner3 = g;
		}
		// A missing spawner is only logged, and Awake carries on.
		if(!garbageSpawner1 || !garbageSpawner2 || !garbageSpawner3)
			Debug.LogError("Cannot find one of the garbage spawners!");
		
		roomDoors = GameObject.FindGameObjectsWithTag("RoomDoor");
		// These start empty and grow by one element per matching door; Array.Resize copies into a
		// new array each time.
		roomDoors1 = new GameObject[0];
		roomDoors2 = new GameObject[0];
		roomDoors3 = new GameObject[0];
		
		foreach(GameObject d in roomDoors){
			// Doors whose trainCarNumber is not 1, 2 or 3 stay only in roomDoors, so they are
			// still counted and reset but never made noisy.
			if(d.GetComponent<RoomDoorScript>().trainCarNumber == 1){
				System.Array.Resize(ref roomDoors1, roomDoors1.Length + 1);
				roomDoors1[roomDoors1.Length-1] = d;
			}
			else if(d.GetComponent<RoomDoorScript>().trainCarNumber == 2){
				System.Array.Resize(ref roomDoors2, roomDoors2.Length + 1);
				roomDoors2[roomDoors2.Length-1] = d;
			}
			else if(d.GetComponent<RoomDoorScript>().trainCarNumber == 3){
				System.Array.Resize(ref roomDoors3, roomDoors3.Length + 1);
				roomDoors3[roomDoors3.Length-1] = d;
			}
		}
		
		cabinBenches = GameObject.FindGameObjectsWithTag("CabinBench");
		cabinBenches1 = new GameObject[0];
		cabinBenches2 = new GameObject[0];
		cabinBenches3 = new GameObject[0];
		
		foreach(GameObject d in cabinBenches){
			if(d.GetComponent<CabinBenchScript>().trainCarNumber == 1){
				System.Array.Resize(ref cabinBenches1, cabinBenches1.Length + 1);
				cabinBenches1[cabinBenches1.Length-1] = d;
			}
			else if(d.GetComponent<CabinBenchScript>().trainCarNumber == 2){
				System.Array.Resize(ref cabinBenches2, cabinBenches2.Length + 1);
				cabinBenches2[cabinBenches2.Length-1] = d;
			}
			else if(d.GetComponent<CabinBenchScript>().trainCarNumber == 3){
				System.Array.Resize(ref cabinBenches3, cabinBenches3.Length + 1);
				cabinBenches3[cabinBenches3.Length-1] = d;
			}
		}
		
		cabinWindows = GameObject.FindGameObjectsWithTag("CabinWindow");
		cabinWindows1 = new GameObject[0];
		cabinWindows2 = new GameObject[0];
		cabinWindows3 = new GameObject[0];
		
		foreach(GameObject d in cabinWindows){
			if(d.GetComponent<TrainCarWindowScript>().trainCarNumber == 1){
				System.Array.Resize(ref cabinWindows1, cabinWindows1.Length + 1);
				cabinWindows1[cabinWindows1.Length-1] = d;
			}
			else if(d.GetComponent<TrainCarWindowScript>().trainCarNumber == 2){
				System.Array.Resize(ref cabinWindows2, cabinWindows2.Length + 1);
				cabinWindows2[cabinWindows2.Length-1] = d;
			}
			else if(d.GetComponent<TrainCarWindowScript>().trainCarNumber == 3){
				System.Array.Resize(ref cabinWindows3, cabinWindows3.Length + 1);
				cabinWindows3[cabinWindows3.Length-1] = d;
			}
		}
		
		WCDoors = GameObject.FindGameObjectsWithTag("WCDoor");
		foreach(GameObject g in WCDoors) {
			// As with spawners, one WC door per car is kept and a later match replaces an earlier
			// one.
			if(g.GetComponent<WaterClosetDoorScript>().trainCarNumber == 1)
				WCDoor1 = g;
			else if(g.GetComponent<WaterClosetDoorScript>().trainCarNumber == 2)
				WCDoor2 = g;
			else if(g.GetComponent<WaterClosetDoorScript>().trainCarNumber == 3)
				WCDoor3 = g;
		}
		if(!WCDoor1 || !WCDoor2 || !WCDoor3)
			Debug.LogError("Cannot find one of the WC Doors!");
		
		trainCarDoors = GameObject.FindGameObjectsWithTag("CarDoor");
		if(trainCarDoors.Length == 0)
			Debug.LogError("Failed to find train car doors!");
		
		// Start already messes up one car, so this is the wait before the second mess-up.
		timeToNextMessCounter = Random.Range(minTimeToMess,maxTimeToMess);
	}
	
	// Use this for initialization
	
	void Start () {
		
		makeRandomTrainCarNoise();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		timeSinceLocationChange += Time.deltaTime;
		
		piecesOfGarbageOnFloor = 0;
		windowsOpen = 0;
		benchesDown = 0;
		noisyCabins = 0;
		openTrainCarDoors = 0;
		
		// Garbage is found by tag on every frame rather than tracked, so both spawned and
		// destroyed pieces show up in the count.
		GameObject[] checkingArray = GameObject.FindGameObjectsWithTag("Garbage");
		piecesOfGarbageOnFloor = checkingArray.Length;
		foreach(GameObject g in cabinBenches){
			if(g.GetComponent<CabinBenchScript>().isBenchLowered()){
				benchesDown++;
			}
		}
		foreach(GameObject g in cabinWindows){
			if(g.GetComponent<TrainCarWindowScript>().isWindowDown()){
				windowsOpen++;
			}
		}
		foreach(GameObject g in roomDoors){
			if(g.GetComponent<RoomDoorScript>().isDoorNoisy()){
				noisyCabins++;
			}
		}
		foreach(GameObject g in trainCarDoors){
			if(g.GetComponent<TrainCarDoorScript>().isTrainCarDoorOpen()){
				openTrainCarDoors++;
			}
		}
		
		timeToNextMessCounter -= Time.deltaTime;
		// The counter is reset only when a mess-up happens, so while the countdown reports 60
		// seconds or fewer it stays at or below zero and no new mess is made.
		if((timeToNextMessCounter <= 0) && (gameObject.GetComponent<CountdownTimerScript>().getSecondsRemaining() > 60)){
			makeRandomTrainCarNoise();
			timeToNextMessCounter = Random.Range(minTimeToMess,maxTimeToMess);
		}
		
	}
	
	/// <summary>
	/// Picks one of the two cars other than trainLadyLocation with even odds: at 1 it chooses 2 or
	/// 3, at 2 it chooses 1 or 3, and any other value, including the starting 0, chooses 1 or 2.
	/// </summary>
	void makeRandomTrainCarNoise(){
		// need to avoid trainLadyLocation for variation to be an effective scare.
		if(trainLadyLocation == 1){
			if(Random.Range(0,2) == 1){
				messUpTrainCar(2);
			}
			else{
				messUpTrainCar(3);
			}
		}
		else if(trainLadyLocation == 2){
			if(Random.Range(0,2) == 1){
				messUpTrainCar(1);
			}
			else{
				messUpTrainCar(3);
			}
		}
		else{
			if(Random.Range(0,2) == 1){
				messUpTrainCar(1);
			}
			else{
				messUpTrainCar(2);
			}
		}
		
	}
	
	/// <summary>
	/// Cars 1 and 2 get their own branches, and every other number falls through to car 3. Each
	/// branch adds 3 fear in total, one each after the garbage, the bench and the window, while the
	/// noisy door adds none. Each branch ends by setting the WC door vacant or occupied with even
	/// odds.
	/// </summary>
	void messUpTrainCar(int trainCarNumber){
		
		if(trainCarNumber == 1){
			
			garbageSpawner1.GetComponent<GarbageSpawnerScript>().spawnGarbage();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			// Random.Range(0, Length) draws an index from 0 to Length − 1; the chosen door may
			// already be noisy and simply stays so.
			int randomIndex = Random.Range(0,roomDoors1.Length);
			roomDoors1[randomIndex].GetComponent<RoomDoorScript>().makeDoorNoisy();
			
			int randomIndex2 = Random.Range(0,cabinBenches1.Length);
			cabinBenches1[randomIndex2].GetComponent<CabinBenchScript>().lowerBench();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			int randomIndex3 = Random.Range(0,cabinWindows1.Length);
			cabinWindows1[randomIndex3].GetComponent<TrainCarWindowScript>().openWindow();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			if(Random.Range(0,2) == 1){
				WCDoor1.GetComponent<WaterClosetDoorScript>().makeVacant(true);
			}
			else{
				WCDoor1.GetComponent<WaterClosetDoorScript>().makeVacant(false);
			}
			
		}
		else if(trainCarNumber == 2){
			
			garbageSpawner2.GetComponent<GarbageSpawnerScript>().spawnGarbage();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			int randomIndex = Random.Range(0,roomDoors2.Length);
			roomDoors2[randomIndex].GetComponent<RoomDoorScript>().makeDoorNoisy();
			
			int randomIndex2 = Random.Range(0,cabinBenches2.Length);
			cabinBenches2[randomIndex2].GetComponent<CabinBenchScript>().lowerBench();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			int randomIndex3 = Random.Range(0,cabinWindows2.Length);
			cabinWindows2[randomIndex3].GetComponent<TrainCarWindowScript>().openWindow();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			if(Random.Range(0,2) == 1){
				WCDoor2.GetComponent<WaterClosetDoorScript>().makeVacant(true);
			}
			else{
				WCDoor2.GetComponent<WaterClosetDoorScript>().makeVacant(false);
			}
		}
		else{
			
			garbageSpawner3.GetComponent<GarbageSpawnerScript>().spawnGarbage();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			int randomIndex = Random.Range(0,roomDoors3.Length);
			roomDoors3[randomIndex].GetComponent<RoomDoorScript>().makeDoorNoisy();
			
			int randomIndex2 = Random.Range(0,cabinBenches3.Length);
			cabinBenches3[randomIndex2].GetComponent<CabinBenchScript>().lowerBench();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			int randomIndex3 = Random.Range(0,cabinWindows3.Length);
			cabinWindows3[randomIndex3].GetComponent<TrainCarWindowScript>().openWindow();
			thePlayer.GetComponent<PlayerInteractionScript>().increaseFearBy(1);
			
			if(Random.Range(0,2) == 1){
				WCDoor3.GetComponent<WaterClosetDoorScript>().makeVacant(true);
			}
			else{
				WCDoor3.GetComponent<WaterClosetDoorScript>().makeVacant(false);
			}
		}
	}
	
	/// <summary>
	/// Destroys every Garbage-tagged object, raises lowered benches, closes open windows and quiets
	/// noisy doors; WC doors, train car doors and the mess-up countdown are left as they are.
	/// </summary>
	public void resetTrainCarsForNextLeg(){
		
		GameObject[] checkingArray = GameObject.FindGameObjectsWithTag("Garbage");
		foreach(GameObject g in checkingArray){
			DestroyObject(g);
		}
		foreach(GameObject g in cabinBenches){
			if(g.GetComponent<CabinBenchScript>().isBenchLowered()){
				g.GetComponent<CabinBenchScript>().raiseBench();
			}
		}
		foreach(GameObject g in cabinWindows){
			if(g.GetComponent<TrainCarWindowScript>().isWindowDown()){
				g.GetComponent<TrainCarWindowScript>().closeWindow();
			}
		}
		foreach(GameObject g in roomDoors){
			if(g.GetComponent<RoomDoorScript>().isDoorNoisy()){
				g.GetComponent<RoomDoorScript>().makeDoorQuiet();
			}
		}
	}
	
	
	public int getTrainLadyLocation(){
		return trainLadyLocation;
	}
	
	/// <summary>
	/// Called by TrainCarColliderScript when the player enters a car's trigger; the value steers
	/// which cars makeRandomTrainCarNoise avoids.
	/// </summary>
	public void setTrainLadyLocation(int location){
		trainLadyLocation = location;
		// Restarts the time that Update accumulates since the player last changed car.
		timeSinceLocationChange = 0;
	}
	
	public int getGarbageCount(){
		return piecesOfGarbageOnFloor;
	}
	
	public int getOpenWindowsCount(){
		return windowsOpen;
	}
	
	public int getLoweredBenchesCount(){
		return benchesDown;
	}
	
	public int getNoisyCabinCount(){
		return noisyCabins;
	}
	
	public int getOpenTrainCarDoorsCount(){
		return openTrainCarDoors;
	}
}
