/*
 * Moves this object to layer 10 once it is over 3 units right of roditel or meets an object named
 * Contakt.
 */
using UnityEngine;

[System.Serializable]
public class OnTriger : MonoBehaviour
{
	public Transform roditel;
	
	public virtual void Update()
	{
		if (!(transform.position.x - roditel.position.x <= 3))
		{
			gameObject.layer = 10;
		}
	}
	
	public virtual void OnTriggerEnter2D( Collider2D coll )
	{
		if ("Contakt" == coll.gameObject.name)
		{
			gameObject.layer = 10;
		}
	}
}
