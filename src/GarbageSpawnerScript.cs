/*
 * Spawns one garbage prefab, chosen at random between two loaded by name from Resources, at a
 * random point on the floor within this object's BoxCollider footprint.
 */
using UnityEngine;

public class GarbageSpawnerScript : MonoBehaviour {
	
	public int trainCarNumber;
	BoxCollider myBoxCollider;
	
	
	
	void Awake() {
		myBoxCollider = gameObject.GetComponent<BoxCollider>();
		if (!myBoxCollider) {
			Debug.LogError("Cannot find BoxCollider!");
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void spawnGarbage() {
		Vector3 garbageSpawnPoint = Vector3.zero;
		// Offsets span half the collider size either side of the position; a size.x of 2 gives
		// position.x ± 1.
		garbageSpawnPoint.x = transform.position.x + Random.Range(-myBoxCollider.size.x/2, myBoxCollider.size.x/2);
		// Height is fixed rather than taken from the spawner.
		garbageSpawnPoint.y = 0.025f;
		garbageSpawnPoint.z = transform.position.z + Random.Range(-myBoxCollider.size.z/2, myBoxCollider.size.z/2);
		
		GameObject garbageObject;
		// Integer Random.Range yields 0 or 1, so each prefab is equally likely.
		if (Random.Range(0, 2) == 1) {
			garbageObject = Instantiate(Resources.Load("GarbageA")) as GameObject;
		}
		else {
			garbageObject = Instantiate(Resources.Load("GarbageB")) as GameObject;
		}
		if (!garbageObject) {
			Debug.LogError("Failed to make garbage!");
		}
		garbageObject.transform.position = garbageSpawnPoint;
	}
	
}
