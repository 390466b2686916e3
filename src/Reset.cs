/*
 * Drives the reset-progress panel: Toch runs each action whose inspector flag is set, in the order
 * open, close, confirm, then open an external link. Opening hides navi and shows rese, while
 * closing and confirming do the reverse.
 */
using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour
{
	public bool resetOn;
	public bool resetOf;
	public bool resetOk;
	public GameObject navi;
	public GameObject rese;
	
	public bool endGame;
	
	public virtual void Toch()
	{
		if (resetOn)
		{
			ResetOn();
		}
		if (resetOf)
		{
			ResetOf();
		}
		if (resetOk)
		{
			ResetOk();
		}
		if (endGame)
		{
			Application.OpenURL("market://details?id=ru.dravelix.simpledriver");
		}
	}
	
	public virtual void ResetOn()
	{
		navi.SetActive(false);
		rese.SetActive(true);
	}
	
	public virtual void ResetOf()
	{
		navi.SetActive(true);
		rese.SetActive(false);
	}
	
	public virtual void ResetOk()
	{
		// Confirming clears every car's bought upgrades, the level progress, the best markers of
		// levels 1 to 5, ownership of cars 2 to 5 and the chosen car.
		PlayerPrefs.SetInt("VazBayMotor", 0);
		PlayerPrefs.SetInt("VazBayTurbo", 0);
		PlayerPrefs.SetInt("VazBayFuel", 0);
		PlayerPrefs.SetInt("VazBayWheel", 0);
		PlayerPrefs.SetInt("VazBayProtect", 0);
		
		PlayerPrefs.SetInt("UazBayMotor", 0);
		PlayerPrefs.SetInt("UazBayTurbo", 0);
		PlayerPrefs.SetInt("UazBayFuel", 0);
		PlayerPrefs.SetInt("UazBayWheel", 0);
		PlayerPrefs.SetInt("UazBayProtect", 0);
		
		PlayerPrefs.SetInt("GazBayMotor", 0);
		PlayerPrefs.SetInt("GazBayTurbo", 0);
		PlayerPrefs.SetInt("GazBayFuel", 0);
		PlayerPrefs.SetInt("GazBayWheel", 0);
		PlayerPrefs.SetInt("GazBayProtect", 0);
		
		PlayerPrefs.SetInt("UmzBayMotor", 0);
		PlayerPrefs.SetInt("UmzBayTurbo", 0);
		PlayerPrefs.SetInt("UmzBayFuel", 0);
		PlayerPrefs.SetInt("UmzBayWheel", 0);
		PlayerPrefs.SetInt("UmzBayProtect", 0);
		
		PlayerPrefs.SetInt("KamBayMotor", 0);
		PlayerPrefs.SetInt("KamBayTurbo", 0);
		PlayerPrefs.SetInt("KamBayFuel", 0);
		PlayerPrefs.SetInt("KamBayWheel", 0);
		PlayerPrefs.SetInt("KamBayProtect", 0);
		
		PlayerPrefs.SetInt("Level", 0);
		PlayerPrefs.SetInt("LevelOn", 0);
		PlayerPrefs.SetFloat("PipkaLevel1", 0);
		PlayerPrefs.SetFloat("PipkaLevel2", 0);
		PlayerPrefs.SetFloat("PipkaLevel3", 0);
		PlayerPrefs.SetFloat("PipkaLevel4", 0);
		PlayerPrefs.SetFloat("PipkaLevel5", 0);
        
		PlayerPrefs.SetInt("CarBay2", 0);
		PlayerPrefs.SetInt("CarBay3", 0);
		PlayerPrefs.SetInt("CarBay4", 0);
		PlayerPrefs.SetInt("CarBay5", 0);
		
		// MoneyStart at 0 makes Money.Start seed 50 again, and Car and Level at 0 are read as car
		// 1 and level 1 by the garage and the map.
		PlayerPrefs.SetInt("MoneyStart", 0);
		PlayerPrefs.SetInt("Money", 50);
		PlayerPrefs.SetInt("Car", 0);
		
		navi.SetActive(true);
		rese.SetActive(false);
	}
}
