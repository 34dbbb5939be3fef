using UnityEngine;

public class TrainHornSound : MonoBehaviour {
	
	private float trainHornIntervalCounter;
	
	// Use this for initialization
	void Start () {
		
		trainHornIntervalCounter = Random.Range(30f,90f);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		trainHornIntervalCounter -= Time.deltaTime;
		
		if(trainHornIntervalCounter <= 0){
			gameObject.audio.Play();
			trainHornIntervalCounter = Random.Range(30f,90f);
		}
	}
}
