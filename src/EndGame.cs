/*
 * End screen with three touch buttons. Releasing a finger on bay or rat opens a store page in the
 * platform's market app, and releasing on res loads the Garage scene.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
	public GUITexture bay;
	public GUITexture rat;
	public GUITexture res;
	
	void Update()
	{
		// Each touch is checked against all three buttons, so overlapping buttons could fire
		// together.
		int i = 0;
		while(i< Input.touchCount)
		{
			Touch touch  = Input.GetTouch(i);
			 if(bay.HitTest(touch.position))
			 {
			 	if (touch.phase == TouchPhase.Ended)
				{
					Application.OpenURL("market://details?id=ru.dravelix.simpledriver");
				}	
			 }
			 if(rat.HitTest(touch.position))
			 {
			 	if (touch.phase == TouchPhase.Ended)
				{
					Application.OpenURL("market://details?id=ru.Dravelix.SimpleDriverLite");
				}
			 }
			 if(res.HitTest(touch.position))
			 {
			 	if (touch.phase == TouchPhase.Ended)
				{
					Application.LoadLevel("Garage");
				}
			 }
				
			i++;
		}
	}
}
