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

	/// <summary>A level with car 1 owned with its stock motor and fuel, and no coins; setup may change the saved values first.</summary>
	protected static void Level(int number, Action setup = null)
	{
		Host.Start("Intro");
		PlayerPrefs.SetInt("Car", 1);
		PlayerPrefs.SetInt("CarBay1", 1);
		PlayerPrefs.SetInt("MoneyStart", 1);
		PlayerPrefs.SetInt("LevelOn", number);
		PlayerPrefs.SetInt("VazMotor", 1400);
		PlayerPrefs.SetFloat("VazFuel", 7);
		setup?.Invoke();
		Run("scene Level" + number);
	}

	/// <summary>The first object of that name, shown or hidden, in the loaded scene; with a parent, its child.</summary>
	protected static GameObject Find(string name, string parent = null)
	{
		return Engine.objects.First(o => o.name == name && (parent == null || o.transform.parent == Find(parent).transform));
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
