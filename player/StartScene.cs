// The first scene: the expansion-file check of StartSceneController, and the audio singleton that lives from here on.
using UnityEngine;

public static class StartScene
{
	public static void Build()
	{
		SceneKit.MainCamera();

		// AudioManager keeps itself alive through DontDestroyOnLoad.
		SceneKit.Root<AudioManager>("AudioManager");

		StartSceneController controller = SceneKit.Root<StartSceneController>("StartSceneController");
		controller.textInfo = SceneKit.Add<SpriteText>(controller, "TextInfo");
	}
}
