/*
 * Toggles a bench by playing its RaiseBench animation forward to lower it or backward to raise it,
 * remembering which state it was last sent to.
 */
using UnityEngine;

public class CabinBenchScript : MonoBehaviour {
	public int trainCarNumber;
	bool isBenchDown = false;

	float animationSpeed = 0.5f;




	// Use this for initialization
	void Start () {
	
	}
	

	// Update is called once per frame
	void Update () {
	
	}

	public void lowerBench() {
		gameObject.animation["RaiseBench"].speed = animationSpeed;
		gameObject.animation.Play();

		isBenchDown = true;
	}



	public void raiseBench() {
		gameObject.animation["RaiseBench"].speed = -animationSpeed;
		// A negative speed plays backward, so time starts at the clip's end and has something to
		// run back through.
		gameObject.animation["RaiseBench"].time = gameObject.animation["RaiseBench"].length;
		gameObject.animation.Play();

		isBenchDown = false;
	}



	public void interactWithBench() {
		if (!isBenchDown) {
			Debug.Log("lowering bench");
			lowerBench();
		}
		else {
			raiseBench();
		}
	}



	public bool isBenchLowered() {
		return isBenchDown;
	}




}
