using UnityEngine;

public class FonBlack : MonoBehaviour {
	
	private bool on;

	// Use this for initialization
	void Start () 
	{
		Color fonColor = gameObject.guiTexture.color;
		// The scene starts fully black and fades in at 0.05 alpha per frame.
		fonColor.a = 1;
		gameObject.guiTexture.color = fonColor;
		on = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(on) 
		{
			Color fonColor = gameObject.guiTexture.color;
			fonColor.a -= 0.05f;
			gameObject.guiTexture.color = fonColor;
			// Alpha stops just below zero, after about 21 frames.
			if(gameObject.guiTexture.color.a < 0) on = false;
		}
	}
}
