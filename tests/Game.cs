using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's own scenes and commands; the engine's state is static, so every test starts over.</summary>
public abstract class Game
{
	protected static void Start(string scene, params string[] commands)
	{
		Host.Start(scene);
		Run(commands);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Run(command);
	}

	/// <summary>What the commands print.</summary>
	protected static string Printed(params string[] commands)
	{
		var was = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { Run(commands); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}

	/// <summary>A level with car 1 owned and its stock motor and fuel; setup may change the saved values first.</summary>
	protected static void Level(int number, Action setup = null)
	{
		Host.Start("Intro");
		PlayerPrefs.SetInt("Car", 1);
		PlayerPrefs.SetInt("CarBay1", 1);
		PlayerPrefs.SetInt("LevelOn", number);
		PlayerPrefs.SetInt("VazMotor", 1400);
		PlayerPrefs.SetFloat("VazFuel", 7);
		setup?.Invoke();
		Run("scene Level" + number);
	}

	/// <summary>The object of that name, shown or hidden, in the loaded scene.</summary>
	protected static GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	protected static void Place(string name, float x)
	{
		Find(name).transform.position = new Vector3(x, Find(name).transform.position.y, 0);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static int Int(string key)
	{
		return PlayerPrefs.GetInt(key);
	}
}
