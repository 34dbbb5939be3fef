using UnityEngine;

/* ATTACH TO Control object in scene */
public class ReticuleScript : MonoBehaviour {
	private Rect position;
	public Texture2D crosshairTexture;
	private bool displayCrosshair = true;
	
	void Start()
	{
		// Hide mouse
		Screen.showCursor = false;
	}
	
	void Update ()
	{
		position =
			new Rect((Screen.width - crosshairTexture.width) / 2, 
					 (Screen.height - crosshairTexture.height) / 2, 
	 				 crosshairTexture.width, 
					 crosshairTexture.height);
	}
	
	void OnGUI ()
	{
		// Don't draw cross hair if we are in end cinematic
		if(displayCrosshair == true)
		{
			GUI.DrawTexture(position, crosshairTexture);
		}
	}
	
} // end of class
