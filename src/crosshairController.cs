using UnityEngine;

public class crosshairController : MonoBehaviour 
{
	public Texture2D crosshairTexture;			//get the crosshair texture
	public float crosshairScale = 1.0f;			//trying to set the size of tht texture based on my own needs.
	
	void OnGUI()
	{
		// Any non-zero time scale counts as unpaused, so slow motion still draws the crosshair;
		// only a scale of exactly zero hides it.
		if(Time.timeScale != 0) //When game paused we can't use the crosshair, otherwise it would be in the menu
		{
			if (crosshairTexture)		//if there is a texture
		{
			GUI.DrawTexture(			//we draw the texture, everything inside GUIDexture will be treat as the texture.
				new Rect(
					((Screen.width - crosshairTexture.width * crosshairScale)/2),		//Divded by 2 for the crosshair center.
					((Screen.height - crosshairTexture.height *crosshairScale)/2),		// Divided by two got bottom 50%.
					(crosshairTexture.width*crosshairScale), 
					(crosshairTexture.height*crosshairScale)
				), crosshairTexture);			// We set the crosshair texture to be as we wish
		}
		else
		{
			// Logs on every GUI event while the texture is missing, which can be several times a
			// frame.
			Debug.Log("No crosshair texture set in the Inspector");
		}
		}
		
	}

}
