// The Game scene's location play (tasks, info pane, assists, the dice tray with the roll button and the vortex) and the midnight screen.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static partial class GameScene
{
	/// <summary>
	/// Builds the location-play root, tagged LocationPlayViewController.kTag, with its
	/// world-positioned camera, the task cards, the info pane, the assists and the dice tray.
	/// </summary>
	static LocationPlayViewController BuildLocationPlay()
	{
		GameObject playObject = SceneKit.Root("locationPlay", LocationPlayViewController.kTag);
		LocationPlayViewController play = playObject.AddComponent<LocationPlayViewController>();
		play.transformCamera = SceneKit.Child(playObject, "transformCamera").transform;
		play.transformCamera.position = kPlayCameraPos;

		play.playView = SceneKit.Add<LocationPlayView>(play, "playView");
		play.playView.meshBG = Mesh(play.playView, "meshBG");
		play.playView.taskViews = new TaskView[kNumTasks];
		for (int i = 0; i < kNumTasks; i++)
			play.playView.taskViews[i] = BuildTaskView(play.playView.gameObject, "Task" + (i + 1), play.playView, "Task" + (i + 1) + "Tapped");
		Button(play.playView, "buttonSkipIntro", play, "SkipLocationEnterSequence");

		play.infoView = SceneKit.Add<LocationInfoView>(play, "infoView");
		// The info pane sits 25 units below the play root.
		play.infoView.transform.localPosition = new Vector3(0f, -25f, 0f);
		// The fail button and the effect dialog are handled by the controller, not by infoView.
		play.infoView.failButton = Button(play.infoView, "failButton", play, "FailLocation");
		play.infoView.imageEffectIcon = SceneKit.Add<PackedSprite>(play.infoView, "imageEffectIcon");
		Button(play.infoView.imageEffectIcon, "buttonEffect", play, "ShowLocationEffectDialog");
		play.infoView.successes = ResultIcons(play.infoView.gameObject, "successes");
		play.infoView.failures = ResultIcons(play.infoView.gameObject, "failures");

		play.assistParentView = BuildAssists(play);
		play.diceView = BuildDiceTray(play);
		return play;
	}

	// The other investigators at the location: each portrait is a drop target for a die to hold for them.
	static AssistParentView BuildAssists(LocationPlayViewController play)
	{
		AssistParentView assists = SceneKit.Add<AssistParentView>(play, "assistParentView");
		assists.assistStartPos = SceneKit.Child(assists.gameObject, "assistStartPos").transform;
		assists.assistEndPos = SceneKit.Child(assists.gameObject, "assistEndPos").transform;
		assists.assistStartPos.localPosition = new Vector3(0f, -4f, 0f);
		assists.assistEndPos.localPosition = new Vector3(0f, -4f, 0f);
		// Two offsets are kept for the assist panel: (3, 0) for hiding and (-1.5, 0) for showing.
		assists.v2Hiding = new Vector2(3f, 0f);
		assists.v2Showing = new Vector2(-1.5f, 0f);
		// One material per possible investigator.
		assists.matInvestigators = Materials(kMaxInvestigators);

		// One prefab carries the assist view, its drop target and its tap button on the same
		// object. The tap calls the assist's own Clicked, and dropTargetView points at the sibling
		// target.
		GameObject prefab = SceneKit.Prefab("AssistView");
		AssistView assist = prefab.AddComponent<AssistView>();
		DieDropTargetView target = prefab.AddComponent<DieDropTargetView>();
		UIButton tap = prefab.AddComponent<UIButton>();
		tap.scriptWithMethodToInvoke = assist;
		tap.methodToInvoke = "Clicked";
		target.meshIcon = Mesh(prefab, "meshIcon");
		assist.dropTargetView = target;
		// Every assist shares the sparkle prefab cached by SparklePrefab.
		assist.prefabSparkleBlast = SparklePrefab();
		assists.prefabAssistView = prefab;
		return assists;
	}

	// The tray: one view per die of the pool, each with its draggable control as a child, and the roll/vortex book.
	static DiceView BuildDiceTray(LocationPlayViewController play)
	{
		GameObject trayObject = SceneKit.Child(play.gameObject, "diceView");
		// The tray sits 7 units below the play root, at z = -1 off its plane.
		trayObject.transform.localPosition = new Vector3(0f, -7f, -1f);
		DieView[] dice = new DieView[kNumDice];
		for (int i = 0; i < kNumDice; i++)
		{
			// Dice are named Die1 to DieN, one per kNumDice. Each interaction area is a UIButton
			// child with no method set here.
			DieView die = SceneKit.Add<DieView>(trayObject, "Die" + (i + 1));
			die.dieInteractArea = SceneKit.Add<UIButton>(die, "dieInteractArea");
			dice[i] = die;
		}

		DiceActionView action = SceneKit.Add<DiceActionView>(trayObject, "diceActionView");
		// Roll goes straight to the controller's RollDice.
		action.buttonRoll = Button(action, "buttonRoll", play, "RollDice");
		action.dropView = SceneKit.Add<DieDropTargetView>(action, "vortex");
		// The vortex object holds the drop target, a box collider and a tap button that calls the
		// controller's VortexTapped.
		action.vortexInteractArea = action.dropView.gameObject.AddComponent<BoxCollider>();
		UIButton vortexTap = action.dropView.gameObject.AddComponent<UIButton>();
		vortexTap.scriptWithMethodToInvoke = play;
		vortexTap.methodToInvoke = "VortexTapped";
		// Opaque orange: red 1, green 0.5, blue 0.2.
		action.ExplosionColor = new Color(1f, 0.5f, 0.2f, 1f);

		// The tray component is added last, once every die and the action view exist to be
		// assigned.
		DiceView tray = trayObject.AddComponent<DiceView>();
		tray.diceViews = dice;
		tray.diceActionView = action;
		return tray;
	}

	static MidnightViewController BuildMidnight()
	{
		// Unlike the pick and play roots, the midnight root gets no tag.
		GameObject midnightObject = SceneKit.Root("midnightController");
		MidnightViewController midnight = midnightObject.AddComponent<MidnightViewController>();
		midnight.transformCamera = SceneKit.Child(midnightObject, "transformCamera").transform;
		midnight.transformCamera.position = kMidnightCameraPos;
		midnight.otherInvestigatorViews = new List<InvestigatorSelectFullView>();
		// One view per investigator other than the active one: kMaxInvestigators - 1 of them,
		// named otherInvestigator1 and on.
		for (int i = 0; i < kMaxInvestigators - 1; i++)
			midnight.otherInvestigatorViews.Add(InvestigatorSelect<InvestigatorSelectFullView>(midnight, "otherInvestigator" + (i + 1), 10));
		midnight.effectViews = Many<ResultView>(midnight, "effectView", 6);
		midnight.locationParent = SceneKit.Child(midnightObject, "locationParent");
		midnight.meshLocationIcon = Mesh(midnight.locationParent, "meshLocationIcon");
		midnight.clockParent = SceneKit.Child(midnightObject, "clockParent");
		midnight.clockHand = SceneKit.Child(midnight.clockParent, "clockHand");
		// Outside midnight the button and the effect views are off, as each midnight leaves them.
		midnight.buttonNext = Inactive(Button(midnight, "buttonNext", midnight, "NextSequence"));
		foreach (ResultView view in midnight.effectViews)
			view.SetVisible(false);
		midnight.prefabNotificationView = NotificationPrefab("MidnightNotification");
		return midnight;
	}

	static GameObject sparklePrefab;

	static GameObject SparklePrefab()
	{
		// Same ref caching as TaskIconPrefab, for the assists' sparkle blast.
		return SceneKit.SharedPrefab<SparkleBlastView>(ref sparklePrefab, "SparkleBlast");
	}
}
