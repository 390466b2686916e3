/*
 * Buys and shows fuel upgrade levels for five cars, each kept under its own PlayerPrefs keys.
 * Start calls Toch with the negated Car preference, which only refreshes the price, saved fuel and
 * RectZ bar. A positive id, as ButonTouch sends, also tries to buy one level.
 */
using System;
using UnityEngine;

[Serializable]
public class Bfuel : MonoBehaviour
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
			bay = PlayerPrefs.GetInt("VazBayFuel");
			priceInt = 25;
		}
		if (car == 2 || car == -2)
		{
			bay = PlayerPrefs.GetInt("UazBayFuel");
			priceInt = 50;
		}
		if (car == 3 || car == -3)
		{
			bay = PlayerPrefs.GetInt("GazBayFuel");
			priceInt = 100;
		}
		if (car == 4 || car == -4)
		{
			bay = PlayerPrefs.GetInt("UmzBayFuel");
			priceInt = 200;
		}
		if (car == 5 || car == -5)
		{
			bay = PlayerPrefs.GetInt("KamBayFuel");
			priceInt = 400;
		}
		// A missing key reads as 0, so fuel starts at level 1 rather than 0.
		if (bay == 0)
		{
			bay = 1f;
		}
		// With a negative id the owned check reads a key such as CarBay-1, but the car > 0 test
		// below still blocks buying.
		if (bay < 10f && PlayerPrefs.GetInt("CarBay" + car) == 1)
		{
			// The cost is priceInt times (level + 1); for car 1 at level 3 that is 25 + 3 * 25 =
			// 100.
			int newMoney = (int)(PlayerPrefs.GetInt("Money") - (priceInt + bay * priceInt));
			if (newMoney > -1 && car > 0)
			{
				bay += 1f;
				money.text = string.Empty + newMoney;
				PlayerPrefs.SetInt("Money", newMoney);
			}
		}
		// At the cap of 10 no further price is shown.
		if (bay == 10f)
		{
			price.text = string.Empty;
		}
		else
		{
			price.text = string.Empty + (priceInt + bay * priceInt);
		}
		if (car == 1 || car == -1)
		{
			PlayerPrefs.SetInt("VazBayFuel", (int)bay);
			// Saved fuel scales with level by a per-car factor: 7, 5.5, 6 or 4.
			PlayerPrefs.SetFloat("VazFuel", bay * 7f);
		}
		if (car == 2 || car == -2)
		{
			PlayerPrefs.SetInt("UazBayFuel", (int)bay);
			PlayerPrefs.SetFloat("UazFuel", bay * 7f);
		}
		if (car == 3 || car == -3)
		{
			PlayerPrefs.SetInt("GazBayFuel", (int)bay);
			PlayerPrefs.SetFloat("GazFuel", bay * 5.5f);
		}
		if (car == 4 || car == -4)
		{
			PlayerPrefs.SetInt("UmzBayFuel", (int)bay);
			PlayerPrefs.SetFloat("UmzFuel", bay * 6f);
		}
		if (car == 5 || car == -5)
		{
			PlayerPrefs.SetInt("KamBayFuel", (int)bay);
			PlayerPrefs.SetFloat("KamFuel", bay * 4f);
		}
		// At the cap the bar reaches 10 / 11.6 of full height.
		float scaleY = bay / 11.6f;
		Vector3 localScale = RectZ.localScale;
		localScale.y = scaleY;
		RectZ.localScale = localScale;
	}
}
