// The program's start: registers the scenes, loads MainMenu and runs the commands typed on standard
// input until they end or the game quits.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Scenes.Register();
		Engine.Start("MainMenu");
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
			Commands.Run(line);
		Application.Quit();
	}
}
