/*
 * Places the upgrade buttons and two arrows horizontally by screen aspect at start, mirrored about
 * x = 0. The spacing promejutok grows with aspect, and each button's x adds a fixed offset to a
 * multiple of it.
 */
using System;
using UnityEngine;

[Serializable]
public class ButonRazmer : MonoBehaviour
{
	private float promejutok;

	private float prom;

	private float widt;

	private float heigh;

	public Transform motor;

	public Transform turbo;

	public Transform wheel;

	public Transform protect;

	public bool navi;

	public Transform righ;

	public Transform left;

	public virtual void Start()
	{
		// Screens wider than 16:9 are laid out as 16:9: prom reaches zero at aspect 2.
		widt = Math.Min(Screen.width, Screen.height * 16f / 9f);
		heigh = Screen.height;
		// At 16:9, widt / heigh = 1.778, so prom = 7.5 - 0.778 * 7.5 = 1.667 and promejutok =
		// 1.778 / 1.667 = 1.067.
		prom = 7.5f - (widt / heigh - 1f) * 7.5f;
		promejutok = widt / heigh / prom;
		// With navi set only the arrows are placed.
		if (!navi)
		{
			float protectX = promejutok * 2f + 3.52f;
			Vector3 protectPosition = protect.position;
			protectPosition.x = protectX;
			protect.position = protectPosition;
			float wheelX = promejutok + 1.76f;
			Vector3 wheelPosition = wheel.position;
			wheelPosition.x = wheelX;
			wheel.position = wheelPosition;
			// Turbo and motor mirror wheel and protect, so those two must be placed first.
			float turboX = 0f - wheel.position.x;
			Vector3 turboPosition = turbo.position;
			turboPosition.x = turboX;
			turbo.position = turboPosition;
			float motorX = 0f - protect.position.x;
			Vector3 motorPosition = motor.position;
			motorPosition.x = motorX;
			motor.position = motorPosition;
		}
		float rightX = promejutok * 2f + 3.5f;
		Vector3 rightPosition = righ.position;
		rightPosition.x = rightX;
		righ.position = rightPosition;
		// Left mirrors right, so right is set first.
		float leftX = 0f - righ.position.x;
		Vector3 leftPosition = left.position;
		leftPosition.x = leftX;
		left.position = leftPosition;
	}
}
