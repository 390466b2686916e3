/*
 * Moves the camera to follow whichever car is active and scrolls the background for a parallax
 * effect.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	public Transform carVaz;
	public Transform carUaz;
	public Transform carGaz;
	public Transform carUmz;
	public Transform carKam;
	
	public Transform backg;
	
	/// <summary>
	/// Horizontal lead added to the car's x so the camera sits ahead of or behind it.
	/// </summary>
	public float x;
	public float fonX;
	
	void Update ()
	{	
		// Each car has its own vertical offset. If more than one car were active, the last
		// matching block would win.
		if(carVaz.gameObject.activeSelf == true)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = carVaz.position.x + x;
			pos.y = carVaz.position.y + 1.5f;
			gameObject.transform.position = pos;
		}
		if(carUaz.gameObject.activeSelf == true)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = carUaz.position.x + x;
			pos.y = carUaz.position.y + 0.5f;
			gameObject.transform.position = pos;
		}
		if(carGaz.gameObject.activeSelf == true)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = carGaz.position.x + x;
			pos.y = carGaz.position.y + 0;
			gameObject.transform.position = pos;
		}
		if(carUmz.gameObject.activeSelf == true)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = carUmz.position.x + x;
			pos.y = carUmz.position.y + 0;
			gameObject.transform.position = pos;
		}
		if(carKam.gameObject.activeSelf == true)
		{
			Vector3 pos = gameObject.transform.position;
			pos.x = carKam.position.x + x;
			pos.y = carKam.position.y + 0;
			gameObject.transform.position = pos;
		}
		
		// Moves the background at a fraction of the camera's speed. For example, camera x 30 with
		// fonX 3 puts the background at x 10.
		var backgroundX = gameObject.transform.position.x / fonX;
		
		backg.position = new Vector3(backgroundX, backg.position.y, backg.position.z);	
			
	}
}
