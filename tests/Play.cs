using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts the example's scenes with no saved prefs and drives them with its commands.
public abstract class Play
{
	protected readonly StringWriter Log = new StringWriter();

	protected Play()
	{
		Console.SetError(Log);
		PlayerPrefs.DeleteAll();
		Scenes.Register();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name) { return Commands.Find(name); }

	protected static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
}
