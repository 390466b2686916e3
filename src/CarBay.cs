/*
 * A purchase button for one car that hides once CarBay plus carNumber is 1, and Awake marks car 1
 * as owned. A positive Toch argument buys when money minus price is not below zero, updating the
 * label and playing fx.
 */
using UnityEngine;

[System.Serializable]
public class CarBay : MonoBehaviour
{
	public int carNumber;
	public int price;
	public TextMesh money;
	public GameObject fx;
	
	public virtual void Awake()
	{
		PlayerPrefs.SetInt("CarBay1", 1);
	}
		
	public virtual void Start()
	{
		Toch(-PlayerPrefs.GetInt("Car"));
	}
		
	public virtual void Toch( int car )
	{
		int selectedCar = PlayerPrefs.GetInt("Car");
	
		if ( (car >0) && (PlayerPrefs.GetInt("Money") - price > -1))
		{
			PlayerPrefs.SetInt("CarBay" + selectedCar, 1);
			money.text = string.Empty + (PlayerPrefs.GetInt("Money") - price);
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price);
			fx.audio.Play();
		}
	
		if (PlayerPrefs.GetInt("CarBay" + carNumber) == 1)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}
}
