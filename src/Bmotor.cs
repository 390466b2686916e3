/*
 * Buys and shows motor upgrade levels for five cars, each stored in per-car PlayerPrefs keys.
 * Start passes the negated Car preference to refresh the display only. A positive id, as
 * ButonTouch sends on a tap, also buys one level if the car is owned and money allows. Each call
 * then sets the price text, the saved motor value and the height of the RectZ bar.
 */
using System;
using UnityEngine;

[Serializable]
public class Bmotor : MonoBehaviour
{
	public Transform RectZ;

	public TextMesh money;

	public TextMesh price;

	private float bay;

	private int priceInt;

	public virtual void Start()
	{
		Toch(-PlayerPrefs.GetInt("Car"));
	}

	public virtual void Toch(int car)
	{
		if (car == 1 || car == -1)
		{
			bay = PlayerPrefs.GetInt("VazBayMotor");
			priceInt = 120;
		}
		if (car == 2 || car == -2)
		{
			bay = PlayerPrefs.GetInt("UazBayMotor");
			priceInt = 240;
		}
		if (car == 3 || car == -3)
		{
			bay = PlayerPrefs.GetInt("GazBayMotor");
			priceInt = 480;
		}
		if (car == 4 || car == -4)
		{
			bay = PlayerPrefs.GetInt("UmzBayMotor");
			priceInt = 960;
		}
		if (car == 5 || car == -5)
		{
			bay = PlayerPrefs.GetInt("KamBayMotor");
			priceInt = 1920;
		}
		// Unlike fuel, level 0 is kept, so a car's first motor level costs exactly priceInt.
		if (bay < 2f && PlayerPrefs.GetInt("CarBay" + car) == 1)
		{
			// For car 3 at level 1: 480 + 1 * 480 = 960.
			int newMoney = (int)(PlayerPrefs.GetInt("Money") - (priceInt + bay * priceInt));
			// Negative ids never buy, and a purchase that would leave money below zero is refused.
			if (newMoney > -1 && car > 0)
			{
				bay += 1f;
				money.text = string.Empty + newMoney;
				PlayerPrefs.SetInt("Money", newMoney);
			}
		}
		if (bay == 2f)
		{
			price.text = string.Empty;
		}
		else
		{
			price.text = string.Empty + (priceInt + bay * priceInt);
		}
		if (car == 1 || car == -1)
		{
			PlayerPrefs.SetInt("VazBayMotor", (int)bay);
			// The motor value is 1400 plus 200 per level for every car, giving 1400, 1600 or 1800.
			PlayerPrefs.SetInt("VazMotor", (int)(1400f + bay * 200f));
		}
		if (car == 2 || car == -2)
		{
			PlayerPrefs.SetInt("UazBayMotor", (int)bay);
			PlayerPrefs.SetInt("UazMotor", (int)(1400f + bay * 200f));
		}
		if (car == 3 || car == -3)
		{
			PlayerPrefs.SetInt("GazBayMotor", (int)bay);
			PlayerPrefs.SetInt("GazMotor", (int)(1400f + bay * 200f));
		}
		if (car == 4 || car == -4)
		{
			PlayerPrefs.SetInt("UmzBayMotor", (int)bay);
			PlayerPrefs.SetInt("UmzMotor", (int)(1400f + bay * 200f));
		}
		if (car == 5 || car == -5)
		{
			PlayerPrefs.SetInt("KamBayMotor", (int)bay);
			PlayerPrefs.SetInt("KamMotor", (int)(1400f + bay * 200f));
		}
		// At the cap of 2 the bar reaches 2 / 2.2 of full height.
		float scaleY = bay / 2.2f;
		Vector3 localScale = RectZ.localScale;
		localScale.y = scaleY;
		RectZ.localScale = localScale;
	}
}
