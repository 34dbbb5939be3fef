/*
 * Animates a window open or closed by playing its OpenWindow clip forward or backward, and starts
 * the curtain wiggle and the window sound on opening. Update waits for the closing animation to
 * finish, then stops the wiggle and the sound once.
 */
using UnityEngine;

public class TrainCarWindowScript : MonoBehaviour {
	
	public int trainCarNumber;
	
	private bool isWindowOpen = false;
	
	private GameObject curtains;
	
	/// <summary>
	/// Keeps Update from stopping the curtains every frame; openWindow clears it so the next close
	/// can stop them again.
	/// </summary>
	private bool haveStoppedCurtainWiggle = false;
	
	private float animationSpeed = .5f;
	
	void Awake () {
		Transform[] myChildren = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in myChildren){
			if(child.CompareTag("Curtains")){
				curtains = child.gameObject;
			}
		}
		if(!curtains)
			Debug.LogError("Can't find my curtains!");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(!gameObject.animation.isPlaying && !isWindowOpen && !haveStoppedCurtainWiggle){
			curtains.GetComponent<TrainCarWindowCurtainScript>().stopWiggle();
			haveStoppedCurtainWiggle = true;
			
			gameObject.audio.Stop();
		}
		
	}
	
	public void openWindow(){
		
		gameObject.animation["OpenWindow"].speed = animationSpeed;
		gameObject.animation.Play();
		
		isWindowOpen = true;
		
		curtains.GetComponent<TrainCarWindowCurtainScript>().startWiggle();
		haveStoppedCurtainWiggle = false;
		
		gameObject.audio.Play();
	}
	
	public void closeWindow(){
		gameObject.animation["OpenWindow"].speed = -animationSpeed;
		// Reverse playback starts from the clip's end so the window slides from open to shut.
		gameObject.animation["OpenWindow"].time = gameObject.animation["OpenWindow"].length;
		gameObject.animation.Play();
		
		isWindowOpen = false;
	}
	
	public void interactWithWindow(){
		if(!isWindowOpen){
			openWindow();
		}
		else{
			closeWindow();
		}
	}
	
	public bool isWindowDown(){
		return isWindowOpen;
	}
}
