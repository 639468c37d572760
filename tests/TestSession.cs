using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the game for one test: a clean engine, empty PlayerPrefs in a temporary folder, no singletons left over.
public sealed class TestSession : IDisposable
{
	static readonly Type[] singletons = { typeof(GameModel), typeof(GameNotificationProcessor), typeof(GameOptions), typeof(ScoreKeeper), typeof(Leaderboard), typeof(DoomClock), typeof(DicePoolManager), typeof(IAPManager), typeof(SaveLoadController), typeof(ResourceWrapper) };

	public readonly string PrefsFolder;
	public readonly StringWriter Output = new StringWriter();
	public readonly CommandLine Commands;

	public TestSession(string prefsFolder = null)
	{
		// A new folder for each session, so no test reads PlayerPrefs left by another.
		PrefsFolder = prefsFolder ?? Path.Combine(Path.GetTempPath(), "eldersign-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(PrefsFolder);
		EngineHost.Reset();
		// Singletons are dropped before the folder is set, so no leftover instance keeps state
		// from an earlier run.
		ForgetSingletons();
		EngineHost.PlayerPrefsFolder = PrefsFolder;
		EngineHost.Log = line => Output.WriteLine(line);
		GooglePlayBilling.ClearOwnedForTest();
		Scenes.RegisterAll();
		// A fixed seed makes the draws the same on every run.
		UnityEngine.Random.InitState(1234);
		Commands = new CommandLine(Output);
	}

	public static void ForgetSingletons()
	{
		foreach (Type type in singletons)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				if (field.FieldType == type)
					field.SetValue(null, null);
	}

	// The player's start: the Start scene validates the resources and hands over to the main menu.
	public void StartToMainMenu()
	{
		EngineHost.LoadScene(Scenes.Start, false);
		RunUntil(() => EngineHost.CurrentScene == Scenes.MainMenu, 30f);
		// The three extra seconds let the menu finish opening after the scene switch.
		EngineHost.RunFor(3f);
	}

	// A new game as the menu starts it: the model's new game, then the Loading scene, which adds the Game scene.
	public void StartNewGame(CampaignBase.CampaignType campaign, params Investigator.InvestigatorID[] team)
	{
		StartToMainMenu();
		GameModel.Instance.StartNewGame(campaign, new List<Investigator.InvestigatorID>(team));
		LevelLoader.LoadLevel(LevelLoader.Levels.Loading);
		RunUntil(() => Live<GameController>() != null, 30f);
		EngineHost.RunFor(8f);
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Execute(line);
	}

	public string Show()
	{
		// Only the text written by this show command is returned, not the earlier output.
		int start = Output.GetStringBuilder().Length;
		Commands.Execute("show");
		return Output.ToString().Substring(start);
	}

	public static void RunUntil(Func<bool> condition, float seconds)
	{
		// Time advances by FrameTime; at a FrameTime of 0.02, a 30 s limit allows up to 1500
		// steps.
		for (float waited = 0f; !condition() && waited < seconds; waited += EngineHost.FrameTime)
			EngineHost.Step();
		Assert.True(condition(), "condition not reached within " + seconds + " s");
	}

	public static T Live<T>() where T : Component
	{
		foreach (GameObject root in EngineHost.RootObjects)
		{
			// The first root that holds the component wins; null is returned when no root holds
			// it.
			T found = root.GetComponentInChildren<T>();
			if (found != null)
				return found;
		}
		return null;
	}

	public void Dispose()
	{
		EngineHost.Reset();
		EngineHost.Log = Console.WriteLine;
		// A folder that cannot be deleted is ignored, so cleanup never fails a test.
		try { Directory.Delete(PrefsFolder, true); } catch (IOException) { }
	}
}
