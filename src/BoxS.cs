/*
 * Breaks a crate into loose pieces, either when the player hits it or when an explosion sends it
 * "Boom".
 */
using UnityEngine;

public class BoxS : MonoBehaviour {
	
	public GameObject fx;
	
	public GameObject[] boxs;
	
	void OnCollisionEnter2D (Collision2D coll) 
	{
		if(coll.gameObject.tag == "Player") Boom(true);
	}
	
	/// <summary>
	/// Makes the whole crate a static trigger and hands physics over to the pieces in boxs. The
	/// sound is not restarted if it is already playing.
	/// </summary>
	public void Boom(bool on)
	{
		if(on)
		{
			if(!fx.audio.isPlaying) fx.audio.Play();
			collider2D.isTrigger = true;
			rigidbody2D.isKinematic = true;
			
			foreach(GameObject box in boxs){
				box.collider2D.isTrigger = false;
				box.rigidbody2D.isKinematic = false;
				
			}
		}
	}
	
}
