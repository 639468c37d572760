// The Loading scene: LoadingController, its blinds animation whose clip events load the Game scene and hand over to it.
using UnityEngine;

public static class LoadingScene
{
	// Lengths of the two blinds clips, in seconds.
	const float kBlindsOpenLength = 1.0f;
	const float kBlindsCloseLength = 1.0f;

	public static void Build()
	{
		LoadingController controller = SceneKit.Root<LoadingController>("LoadingController");

		// The overlay with the curtains and the text goes away once the game has started.
		GameObject overlay = SceneKit.Root("LoadingOverlay");
		controller.parentToDestroy = overlay;
		controller.curtainTop = SceneKit.Child(overlay, "CurtainTop");
		controller.curtainBottom = SceneKit.Child(overlay, "CurtainBottom");
		controller.textLoading = SceneKit.Add<SpriteText>(overlay, "TextLoading");
		controller.curtainTop.SetActive(false);
		controller.curtainBottom.SetActive(false);
		controller.textLoading.gameObject.SetActive(false);

		Animation blinds = controller.gameObject.AddComponent<Animation>();
		blinds.AddClipEvent("LoadingBlindsOpen", kBlindsOpenLength, "LoadLevel");
		blinds.AddClipEvent("LoadingBlindsClose", kBlindsCloseLength, "BlindsClosed");
	}
}
