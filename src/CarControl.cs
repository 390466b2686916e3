/*
 * Drives the player's car. Start reads the chosen car and its upgrades from PlayerPrefs and uses
 * them to set drive type, motor speed, fuel, turbo, armour and wheel setup. Update turns keys and
 * touches on the gas and turbo buttons into wheel-joint motor speeds, uses up fuel and turbo, and
 * turns the dashboard needles. When fuel runs out it waits about two seconds, fades the screen,
 * sends MoneyInLevel and loads the Garage scene. WinLevel empties the fuel but blocks that fade.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {

	public GUITexture turbo;
	/// <summary>
	/// Extra motor speed while turbo is held: 1000, or 0.
	/// </summary>
	private int turboPower;
	private float turboTime;
	
	public GUITexture gaz;
	/// <summary>
	/// Remaining fuel in seconds of gas use, scaled by carLevel. When it reaches zero or less, the
	/// run ends.
	/// </summary>
	private float fuel;
	
	private int wheel;
	
	public GameObject protect;
	private float protectOnOff;
	
	public Sprite wheelTexture1;
	public Sprite wheelTexture1B;
	public Sprite wheelTexture2;
	public Sprite wheelTexture2B;
	
	public float radius1;
	public float klirens1;
	public float radius2;
	public float klirens2;

	private bool allWheelDrive;
	
	public GameObject wheelObjectF;
	public GameObject wheelObjectB;
	public WheelJoint2D wheelJointF;
	public WheelJoint2D wheelJointB;
	
	public Transform centerMass;
	
	private int car;
	private string carName;
	private int carLevel;
	
	public GameObject fx;
	public float fxSpeed;
	
	public GUITexture fon;
	
	/// <summary>
	/// Zero while driving. Once fuel is gone it is set to 1 and then counts up in seconds.
	/// </summary>
	private float endLevel;
	private bool winLevel;
	
	public GameObject prohod;
	
	private int motor;
	
	private float speedMax;
	
	public Transform strelkaT;
	public Transform strelkaS;
	public Transform strelkaF;
	

	void Start() {
		fx.audio.Play();
		
		rigidbody2D.centerOfMass = centerMass.localPosition;
		
		// Car ids 1 to 5 choose the PlayerPrefs key prefix and whether the front wheel is driven
		// too.
		car = PlayerPrefs.GetInt("Car");
		if(car == 1)
		{
			carName = "Vaz";
			allWheelDrive = false;
		}
		if(car == 2)
		{
			carName = "Uaz";
			allWheelDrive = true;
		}
		if(car == 3)
		{
			carName = "Gaz";
			allWheelDrive = false;
		}
		if(car == 4)
		{
			carName = "Umz";
			allWheelDrive = true;
		}
		if(car == 5)
		{
			carName = "Kam";
			allWheelDrive = true;
		}
		
		// Becomes the fuel multiplier: 4 when LevelOn is greater than the car id, otherwise 1. For
		// example, LevelOn 3 with car 1 gives 4, so fuel burns four times as fast and starts 4
		// lower.
		carLevel = PlayerPrefs.GetInt("LevelOn");
		carLevel -= car;
		if(carLevel > 0) carLevel = 4;
		else carLevel = 1;
		
		motor = PlayerPrefs.GetInt(carName + "Motor");
		
		turboTime = PlayerPrefs.GetFloat(carName + "Turbo");
		if(turboTime > 0) turbo.gameObject.SetActive(true);
		if(turboTime <= 0) turbo.gameObject.SetActive(false);
	
		fuel = PlayerPrefs.GetFloat(carName + "Fuel") - carLevel;
		
		wheel = PlayerPrefs.GetInt(carName + "Wheel");
		
		protectOnOff = PlayerPrefs.GetFloat(carName + "Protect");
		// Armour counts as fitted only when the stored value is exactly 1, and each unit of it
		// adds 15 fuel below.
		if(protectOnOff == 1) protect.gameObject.SetActive(true);
		if(protectOnOff != 1) protect.gameObject.SetActive(false);
		
		fuel += protectOnOff * 15;
		
		// Car 4 only swaps its sprites, using separate front and back images. The other cars also
		// change the collider radius and the joint anchor height. Wheel values other than 0 or 1
		// leave the wheels as they are.
		if(car == 4)
		{
			if (wheel == 0)
			{
				wheelObjectF.GetComponent<SpriteRenderer>().sprite = wheelTexture1;
				wheelObjectB.GetComponent<SpriteRenderer>().sprite = wheelTexture1B;
			}
			if (wheel == 1)
			{
				wheelObjectF.GetComponent<SpriteRenderer>().sprite = wheelTexture2;
				wheelObjectB.GetComponent<SpriteRenderer>().sprite = wheelTexture2B;
			}
		}
		else
		{
			if (wheel == 0)
			{
				wheelObjectF.GetComponent<SpriteRenderer>().sprite = wheelTexture1;
				wheelObjectB.GetComponent<SpriteRenderer>().sprite = wheelTexture1;
				
				wheelObjectF.GetComponent<CircleCollider2D>().radius = radius1;
				wheelObjectB.GetComponent<CircleCollider2D>().radius = radius1;
				Vector2 anchorF = wheelJointF.anchor;
				anchorF.y = klirens1;
				wheelJointF.anchor = anchorF;
				Vector2 anchorB = wheelJointB.anchor;
				anchorB.y = klirens1;
				wheelJointB.anchor = anchorB;
			}
			
			if (wheel == 1)
			{
				wheelObjectF.GetComponent<SpriteRenderer>().sprite = wheelTexture2;
				wheelObjectB.GetComponent<SpriteRenderer>().sprite = wheelTexture2;
				
				wheelObjectF.GetComponent<CircleCollider2D>().radius = radius2;
				wheelObjectB.GetComponent<CircleCollider2D>().radius = radius2;
				Vector2 anchorF = wheelJointF.anchor;
				anchorF.y = klirens2;
				wheelJointF.anchor = anchorF;
				Vector2 anchorB = wheelJointB.anchor;
				anchorB.y = klirens2;
				wheelJointB.anchor = anchorB;
			}
		}
		
		
	}
	
	void Update() 
	{

		// Engine pitch rises with forward speed, for example 1 + 10/fxSpeed at 10 units/s.
		// Reversing keeps it at 1, and multiplying by timeScale makes it follow slow motion or
		// pause.
		fx.audio.pitch = rigidbody2D.velocity.x / fxSpeed + 1;
		if(rigidbody2D.velocity.x < 0) fx.audio.pitch = 1;
		
		fx.audio.pitch = fx.audio.pitch * Time.timeScale;
	
		// Negative motor speed drives forward. Forward drive is only applied below speedMax, but
		// reverse has no limit.
		if(Input.GetKey(KeyCode.RightArrow) && rigidbody2D.velocity.x < speedMax)
		{
			SetMotorSpeed(wheelJointB, -motor);
			if(allWheelDrive) SetMotorSpeed(wheelJointF, -motor);
		}
		else if(Input.GetKey(KeyCode.LeftArrow))
		{
			SetMotorSpeed(wheelJointB, motor);
			if(allWheelDrive) SetMotorSpeed(wheelJointF, motor);
		}
		else
		{
			SetMotorSpeed(wheelJointB, 0);
			SetMotorSpeed(wheelJointF, 0);
			
			wheelJointB.useMotor = false;
			wheelJointF.useMotor = false;
		}
		
		// Space overrides whatever speed was set above by zeroing both motors.
		if(Input.GetKey(KeyCode.Space))
		{
			SetMotorSpeed(wheelJointB, 0);
			SetMotorSpeed(wheelJointF, 0);
		}
			
		
		
		turboPower = 0;
		if(turboTime > 0)
		{
		var ia = 0;
		while(ia < Input.touchCount)
		{
			Touch touch = Input.GetTouch(ia);
				if(this.turbo.HitTest(touch.position)) 
				{
					// Turbo only works while a finger is held still on its button, and it uses up
					// turboTime in seconds.
					if (touch.phase  == TouchPhase.Stationary)
					{
						turboTime -= Time.deltaTime;
						turboPower = 1000;
					}
				}
			
				ia = ia + 1;
			}
		}else turbo.gameObject.SetActive(false);
		
		// Integer division: motor 600 gives 3, and with turbo (1600) it gives 8. Any motor below
		// 200 without turbo gives 0.
		speedMax = (motor + turboPower)/200;
		
		if(fuel > 0)
		{
		var i = 0;
		while(i < Input.touchCount)
		{
			Touch touch = Input.GetTouch(i);
				if(this.gaz.HitTest(touch.position) && rigidbody2D.velocity.x < speedMax) 
				{
					if (touch.phase  == TouchPhase.Stationary)
					{
						SetMotorSpeed(wheelJointB, -motor - turboPower);
						if(allWheelDrive) SetMotorSpeed(wheelJointF, -motor - turboPower);
						fuel -= Time.deltaTime * carLevel;
					}
				} else fuel -= Time.deltaTime * carLevel;
			
				i = i + 1;
			}
		}
		else
		{
				SetMotorSpeed(wheelJointB, 0);
				SetMotorSpeed(wheelJointF, 0);
				// Only starts the end timer once, so later frames do not reset its count.
				if(endLevel == 0) endLevel = 1;
		}
		
		if(wheelObjectB.rigidbody2D.velocity.x > 0)
		{
			// Writes the quaternion's z component directly to swing the needle. At standstill z is
			// 0.93, and at 15 units/s it is −0.07. Reversing mirrors this.
			var angleS= wheelObjectB.rigidbody2D.velocity.x / -15 + 0.93f;	// (280 grad - 0.93 = 0) / (0 - 15 speed = 280 grad - 0.93 - 0)
			Quaternion rotationS = strelkaS.rotation;
			rotationS.z = angleS;
			strelkaS.rotation = rotationS;
		}
		if(wheelObjectB.rigidbody2D.velocity.x < 0)
		{
			var angleS2 = wheelObjectB.rigidbody2D.velocity.x / 15 + 0.93f;
			Quaternion rotationS2 = strelkaS.rotation;
			rotationS2.z = angleS2;
			strelkaS.rotation = rotationS2;
		}
		
		// Full tank, 70, gives −0.39, and empty gives 0.61. Turbo uses the same range over 7.5
		// seconds.
		var angleF = -fuel/70 + 0.61f;		// (127 grad - 0.61 = 0) / (0 - 70 = 127 grad - 0.61 - 0)
		Quaternion rotationF = strelkaF.rotation;
		rotationF.z = angleF;
		strelkaF.rotation = rotationF;
		
		var angleT = -turboTime/7.5f + 0.61f;	// (127 grad{280grad} - 0.61 = 0) / (0 - 7.5 sec = 127 grad{415 grad} - 0.61 - 0)
		Quaternion rotationT = strelkaT.rotation;
		rotationT.z = angleT;
		strelkaT.rotation = rotationT;
		
		
		if(endLevel > 0 && !winLevel)
		{
			endLevel += Time.deltaTime;
			// The timer starts at 1, so the fade begins about two seconds after the fuel runs out.
			if(endLevel > 3)
			{
				Color fonColor = fon.color;
				fonColor.a += 0.05f;
				fon.color = fonColor;
				if(fon.color.a > 1) 
				{
					prohod.SendMessage("MoneyInLevel");
					Application.LoadLevel("Garage");
				}
			}
		}
	}
	
	/// <summary>
	/// JointMotor2D is a struct, so it has to be copied, changed and assigned back.
	/// </summary>
	void SetMotorSpeed(WheelJoint2D joint, float speed)
	{
		JointMotor2D jointMotor = joint.motor;
		jointMotor.motorSpeed = speed;
		joint.motor = jointMotor;
	}
	
	/// <summary>
	/// Emptying fuel stops the car through the fuel branch. winLevel stops the Garage fade, so the
	/// win flow is left to whatever called this.
	/// </summary>
	public void WinLevel()
	{
		fuel = 0;
		
		winLevel = true;
	}

}
