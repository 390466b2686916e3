/*
 * Pauses play when this object's own GUI texture is tapped: it freezes time and shows the menu.
 * While the menu is open, button1 resumes and button2 starts fading fon in before loading the
 * Garage scene. A touch only counts when it ends over a texture.
 */
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour {

	public bool menuOnOff;
	public bool garage;
	public GameObject menu;
	public GUITexture button1;
	public GUITexture button2;
	public GUITexture fon;

	public virtual void  Start (){
		// Time.timeScale is global and survives scene loads, so a scene left while paused would
		// otherwise start frozen.
		Time.timeScale = 1;
		menuOnOff = false;
		garage = false;
	}

	public virtual void  Update (){
		int i = Input.touchCount;
		int  j  = 0 ;
		if (j < i) {
			do {
				Touch touch = Input.GetTouch(j);
				if (!menuOnOff) {
					if (guiTexture.HitTest (touch.position)) {
						if (touch.phase == TouchPhase.Ended) {
							Time.timeScale = 0;
							menu.SetActive (true);
							menuOnOff = true;
						}
					}
				}
				else {
					if (button1.HitTest (touch.position)) {
						if (touch.phase == TouchPhase.Ended) {
							Time.timeScale = 1;
							menu.SetActive (false);
							menuOnOff = false;
						}
					}
					if (button2.HitTest (touch.position)) {
						if (touch.phase == TouchPhase.Ended) {
							garage = true;
						}
					}
				}
				j++;
			} while (j < i);
		}
		if (garage) {
			// Alpha rises 0.05 per frame rather than per second, so the fade still runs while
			// timeScale is 0. From an alpha of 0 it passes 1 after roughly twenty frames.
			float colorA = fon.color.a + 0.05f ;
			Color fonColor = fon.color;
			fonColor.a = colorA;
			fon.color = fonColor;
			if (fon.color.a > 1) {
				Application.LoadLevel ("Garage");
			}
		}
	}
}
