/*
 * On each new touch, raycasts at its world point and sends Toch, with the Car preference, to any
 * 2D collider hit.
 */
using System;
using UnityEngine;

[Serializable]
public class ButonTouch : MonoBehaviour
{
	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
				if (hit)
				{
					hit.transform.SendMessage("Toch", PlayerPrefs.GetInt("Car"));
				}
			}
		}
	}
}
