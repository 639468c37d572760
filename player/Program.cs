// The player: opens the first scene, runs frames on the stand-in's clock and reads commands from stdin or a file.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	// The start scene checks (and on a first run fetches) the expansion file before it hands over to the main menu.
	const float kStartSceneTimeLimit = 30.0f;
	// Then the main menu shows its panel and its buttons slide in.
	const float kMenuSettleTime = 3.0f;

	public static int Main(string[] args)
	{
		TextReader input = Console.In;
		if (args.Length > 0)
		{
			if (!File.Exists(args[0]))
			{
				Console.Error.WriteLine("no such command file: " + args[0]);
				return 2;
			}
			input = File.OpenText(args[0]);
		}

		Scenes.RegisterAll();
		EngineHost.LoadScene("Start", false);
		for (float waited = 0f; EngineHost.CurrentScene == Scenes.Start && waited < kStartSceneTimeLimit && !EngineHost.QuitRequested; waited += EngineHost.FrameTime)
			EngineHost.Step();
		EngineHost.RunFor(kMenuSettleTime);

		CommandLine commands = new CommandLine(Console.Out);
		string line;
		while (!commands.Finished && !EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line);
			commands.Execute(line);
		}
		input.Dispose();
		// The end of the input ends the application as quit does, so that OnApplicationQuit keeps the options.
		Application.Quit();
		return 0;
	}
}
