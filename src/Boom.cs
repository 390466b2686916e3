/*
 * Makes a barrel explode when the player's car hits it. The hit plays the sound and particle
 * effects and throws a random number of fragments. It also sends "Boom" to nearby objects named
 * Robot or BoxS and pushes every nearby collider sideways. Finally it removes the barrel sprite
 * and turns the barrel into a static trigger so it no longer collides.
 */
using UnityEngine;

public class Boom : MonoBehaviour {
	
	public GameObject fx;
	
	public GameObject boom;

	public GameObject oskolok;
	
	public GameObject bochSprite;
	
	public float radius;
	
	public float power;
	
	// Use this for initialization
	void Start () 
	{
		// Puts the blast and fragment particles on the Robots sorting layer, with the blast drawn
		// above the fragments.
		boom.particleSystem.renderer.sortingLayerName = "Robots";
		boom.particleSystem.renderer.sortingOrder = 5;
		
		oskolok.particleSystem.renderer.sortingLayerName = "Robots";
		oskolok.particleSystem.renderer.sortingOrder = 4;
	}
	
	void OnCollisionEnter2D (Collision2D coll) 
	{
		if(coll.gameObject.tag == "Player"){
			
			// Gathers the colliders once, so both loops below act on the same set of objects.
			Collider2D[] objekt = Physics2D.OverlapCircleAll(transform.position, radius, 9);
			
			fx.audio.Play();
			boom.particleSystem.Play();
			
			// The bound is redrawn on every pass, so the number of spawned fragments varies from
			// hit to hit.
			for(var i = 0; i < Random.Range(0, 5); i++)
			{
				GameObject fragment = (GameObject)Instantiate(oskolok, transform.position, transform.rotation);
				// Parenting keeps the spawned fragments under the barrel object.
				fragment.transform.parent = transform;
				fragment.rigidbody2D.isKinematic = false;
				fragment.collider2D.isTrigger = false;
				fragment.particleSystem.Play();
				fragment.rigidbody2D.AddForce(new Vector2(Random.Range(20,50), Random.Range(10,40)));
			}
			// The template fragment itself is also released and thrown, so at least one fragment
			// always flies.
			oskolok.rigidbody2D.isKinematic = false;
			oskolok.collider2D.isTrigger = false;
			oskolok.particleSystem.Play();
			oskolok.rigidbody2D.AddForce(new Vector2(Random.Range(20,50), Random.Range(10,40)));
			
			foreach (Collider2D obj in objekt)
			{
				if (obj.gameObject.name == "Robot") obj.SendMessage("Boom", true);
				if (obj.gameObject.name == "BoxS") obj.SendMessage("Boom", true);
			}
			
			foreach (Collider2D obj2 in objekt)
			{
				// Push falls off linearly with horizontal distance and points away from the
				// barrel. With radius 4 and power 100: distance 1 gives (4−1)×25 = 75, distance −1
				// gives −75, and anything at or beyond ±4, or exactly 0, gives 0.
				float push = obj2.transform.position.x - transform.position.x;
				if (push > 0 && push < radius) push = (radius - push) * (power / radius);
				else if (push < 0 && push > -radius) push = -(radius + push) * (power / radius);
				else push = 0;
				
				obj2.rigidbody2D.AddForceAtPosition(new Vector2(push, 0), obj2.transform.position);
			}
			
			Destroy(bochSprite);
			
			// Making the barrel kinematic and a trigger stops it from reacting to further hits.
			rigidbody2D.isKinematic = true;
			collider2D.isTrigger = true;
		}
	
	}
}
