// Registers a builder for each scene the game loads, under the names LevelLoader and LoadingController use.
using UnityEngine;

public static class Scenes
{
	public const string Start = "Start";
	public const string MainMenu = "MainMenu";
	public const string Loading = "Loading";
	public const string Game = "Game";
	public const string Results = "Results";

	public static void RegisterAll()
	{
		EngineHost.RegisterScene(Start, StartScene.Build);
		EngineHost.RegisterScene(MainMenu, MainMenuScene.Build);
		EngineHost.RegisterScene(Loading, LoadingScene.Build);
		EngineHost.RegisterScene(Game, GameScene.Build);
		EngineHost.RegisterScene(Results, ResultsScene.Build);
	}
}
