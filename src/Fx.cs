/*
 * Plays the attached sound when the player hits this object, unless it is already playing.
 */
using UnityEngine;

public class Fx : MonoBehaviour {
	
	public GameObject fx;
	
	void OnCollisionEnter2D (Collision2D coll) 
	{
		if(coll.gameObject.tag == "Player" && !fx.audio.isPlaying) fx.audio.Play();
	}
}
