/*
 * Drives the Map and Garage scenes through the Game helpers and checks what they save in
 * PlayerPrefs and what they show. Each test begins a fresh run with Start or the local Garage
 * helper, then advances it with tap, frames and scene commands. The asserts read saved keys,
 * TextMesh prices, bar scales, sprite names and object positions. Prices and bars are found as
 * children named Price and Bar under each upgrade's button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : Game
{
	/// <summary>
	/// The price label is the child named Price under the upgrade's button; an empty text marks an
	/// upgrade that can be bought no further, as the Motor and Turbo tests expect.
	/// </summary>
	static string Price(string upgrade)
	{
		return Find("Price", upgrade).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// The bar's fill is its vertical scale; after one Motor step it reads 1 / 2.2, about 0.455.
	/// </summary>
	static float Bar(string upgrade)
	{
		return Find("Bar", upgrade).transform.localScale.y;
	}

	/// <summary>The Garage with car 1 chosen and the given coins.</summary>
	static void Garage(int money)
	{
		Host.Start("Intro");
		// MoneyStart is set before Money so the Garage keeps the given coins instead of granting
		// its 50-coin start, as the next test shows.
		PlayerPrefs.SetInt("MoneyStart", 1);
		PlayerPrefs.SetInt("Money", money);
		Run("scene Garage");
	}

	/// <summary>
	/// The Map marks each level by its sprite's name: passed, current or locked.
	/// </summary>
	static string Sprite(string level)
	{
		return Find(level).GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void MapOpensLevelsUpToTheSavedOneAndLoadsTheGarage()
	{
		// With nothing saved, one frame of the Map leaves both Level and LevelOn at 1.
		Start("Map", "frames 1");
		Assert.Equal(1, Int("Level"));
		Assert.Equal(1, Int("LevelOn"));
		Assert.Equal("current", Sprite("Level1"));
		Assert.Equal("locked", Sprite("Level2"));
		// Level1's alpha climbs by 0.1 over five frames, which is 0.02 a frame.
		float alpha = Find("Level1").GetComponent<SpriteRenderer>().color.a;
		Run("frames 5");
		Assert.Equal(alpha + 0.1f, Find("Level1").GetComponent<SpriteRenderer>().color.a, 3);
		// Level2 is locked while Level is 1, so the tap is ignored and the Map stays loaded.
		Run("frames 25", "tap Level2", "frames 30");
		Assert.Equal("Map", Application.loadedLevelName);
		// With Level 3 saved, Level2 shows as passed and Level3 as current, and tapping Level3
		// saves LevelOn 3 and opens the Garage.
		PlayerPrefs.SetInt("Level", 3);
		Run("scene Map");
		Assert.Equal("passed", Sprite("Level2"));
		Assert.Equal("current", Sprite("Level3"));
		Run("frames 25", "tap Level3", "frames 25");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(3, Int("LevelOn"));
	}

	[Fact]
	public void MoneyStartsAtFiftyOnceThenShowsTheSavedMoney()
	{
		// The first Garage visit grants 50 coins and sets MoneyStart to 1, so a later visit shows
		// the saved 777 instead.
		Start("Garage", "frames 1");
		Assert.Equal("50", Text("Money"));
		Assert.Equal(1, Int("MoneyStart"));
		PlayerPrefs.SetInt("Money", 777);
		Run("scene Garage");
		Assert.Equal("777", Text("Money"));
	}

	[Fact]
	public void CarouselSlidesBetweenTheFirstAndLastCarAndShowsThatCarsPrices()
	{
		Start("Garage", "frames 1");
		Assert.Equal(1, Int("Car"));
		// The carousel sits at -11 times the chosen car's number: car 1 at -11, car 2 at -22, car
		// 5 at -55; Left at car 1 and Right at car 5 leave it in place.
		Assert.Equal(-11, Find("Cars").transform.position.x);
		Run("tap Left", "frames 30");
		Assert.Equal(-11, Find("Cars").transform.position.x);
		// Halfway through the 30-frame slide Car still reads 1 and the carousel lies between the
		// two stops; Car becomes 2 only once it arrives.
		Run("tap Right", "frames 15");
		Assert.Equal(1, Int("Car"));
		Assert.InRange(Find("Cars").transform.position.x, -22, -11.5f);
		Run("frames 15");
		Assert.Equal(-22, Find("Cars").transform.position.x);
		Assert.Equal(2, Int("Car"));
		// Car 2 shows its own five prices; its Motor starts at 240.
		Assert.Equal(new[] { "240", "280", "100", "500", "800" }, new[] { "Motor", "Turbo", "Fuel", "Wheel", "Protect" }.Select(Price));
		PlayerPrefs.SetInt("Car", 5);
		Run("scene Garage", "tap Right", "frames 30");
		Assert.Equal(-55, Find("Cars").transform.position.x);
	}

	[Fact]
	public void BuyingACarNeedsEnoughMoneyThenHidesItsButton()
	{
		Garage(1999);
		Assert.Equal(1, Int("CarBay1"));
		// The second car costs 2000: 1999 buys nothing, while 2500 leaves 500, updates the label,
		// plays the sound and hides the buy button.
		Run("tap Right", "frames 30", "tap BuyUaz");
		Assert.Equal(0, Int("CarBay2"));
		Assert.Equal(1999, Int("Money"));
		PlayerPrefs.SetInt("Money", 2500);
		Run("tap BuyUaz");
		Assert.Equal(1, Int("CarBay2"));
		Assert.Equal(500, Int("Money"));
		Assert.Equal("500", Text("Money"));
		Assert.True(Find("BuySound").audio.isPlaying);
		Assert.False(Find("BuyUaz").activeSelf);
	}

	[Fact]
	public void MotorBuysTwoStepsOnAnOwnedCarWithEnoughMoney()
	{
		Garage(50);
		// 50 coins don't cover the first step, so neither the step count nor the money changes.
		Run("tap Motor");
		Assert.Equal(0, Int("VazBayMotor"));
		Assert.Equal(50, Int("Money"));
		PlayerPrefs.SetInt("Money", 200000);
		Run("tap Motor");
		// Steps cost 120 and then 240, each raising VazMotor by 200, from 1400 to 1600 to 1800;
		// the last tap, after two steps, spends nothing and the price label empties.
		Assert.Equal(199880, Int("Money"));
		Assert.Equal(1600, Int("VazMotor"));
		Assert.Equal("240", Price("Motor"));
		Assert.Equal(1 / 2.2f, Bar("Motor"), 3);
		Run("tap Motor", "tap Motor");
		Assert.Equal(199640, Int("Money"));
		Assert.Equal(2, Int("VazBayMotor"));
		Assert.Equal(1800, Int("VazMotor"));
		Assert.Equal("", Price("Motor"));
		// Car 2 is not owned, so its Motor tap buys nothing whatever the money.
		Run("tap Right", "frames 30", "tap Motor");
		Assert.Equal(0, Int("UazBayMotor"));
		Assert.Equal(199640, Int("Money"));
	}

	[Fact]
	public void TurboBuysThreeStepsThenIsCapped()
	{
		Garage(1000);
		Run("tap Turbo", "tap Turbo", "tap Turbo", "tap Turbo");
		// Three steps cost 140, 280 and 420, 840 in all, leaving 160 coins and VazTurbo at 9; the
		// fourth tap spends nothing.
		Assert.Equal(1000 - 140 - 280 - 420, Int("Money"));
		Assert.Equal(9, PlayerPrefs.GetFloat("VazTurbo"));
		Assert.Equal("", Price("Turbo"));
	}

	[Fact]
	public void FuelStartsAtLevelOneAndIsCappedAtTen()
	{
		Garage(200000);
		// Before any fuel is bought, VazFuel reads 7 and the next level costs 50.
		Assert.Equal(7, PlayerPrefs.GetFloat("VazFuel"));
		Assert.Equal("50", Price("Fuel"));
		Run("tap Fuel");
		Assert.Equal(199950, Int("Money"));
		Assert.Equal(14, PlayerPrefs.GetFloat("VazFuel"));
		// The total matches prices of 25 times each level bought, 25 × (2 + 3 + … + 10) = 25 × 54
		// = 1350, with the fuel at 7 times the level, 70 at level 10; the tenth tap buys nothing.
		for (int i = 0; i < 9; i++) Run("tap Fuel");
		Assert.Equal(200000 - 25 * 54, Int("Money"));
		Assert.Equal(10, Int("VazBayFuel"));
		Assert.Equal(70, PlayerPrefs.GetFloat("VazFuel"));
	}

	[Fact]
	public void WheelsAreBoughtOnceThenSwapped()
	{
		Garage(300);
		// Wheels cost 250 once (300 leaves 50); later taps swap the sets for free, and the second
		// set raises the body from -0.09 to 0.05.
		Run("tap Wheel");
		Assert.Equal(50, Int("Money"));
		Assert.Equal(1, Int("VazWheel"));
		Assert.True(Find("WheelVaz2").activeSelf);
		Assert.False(Find("WheelVaz1").activeSelf);
		Assert.Equal(0.05f, Find("VazBody").transform.position.y);
		Run("tap Wheel");
		Assert.Equal(50, Int("Money"));
		Assert.Equal(0, Int("VazWheel"));
		Assert.True(Find("WheelVaz1").activeSelf);
		Assert.Equal(-0.09f, Find("VazBody").transform.position.y);
	}

	[Fact]
	public void ArmourIsBoughtOnceThenToggled()
	{
		Garage(400);
		// Armour costs all 400 coins once; a second tap only turns VazProtect and ProteVaz off.
		Run("tap Protect");
		Assert.Equal(0, Int("Money"));
		Assert.Equal(1, PlayerPrefs.GetFloat("VazProtect"));
		Assert.True(Find("ProteVaz").activeSelf);
		Run("tap Protect");
		Assert.Equal(0, PlayerPrefs.GetFloat("VazProtect"));
		Assert.False(Find("ProteVaz").activeSelf);
	}

	[Fact]
	public void ButtonsAreSpreadForTheScreen()
	{
		Start("Garage", "frames 1");
		// The buttons sit in mirrored pairs about x = 0 and are compared after rounding to three
		// decimals.
		var expected = new[] { 5.653f, 2.827f, -2.827f, -5.653f, 5.633f, -5.633f };
		var actual = new[] { "Protect", "Wheel", "Turbo", "Motor", "Right", "Left" }.Select(b => Find(b).transform.position.x);
		Assert.Equal(expected, actual.Select(x => (float)System.Math.Round(x, 3)));
		// A 2:1 phone, where the spacing would divide by zero, gets the 16:9 layout.
		Screen.width = 1440;
		Run("scene Garage");
		Assert.Equal(expected, actual.Select(x => (float)System.Math.Round(x, 3)));
	}

	[Fact]
	public void GoEntersTheLevelOnlyWithAnOwnedCar()
	{
		// Car 2 isn't owned, so Go leaves the Garage loaded; back on car 1, Go loads the saved
		// LevelOn, Level2.
		Start("Garage");
		PlayerPrefs.SetInt("LevelOn", 2);
		Run("scene Garage", "frames 25", "tap Right", "frames 30", "tap Go", "frames 30");
		Assert.Equal("Garage", Application.loadedLevelName);
		Run("tap Left", "frames 30", "tap Go", "frames 25");
		Assert.Equal("Level2", Application.loadedLevelName);
		Run("scene Garage", "frames 25", "tap ToMap", "frames 25");
		Assert.Equal("Map", Application.loadedLevelName);
	}
}
