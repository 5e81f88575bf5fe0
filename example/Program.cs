using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: loads Init (or the scene named, as the editor's Play button does) and plays the game
/// from typed commands until standard input ends, then quits the application.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "Init";
		var joysticks = new List<string>();
		StandInHost.Reset("PlayerPrefs.txt", Environment.TickCount);
		for (int i = 0; i < args.Length; i++)
			switch (args[i])
			{
				case "--scene": scene = args[++i]; break;
				case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(args[++i]); break;
				case "--offline": Application.internetReachability = NetworkReachability.NotReachable; break;
				case "--joystick": joysticks.Add(args[++i]); break;
				case "--no-everyplay": Everyplay.unsupported = true; break;
			}
		Input.joystickNames = joysticks.ToArray();
		Scenes.Register();
		StandInHost.LoadScene(scene);
		StandInHost.Run(1f);
		string line;
		while (!StandInHost.QuitRequested && (line = Console.ReadLine()) != null)
			Commands.Run(line);
		StandInHost.Quit();
	}
}
