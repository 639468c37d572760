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

	// A control the editor wired to a handler: a tap runs target.Invoke(method).
	internal static T Button<T>(GameObject parent, string name, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		T button = SceneKit.Add<T>(parent, name);
		button.scriptWithMethodToInvoke = target;
		button.methodToInvoke = method;
		return button;
	}

	internal static T Button<T>(Component parent, string name, MonoBehaviour target, string method) where T : AutoSpriteControlBase
	{
		return Button<T>(parent.gameObject, name, target, method);
	}

	internal static UIRadioBtn Radio(Component parent, string name, MonoBehaviour target, string method, int group)
	{
		UIRadioBtn radio = Button<UIRadioBtn>(parent, name, target, method);
		radio.radioGroup = group;
		return radio;
	}

	// A textured quad: code reads its MeshFilter and the Renderer beside it.
	internal static MeshFilter Mesh(Component parent, string name)
	{
		MeshFilter mesh = SceneKit.Add<MeshFilter>(parent, name);
		mesh.gameObject.AddComponent<MeshRenderer>();
		return mesh;
	}
}
