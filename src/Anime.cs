/*
 * Fades the screen to the Menu scene once the intro animation stops or the player lifts a finger
 * off the button. Either event sets goLevel, and it stays set. After that, each frame raises the
 * overlay's alpha by 0.05.
 */
using UnityEngine;

public class Anime : MonoBehaviour {
	
	public Animation anim;
	
	private bool goLevel;
	
	public GUITexture button;
	
	public GUITexture fon;
	
	// Use this for initialization
	void Start () {
		goLevel = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Only sets the flag and never clears it, so a finished animation starts the fade for
		// good.
		if(!anim.isPlaying) goLevel = true;
		
		int i = 0;
		while(i< Input.touchCount)
		{
			Touch touch  = Input.GetTouch(i);
			 if(button.HitTest(touch.position))
			 {
			 	// Only a touch that ends on the button counts, so dragging onto it and releasing
			 	// also triggers the fade.
			 	if (touch.phase == TouchPhase.Ended)
				{
					goLevel = true;
				}	
			 }
			i++;
		}
		
		if(goLevel) 
		{
			Color fonColor = fon.color;
			fonColor.a += 0.05f;
			fon.color = fonColor;
			// Starting from alpha 0, it takes 21 frames to pass 1 (21 × 0.05 = 1.05) and load the
			// scene.
			if(fon.color.a > 1) Application.LoadLevel("Menu");
		}

	}
}
