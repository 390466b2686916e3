/*
 * Checks the Intro and Menu scenes: how the intro hands over to the Menu, what the Menu's buttons
 * save, and the music that carries on across scenes. Each test begins with Start and advances the
 * run with frames, tap and hold commands, and Printed captures the output where a button only
 * reports an action.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void IntroSkipFadesTheOverlayInThenLoadsTheMenu()
	{
		// After Skip, the overlay's alpha reaches 0.95 within 18 frames, and the Menu loads two
		// frames later.
		Start("Intro", "frames 100", "tap Skip", "frames 18");
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal(0.95, Find("Fon").GetComponent<GUITexture>().color.a, 2);
		Run("frames 2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroGoesOnToTheMenuWhenTheAnimationEnds()
	{
		// Left alone, the overlay is fully clear at 150 frames, and the Menu follows within 21
		// more.
		Start("Intro", "frames 150");
		Assert.Equal(0, Find("Fon").GetComponent<GUITexture>().color.a);
		Run("frames 21");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayLoadsTheMapAndExitQuits()
	{
		Start("Menu", "frames 25", "tap Play", "frames 25");
		Assert.Equal("Map", Application.loadedLevelName);
		Start("Menu", "frames 25");
		// Exit prints Quit and sets the engine's quit flag, which the test reads.
		Assert.Contains("Quit", Printed("tap Exit", "frames 25"));
		Assert.True(Application.quitCalled);
	}

	/// <summary>
	/// Engine.objects lists hidden objects too, so each label name must occur exactly 8 times,
	/// hidden panels included; the result is true only if all 8 are active.
	/// </summary>
	static bool Shown(string label)
	{
		var labels = Engine.objects.Where(o => o.name == label).ToList();
		Assert.Equal(8, labels.Count);
		return labels.All(o => o.activeSelf);
	}

	[Fact]
	public void LanguageTapsSwitchEveryLabelIncludingTheHiddenPanelAndSaveTheChoice()
	{
		Start("Menu", "frames 1");
		Assert.True(Shown("TextEn"));
		Assert.DoesNotContain(Engine.objects, o => o.name == "TextRu" && o.activeSelf);
		// Each Lang tap flips every label and saves Lang as 1 while the TextRu labels show and 0
		// for TextEn; the choice survives reloading the Menu.
		Run("tap Lang");
		Assert.True(Shown("TextRu"));
		Assert.DoesNotContain(Engine.objects, o => o.name == "TextEn" && o.activeSelf);
		Assert.Equal(1, Int("Lang"));
		Run("tap Lang");
		Assert.True(Shown("TextEn"));
		Assert.Equal(0, Int("Lang"));
		Run("tap Lang", "scene Menu");
		Assert.True(Shown("TextRu"));
	}

	[Fact]
	public void ResetAsksThenZeroesProgressOrGoesBack()
	{
		Start("Menu", "frames 1", "tap Reset");
		Assert.False(Find("Navi").activeSelf);
		Assert.True(Find("Rese").activeSelf);
		Run("tap No");
		Assert.True(Find("Navi").activeSelf);
		Assert.False(Find("Rese").activeSelf);
		foreach (var key in new[] { "KamBayProtect", "Level", "LevelOn", "CarBay5", "MoneyStart", "Car" }) PlayerPrefs.SetInt(key, 3);
		PlayerPrefs.SetFloat("PipkaLevel5", 400);
		PlayerPrefs.SetInt("Money", 999);
		// Yes zeroes these keys and the PipkaLevel5 mark, sets Money back to 50 and shows Navi
		// again.
		Run("tap Reset", "tap Yes");
		foreach (var key in new[] { "KamBayProtect", "Level", "LevelOn", "CarBay5", "MoneyStart", "Car" }) Assert.Equal(0, Int(key));
		Assert.Equal(0, PlayerPrefs.GetFloat("PipkaLevel5"));
		Assert.Equal(50, Int("Money"));
		Assert.True(Find("Navi").activeSelf);
		Assert.StartsWith("OpenURL market://details?id=", Printed("tap Full"));
	}

	[Fact]
	public void AllOpenOpensEveryLevelWithCoins()
	{
		// Holding AllOpen for zero frames saves Level 5, MoneyStart 1 and 200000 coins.
		Start("Menu", "frames 1", "hold AllOpen 0");
		Assert.Equal(5, Int("Level"));
		Assert.Equal(1, Int("MoneyStart"));
		Assert.Equal(200000, Int("Money"));
	}

	[Fact]
	public void MusicStartsInTheMenuPlaysOnAndStopsInALevel()
	{
		Start("Menu", "frames 1");
		// The music object survives the load into the Garage as the same instance, stops once
		// Level1 loads and plays again back in the Garage.
		var music = GameObject.Find("MusicMenu");
		Assert.True(music.audio.isPlaying);
		Assert.Equal(1, music.transform.position.y);
		PlayerPrefs.SetInt("LevelOn", 1);
		Run("scene Garage");
		Assert.Same(music, GameObject.Find("MusicMenu"));
		Assert.True(music.audio.isPlaying);
		Run("frames 25", "tap Go", "frames 25");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(music.audio.isPlaying);
		Run("scene Garage");
		Assert.True(music.audio.isPlaying);
	}
}
