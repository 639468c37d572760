// Builds the Game scene (loaded additively onto Loading): the game controller and its view controllers, the header, the dialogs, the help guide, the nameplate and the camera rig.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static partial class GameScene
{
	// Where the camera rig goes for each view, far enough apart that views never overlap.
	static readonly Vector3 kPickCameraPos = new Vector3(0f, 0f, -10f);
	static readonly Vector3 kPlayCameraPos = new Vector3(100f, 0f, -10f);
	static readonly Vector3 kMidnightCameraPos = new Vector3(200f, 0f, -10f);
	static readonly Vector3 kHelpPos = new Vector3(300f, 0f, -10f);

	const int kMaxInvestigators = 4;
	const int kNumDice = 8;
	const int kNumTasks = 5;

	public static void Build()
	{
		Camera camera = SceneKit.MainCamera("CameraRig");
		camera.transform.parent.position = kPickCameraPos;

		SceneKit.Root<UIManager>("UIManager");

		NameplateView nameplate = BuildNameplate();
		HeaderViewController header = BuildHeader();
		LocationPickViewController pick = BuildLocationPick();
		LocationPlayViewController play = BuildLocationPlay();
		MidnightViewController midnight = BuildMidnight();
		BuildDialogs(header);
		BuildHelp();

		// The controller comes last, so that every view it drives exists when it starts.
		GameObject controllerObject = SceneKit.Root("GameController", GameController.kTag);
		FadeToBlackTransition fade = SceneKit.Add<FadeToBlackTransition>(controllerObject, "transitionBlack");
		GameController controller = controllerObject.AddComponent<GameController>();
		controller.header = header;
		controller.locationPick = pick;
		controller.locationPlay = play;
		controller.midnightController = midnight;
		controller.transitionBlack = fade;
		nameplate.transform.position = new Vector3(0f, 6f, 0f);
	}

	// The location name plate over the map and the location: its button toggles the preview and the location info.
	static NameplateView BuildNameplate()
	{
		GameObject plate = SceneKit.Root("Nameplate");
		UIStateToggleBtn button = SceneKit.Add<UIStateToggleBtn>(plate, "button");
		TentacleView tentacles = SceneKit.Add<TentacleView>(plate, "tentacles");
		tentacles.tentacles = Many<PackedSprite>(tentacles, "tentacle", 2);
		NameplateView view = plate.AddComponent<NameplateView>();
		view.button = button;
		view.tentacles = tentacles;
		return view;
	}

	// The in-game copy of the help guide (the pause dialog opens it); its pages stay closed until shown.
	static void BuildHelp()
	{
		MainMenuScene.BuildHelpGuide().transform.position = kHelpPos;
	}

	// ---------------------------------------------------------------- helpers

	static List<T> Many<T>(Component parent, string prefix, int count) where T : Component
	{
		List<T> list = new List<T>();
		for (int i = 0; i < count; i++)
			list.Add(SceneKit.Add<T>(parent, prefix + (i + 1)));
		return list;
	}

	static T[] Array<T>(Component parent, string prefix, int count) where T : Component
	{
		return Many<T>(parent, prefix, count).ToArray();
	}

	static Material[] Materials(int count)
	{
		Material[] materials = new Material[count];
		for (int i = 0; i < count; i++)
			materials[i] = new Material();
		return materials;
	}

	// The small picture with a border that the dialogs show for the item or ability in use.
	static OriginDialogIconView OriginIcon(Component parent, string name)
	{
		OriginDialogIconView icon = SceneKit.Add<OriginDialogIconView>(parent, name);
		icon.meshMainIcon = Mesh(icon, "meshMainIcon");
		return icon;
	}

	// An investigator portrait with its radio button, as the team dialogs and the midnight screen list them.
	static T InvestigatorSelect<T>(Component parent, string name, int group) where T : InvestigatorSelectView
	{
		GameObject holder = SceneKit.Child(parent.gameObject, name);
		T view = holder.AddComponent<T>();
		view.buttonSelection = Radio(view, "buttonSelection", view, "InvestigatorSelected", group);
		view.buttonSelection.useParentForGrouping = false;
		view.meshImageIcon = Mesh(view, "meshImageIcon");
		InvestigatorSelectFullView full = view as InvestigatorSelectFullView;
		if (full != null)
			full.buttonAbility = Button(full, "buttonAbility", full, "AbilityButtonPressed");
		return view;
	}

	// A sprite clip of that many frames at EZ's default rate.
	static UVAnimation Clip(string name, int frames)
	{
		UVAnimation clip = new UVAnimation();
		clip.name = name;
		clip.frameCount = frames;
		return clip;
	}

	// A sprite with its one picture, as the editor set its frame.
	static PackedSprite Picture(Component parent, string name, string clip)
	{
		PackedSprite sprite = SceneKit.Add<PackedSprite>(parent, name);
		sprite.PlayAnim(clip);
		return sprite;
	}

	// Shown only where the code turns it on (the test environment's debug buttons, closed panes).
	static T Inactive<T>(T component) where T : Component
	{
		component.gameObject.SetActive(false);
		return component;
	}

	static HeaderNotificationView NotificationPrefab(string name)
	{
		return SceneKit.Prefab<HeaderNotificationView>(name);
	}
}
