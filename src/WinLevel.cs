/*
 * Ends the level when one of the listed car objects enters the trigger. It notifies the car and
 * prohod, unlocks the next level, then either shows endGameObject or waits three seconds and fades
 * fon before loading Map.
 */
using UnityEngine;

[System.Serializable]
public class WinLevel : MonoBehaviour {
	private float endLevel;
	private string car;
	private bool on;
	public   int winCar ;
	public GUITexture fon;
	public GameObject prohod;
	public bool endGame;
	public GameObject endGameObject;
	public GameObject menu;
	private bool onTrig;

	public virtual void  Start (){
		this.onTrig = true;
	}

	public virtual void  Update (){
		if (on) {
			endLevel += Time.deltaTime; 
			// The wait is counted in scaled seconds, and after it the fade adds 0.05 alpha per
			// frame.
			if (endLevel > 3) {
				float colorA = fon.color.a + 0.05f ;
				Color fonColor = fon.color;
				fonColor.a = colorA;
				fon.color = fonColor;
				if (fon.color.a > 1) {
					Application.LoadLevel ("Map"); 
				}
			}
		}
		// Unity objects test false when unassigned or destroyed, so this guards levels without an
		// end-game object.
		if (endGameObject) {
			if (endGameObject.activeSelf == true) {
				menu.SetActive (false);
			}
		}
	}

	public virtual void  OnTriggerEnter2D ( Collider2D coll  ){
		car = coll.gameObject.name; 
		if ((car == "CarVaz") || (((car == "CarUaz") || ((car == "CarGaz") || (car == "CarUmz"))) || (car == "CarKam"))) {
			// onTrig is cleared after the first qualifying car, so later entries cannot repeat the
			// rewards or the unlock.
			if (this.onTrig) {
				coll.gameObject.SendMessage ("WinLevel");
				prohod.SendMessage ("MoneyInLevel");
				// Winning the furthest open level opens the next one on the Map.
				if (PlayerPrefs.GetInt ("LevelOn") == PlayerPrefs.GetInt ("Level")) {
					PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("LevelOn") + 1);
				}
				if (endGame) {
					endGameObject.SetActive (true);
				}
				else {
					on = true;
				}
				this.onTrig = false;
			}
		}
	}
}
