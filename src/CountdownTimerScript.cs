/*
 * Counts down whole seconds from journeyLegLength, measured from Awake or the last resetTimer
 * call, and sets an expired flag once zero is reached.
 */
using UnityEngine;

public class CountdownTimerScript : MonoBehaviour {

	public int journeyLegLength = 300;

	float startTime;

	int remainingSeconds;

	int remainingSecondsRounded;

	bool timerExpired;



	// Use this for initialization
	void Awake () {
		startTime = Time.time;
	}


	void Start () {
		float elapsedTime = Time.time - startTime;
		// The cast truncates elapsed time: with 300 seconds and 12.7 elapsed, this gives 288.
		remainingSeconds = journeyLegLength - (int)elapsedTime;
	}
	// Update is called once per frame
	void Update () {
		// Once the count is exactly zero it stops updating, so it holds at zero until resetTimer.
		if (remainingSeconds == 0) {
			timerExpired = true;
		}
		else {
			float elapsedTime = Time.time - startTime;
			remainingSeconds = journeyLegLength - (int)elapsedTime;
			remainingSecondsRounded = Mathf.CeilToInt(remainingSeconds);
		}
	}


	public bool isTimerExpired() {
		return timerExpired;
	}


	public int getSecondsRemaining() {
		return remainingSeconds;
	}



	public void resetTimer() {
		startTime = Time.time;

		// Elapsed is zero here, so the count restarts at journeyLegLength.
		float elapsedTime = Time.time - startTime;
		remainingSeconds = journeyLegLength - (int)elapsedTime;

		timerExpired = false;
	}


}
