/*
 * Plays the level scenes through the Game helpers and checks how the chosen car, its saved
 * upgrades and the player's input show on screen and in PlayerPrefs. Level saves a car 1 setup,
 * lets the test change it, then loads the level, so one test can restart levels several times.
 * Gauge needles are read as the raw rotation.z of a child of the car, and bodies as the car's
 * Rigidbody2D. Many checks compare these with values worked back from the camera's x, the car's
 * speed or the saved fuel.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	/// <summary>
	/// A needle is found as a child of the car, and its rotation.z is compared as a plain number,
	/// not as an angle.
	/// </summary>
	static float Needle(string name, string car = "CarVaz")
	{
		return Find(name, car).transform.rotation.z;
	}

	static Rigidbody2D Body(string name = "CarVaz")
	{
		return Find(name).rigidbody2D;
	}

	[Fact]
	public void LevelStartsWithTheChosenCarAndItsUpgrades()
	{
		Level(1, () =>
		{
			PlayerPrefs.SetFloat("VazFuel", 14);
			PlayerPrefs.SetFloat("VazProtect", 1);
			PlayerPrefs.SetInt("VazWheel", 1);
		});
		// Only the chosen car is shown, and the Turbo button stays hidden when no turbo is saved.
		Assert.True(Find("CarVaz").activeSelf);
		Assert.False(Find("CarUaz").activeSelf);
		Assert.False(Find("Turbo").activeSelf);
		Assert.True(Find("Armour", "CarVaz").activeSelf);
		// The second wheel set changes car 1's wheel sprite, sets its collider radius to 0.4 and
		// the joint anchor to -0.6; car 4 gets its own sprite and a 0.3 radius.
		Assert.Equal("WheelVaz2", Find("WheelB", "CarVaz").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.4f, Find("WheelB", "CarVaz").GetComponent<CircleCollider2D>().radius);
		Assert.Equal(-0.6f, Find("CarVaz").GetComponent<WheelJoint2D>().anchor.y);
		// At level 1 with 14 fuel the needle reads 0.61 - (14 - 1 + 15) / 70 = 0.61 - 0.4 = 0.21.
		Assert.Equal(-(14 - 1 + 15) / 70f + 0.61f, Needle("StrelkaF"), 4);
		Run("frames 20");
		// After 20 frames the Fon overlay's alpha has dropped below zero.
		Assert.True(Find("Fon").guiTexture.color.a < 0);
		Level(2, () => PlayerPrefs.SetFloat("VazFuel", 14));
		// On Level2 the same 14 fuel gives 0.61 - (14 - 4) / 70, about 0.467.
		Assert.Equal(-(14 - 4) / 70f + 0.61f, Needle("StrelkaF"), 4);
		Level(1, () =>
		{
			PlayerPrefs.SetInt("Car", 4);
			PlayerPrefs.SetInt("UmzWheel", 1);
		});
		Assert.True(Find("CarUmz").activeSelf);
		Assert.Equal("WheelUmz2B", Find("WheelB", "CarUmz").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.3f, Find("WheelB", "CarUmz").GetComponent<CircleCollider2D>().radius);
	}

	[Fact]
	public void KeysDriveReverseAndBrakeWhileTheCameraAndCountersFollow()
	{
		Level(1);
		Run("key RightArrow 50");
		// After 50 frames the camera is 4 ahead of the car, the background follows at half the
		// camera's x, and the marker and coin label scale from the camera: at camera 11 the
		// marker's x is 11 × 600 / 110 + 340 = 400 and the label reads 10.
		float car = Find("CarVaz").transform.position.x, camera = Find("Camera").transform.position.x;
		Assert.True(car > 5);
		Assert.Equal(car + 4, camera, 3);
		Assert.Equal(camera / 2, Find("Background").transform.position.x, 3);
		Assert.Equal(camera / (110 / 600f) + 340, Find("Pipka1").guiTexture.pixelInset.x, 2);
		Assert.Equal(((int)(100 / 110f * camera)).ToString(), Find("MoneyInLevel").GetComponent<GUIText>().text);
		// The speed needle is 0.93 - vx / 15, so it reads 0.93 at rest and 0.53 at a speed of 6.
		Assert.Equal(Body().velocity.x / -15 + 0.93f, Needle("StrelkaS"), 4);
		// Two frames of Space bring the speed to zero; LeftArrow then reverses the car while the
		// front joint's motor stays at 0.
		Run("key Space 2");
		Assert.Equal(0, Body().velocity.x, 4);
		Run("key LeftArrow 2");
		Assert.True(Body().velocity.x < 0);
		Assert.Equal(0, Find("CarVaz").GetComponent<CarControl>().wheelJointF.motor.motorSpeed);
		Level(1, () =>
		{
			PlayerPrefs.SetInt("Car", 2);
			PlayerPrefs.SetInt("UazMotor", 1400);
			PlayerPrefs.SetFloat("UazFuel", 7);
		});
		// With the UAZ's saved motor of 1400, one frame of RightArrow sets its front motor speed
		// to -1400.
		Run("key RightArrow 1");
		Assert.Equal(-1400, Find("CarUaz").GetComponent<CarControl>().wheelJointF.motor.motorSpeed);
	}

	[Fact]
	public void HoldingGasDrivesAndBurnsFuelFourTimesFasterOnALaterLevel()
	{
		Level(1);
		// The needle is read before driving, so its rise measures the fuel burned.
		float full = Needle("StrelkaF");
		Run("hold Gas 50");
		Assert.True(Find("CarVaz").transform.position.x > 5);
		// 50 frames held, and the release burns too, the car being at its top speed.
		Assert.Equal(full + 51 * 0.02f / 70, Needle("StrelkaF"), 4);
		// On Level2 the same hold moves the needle four times as far: 4 × 51 × 0.02 / 70 ≈ 0.0583,
		// against ≈ 0.0146 on Level1.
		Level(2, () => PlayerPrefs.SetFloat("VazFuel", 14));
		full = Needle("StrelkaF");
		Run("hold Gas 50");
		Assert.Equal(full + 4 * 51 * 0.02f / 70, Needle("StrelkaF"), 4);
	}

	[Fact]
	public void TurboAddsToTheMotorUntilItsTimeRunsOut()
	{
		Level(1, () =>
		{
			PlayerPrefs.SetFloat("VazTurbo", 3);
			PlayerPrefs.SetFloat("VazFuel", 70);
		});
		Assert.True(Find("Turbo").activeSelf);
		Place("CarVaz", 40);
		Run("hold Gas 5");
		// With Turbo held, the speed grows by the ratio 2400 / 1400, about 1.71, that of a 1400
		// motor raised to 2400.
		float plain = Body().velocity.x;
		Run("hold Gas Turbo 5");
		Assert.Equal(plain * 2400 / 1400, Body().velocity.x, 3);
		// The Turbo button is still shown after 145 frames of turbo and is gone by 155.
		Run("hold Gas Turbo 140");
		Assert.True(Find("Turbo").activeSelf);
		Run("hold Gas Turbo 10");
		Assert.False(Find("Turbo").activeSelf);
	}

	[Fact]
	public void OutOfFuelTheCarStopsAndTheEarningsAreBankedInTheGarage()
	{
		// With 2 fuel the car runs dry and stops; the level stays over 100 frames, then the Garage
		// loads with Money set to the run's coins, floor(100 / 110 × camera), since Level starts
		// with none, and the marker's x saved as PipkaLevel1.
		Level(1, () => PlayerPrefs.SetFloat("VazFuel", 2));
		Run("key RightArrow 50", "hold Gas 60");
		Assert.Equal(0, Body().velocity.x, 4);
		float camera = Find("Camera").transform.position.x, pipka = Find("Pipka1").guiTexture.pixelInset.x;
		Run("frames 100");
		Assert.Equal("Level1", Application.loadedLevelName);
		Run("frames 25");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal((int)(100 / 110f * camera), Int("Money"));
		Assert.Equal(pipka, PlayerPrefs.GetFloat("PipkaLevel1"));
		// A shorter run leaves the best mark as it was.
		PlayerPrefs.SetFloat("VazFuel", 2);
		Run("scene Level1", "hold Gas 60", "frames 125");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(pipka, PlayerPrefs.GetFloat("PipkaLevel1"));
	}

	[Fact]
	public void FinishStopsTheCarBanksTheEarningsAndReturnsToTheMap()
	{
		Level(1);
		// Placed at x = 95, the car reaches the finish within 40 frames and is stopped there.
		Place("CarVaz", 95);
		Run("key RightArrow 40");
		Assert.Equal(0, Body().velocity.x, 4);
		// 100 coins for 110 units, the camera being 4 ahead of the car at the finish line.
		Assert.InRange(Int("Money"), 91, 93);
		// The Map loads between 150 and 175 frames after the finish.
		Run("frames 150");
		Assert.Equal("Level1", Application.loadedLevelName);
		Run("frames 25");
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void WinningTheFurthestLevelOpensTheNextOnTheMap()
	{
		// With Level 1 and LevelOn 1 saved, winning raises Level to 2, so the Map shows Level2 as
		// current and lets it be chosen; with Level already 2, winning Level1 again leaves it at
		// 2.
		Level(1, () => PlayerPrefs.SetInt("Level", 1));
		Place("CarVaz", 95);
		Run("key RightArrow 40", "frames 200");
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal("passed", Find("Level1").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("current", Find("Level2").GetComponent<SpriteRenderer>().sprite.name);
		Run("frames 25", "tap Level2", "frames 25");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(2, Int("LevelOn"));
		Level(1, () => PlayerPrefs.SetInt("Level", 2));
		Place("CarVaz", 95);
		Run("key RightArrow 40");
		Assert.Equal(2, Int("Level"));
	}

	[Fact]
	public void TheLastLevelEndsOnTheEndScreen()
	{
		Level(5);
		Place("CarVaz", 95);
		// Winning Level5 keeps the level loaded and shows EndGame, and Pause then opens no menu.
		Run("key RightArrow 40", "frames 200");
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.True(Find("EndGame").activeSelf);
		Run("tap Pause", "frames 1");
		Assert.False(Find("PauseMenu").activeSelf);
		// Both store buttons print an OpenURL line; the two lines differ, and the Menu's Full
		// button prints the same one as BuyFull.
		var full = Printed("tap BuyFull");
		var rate = Printed("tap Rate");
		Assert.StartsWith("OpenURL market://details?id=", full);
		Assert.StartsWith("OpenURL market://details?id=", rate);
		Assert.NotEqual(full, rate);
		Run("tap Restart", "frames 1");
		Assert.Equal("Garage", Application.loadedLevelName);
		Start("Menu", "frames 1");
		Assert.Equal(full, Printed("tap Full"));
	}

	[Fact]
	public void PauseFreezesTimeUntilResumedOrLeftForTheGarage()
	{
		Level(1);
		// With time frozen, 20 frames of RightArrow leave the car at its starting x of 0.
		Run("frames 25", "tap Pause", "key RightArrow 20");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PauseMenu").activeSelf);
		Assert.Equal(0, Find("CarVaz").transform.position.x);
		Run("tap Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("PauseMenu").activeSelf);
		Run("tap Pause", "tap ToGarage", "frames 20");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsAndLabelsAreSizedFromTheScreen()
	{
		Level(1);
		// Read against a 1280 by 720 screen, the insets keep margins: 1082 + 180 + 18 = 1280 for
		// Gas, 640.8 + 72 + 7.2 = 720 for Pause, and Turbo sits 14.4 in from the lower left
		// corner.
		Assert.Equal(new Rect(1082, 18, 180, 180), Find("Gas").guiTexture.pixelInset);
		Assert.Equal(new Rect(14.4f, 14.4f, 144, 144), Find("Turbo").guiTexture.pixelInset);
		Assert.Equal(new Rect(1200.8f, 640.8f, 72, 72), Find("Pause").guiTexture.pixelInset);
		Run("tap Pause", "frames 1");
		// The Resume label's English text is offset to x 640, half of 1280, with a font size of
		// 32.
		var label = Find("TextEn", "Resume").GetComponent<GUIText>();
		Assert.Equal(640, label.pixelOffset.x, 2);
		Assert.Equal(440, label.pixelOffset.y, 2);
		Assert.Equal(32, label.fontSize);
	}
}
