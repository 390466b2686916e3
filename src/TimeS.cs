/*
 * Marks a slow-motion zone: while the player is inside, time and every audio pitch run at 0.2.
 * Leaving restores them and destroys the zone, so it fires once.
 */
using UnityEngine;
[System.Serializable]
public class TimeS : MonoBehaviour {

	public virtual void  OnTriggerEnter2D ( Collider2D coll  ){
		if (coll.gameObject.tag == "Player") {
			Time.timeScale = 0.2f; 
			// The physics step is in scaled time, so 0.005 at a scale of 0.2 is 0.025 real
			// seconds, which is the same real rate as the 0.025 restored on exit.
			Time.fixedDeltaTime = 0.005f; 
			AudioSource[] sources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			foreach (AudioSource source in sources) source.pitch = Time.timeScale;
		}
	}

	public virtual void  OnTriggerExit2D ( Collider2D coll  ){
			if (coll.gameObject.tag == "Player") {
			Time.timeScale = 1; 
			Time.fixedDeltaTime = 0.025f; 
			AudioSource[] sources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			foreach (AudioSource source in sources) source.pitch = Time.timeScale;  
			Destroy(gameObject); 
		}	
	}
}
