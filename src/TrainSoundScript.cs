using UnityEngine;

public class TrainSoundScript : MonoBehaviour {
	
	private GameObject thePlayer;
	public bool followPlayer = true;
	
	// Use this for initialization
	void Start () {
		
		if(followPlayer){
			thePlayer = GameObject.FindGameObjectWithTag("Player");
			if(!thePlayer)
				Debug.LogError("Player not found!");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(followPlayer)
			transform.position = thePlayer.transform.position;
	}
}
