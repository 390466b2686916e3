using UnityEngine;

public class ControlObject : MonoBehaviour
{
	private int c = 0;
	
	private GameObject cam;
	
	public GameObject control;
	
	public int distanc;
	
	public bool dop;
	
	public GameObject contr;
	
	void Start() 
	{
		cam = GameObject.Find("Camera");
		control.SetActive(false);
	}
	
	void Update()
	{
		// c runs 0 (waiting), 1 (active), 2 (done), so each step happens only once.
		if(c == 0) if(transform.position.x - cam.transform.position.x < 10)
		{
			control.SetActive(true);
			c = 1;
		}
		
		// The null check on control guards against the object being destroyed elsewhere first.
		if(!dop && c == 1 && control) if(control.transform.position.x - cam.transform.position.x < distanc)
		{
			Destroy(control);
			c = 2;
		}
		
		// With dop set, removal waits until contr is 10 units behind the camera rather than
		// control passing distanc.
		if(dop && c == 1) if((contr.transform.position.x - cam.transform.position.x) < -10)
		{
			Destroy(control);
			c = 2;
		}
	}
}
