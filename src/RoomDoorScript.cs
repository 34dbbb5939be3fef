/*
 * Drives a cabin door that replays party noise while it is marked noisy. Awake finds the child
 * indicator, and makeDoorNoisy and makeDoorQuiet switch isNoisy and that indicator. Update replays
 * one of the two party clips once the 10–30 second countdown has run out and no clip is playing.
 * interactWithDoor silences a noisy door, or plays the weWereSleeping clip on a quiet one.
 */
using UnityEngine;

public class RoomDoorScript : MonoBehaviour {
	
	public AudioClip partySound1;
	public AudioClip partySound2;
	public AudioClip weWereSleeping;
	
	/// <summary>
	/// Set when the player silences the door; only makeDoorNoisy clears it.
	/// </summary>
	private bool haveBeenSilenced = false;
	private float soundRepeatCounter;
	
	public int trainCarNumber;
	
	private bool isNoisy;
	
	private GameObject noiseIndicator;
	
	// Use this for initialization
	void Awake () {
		Transform[] myChildren = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in myChildren){
			if(child.CompareTag("CabinNoiseIndicator")){
				// If several children carry the tag, the last one visited wins.
				noiseIndicator = child.gameObject;
			}
		}
		if(!noiseIndicator)
			Debug.LogError("Can't find door noise indicator!");
	}
	
	void Start () {
		
		// Integer Random.Range excludes the maximum, so this yields 0 or 1 and each party clip has
		// an even chance.
		if(Random.Range(0,2) == 1){
			gameObject.audio.clip = partySound1;
		}
		else{
			gameObject.audio.clip = partySound2;
		}
		
		soundRepeatCounter = Random.Range(10f,30f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		soundRepeatCounter -= Time.deltaTime;
		
		if(isNoisy && (soundRepeatCounter <= 0) && !gameObject.audio.isPlaying && !haveBeenSilenced){
			if(Random.Range(0,2) == 1){
				gameObject.audio.clip = partySound1;
			}
			else{
				gameObject.audio.clip = partySound2;
			}
			
			gameObject.audio.Play();
			
			soundRepeatCounter = Random.Range(10f,30f);
		}
		
	}
	
	public void interactWithDoor(){
		
		if(isNoisy){
			isNoisy = false;
			haveBeenSilenced = true;
			gameObject.audio.Stop();
			noiseIndicator.GetComponent<CabinNoiseIndicatorScript>().disableIndicator();
		}
		else{
			audio.clip = weWereSleeping;
			audio.Play();
		}
		
	}
	
	public void makeDoorNoisy(){
		isNoisy = true;
		haveBeenSilenced = false;
		noiseIndicator.GetComponent<CabinNoiseIndicatorScript>().enableIndicator();
	}
	
	public void makeDoorQuiet(){
		isNoisy = false;
		noiseIndicator.GetComponent<CabinNoiseIndicatorScript>().disableIndicator();
	}
	
	
	public bool isDoorNoisy(){
		return isNoisy;
	}
}
