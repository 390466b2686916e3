// The host's part: starts the game at the Intro scene and runs typed commands, one a line, until
// the end of input or Quit.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Host.Start("Intro");
		string line;
		while (!Application.quitCalled && (line = Console.ReadLine()) != null) Host.Run(line);
	}
}
