/*
 * Shows whether a WC is vacant or occupied by swapping the door's renderer material; the manager
 * sets it with even odds on each mess-up of that car.
 */
using UnityEngine;

public class WaterClosetDoorScript : MonoBehaviour {
	
	public int trainCarNumber;
	
	public Material vacantMaterial;
	public Material occupiedMaterial;
	
	private bool isVacant = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void interactWithDoor(){
		if(isVacant){
		}
		else{
			Debug.Log("TODO: play occupied WC sound");
		}
	}
	
	public void makeVacant(bool vacant){
		isVacant = vacant;
		if(isVacant){
			gameObject.renderer.material = vacantMaterial;
		}
		else{
			gameObject.renderer.material = occupiedMaterial;
		}
	}
	
	public bool isWCVacant(){
		return isVacant;
	}
	
}
