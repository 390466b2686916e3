/*
 * On the first run, while MoneyStart is still 0, seeds the balance with 50 and sets the flag, then
 * shows the saved balance on money.
 */
using UnityEngine;

[System.Serializable]
public class Money : MonoBehaviour
{
	public TextMesh money;
	
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("MoneyStart") == 0)
		{
			PlayerPrefs.SetInt("Money", 50);
			PlayerPrefs.SetInt("MoneyStart", 1);
		}
		money.text = string.Empty + PlayerPrefs.GetInt("Money");
	}
}
