using System;
using UnityEngine;

[Serializable]
public class AOffDobavit : MonoBehaviour
{
	private int car;

	/// <summary>
	/// Any touch released on this texture overwrites the saved level, starting flag and money with
	/// fixed values.
	/// </summary>
	public virtual void Update()
	{
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (guiTexture.HitTest(touch.position))
			{
				TouchPhase phase = touch.phase;
				if (phase == TouchPhase.Ended)
				{
					car = PlayerPrefs.GetInt("Car");
					PlayerPrefs.SetInt("Level", 5);
					PlayerPrefs.SetInt("MoneyStart", 1);
					PlayerPrefs.SetInt("Money", 200000);
				}
			}
		}
	}
}
