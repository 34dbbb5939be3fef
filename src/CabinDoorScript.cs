/*
 * Drives a lockable cabin door: interactWithDoor opens or closes it by playing OpenDoor forward or
 * reversed, each time with one of two sounds picked at random, and plays the locked sound instead
 * of opening while locked.
 */
using UnityEngine;

public class CabinDoorScript : MonoBehaviour {

	public AudioClip doorOpen1;
	public AudioClip doorOpen2;
	public AudioClip doorClose1;
	public AudioClip doorClose2;
	public AudioClip doorLocked;

	public int trainCarNumber;
	public bool isTrainLadysDoor;

	bool isDoorOpen;
	/// <summary>
	/// Doors start locked unless the inspector value is changed.
	/// </summary>
	public bool isLocked = true;

	float animationSpeed = 0.2f;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	public void openDoor() {
		gameObject.animation["OpenDoor"].speed = animationSpeed;
		gameObject.animation.Play();

		isDoorOpen = true;


		// Integer Random.Range excludes the upper bound, so this yields 0 or 1, an even split
		// between the two clips.
		if (Random.Range(0, 2) == 1) {
			audio.clip = doorOpen1;
		}
		else {
			audio.clip = doorOpen2;
		}
		audio.Play();
	}
	
	public void closeDoor() {
		gameObject.animation["OpenDoor"].speed = -animationSpeed;
		// Reversed playback starts at the clip's end so it can run back to the closed pose.
		gameObject.animation["OpenDoor"].time = gameObject.animation["OpenDoor"].length;
		gameObject.animation.Play();

		isDoorOpen = false;


		if (Random.Range(0, 2) == 1) {
			audio.clip = doorClose1;
		}
		else {
			audio.clip = doorClose2;
		}
		audio.Play();
	}
	
	public void interactWithDoor() {
		if (!isDoorOpen) {
			if (!isLocked) {
				openDoor();
			}
			else {
				audio.clip = doorLocked;
				audio.Play();
			}
		}
		else if (!isLocked) {
			closeDoor();
		}
	}


	public bool isDoorCurrentlyOpen() {
		return isDoorOpen;
	}


	public void lockDoor() {
		isLocked = true;
	}

	public void unlockDoor() {
		isLocked = false;
	}


	
}
