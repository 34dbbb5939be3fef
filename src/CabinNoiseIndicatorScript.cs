/*
 * Shows a child object tagged CabinNoiseIndicatorChild only while its animation plays, hidden from
 * Awake onward.
 */
using UnityEngine;

public class CabinNoiseIndicatorScript : MonoBehaviour {

	GameObject childNoiseIndicator;
	bool indicatorEnabled;



	void Awake() {
		Transform[] listOfChildren = gameObject.GetComponentsInChildren<Transform>();
		// If several children carry the tag, the last one found is kept.
		foreach (Transform child in listOfChildren) {
			if (child.CompareTag("CabinNoiseIndicatorChild")) {
				childNoiseIndicator = child.gameObject;
			}
		}
		if (!childNoiseIndicator) {
			Debug.LogError("Can't find my child noise indicator!");
		}

		childNoiseIndicator.renderer.enabled = false;
		indicatorEnabled = false;
	}


	// Update is called once per frame
	void Update () {

	}



	public void enableIndicator() {
		// The isPlaying check lets callers call this every frame without restarting the animation.
		if (!childNoiseIndicator.animation.isPlaying) {
			childNoiseIndicator.animation.Play();
			childNoiseIndicator.renderer.enabled = true;
			indicatorEnabled = true;
		}
	}
	public void disableIndicator() {
		// Likewise, hiding only happens when it is actually playing, so repeated calls do nothing.
		if (childNoiseIndicator.animation.isPlaying) {
			childNoiseIndicator.animation.Stop();
			childNoiseIndicator.renderer.enabled = false;
			indicatorEnabled = false;
		}
	}


	
}
