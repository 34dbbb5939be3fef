using UnityEngine;

public class Instructionator : MonoBehaviour {

	public Texture instructionTex;




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	void OnGUI() {
		float buttonXpos = Screen.width - 220; // wow so round. such magic number
		float buttonYpos = 48;
		float buttonWidth = 180;

		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), instructionTex,
		                             new Rect(0,0,1,1));

		if (GUI.Button(new Rect(buttonXpos, buttonYpos, buttonWidth, 32), "MAIN MENU")) {
			Application.LoadLevel("mainMenu");
		}
	}



}
