// The Results scene: ResultsViewController with its score and breakdown panels, the team's status and the camera.
using System.Collections.Generic;
using UnityEngine;

public static class ResultsScene
{
	// A team has up to four investigators; Ithaqua's Ashley can join them.
	const int kInvestigatorStatusViews = 5;

	/// <summary>
	/// Every object hangs under the Results root, which gets ResultsViewController.kTag as its tag,
	/// and the controller's fields are filled with components made here; the camera is built first,
	/// under its own rig.
	/// </summary>
	public static void Build()
	{
		SceneKit.MainCamera();

		ResultsViewController results = SceneKit.Root<ResultsViewController>("Results", ResultsViewController.kTag);
		results.imageBlackWipe = SceneKit.Add<PackedSprite>(results, "ImageBlackWipe");
		// A tap on this button, on ButtonBreakdown or on ButtonBack calls the named method on the
		// results controller, not on the panel holding the button; the name field and ButtonSave
		// get no handler here.
		results.mainMenuButton = SceneKit.Control<UIButton>(results, "MainMenuButton", results, "ShowMainMenu");

		ResultsScoreView score = SceneKit.Add<ResultsScoreView>(results, "ScoreView");
		score.textTitle = SceneKit.Add<SpriteText>(score, "TextTitle");
		score.textScoreLabel = SceneKit.Add<SpriteText>(score, "TextScoreLabel");
		score.textScore = SceneKit.Add<SpriteText>(score, "TextScore");
		score.textFooter = SceneKit.Add<SpriteText>(score, "TextFooter");
		score.textRanking = SceneKit.Add<SpriteText>(score, "TextRanking");
		score.textFieldName = SceneKit.Add<UITextField>(score, "TextFieldName");
		score.buttonSave = SceneKit.Add<UIButton>(score, "ButtonSave");
		// The two panels switch only through the controller: ShowBreakdownPanel from here,
		// ShowScoresPanel from the breakdown panel's ButtonBack.
		score.buttonBreakdown = SceneKit.Control<UIButton>(score, "ButtonBreakdown", results, "ShowBreakdownPanel");
		results.scoreView = score;

		ResultsBreakdownView breakdown = SceneKit.Add<ResultsBreakdownView>(results, "BreakdownView");
		breakdown.textTitle = SceneKit.Add<SpriteText>(breakdown, "TextTitle");
		breakdown.textScores = SceneKit.Add<SpriteText>(breakdown, "TextScores");
		breakdown.textTotalLabel = SceneKit.Add<SpriteText>(breakdown, "TextTotalLabel");
		breakdown.textTotal = SceneKit.Add<SpriteText>(breakdown, "TextTotal");
		breakdown.buttonBack = SceneKit.Control<UIButton>(breakdown, "ButtonBack", results, "ShowScoresPanel");
		results.breakdownView = breakdown;

		GameObject team = SceneKit.Child(results.gameObject, "Team");
		// Because the loop counts from 1, the views are named Investigator1 to Investigator5, and
		// list index 0 holds Investigator1.
		results.investigatorStatusViews = new List<InvestigatorSelectView>();
		for (int i = 1; i <= kInvestigatorStatusViews; i++)
		{
			InvestigatorSelectView view = SceneKit.Add<InvestigatorSelectView>(team, "Investigator" + i);
			view.buttonSelection = SceneKit.Add<UIRadioBtn>(view, "ButtonSelection");
			view.imageStatus = SceneKit.Add<PackedSprite>(view, "ImageStatus");
			// SceneKit.Mesh gives the icon a MeshFilter and a MeshRenderer with a new material
			// beside it.
			view.meshImageIcon = SceneKit.Mesh(view, "ImageIcon");
			results.investigatorStatusViews.Add(view);
		}

		// The unlock banner slides in over the scores.
		results.achievementParentObject = SceneKit.Child(results.gameObject, "Achievement");
		// The banner text is a child of the Achievement object rather than of either panel.
		results.textAchievementText = SceneKit.Add<SpriteText>(results.achievementParentObject, "TextAchievementText");
	}
}
