/*
 * Forwards a tap to carChange as a CarChange message with direction 1.
 */
using UnityEngine;

[System.Serializable]
public class CarRight : MonoBehaviour
{
	public GameObject carChange;
	
	public virtual void Toch()
	{
		carChange.SendMessage("CarChange", 1);
	}
}
