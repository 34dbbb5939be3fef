/*
 * Makes a light flicker by toggling it at random intervals between 0.025 and 0.3 seconds, starting
 * switched off.
 */
using UnityEngine;

public class LightFlickerScript : MonoBehaviour {

	bool lightFlickedOn = false;
	float countdownToNextFlick;

	float minFlickTime = 0.025f;
	float maxFlickTime = 0.3f;



	// Use this for initialization
	void Start () {
		gameObject.light.enabled = false;
		countdownToNextFlick = Random.Range(minFlickTime, maxFlickTime);
	}
	
	// Update is called once per frame
	void Update () {
		countdownToNextFlick -= Time.deltaTime;
		// Any overshoot below zero is discarded when the next interval is drawn.
		if (countdownToNextFlick <= 0) {
			gameObject.light.enabled = !gameObject.light.enabled;
			countdownToNextFlick = Random.Range(minFlickTime, maxFlickTime);
		}
	}


}
