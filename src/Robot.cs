/*
 * Pushes the robot left at a fixed speed every frame and blows it apart when the player hits it or
 * something shoves it rightward.
 */
using UnityEngine;

[System.Serializable]
public class Robot : MonoBehaviour {

	public GameObject fx; 
	public GameObject[] robot; 
	public GameObject oil; 

	public virtual void  Start (){
		oil.particleSystem.renderer.sortingLayerName = "Robots";
		oil.particleSystem.renderer.sortingOrder = 4;
	}

	public virtual void  Update (){
		// This check runs before the velocity is reset below, so only a push received since the
		// last frame can exceed 0.2.
		if (gameObject.rigidbody2D.velocity.x > 0.2f) {
			this.Boom(true);
		}
		gameObject.rigidbody2D.velocity = new Vector2( -0.5f, gameObject.rigidbody2D.velocity.y); 
	}

	public virtual void  OnCollisionEnter2D ( Collision2D coll  ){
		if (coll.gameObject.tag == "Player") {
			this.Boom(true);
		}
	}

	public virtual void  Boom ( bool on  ){
		if (on) {
			fx.audio.Play (); 
			oil.particleSystem.Play (); 
			robot[0].animation.Stop ();
			// The body becomes a kinematic trigger and each part in robot becomes a solid dynamic
			// body, so the parts scatter under physics.
			collider2D.isTrigger = true;
			rigidbody2D.isKinematic = true;
			foreach (GameObject part in robot){
				part.collider2D.isTrigger = false; 
				part.rigidbody2D.isKinematic = false; 
			}
		}
	}
}
