/*
 * Sells a one-time protection upgrade per car and, once it is owned, toggles a per-car protection
 * object on each tap. The purchase level lives in the per-car BayProtect int and the toggle in the
 * per-car Protect float. Start passes the negated Car preference, which re-applies the saved
 * toggle without changing it. A positive id, as ButonTouch sends, may buy, then flips the toggle.
 */
using System;
using UnityEngine;

[Serializable]
public class Bprotect : MonoBehaviour
{
	public Transform RectZ;

	public TextMesh money;

	public TextMesh price;

	public GameObject proteVaz;

	public GameObject proteUaz;

	public GameObject proteGaz;

	public GameObject proteUmz;

	public GameObject proteKam;

	/// <summary>
	/// Purchase level, 0 or 1.
	/// </summary>
	private float bay;

	/// <summary>
	/// Toggle state: 0 hides and 1 shows the car's protection object.
	/// </summary>
	private float update;

	private int priceInt;

	public virtual void Start()
	{
		Toch(-PlayerPrefs.GetInt("Car"));
	}

	public virtual void Toch(int car)
	{
		if (car == 1 || car == -1)
		{
			bay = PlayerPrefs.GetInt("VazBayProtect");
			update = PlayerPrefs.GetFloat("VazProtect");
			priceInt = 400;
		}
		if (car == 2 || car == -2)
		{
			bay = PlayerPrefs.GetInt("UazBayProtect");
			update = PlayerPrefs.GetFloat("UazProtect");
			priceInt = 800;
		}
		if (car == 3 || car == -3)
		{
			bay = PlayerPrefs.GetInt("GazBayProtect");
			update = PlayerPrefs.GetFloat("GazProtect");
			priceInt = 1600;
		}
		if (car == 4 || car == -4)
		{
			bay = PlayerPrefs.GetInt("UmzBayProtect");
			update = PlayerPrefs.GetFloat("UmzProtect");
			priceInt = 3200;
		}
		if (car == 5 || car == -5)
		{
			bay = PlayerPrefs.GetInt("KamBayProtect");
			update = PlayerPrefs.GetFloat("KamProtect");
			priceInt = 6400;
		}
		// With a single level, the only price ever charged is priceInt + 0 * priceInt = priceInt.
		if (bay < 1f && PlayerPrefs.GetInt("CarBay" + car) == 1)
		{
			int newMoney = (int)(PlayerPrefs.GetInt("Money") - (priceInt + bay * priceInt));
			if (newMoney > -1 && car > 0)
			{
				bay += 1f;
				money.text = string.Empty + newMoney;
				PlayerPrefs.SetInt("Money", newMoney);
			}
		}
		// At the cap of 1 no further price is shown.
		if (bay == 1f)
		{
			price.text = string.Empty;
		}
		else
		{
			price.text = string.Empty + (priceInt + bay * priceInt);
		}
		// Owned fills the bar to 1 / 1.05 of its height.
		float scaleY = bay / 1.05f;
		Vector3 localScale = RectZ.localScale;
		localScale.y = scaleY;
		RectZ.localScale = localScale;
		if (car == 1 || car == -1)
		{
			PlayerPrefs.SetInt("VazBayProtect", (int)bay);
			// The bar is set above, before the per-car handling.
			if (bay == 1f)
			{
				// The tap that buys also flips the toggle, so a stored 0 becomes 1 and the object
				// appears at once.
				if (car > 0)
				{
					update += 1f;
					// The toggle cycles 0 to 1, and 1 to 2, which wraps back to 0.
					if (update > 1f)
					{
						update = 0f;
					}
				}
				// A stored value other than 0 or 1 leaves the object's active state as it is.
				if (update == 0f)
				{
					proteVaz.SetActive(false);
				}
				if (update == 1f)
				{
					proteVaz.SetActive(true);
				}
			}
			else
			{
				// Not owned: the toggle is forced off and the object hidden.
				update = 0f;
				proteVaz.SetActive(false);
			}
			// The toggle is saved on every call, display-only calls included.
			PlayerPrefs.SetFloat("VazProtect", update);
		}
		// The second through fifth cars repeat the same steps with their own keys and objects.
		if (car == 2 || car == -2)
		{
			PlayerPrefs.SetInt("UazBayProtect", (int)bay);
			if (bay == 1f)
			{
				if (car > 0)
				{
					update += 1f;
					if (update > 1f)
					{
						update = 0f;
					}
				}
				if (update == 0f)
				{
					proteUaz.SetActive(false);
				}
				if (update == 1f)
				{
					proteUaz.SetActive(true);
				}
			}
			else
			{
				update = 0f;
				proteUaz.SetActive(false);
			}
			PlayerPrefs.SetFloat("UazProtect", update);
		}
		if (car == 3 || car == -3)
		{
			PlayerPrefs.SetInt("GazBayProtect", (int)bay);
			if (bay == 1f)
			{
				if (car > 0)
				{
					update += 1f;
					if (update > 1f)
					{
						update = 0f;
					}
				}
				if (update == 0f)
				{
					proteGaz.SetActive(false);
				}
				if (update == 1f)
				{
					proteGaz.SetActive(true);
				}
			}
			else
			{
				update = 0f;
				proteGaz.SetActive(false);
			}
			PlayerPrefs.SetFloat("GazProtect", update);
		}
		if (car == 4 || car == -4)
		{
			PlayerPrefs.SetInt("UmzBayProtect", (int)bay);
			if (bay == 1f)
			{
				if (car > 0)
				{
					update += 1f;
					if (update > 1f)
					{
						update = 0f;
					}
				}
				if (update == 0f)
				{
					proteUmz.SetActive(false);
				}
				if (update == 1f)
				{
					proteUmz.SetActive(true);
				}
			}
			else
			{
				update = 0f;
				proteUmz.SetActive(false);
			}
			PlayerPrefs.SetFloat("UmzProtect", update);
		}
		if (car == 5 || car == -5)
		{
			PlayerPrefs.SetInt("KamBayProtect", (int)bay);
			if (bay == 1f)
			{
				if (car > 0)
				{
					update += 1f;
					if (update > 1f)
					{
						update = 0f;
					}
				}
				if (update == 0f)
				{
					proteKam.SetActive(false);
				}
				if (update == 1f)
				{
					proteKam.SetActive(true);
				}
			}
			else
			{
				update = 0f;
				proteKam.SetActive(false);
			}
			PlayerPrefs.SetFloat("KamProtect", update);
		}
	}
}
