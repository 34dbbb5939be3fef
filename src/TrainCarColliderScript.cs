using UnityEngine;

public class TrainCarColliderScript : MonoBehaviour {
	
	public int trainCarNumber;
	
	private GameObject trainCarManager;
	
	// Use this for initialization
	void Start () {
		trainCarManager = GameObject.FindGameObjectWithTag("TrainCarManager");
		
		if(!trainCarManager)
			Debug.LogError("Cannot find TrainCarManager!");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider other){
		
		if(other.CompareTag("Player")){
			// player has entered the collider
			trainCarManager.GetComponent<TrainCarManagerScript>().setTrainLadyLocation(trainCarNumber);
		}
		
	}
	
}
