/*
 * Tracks whether a collider tagged Player is inside this trigger volume, so other code can poll
 * it.
 */
using UnityEngine;

public class CabinDetectorScript : MonoBehaviour {

	bool trainLadyInCabin;



	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			trainLadyInCabin = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if (other.CompareTag("Player")) {
			trainLadyInCabin = false;
		}
	}



	public bool isTrainLadyInCabin() {
		return trainLadyInCabin;
	}
	





}
