/*
 * Whenever a touch that hits this object's GUI texture ends, it writes fixed values to the Level,
 * MoneyStart and Money preferences.
 */
using System;
using UnityEngine;

[Serializable]
public class AOffDobavit : MonoBehaviour
{
	public virtual void Update()
	{
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (guiTexture.HitTest(touch.position))
			{
				if (touch.phase == TouchPhase.Ended)
				{
					PlayerPrefs.SetInt("Level", 5);
					PlayerPrefs.SetInt("MoneyStart", 1);
					PlayerPrefs.SetInt("Money", 200000);
				}
			}
		}
	}
}
