using UnityEngine;

public class PlayerInteractionScript : MonoBehaviour {

	//--------------------------------------
	// PUBLIC VARIABLES
	//--------------------------------------
	
	public AudioClip doorKnock1;
	public AudioClip doorKnock2;
	public AudioClip sipTea1;
	public AudioClip sipTea2;
	public AudioClip pickupPhoto;
	public AudioClip putDownPhoto;
	public AudioClip pickupGarbageA1;
	public AudioClip pickupGarbageA2;
	public AudioClip pickupGarbageB1;
	public AudioClip pickupGarbageB2;
	
	//--------------------------------------
	// PRIVATE VARIABLES
	//--------------------------------------	
	private float interactionRange = 2.0f;
	private Vector3 preSitPosition = Vector3.zero;
	private string currentInteractionString = "";
	public GameObject currentInteractionObject;
	private string currentInteractionTag;
	private bool haveGarbageInHand = false;
	private float gruffness = 100.0f;
	private float fear = 10.0f;
	private GameObject trainCarManager;
	private int currentCarLocation = -1;
	private bool isSittingOnStool = false;
	private GameObject thePlayer;
	private bool viewingPhoto = false;
	public Texture familyPhoto;
	
	// On-screen GUI messages
	private string[] stopLabels;
	private int currentStop = 0;
	
	// Penalty accumulator for inspection summary
	private int penaltyPoints = 0;
	private int maxPenaltyPoints = 10;
	
	// Cant keep calling audio.play every frame!!
	private float sippingTeaCooldownCounter = 0.0f;
	
	// To determine if train lady is inside at time of inspection
	private GameObject cabinDetector;
	private bool isTrainLadyInHerCabin = false;
	
	// Find Cabin Quarters Door (to "force" train lady to be in it at end of inspection)
	private GameObject cabinQuartersDoor;
	
	// After the countdown timer has expired, begin checking things off
	// for the inspection
	private bool showInspectionSummary = false;
	
	// If train lady isn't in her cabin at end of inspection, or too
	// many penalty points, game over
	private bool isGameOver = false;
	private string gameOverReasonString = "[none]";
	public Texture inspectionPaper;
	
	// To delay the other stuff from happening unti the door interact animation is done
	private bool isBangingOnDoor = false;
	private float bangingOnDoorCounter = 0.0f;
	
	// Object interaction floats
	private float gruffnessDecreaseNoisyDoor = 16.0f;
	private float gruffnessIncreaseFactorPhoto = 2.5f;
	private float gruffnessIncreaseSpecialWindow = 1.0f;
	private float fearIncreaseFactorPhoto = 1.5f;
	private float fearDecreaseSpecialWindow = 2.0f;
	private float fearIncreaseBangOnQuietDoor = 18.0f;
	private float fearIncreaseBangOnOccupiedWC = 8.0f;
	private float fearDecreaseSippingTea = 5.0f;
	private float fearDecreaseGarbageDisposal = 1.0f;
	private float fearDecreaseCloseWindow = 1.0f;
	private float fearDecreaseCloseBench = 1.0f;
	
	// Sipping tea
	private float sippingTeaCooldownTime = 4.5f;
	
	// Banging on the door
	private float bangingOnDoorTime = 1.5f;
	
	// GUI Elements
	public Texture progressBarBackground;
	public Texture gruffnessProgressBarForeground;
	public Texture fearProgressBarForeground;
	public Texture gruffnessIcon;
	public Texture fearIcon;
	public Texture emptyHandIcon;
	public Texture garbageInHandIcon;
	public Vector2 gruffnessBarPosition;
	public Vector2 fearBarPosition;
	public Vector2 progressBarSize;
	public Vector2 garbageHandIconPosition;
	public Vector2 currentInteractionStringLocation;
	public Texture interactionBackground;
	public Texture carLocationIcon1;
	public Texture carLocationIcon2;
	public Texture carLocationIcon3;
	public Vector2 carLocationIconPosition;
	public Texture teaCupIcon;
	public Vector2 teaCupIconPosition;
	public Texture nextStopBackground;
	public Vector2 nextStopPosition;
	
	// Escape key behavior
	private bool hasPressedEscapeOnce = false;
	
	void Start ()
	{
		gameOverReasonString = "[none]";
		
		currentInteractionString = "[none]";
		
		// Find the train car manager
		trainCarManager = GameObject.FindGameObjectWithTag("TrainCarManager");
		if(!trainCarManager)
		{
			Debug.LogError ("Cannot find TrainCarManager!");
		}
		
		// Store reference to the current player
		thePlayer = GameObject.FindGameObjectWithTag("Player");
		if(!thePlayer)
		{
			Debug.LogError("InteractionScript:: Cannot find Player!");
		}
		
		// Arrays for gui messages
		stopLabels = new string[3];
		stopLabels[0] = "Celjabinsk -> Ekaterinburg";
		stopLabels[1] = "Ekaterinburg -> Kazan";
		stopLabels[2] = "Kazan -> Moskva";
		
		// Find the cabin detector
		cabinDetector = GameObject.FindGameObjectWithTag("CabinDetector");
		if(!cabinDetector)
		{
			Debug.LogError("InteractionScript:: Cannot find Cabin Detector!");
		}
		
		// Find the train lady's quarters door
		GameObject[] objectsArray = GameObject.FindGameObjectsWithTag("CabinDoor");
		foreach(GameObject theObject in objectsArray)
		{
			if(theObject.GetComponent<CabinDoorScript>().isTrainLadysDoor == true)
			{
				cabinQuartersDoor = theObject;
			}
		}
		if(!cabinQuartersDoor)
		{
			Debug.LogError ("InteractionScript:: Cannot find Cabin Quarters Door!");
		}
	}
	
	void Update ()
	{
		// Get where the train lady is supposed to be
		currentCarLocation = trainCarManager.GetComponent<TrainCarManagerScript>().getTrainLadyLocation();
		
		// Get update if train lady is in her cabin
		isTrainLadyInHerCabin = cabinDetector.GetComponent<CabinDetectorScript>().isTrainLadyInCabin();
		
		// Reset display string to empty
		currentInteractionString = "";
		
		// Cast a ray from the center of the camera screen to check for an interaction object
		Ray interactCheckRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		RaycastHit hitInfo;
		
		// Found an object
		if(Physics.Raycast(interactCheckRay, out hitInfo, interactionRange))
		{
			// Store whatever type of interaction the object is
			if(hitInfo.transform.tag != "Untagged")
			{
				currentInteractionString = hitInfo.transform.tag;
			}
			
			// If it's one of our objects, highlight it
			if(hitInfo.transform.CompareTag("CabinBench") || 
			   hitInfo.transform.CompareTag("CabinDoor") ||
			   hitInfo.transform.CompareTag("RoomDoor") ||
			   hitInfo.transform.CompareTag("WCDoor") ||
			   hitInfo.transform.CompareTag("CarDoor") ||
			   hitInfo.transform.CompareTag("CarDoorNoEntry") ||
			   hitInfo.transform.CompareTag("CabinWindow") ||
			   hitInfo.transform.CompareTag("Garbage") ||
			   hitInfo.transform.CompareTag("GarbageCan") ||
			   hitInfo.transform.CompareTag("CabinStool") ||
			   hitInfo.transform.CompareTag("SpecialCabinWindow") ||
			   hitInfo.transform.CompareTag("Mug") ||
			   hitInfo.transform.CompareTag("Photo") ||
			   hitInfo.transform.CompareTag("CabinLamp"))
			{
				// Highlight it
				hitInfo.transform.GetComponent<InteractableObjectScript>().highlightObject();
				
				// Save which object to interact with
				currentInteractionObject = hitInfo.transform.gameObject;
			}
			// Ignore non-interactable objects
			else
			{
				currentInteractionObject = null;
			}
		}
		// Didn't hit anything
		else
		{
			currentInteractionObject = null;
		}
		
		// ==========================
		// KEY PRESSES / INPUT CHECKING
		// ==========================
		
		// Space or E
		if(Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.E))
		{
			hasPressedEscapeOnce = false;
			
			// If we are not doing anything and we have something to interact with
			if(currentInteractionObject != null)
			{
				if(viewingPhoto == false)
				{
					if(showInspectionSummary == false)
					{
						if(isBangingOnDoor == false)
						{
							performInteraction ();
						}
					}
				}	
			}
		}
		
		// X
		if(Input.GetKeyUp(KeyCode.X))
		{
			hasPressedEscapeOnce = false;
			
			// If we are viewing a photo, return to prior state
			if(viewingPhoto == true)
			{
				// Play sound
				audio.clip = putDownPhoto;
				audio.Play();
				
				viewingPhoto = false;
				thePlayer.GetComponent<CharacterMotor>().canControl = true;
			}
			// If we are sitting on a stool
			else if(isSittingOnStool == true)
			{
				thePlayer.transform.position = preSitPosition;
				isSittingOnStool = false;
				thePlayer.GetComponent<CharacterMotor>().canControl = true;
			}
		}
		
		// Escape
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(hasPressedEscapeOnce == true)
			{
				// Exit to the main menu
				Application.LoadLevel("mainMenu");
			}
			else
			{
				hasPressedEscapeOnce = true;
			}
		}
		
		// Viewing a photo?
		if(viewingPhoto == true)
		{
			// These both increase whilst we are looking at a photo
			fear = Mathf.Min(100.0f, fear + Time.deltaTime * fearIncreaseFactorPhoto);
			gruffness = Mathf.Min (100.0f, gruffness + Time.deltaTime * gruffnessIncreaseFactorPhoto);
		}
		
		// Sipping tea cooldown
		sippingTeaCooldownCounter -= Time.deltaTime;
		
		// Sitting at special window
		if(currentInteractionObject != null)
		{
			if(viewingPhoto == false)
			{
				if(isSittingOnStool == true)
				{
					if(currentInteractionObject.CompareTag("SpecialCabinWindow"))
					{
						fear = Mathf.Max (0.0f, fear - Time.deltaTime * fearDecreaseSpecialWindow);
						gruffness = Mathf.Min(100.0f, gruffness + Time.deltaTime * gruffnessIncreaseSpecialWindow);
					}
				}
			}
		}
		
		// Countown expired, perform inspection
		if(trainCarManager.GetComponent<CountdownTimerScript>().isTimerExpired() == true)
		{
			if(showInspectionSummary == false)
			{
				doInspection();
			}
		}
		
		// Banging on the door
		if(isBangingOnDoor == true)
		{
			bangingOnDoorCounter -= Time.deltaTime;
			if(bangingOnDoorCounter <= 0.0f)
			{
				isBangingOnDoor = false;
				thePlayer.GetComponent<CharacterMotor>().canControl = true;
			}
		}
		
	} // end Update()
	
	void performInteraction()
	{
		// Note: No checks for whether stuff is locked, that is handled
		// on each interactable object in their script
		
		if(currentInteractionObject.CompareTag("CabinBench"))
		{
			// Performing a raise bench interaction
			if(currentInteractionObject.GetComponent<CabinBenchScript>().isBenchLowered() == true)
			{
				fear = Mathf.Max(0.0f, fear - fearDecreaseCloseBench);
			}
			// Performing a lower bench interaction
			else
			{
				fear = Mathf.Min(100.0f, fear + fearDecreaseCloseBench);
			}
			
			currentInteractionObject.GetComponent<CabinBenchScript>().interactWithBench();
		}
		else if(currentInteractionObject.CompareTag("CabinDoor"))
		{
			// Simple toggle
			currentInteractionObject.GetComponent<CabinDoorScript>().interactWithDoor();
		}
		else if(currentInteractionObject.CompareTag("RoomDoor"))
		{
			if(gruffness >= gruffnessDecreaseNoisyDoor)
			{
				if(fear < 100.0f)
				{
					// Decrease gruffness
					gruffness -= gruffnessDecreaseNoisyDoor;
				
					if(currentInteractionObject.GetComponent<RoomDoorScript>().isDoorNoisy() == false)
					{
						// Increase fear if we were going for a quiet one
						fear = Mathf.Min(100.0f, fear + fearIncreaseBangOnQuietDoor);
					}
					
					currentInteractionObject.GetComponent<RoomDoorScript>().interactWithDoor();
			
					// Play sound
					if(Random.Range(0, 2) == 1)
					{
						audio.clip = doorKnock1;
					}
					else
					{
						audio.clip = doorKnock2;	
					}
					audio.Play();
					
					// Banging on the door so pause control?
					isBangingOnDoor = true;
					bangingOnDoorCounter = bangingOnDoorTime;
					thePlayer.GetComponent<CharacterMotor>().canControl = false;
				}
			}
		}
		else if(currentInteractionObject.CompareTag("WCDoor"))
		{
			if(gruffness >= gruffnessDecreaseNoisyDoor)
			{
				// Decrease gruffness
				gruffness -= gruffnessDecreaseNoisyDoor;
					
				if(currentInteractionObject.GetComponent<WaterClosetDoorScript>().isWCVacant() == false)
				{
					// Increase fear
					fear = Mathf.Min(100.0f, fear + fearIncreaseBangOnOccupiedWC);
				}
					
				currentInteractionObject.GetComponent<WaterClosetDoorScript>().interactWithDoor();
			
				// Play sound
				if(Random.Range(0, 2) == 1)
				{
					audio.clip = doorKnock1;
				}
				else
				{
					audio.clip = doorKnock2;	
				}
				audio.Play();
					
				// Banging on the door so pause control?
				isBangingOnDoor = true;
				bangingOnDoorCounter = bangingOnDoorTime;
				thePlayer.GetComponent<CharacterMotor>().canControl = false;
			}
		}
		else if(currentInteractionObject.CompareTag("CarDoor"))
		{
			currentInteractionObject.GetComponent<TrainCarDoorScript>().interactWithDoor();
		}
		else if(currentInteractionObject.CompareTag("CarDoorNoEntry"))
		{
			// no interaction!
		}
		else if(currentInteractionObject.CompareTag("CabinWindow"))
		{
			
			// Performing a close window interaction
			if(currentInteractionObject.GetComponent<TrainCarWindowScript>().isWindowDown() == true)
			{
				fear = Mathf.Max(0.0f, fear - fearDecreaseCloseWindow);
			}
			// Performing an open window interaction
			else
			{
				fear = Mathf.Min(100.0f, fear + fearDecreaseCloseWindow);
			}
			
			currentInteractionObject.GetComponent<TrainCarWindowScript>().interactWithWindow();
		}
		else if(currentInteractionObject.CompareTag("Garbage"))
		{
			if(haveGarbageInHand == false)
			{
				// Picked up garbage
				haveGarbageInHand = true;
			
				// Play sound
				if(currentInteractionObject.name == "GarbageA(Clone)")
				{
					if(Random.Range(0, 2) == 1)
					{
						audio.clip = pickupGarbageA1;
					}
					else
					{
						audio.clip = pickupGarbageA2;	
					}
					
					audio.Play();
				}
				else
				{
					if(Random.Range(0, 2) == 1)
					{
						audio.clip = pickupGarbageB1;
					}
					else
					{
						audio.clip = pickupGarbageB2;	
					}
					
					audio.Play();
				}
				
				DestroyObject(currentInteractionObject);
			}
			else
			{
				Debug.Log("Already have garbage in hand");
			}
		}
		else if(currentInteractionObject.CompareTag("GarbageCan"))
		{
			// If we have garbage in our hand
			if(haveGarbageInHand == true)
			{
				if(currentInteractionObject.GetComponent<GarbageCanScript>().canInteract() == true)
				{
					currentInteractionObject.GetComponent<GarbageCanScript>().throwAwayGarbage();
					haveGarbageInHand = false;
					fear = Mathf.Max (0.0f, fear - fearDecreaseGarbageDisposal);
				}
			}
		}
		else if(currentInteractionObject.CompareTag("CabinStool"))
		{
			// Alter the player's position to the transform position for the stool and put
			// them in a sit state
			if(isSittingOnStool == false)
			{
				GameObject cabinStoolSittingTransform = GameObject.FindGameObjectWithTag("CabinStoolSittingTransform");
				if(!cabinStoolSittingTransform)
				{
					Debug.LogError("Can't find cabin stool sitting transform!");
				}
				
				preSitPosition = thePlayer.transform.position;
				
				// Move the player horizontally onto the stool's sitting position
				Vector3 temp = thePlayer.transform.position;
				temp.x = cabinStoolSittingTransform.transform.position.x;
				temp.z = cabinStoolSittingTransform.transform.position.z;
				thePlayer.transform.position = temp;
				
				thePlayer.GetComponent<CharacterMotor>().canControl = false;
				
				isSittingOnStool = true;
			}
		}
		else if(currentInteractionObject.CompareTag("SpecialCabinWindow"))
		{
			// do interaction
			currentInteractionObject.GetComponent<TrainCarWindowScript>().interactWithWindow();
		}
		else if(currentInteractionObject.CompareTag("Mug"))
		{
			if(sippingTeaCooldownCounter <= 0.0f)
			{
				// Play sound
				if(Random.Range(0, 2) == 1)
				{
					audio.clip = sipTea1;
				}
				else
				{
					audio.clip = sipTea2;	
				}
				audio.Play();
				
				fear = Mathf.Max(0.0f, fear - fearDecreaseSippingTea);
				sippingTeaCooldownCounter = sippingTeaCooldownTime;
			}
		}
		else if(currentInteractionObject.CompareTag("Photo"))
		{
			// Blow up full screen
			viewingPhoto = true;
			thePlayer.GetComponent<CharacterMotor>().canControl = false;
			
			// Play sound
			audio.clip = pickupPhoto;
			audio.Play();
		}
		else if(currentInteractionObject.CompareTag("CabinLamp"))
		{
			// Toggle light
			currentInteractionObject.GetComponent<CabinLampScript>().interactWithLamp();
		}
	}
	
	void doInspection ()
	{
		// If train lady isn't in the cabin, it's over!
		if(isTrainLadyInHerCabin == false || 
			cabinQuartersDoor.GetComponent<CabinDoorScript>().isDoorCurrentlyOpen() == true)
		{
			isGameOver = true;
			gameOverReasonString = "You failed to sit inside your cabin with the door closed quarters during inspection.";
		}
		// If she is, lock the door for the summary screen
		else
		{
			cabinQuartersDoor.GetComponent<CabinDoorScript>().lockDoor();
		}
		
		// Check trash
		penaltyPoints += trainCarManager.GetComponent<TrainCarManagerScript>().getGarbageCount();
		
		// Check open windows
		penaltyPoints += trainCarManager.GetComponent<TrainCarManagerScript>().getOpenWindowsCount();
		
		// Check lowered benches
		penaltyPoints += trainCarManager.GetComponent<TrainCarManagerScript>().getLoweredBenchesCount();
		
		// Check noisy compartments
		penaltyPoints += trainCarManager.GetComponent<TrainCarManagerScript>().getNoisyCabinCount();
		
		// Check for open train car doors
		penaltyPoints += trainCarManager.GetComponent<TrainCarManagerScript>().getOpenTrainCarDoorsCount();
		
		if(penaltyPoints >= maxPenaltyPoints)
		{
			isGameOver = true;
			gameOverReasonString = "You did not tend to your train cars well, and have incurred too many penalties.";
		}
		
		// Display summary
		showInspectionSummary = true;
		
	} // end doInspection()
	
	void gameOver()
	{
		// End the game and show the game over screen
		Application.LoadLevel("gameOver");
	}
	
	void gameEnding()
	{
		Application.LoadLevel ("gameEnd");
	}
	
	void resetForNextLeg ()
	{
		// reset the train cars state
		trainCarManager.GetComponent<TrainCarManagerScript>().resetTrainCarsForNextLeg();
		
		fear = 5.0f;
		gruffness = 100.0f;
		penaltyPoints = 0;
		
		// Unlock quarters door
		cabinQuartersDoor.GetComponent<CabinDoorScript>().unlockDoor();
		
		// Final Stop?
		if(currentStop + 1 >= stopLabels.Length)
		{
			gameEnding();
		}
		else
		{
			// Not final stop, increase
			currentStop = currentStop + 1;
		}
		
		// Reset the time and summary
		trainCarManager.GetComponent<CountdownTimerScript>().resetTimer();
		showInspectionSummary = false;
	}
	
	void OnGUI()
	{
		// INSPECTION SUMMARY PAPER
		if(showInspectionSummary == true)
		{
			// Print "paper" graphic
			GUI.DrawTextureWithTexCoords(
				new Rect(Screen.width/2 - Screen.width/4, 
						 0, 
						 Screen.width/2, 
						 Screen.height/2),
				inspectionPaper,
				new Rect(0.0f, 0.0f, 3, 1),
				true);
			
			// Set text to black
			GUI.color = Color.black;
			
			float labelXPos = Screen.width/2 - 256;
			float lineIncrement = 24.0f;
			
			// Title
			GUI.Label(new Rect(Screen.width/2 - 128,
							   4,
							   512,
							   20),
					  "***** INSPECTION SUMMARY *****");
			
			// Confirm
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*12,
							   256,
							   20),
					  "Press 'X' to Continue");
			
			// Pass/Fail
			if(isGameOver == true)
			{
				GUI.color = Color.red;
				GUI.Label(new Rect(labelXPos,
							   	   lineIncrement,
							   	   256,
							   	   20),
					  	  "Inspection Failed.");
			
				GUI.color = Color.black;
			
				// Reason for fail
				GUI.Label(new Rect(labelXPos,
							   	   lineIncrement*2,
							   	   Screen.width - 10,
							   	   20),
							   	   gameOverReasonString);
		
				if(Input.GetKeyUp(KeyCode.X))
				{
					Application.LoadLevel("gameOver");
				}
			}
			else
			{
				GUI.color = Color.green;
				GUI.Label(new Rect(labelXPos,
							   	   lineIncrement,
							   	   256,
							   	   20),
					  	  "Inspection Passed.");
			
				GUI.color = Color.black;
				
				if(Input.GetKeyUp(KeyCode.X))
				{
					resetForNextLeg();
				}
			}
		
			// Each penalty type
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*4,
							   256,
							   20),
					  "Garbage Found  ....." +
					  trainCarManager.GetComponent<TrainCarManagerScript>().getGarbageCount());
			
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*5,
							   256,
							   20),
					  "Windows Left Open  ....." +
					  trainCarManager.GetComponent<TrainCarManagerScript>().getOpenWindowsCount());
			
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*6,
							   256,
							   20),
					  "Benches Left Down  ....." +
					  trainCarManager.GetComponent<TrainCarManagerScript>().getLoweredBenchesCount());
			
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*7,
							   256,
							   20),
					  "Noisy Cabins  ....." +
					  trainCarManager.GetComponent<TrainCarManagerScript>().getNoisyCabinCount());
			
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*8,
							   256,
							   20),
					  "Open Train Car Doors  ....." +
					  trainCarManager.GetComponent<TrainCarManagerScript>().getOpenTrainCarDoorsCount());
			
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*9,
							   256,
							   20),
					  "- - - - - - - - - - - - - - - - - - - -"); 
			
			// TOTAL
			GUI.Label(new Rect(labelXPos,
							   lineIncrement*10,
							   256,
							   20),
					  "Total Penalties  ....." + penaltyPoints); 
		}
		// NORMAL HUD
		else
		{
			// white
			GUI.color = Color.white;
			
			// Next stop area
			nextStopPosition.x = 0;
			nextStopPosition.y = Screen.height - 86;
			GUI.DrawTextureWithTexCoords(
				new Rect(nextStopPosition.x, nextStopPosition.y, 259, 83), 
				nextStopBackground,
				new Rect(0.0f, 0.0f, 1, 1));
			
			// Countdown
			int totalCountdownSeconds = trainCarManager.GetComponent<CountdownTimerScript>().getSecondsRemaining();
			int secondsCountdownRounded = Mathf.CeilToInt(totalCountdownSeconds);
			if(totalCountdownSeconds <= 60)
			{
				GUI.color = Color.red;
			}
			else
			{
				GUI.color = Color.white;	
			}
			int seconds = secondsCountdownRounded % 60;
			int minutes = secondsCountdownRounded / 60;
			string invertedStopTimerString = string.Format("{0:00}:{1:00}", minutes, seconds);
			GUI.Label(new Rect(nextStopPosition.x + 8, nextStopPosition.y + 16, 64, 24),
					  invertedStopTimerString);
			GUI.color = Color.white;
			
			// Upcoming stop
			GUI.Label(new Rect(nextStopPosition.x + 8, nextStopPosition.y + 58, 256, 24),
					  stopLabels[currentStop]);
			
			// Train Car Interaction
			GUI.DrawTexture (new Rect(currentInteractionStringLocation.x,
								      currentInteractionStringLocation.y,
									  256,
									  32), interactionBackground);
			
			GUI.Label(new Rect(currentInteractionStringLocation.x + 4,
							   currentInteractionStringLocation.y + 4,
							   256,
							   32),
					  currentInteractionString);
			
			// Car Number
			if(currentCarLocation == 1)
			{
				GUI.DrawTexture (new Rect(carLocationIconPosition.x,
								          carLocationIconPosition.y,
									      232,
									      24), carLocationIcon1);
			}
			else if(currentCarLocation == 2)
			{
				GUI.DrawTexture (new Rect(carLocationIconPosition.x,
								          carLocationIconPosition.y,
									      232,
									      24), carLocationIcon2);
			}
			else if(currentCarLocation == 3)
			{
				GUI.DrawTexture (new Rect(carLocationIconPosition.x,
								          carLocationIconPosition.y,
									      232,
									      24), carLocationIcon3);
			}
				
			// GARBAGE
			if(haveGarbageInHand == true)
			{
				GUI.DrawTextureWithTexCoords(
					new Rect(garbageHandIconPosition.x, garbageHandIconPosition.y, 48, 48), 
					garbageInHandIcon,
					new Rect(0, 0, 1, 1));
			}
			else
			{
				GUI.DrawTextureWithTexCoords(
					new Rect(garbageHandIconPosition.x, garbageHandIconPosition.y, 48, 48), 
					emptyHandIcon,
					new Rect(0, 0, 1, 1));
			}

			// GRUFFNESS PROGRESS BAR
			if(gruffness < gruffnessDecreaseNoisyDoor)
			{
				GUI.color = Color.red;
			}
			else if(gruffness <= (gruffnessDecreaseNoisyDoor * 2))
			{
				GUI.color = Color.yellow;
			}
			else 
			{
				GUI.color = Color.white;	
			}
			GUI.DrawTextureWithTexCoords(
				new Rect(gruffnessBarPosition.x - 40, gruffnessBarPosition.y, 32, 32), 
				gruffnessIcon,
				new Rect(0, 0, 1, 1));
			GUI.DrawTexture(
				new Rect(gruffnessBarPosition.x, gruffnessBarPosition.y, progressBarSize.x, progressBarSize.y), 
				progressBarBackground);
			GUI.DrawTextureWithTexCoords(
				new Rect(
				gruffnessBarPosition.x + 2, 
				gruffnessBarPosition.y + 2, 
				(progressBarSize.x * (gruffness/100.0f) - 4),
				progressBarSize.y - 4),
				gruffnessProgressBarForeground,
				new Rect(0, 0, 1, 1));
			
			// Numeric Value
			GUI.color = Color.white;
			GUI.Label(new Rect(gruffnessBarPosition.x + progressBarSize.x, gruffnessBarPosition.y + 4, progressBarSize.x, progressBarSize.y), 
				gruffness.ToString("F2"));

			// FEAR PROGRESS BAR
			if(fear == 100)
			{
				GUI.color = Color.red;
			}
			else if(fear >= 70)
			{
				GUI.color = Color.yellow;
			}
			else 
			{
				GUI.color = Color.white;	
			}
			GUI.DrawTextureWithTexCoords(
				new Rect(fearBarPosition.x - 40, fearBarPosition.y, 32, 32), 
				fearIcon,
				new Rect(0, 0, 1, 1));
			GUI.DrawTexture(
				new Rect(fearBarPosition.x, fearBarPosition.y, progressBarSize.x, progressBarSize.y), 
				progressBarBackground);
			GUI.DrawTextureWithTexCoords(
				new Rect(
				fearBarPosition.x + 2, 
				fearBarPosition.y + 2, 
				(progressBarSize.x * (fear/100.0f) - 4),
				progressBarSize.y - 4),
				fearProgressBarForeground,
				new Rect(0, 0, 1, 1));
			GUI.color = Color.white;
			
			// Numeric Value
			GUI.Label(new Rect(fearBarPosition.x + progressBarSize.x, fearBarPosition.y + 4, progressBarSize.x, progressBarSize.y), 
				fear.ToString("F2"));

			// Clear color again
			GUI.color = Color.white;
		
			// Show tea cup o' doom counter
			if(sippingTeaCooldownCounter > 0.0f)
			{
				GUI.DrawTextureWithTexCoords(
					new Rect(teaCupIconPosition.x, 
							 teaCupIconPosition.y, 
							 48, 
							 48), 
					teaCupIcon,
					new Rect(0, 0, 1, 1));
				GUI.color = Color.black;
				GUI.Label(new Rect(teaCupIconPosition.x  + 8, 
								   teaCupIconPosition.y  + 16, 
								   48, 
								   48), 
					      sippingTeaCooldownCounter.ToString("F1"));
			}
			
			// Clear color again
			GUI.color = Color.white;
		
			// Instruction to stand up if we are sitting on a cabin stool
			if(isSittingOnStool == true)
			{
				if(viewingPhoto == false)
				{
					// Only show if we are in the "stool sit" scenario
					GUI.Label(new Rect(Screen.width/2 - 128,
								   Screen.height-64,
								   256,
								   20),
						  "Press 'X' to stand up");
				}
			}
		
			// View photo section
			if(viewingPhoto == true)
			{
				// Show photo
				GUI.DrawTexture(new Rect(  
				(Screen.width/2 - 256), 
				(Screen.height/2 - 256),
				512, 
				512), familyPhoto);
				
				// On-screen instructions
				GUI.Label(new Rect(Screen.width/2 - 128,
								Screen.height-64,
								256,
								20),
					"Press 'X' to set photo down");
			}
		}
	} // end OnGUI
	
	public void increaseFearBy(float increaseAmount)
	{
		fear = Mathf.Min(100.0f, fear + increaseAmount);
	}

} // end of class
