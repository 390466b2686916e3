/*
 * Shows a linked object when this object comes within 10 units ahead of the camera, then destroys
 * it later. In the default mode it is destroyed once it gets closer to the camera than distanc.
 * With dop set, it is destroyed once contr is more than 10 units behind the camera.
 */
using UnityEngine;

public class ControlObject : MonoBehaviour
{
	private int stage = 0;
	
	private GameObject cam;
	
	public GameObject control;
	
	public int distanc;
	
	public bool dop;
	
	public GameObject contr;
	
	void Start() 
	{
		// Relies on an object named "Camera" existing in the scene.
		cam = GameObject.Find("Camera");
		control.SetActive(false);
	}
	
	void Update()
	{
		// stage runs 0 (waiting), 1 (active), 2 (done), so each step happens only once.
		if(stage == 0) if(transform.position.x - cam.transform.position.x < 10)
		{
			control.SetActive(true);
			stage = 1;
		}
		
		// The control check skips the test once the object has already been destroyed.
		if(!dop && stage == 1 && control) if(control.transform.position.x - cam.transform.position.x < distanc)
		{
			Destroy(control);
			stage = 2;
		}
		
		if(dop && stage == 1) if((contr.transform.position.x - cam.transform.position.x) < -10)
		{
			Destroy(control);
			stage = 2;
		}
	}
}
