/*
 * Buys and shows turbo upgrade levels for five cars, each stored in per-car PlayerPrefs keys.
 * Start passes the negated Car preference so only the display is refreshed. A positive id, as
 * ButonTouch sends, also buys one level when the car is owned and money suffices. Every call then
 * writes the price text, the saved turbo value and the RectZ bar height.
 */
using System;
using UnityEngine;

[Serializable]
public class Bturbo : MonoBehaviour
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
			bay = PlayerPrefs.GetInt("VazBayTurbo");
			priceInt = 140;
		}
		if (car == 2 || car == -2)
		{
			bay = PlayerPrefs.GetInt("UazBayTurbo");
			priceInt = 280;
		}
		if (car == 3 || car == -3)
		{
			bay = PlayerPrefs.GetInt("GazBayTurbo");
			priceInt = 560;
		}
		if (car == 4 || car == -4)
		{
			bay = PlayerPrefs.GetInt("UmzBayTurbo");
			priceInt = 1120;
		}
		if (car == 5 || car == -5)
		{
			bay = PlayerPrefs.GetInt("KamBayTurbo");
			priceInt = 2240;
		}
		// Level 0 is allowed, so the first turbo level costs exactly priceInt.
		if (bay < 3f && PlayerPrefs.GetInt("CarBay" + car) == 1)
		{
			// For car 2 at level 2: 280 + 2 * 280 = 840.
			int newMoney = (int)(PlayerPrefs.GetInt("Money") - (priceInt + bay * priceInt));
			// Negative ids never buy, and a purchase that would leave money below zero is refused.
			if (newMoney > -1 && car > 0)
			{
				bay += 1f;
				money.text = string.Empty + newMoney;
				PlayerPrefs.SetInt("Money", newMoney);
			}
		}
		// At the cap of 3 no further price is shown.
		if (bay == 3f)
		{
			price.text = string.Empty;
		}
		else
		{
			price.text = string.Empty + (priceInt + bay * priceInt);
		}
		if (car == 1 || car == -1)
		{
			PlayerPrefs.SetInt("VazBayTurbo", (int)bay);
			// The saved turbo is three per level for every car: 0, 3, 6 or 9.
			PlayerPrefs.SetFloat("VazTurbo", bay * 3f);
		}
		if (car == 2 || car == -2)
		{
			PlayerPrefs.SetInt("UazBayTurbo", (int)bay);
			PlayerPrefs.SetFloat("UazTurbo", bay * 3f);
		}
		if (car == 3 || car == -3)
		{
			PlayerPrefs.SetInt("GazBayTurbo", (int)bay);
			PlayerPrefs.SetFloat("GazTurbo", bay * 3f);
		}
		if (car == 4 || car == -4)
		{
			PlayerPrefs.SetInt("UmzBayTurbo", (int)bay);
			PlayerPrefs.SetFloat("UmzTurbo", bay * 3f);
		}
		if (car == 5 || car == -5)
		{
			PlayerPrefs.SetInt("KamBayTurbo", (int)bay);
			PlayerPrefs.SetFloat("KamTurbo", bay * 3f);
		}
		// At the cap the bar reaches 3 / 3.3 of full height.
		float scaleY = bay / 3.3f;
		Vector3 localScale = RectZ.localScale;
		localScale.y = scaleY;
		RectZ.localScale = localScale;
	}
}
