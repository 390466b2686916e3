/*
 * Handles the wheel upgrade for the car shown in the garage. Toch buys the upgrade once and then
 * switches between two wheel models. Every call redraws the price label, the upgrade bar and the
 * car's height. Each of the five cars has its own saved purchased flag and selected model, which
 * are loaded into bay and update at the start of Toch and written back at the end. A positive car
 * number acts on a tap, while a negative one, as sent by Start, only refreshes the display from
 * saved data.
 */
using UnityEngine;

[System.Serializable]
public class Bwheel : MonoBehaviour
{
	/// <summary>
	/// Purchase count for the current car, read from its BayWheel key; this code raises it by one
	/// only while it is below 1.
	/// </summary>
	private float bay;
	/// <summary>
	/// Selected wheel model for the current car: 0 for the first model, 1 for the second.
	/// </summary>
	private int update;
	private int priceInt;
	public Transform RectZ;
	public TextMesh money;
	public TextMesh price;
	public Transform carVaz;
	public GameObject wheelVaz1;
	public GameObject wheelVaz2;
	public Transform carUaz;
	public GameObject wheelUaz1;
	public GameObject wheelUaz2;
	public Transform carGaz;
	public GameObject wheelGaz1;
	public GameObject wheelGaz2;
	public Transform carUmz;
	public GameObject wheelUmz1;
	public GameObject wheelUmz2;
	public Transform carKamaz;
	public GameObject wheelKamaz1;
	public GameObject wheelKamaz2;
	
	public virtual void Start()
	{
		Toch(-PlayerPrefs.GetInt("Car"));
	}
		
	public virtual void Toch( int car )
	{
		// A car number outside plus or minus 1 to 5 matches no branch, so bay, update and priceInt
		// keep the previous call's values, or 0 on the first call.
		if ((1==car) || ((-1)==car))
		{
			bay = PlayerPrefs.GetInt("VazBayWheel");
			update = PlayerPrefs.GetInt("VazWheel");
			priceInt = 250;
		}
		if ((2==car) || ((-2)==car))
		{
			bay = PlayerPrefs.GetInt("UazBayWheel");
			update = PlayerPrefs.GetInt("UazWheel");
			priceInt = 500;
		}
		if ((3==car) || ((-3)==car))
		{
			bay = PlayerPrefs.GetInt("GazBayWheel");
			update = PlayerPrefs.GetInt("GazWheel");
			priceInt = 1000;
		}
		if ((4==car) || ((-4)==car))
		{
			bay = PlayerPrefs.GetInt("UmzBayWheel");
			update = PlayerPrefs.GetInt("UmzWheel");
			priceInt = 2000;
		}
		if ((5==car) || ((-5)==car))
		{
			bay = PlayerPrefs.GetInt("KamBayWheel");
			update = PlayerPrefs.GetInt("KamWheel");
			priceInt = 4000;
		}
				
		// Buying needs an owned car, a positive number and enough money; with bay at 0 the cost is
		// priceInt, so a Uaz bought with 600 money leaves 100.
		if (!(bay >= 1))
		{
			if (PlayerPrefs.GetInt("CarBay" + car) == 1)
			{
				int newMoney = (int) (PlayerPrefs.GetInt("Money") - (priceInt + bay * priceInt));
				if ((newMoney > -1) && (car > 0))
				{
					bay += 1;
					money.text = string.Empty + newMoney;
					PlayerPrefs.SetInt("Money", newMoney);
				}
			}
		}
	
		// Once bought, the price label is blanked; otherwise it shows the next cost, priceInt
		// times bay plus one.
		if (1==bay)
		{
			price.text = string.Empty;
		}
		else
		{
			price.text = string.Empty + (priceInt + bay * priceInt);
		}
		

		// The bar is flat at bay 0 and about 0.95 high at bay 1.
		float scaleY = bay / 1.05f;
		Vector3 localScale = RectZ.localScale;
		localScale.y = scaleY;
		RectZ.localScale = localScale;
	
		if ((1==car) || ((-1)==car))
		{
			PlayerPrefs.SetInt("VazBayWheel", (int) bay);
			// Each tap on a bought upgrade toggles update between 0 and 1, and so does the buying
			// tap itself, so a fresh purchase with update at 0 ends on the second model.
			if (bay == 1)
			{
				if (car > 0)
				{
					update++;
					if (update > 1)
					{
						update = 0;
					}
				}
				if (update == 0)
				{
					Vector3 position = carVaz.position;
					position.y = -0.09f;
					carVaz.position = position;
					wheelVaz1.SetActive(true);
					wheelVaz2.SetActive(false);
				}
				if (update == 1)
				{
					Vector3 position = carVaz.position;
					position.y = 0.05f;
					carVaz.position = position;
					wheelVaz1.SetActive(false);
					wheelVaz2.SetActive(true);
				}
			}
			else
			{
				// Without the upgrade, the first model is forced and saved, so a selection stored
				// earlier does not outlive a cleared purchase flag.
				update = 0;
				Vector3 position = carVaz.position;
				position.y = -0.09f;
				carVaz.position = position;
				wheelVaz1.SetActive(true);
				wheelVaz2.SetActive(false);
			}
			// Saved on refresh-only calls too, so the stored selection matches what is shown.
			PlayerPrefs.SetInt("VazWheel", update);
		}
		if ((2==car) || ((-2)==car))
		{
			PlayerPrefs.SetInt("UazBayWheel", (int) bay);
			if (bay == 1)
			{
				if (car > 0)
				{
					update++;
					if (update > 1)
					{
						update = 0;
					}
				}
				if (update == 0)
				{
					Vector3 position = carUaz.position;
					position.y = 0.28f;
					carUaz.position = position;
					wheelUaz1.SetActive(true);
					wheelUaz2.SetActive(false);
				}
				if (update == 1)
				{
					Vector3 position = carUaz.position;
					position.y = 0.5f;
					carUaz.position = position;
					wheelUaz1.SetActive(false);
					wheelUaz2.SetActive(true);
				}
			}
			else
			{
				update = 0;
				Vector3 position = carUaz.position;
				position.y = 0.28f;
				carUaz.position = position;
				wheelUaz1.SetActive(true);
				wheelUaz2.SetActive(false);
			}
			PlayerPrefs.SetInt("UazWheel", update);
		}
		if ((3==car) || ((-3)==car))
		{
			PlayerPrefs.SetInt("GazBayWheel", (int) bay);
			if (bay == 1)
			{
				if (car > 0)
				{
					update++;
					if (update > 1)
					{
						update = 0;
					}
				}
				if (update == 0)
				{
					Vector3 position = carGaz.position;
					position.y = 0.4f;
					carGaz.position = position;
					wheelGaz1.SetActive(true);
					wheelGaz2.SetActive(false);
				}
				if (update == 1)
				{
					Vector3 position = carGaz.position;
					position.y = 0.55f;
					carGaz.position = position;
					wheelGaz1.SetActive(false);
					wheelGaz2.SetActive(true);
				}
			}
			else
			{
				update = 0;
				Vector3 position = carGaz.position;
				position.y = 0.4f;
				carGaz.position = position;
				wheelGaz1.SetActive(true);
				wheelGaz2.SetActive(false);
			}
			PlayerPrefs.SetInt("GazWheel", update);
		}
		if ((4==car) || ((-4)==car))
		{
			PlayerPrefs.SetInt("UmzBayWheel", (int) bay);
			if (bay == 1)
			{
				if (car > 0)
				{
					update++;
					if (update > 1)
					{
						update = 0;
					}
				}
				if (update == 0)
				{
					Vector3 position = carUmz.position;
					// Both Umz models use the same height of 0.75, so only the wheel objects
					// change.
					position.y = 0.75f;
					carUmz.position = position;
					wheelUmz1.SetActive(true);
					wheelUmz2.SetActive(false);
				}
				if (update == 1)
				{
					Vector3 position = carUmz.position;
					position.y = 0.75f;
					carUmz.position = position;
					wheelUmz1.SetActive(false);
					wheelUmz2.SetActive(true);
				}
			}
			else
			{
				update = 0;
				Vector3 position = carUmz.position;
				position.y = 0.75f;
				carUmz.position = position;
				wheelUmz1.SetActive(true);
				wheelUmz2.SetActive(false);
			}
			PlayerPrefs.SetInt("UmzWheel", update);
		}
		if ((5==car) || ((-5)==car))
		{
			PlayerPrefs.SetInt("KamBayWheel", (int) bay);
			if (bay == 1)
			{
				if (car > 0)
				{
					update++;
					if (update > 1)
					{
						update = 0;
					}
				}
				if (update == 0)
				{
					Vector3 position = carKamaz.position;
					position.y = 0.7f;
					carKamaz.position = position;
					wheelKamaz1.SetActive(true);
					wheelKamaz2.SetActive(false);
				}
				// Kamaz raises the body to a y of 1 for the second wheel model.
				if (update == 1)
				{
					Vector3 position = carKamaz.position;
					position.y = 1;
					carKamaz.position = position;
					wheelKamaz1.SetActive(false);
					wheelKamaz2.SetActive(true);
				}
			}
			else
			{
				update = 0;
				Vector3 position = carKamaz.position;
				position.y = 0.7f;
				carKamaz.position = position;
				wheelKamaz1.SetActive(true);
				wheelKamaz2.SetActive(false);
			}
			PlayerPrefs.SetInt("KamWheel", update);
		}
	}
}
