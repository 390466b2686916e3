/*
 * Runs the garage car carousel: the five cars sit 11 units apart in cars, and car n is in view
 * when the row is at x -11n. CarChange starts a slide and tells the five upgrade buttons to
 * refresh for the new car. Update slows the slide each frame, snaps the row to its target and
 * saves the new car number.
 */
using UnityEngine;

[System.Serializable]
public class b : MonoBehaviour
{
	public GameObject righ;
	public GameObject lefh;
	public GameObject cars;
	
	private int slide;
	private float speed;
	private float carPosition;
	
	public GameObject motor;
	public GameObject turbo;
	public GameObject fuel;
	public GameObject wheel;
	public GameObject prote;
	
	public virtual void Awake()
	{
		Time.timeScale = 1;
	
		float widthScreen = Screen.width;
		float heightScreen = Screen.height;
		float widthheightScreen = widthScreen/heightScreen;
		Vector3 righPosition = righ.transform.position;
		// The arrows hug the screen edges at any aspect ratio; at 16:9, 1.78 times 3.84 minus 0.75
		// gives about 6.08.
		righPosition.x = widthheightScreen * 3.84f - 0.75f;
		righ.transform.position = righPosition;
		Vector3 lefhPosition = lefh.transform.position;
		lefhPosition.x = -widthheightScreen * 3.84f + 0.75f;
		lefh.transform.position = lefhPosition;
	
		int car = PlayerPrefs.GetInt("Car");
	
		// 0 is the unset default and is read as car 1.
		if (car == 0)
		{
			car = 1;
			PlayerPrefs.SetInt("Car", 1);
		}
	
		Vector3 carsPosition = cars.transform.position;
		carsPosition.x = car * -11;
		cars.transform.position = carsPosition;
	}
	
	public virtual void Update()
	{
		if (1==slide)
		{
			speed = speed - 0.04347826f;
			Vector3 carsPosition = cars.transform.position;
			carsPosition.x = cars.transform.position.x - speed;
			cars.transform.position = carsPosition;
			// Stops when the row passes its target or the speed runs out, snapping it to exactly
			// 11 units from where the slide began.
			if ((carPosition-11 > cars.transform.position.x) || !(speed >= 0.01f))
			{
				carsPosition = cars.transform.position;
				carsPosition.x = carPosition - 11;
				cars.transform.position = carsPosition;
				PlayerPrefs.SetInt("Car", (int) (cars.transform.position.x / -11));
				slide = 0;
			}
		}
		if (-1==slide)
		{
			speed = speed - 0.04347826f;
			Vector3 carsPosition = cars.transform.position;
			carsPosition.x = cars.transform.position.x + speed;
			cars.transform.position = carsPosition;
			if ((carPosition+11 < cars.transform.position.x) || !(speed >= 0.01f))
			{
				carsPosition = cars.transform.position;
				carsPosition.x = carPosition + 11;
				cars.transform.position = carsPosition;
				PlayerPrefs.SetInt("Car", (int) (cars.transform.position.x / -11));
				slide = 0;
			}
		}
	}
	
	public virtual void CarChange( int direction )
	{
		if (0==slide)
		{
			carPosition = cars.transform.position.x;
			// A move left is blocked at the first car (x -11) and a move right at the last car (x
			// -55).
			if ( (-1==direction) && !(carPosition >= -11))
			{
				slide = direction;
			}
			if ( (1==direction) && !(carPosition <= -55))
			{
				slide = direction;
			}
			if (slide != 0)
			{
				// Upgrade buttons get the new car number, negated, so they only refresh; a blocked
				// move sends nothing.
				motor.SendMessage("Toch", -PlayerPrefs.GetInt("Car") - direction);
				turbo.SendMessage("Toch", -PlayerPrefs.GetInt("Car") - direction);
				fuel.SendMessage("Toch", -PlayerPrefs.GetInt("Car") - direction);
				wheel.SendMessage("Toch", -PlayerPrefs.GetInt("Car") - direction);
				prote.SendMessage("Toch", -PlayerPrefs.GetInt("Car") - direction);
			}
			// speed is set even for a blocked move, and Update ignores it while slide is 0.
			speed = 1;
		}
	}
}
