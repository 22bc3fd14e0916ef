// The start: runs the game the way the Unity player does and takes the player's input as typed
// commands, one a line (see README.md).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GameSetup.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Commands.Run(line))
				break;
		PlayerPrefs.Save();
	}
}
