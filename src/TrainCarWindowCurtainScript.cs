using UnityEngine;

public class TrainCarWindowCurtainScript : MonoBehaviour {
	
	public bool mainMenuCurtain;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void startWiggle(){
		if(!gameObject.animation.isPlaying){
			gameObject.animation.Play();
		}
	}
	
	public void stopWiggle(){
		if(gameObject.animation.isPlaying && !mainMenuCurtain){
			gameObject.animation.Stop();
		}
	}
	
}
