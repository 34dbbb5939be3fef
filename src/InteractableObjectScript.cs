using UnityEngine;

public class InteractableObjectScript : MonoBehaviour {

	Color highlightColor;
	bool objectHighlighted = false;



	// Use this for initialization
	void Awake () {
		highlightColor.r = 1.0f;
		highlightColor.g = 1.0f;
		highlightColor.b = 0.8f;
		highlightColor.a = 1.0f;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (objectHighlighted) {
			Renderer[] rendererList = gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in rendererList) {
				renderer.material.color = highlightColor;
			}
			objectHighlighted = false;
		}
		else {
			// reset all child renderers to normal
			Renderer[] rendererList = gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in rendererList) {
				renderer.material.color = Color.white;
			}
		}
	}



	// function to let this object know to highlight itself
	public void highlightObject() {
		objectHighlighted = true;
	}



}
