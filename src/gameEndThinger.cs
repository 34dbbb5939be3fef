/*
 * Shows the cursor, stretches gameEndTex over the whole window on each GUI pass, and loads the
 * mainMenu scene when its button is pressed.
 */
using UnityEngine;

public class gameEndThinger : MonoBehaviour {

	public Texture gameEndTex;
	
	// Use this for initialization
	void Start () {
		Screen.showCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnGUI(){
		
		// x = width − 200 leaves the 180-pixel button 20 pixels from the right edge.
		float buttonXpos = Screen.width - 200;
		float buttonYpos = 20;
		float buttonWidth = 180;
		
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), gameEndTex, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
		
		if (GUI.Button(new Rect(buttonXpos, buttonYpos, buttonWidth, 32), "MAIN MENU")){
			Application.LoadLevel("mainMenu");
		}
	}
}
