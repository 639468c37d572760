/*
 * Drives the menu through a TestSession with scripted taps, drags, waits and quits, then checks
 * both the printed scene from Show and the live model behind it. Each test opens its own session
 * at the main menu. StartGameWithTeam is shared by three tests: it must be called from the
 * investigator pick and returns with the Game scene loaded and the fixed team in place. The
 * Continue test quits mid-game and restarts the session to check what survived.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The menu jobs that lead into a game and out of it: new game, continue, results.
public class MenuFlowTests
{
	/// <summary>
	/// The order must match Party slots 1 to 4 and the order GetAllInvestigators returns, because
	/// the tests compare whole sequences.
	/// </summary>
	static readonly string[] team = { "Nun Name", "Professor Name", "Author Name", "Private Eye Name" };

	// Play lists the four free Ancient Ones first and the paid ones locked behind Buy; Next goes to the investigator pick, where Random draws a team.
	[Fact]
	public void PlayListsTheAncientOnesLockedOnesCannotGoNextAndRandomDrawsAFreeTeam()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			s.Run("tap ButtonPlay", "wait 4");
			string show = s.Show();
			// Captures the one-word name before " Name" in each option's label, in the order the
			// options appear in the printed scene.
			string[] listed = Regex.Matches(show, @"AncientOneOption\(Clone\)#\d \{MenuAncientOnePickOptionView: (\w+) Name\}")
				.Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(new[] { "Yig", "Tsathoggua", "Hastur", "Azathoth" }, listed.Take(4));
			// The three paid options are sorted before comparing, so only their set is checked,
			// not their order.
			Assert.Equal(new[] { "Cthulhu", "Ithaqua", "Nyarlathotep" }, listed.Skip(4).OrderBy(n => n));

			// IndexOf is zero-based but the clone suffix in the path counts from one. For example,
			// Cthulhu at index 4 becomes "#5".
			int cthulhu = System.Array.IndexOf(listed, "Cthulhu") + 1;
			s.Run("tap AncientOneOption(Clone)#" + cthulhu + "/ButtonSelected");
			show = s.Show();
			Assert.Contains("AncientOnePanel/TextAncientOneName \"Cthulhu Name\"", show);
			Assert.Contains("AncientOnePanel/ButtonNext [off]", show);
			Assert.Contains("AncientOnePanel/ButtonBuy [tap]", show);

			// Option 3 is Hastur, because the free Ancient Ones come first in the order asserted
			// above.
			s.Run("tap AncientOneOption(Clone)#3/ButtonSelected");
			show = s.Show();
			Assert.Contains("AncientOnePanel/TextAncientOneName \"Hastur Name\"", show);
			// Only option 3 may show as selected, so choosing Hastur must clear the earlier
			// Cthulhu selection.
			Assert.Equal(new[] { "3" }, Regex.Matches(show, @"AncientOneOption\(Clone\)#(\d)/ButtonSelected \[tap on\]").Select(m => m.Groups[1].Value));
			Assert.Contains("AncientOnePanel/ButtonNext [tap]", show);
			Assert.Contains("AncientOnePanel/ButtonBuy [off]", show);

			s.Run("tap AncientOnePanel/ButtonNext", "wait 4");
			show = s.Show();
			Assert.Contains("InvestigatorPanel/Choices/Choice1 {MenuInvestigatorPickDragView: Nun Name}", show);
			Assert.DoesNotContain("AncientOnePanel", show);
			Assert.Equal(CampaignBase.CampaignType.Hastur, TestSession.Live<MenuSystemViewController>().CampaignType);

			// Random fills the party with four different investigators, never a paid or locked-out one.
			for (int draw = 0; draw < 5; draw++)
			{
				// Five draws exercise the random pick more than once, and every draw is checked on
				// its own.
				s.Run("tap InvestigatorPanel/ButtonRandom");
				List<Investigator> party = TestSession.Live<MenuInvestigatorPickView>().GetComponentsInChildren<MenuInvestigatorPickDropTargetView>()
					.Select(slot => slot.ModelObject).ToList();
				// Counting distinct IDs among the non-null slots proves four slots are filled with
				// four different investigators.
				Assert.Equal(4, party.Where(i => i != null).Select(i => i.ID).Distinct().Count());
				Assert.All(party, i => Assert.True(IAPManager.Instance.IsInvestigatorAvailable(i.ID) && !i.LockedOut, i.Name));
			}
			Assert.Contains("InvestigatorPanel/ButtonStart [tap]", s.Show());
		}
	}

	// The investigator pick pages through its pages (pips follow), takes four investigators by taps and a drag, and Start opens the game with that team.
	[Fact]
	public void PickFourInvestigatorsAndStartOpensTheGameWithThatTeam()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			// Next is tapped without choosing an option, so the game uses the preselected Ancient
			// One, which later asserts show is Yig.
			s.Run("tap ButtonPlay", "wait 4", "tap AncientOnePanel/ButtonNext", "wait 4");

			PipPageView pips = TestSession.Live<PipPageView>();
			List<PackedSprite> pipSprites = pips.pipFirst.transform.parent.GetComponentsInChildren<PackedSprite>().ToList();
			Assert.True(pipSprites.Count > 1);
			// Pip indices stand for pages: page 0 lights only pip 0, and the next page lights only
			// pip 1.
			Assert.Equal(new[] { 0 }, ActivePips(pips, pipSprites));
			s.Run("tap ButtonNextInvestigatorPage");
			Assert.Equal(new[] { 1 }, ActivePips(pips, pipSprites));
			Assert.DoesNotContain("{MenuInvestigatorPickDragView: Nun Name}", s.Show());
			s.Run("tap ButtonPrevInvestigatorPage");
			Assert.Equal(new[] { 0 }, ActivePips(pips, pipSprites));
			Assert.Contains("Choices/Choice1 {MenuInvestigatorPickDragView: Nun Name}", s.Show());
			Assert.Contains("InvestigatorPanel/ButtonStart [off]", s.Show());

			StartGameWithTeam(s);

			Assert.Equal(team, GameModel.Instance.GetAllInvestigators().Select(i => i.Name));
			Assert.Equal(CampaignBase.CampaignType.Yig, GameModel.Instance.Campaign.ID);
			Assert.True(GameModel.Instance.GameIsNew);
			string show = s.Show();
			Assert.Contains("Header/imageBG/investigatorMiniView {InvestigatorHeaderView: Nun Name}", show);
			Assert.Contains("locationPick/mapView/entranceLocation {MapLocationView: Entrance Name}", show);
			Assert.Equal(6, Regex.Matches(show, @"locationPick/mapView/spawn\w+/MapLocation\(Clone\) \{MapLocationView: ").Count);
		}
	}

	// A game saved by the dice roll survives a quit; Play → Continue resumes it with the same team and Ancient One.
	[Fact]
	public void ContinueResumesTheSavedGame()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			// Option #2 is Tsathoggua, which the resumed campaign is later checked against.
			s.Run("tap ButtonPlay", "wait 4", "tap AncientOneOption(Clone)#2/ButtonSelected", "tap AncientOnePanel/ButtonNext", "wait 4");
			StartGameWithTeam(s);
			s.Run("tap dialogNewGame/buttonConfirm", "wait 2");
			// Takes the interact path of the first spawned location found in the printed map.
			string location = Regex.Match(s.Show(), @"locationPick/mapView/spawn\w+/MapLocation\(Clone\)/buttonInteract").Value;
			// The roll happens before the quit so that a saved game exists to be continued.
			s.Run("tap " + location, "wait 1", "tap locationPick/buttonPlay", "wait 10", "tap buttonRoll", "wait 3", "quit");

			MenuTests.Restart(s);
			// The restarted session must still report a game in progress, which shows the save
			// outlived the quit.
			Assert.True(GameModel.Instance.GameStateInProgress());
			s.Run("tap ButtonPlay", "wait 1");
			// With a game in progress, Play asks for confirmation, and the confirm button is what
			// continues the game.
			Assert.Contains("DialogMainMenu/ButtonConfirm [tap]", s.Show());
			s.Run("tap DialogMainMenu/ButtonConfirm");
			// Scene loading is not finished after one tap, so the test polls until a
			// GameController exists, with a limit of 30f.
			TestSession.RunUntil(() => TestSession.Live<GameController>() != null, 30f);
			s.Run("wait 5");

			// GameIsNew being false is what tells a resumed game apart from a fresh one.
			Assert.False(GameModel.Instance.GameIsNew);
			Assert.Equal(CampaignBase.CampaignType.Tsathoggua, GameModel.Instance.Campaign.ID);
			Assert.Equal(team, GameModel.Instance.GetAllInvestigators().Select(i => i.Name));
			Assert.Contains("{InvestigatorHeaderView: Nun Name}", s.Show());
		}
	}

	// Resigning ends the game in the Results scene with the score and its breakdown; the name saved there is in the main menu's high scores.
	[Fact]
	public void ResignShowsResultsAndTheSavedNameReachesTheHighScores()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			s.Run("tap ButtonPlay", "wait 4", "tap AncientOnePanel/ButtonNext", "wait 4");
			StartGameWithTeam(s);

			s.Run("tap dialogNewGame/buttonConfirm", "wait 2", "tap Header/imageBG/buttonPause", "wait 2", "tap dialogPause/NormalView/buttonLeaveGame", "wait 2", "tap LeaveGameView/buttonResign", "wait 2", "tap ResignView/buttonResignConfirm");
			// Resigning changes scene asynchronously, so the test polls until Results is current
			// before reading it.
			TestSession.RunUntil(() => EngineHost.CurrentScene == Scenes.Results, 30f);
			s.Run("wait 10");
			Assert.Equal(Scenes.Results, EngineHost.CurrentScene);
			string show = s.Show();
			Assert.Contains("Results/ScoreView/TextScore \"0\"", show);
			for (int i = 0; i < team.Length; i++)
				Assert.Contains("Results/Team/Investigator" + (i + 1) + " {InvestigatorSelectView: " + team[i] + "}", show);

			// The name must be saved before the breakdown is opened. With no turns played, the
			// first breakdown line reads 0 x 5 = 0.
			s.Run("type TextFieldName Bob", "tap ScoreView/ButtonSave", "tap ButtonBreakdown");
			show = s.Show();
			Assert.Contains("BreakdownView/TextScores \"Num Turns: 0 x 5 = 0\\n", show);
			Assert.Contains("BreakdownView/TextTotal \"0\"", show);
			s.Run("tap BreakdownView/ButtonBack", "tap MainMenuButton", "wait 5");

			Assert.Equal(Scenes.MainMenu, EngineHost.CurrentScene);
			// Leaving through Results must clear the in-progress game, so Play will not offer
			// Continue.
			Assert.False(GameModel.Instance.GameStateInProgress());
			s.Run("tap ButtonOptions", "tap ButtonScoresView");
			Assert.Contains("ScoresView/Score1/TextName \"Bob\"", s.Show());
		}
	}

	// From the investigator pick: Nun (already selected) and Professor and Author by taps, Private Eye dragged onto the last slot, then Start and Proceed.
	static void StartGameWithTeam(TestSession s)
	{
		// The taps and the drag of Choice5 onto Slot4 only set up the party; the slot checks below
		// decide whether the result is right.
		s.Run("tap Choice1/ButtonSelected", "tap Choice2/ButtonSelected", "tap Choice2/ButtonSelected",
			"tap Choice3/ButtonSelected", "tap Choice3/ButtonSelected", "drag Choice5/ButtonSelected Slot4");
		string show = s.Show();
		for (int i = 0; i < team.Length; i++)
			Assert.Contains("Party/Slot" + (i + 1) + " {MenuInvestigatorPickDropTargetView: " + team[i] + "}", show);
		// Start opens a confirm dialog, and only the confirm loads the Game scene, so the test
		// waits for its GameController.
		s.Run("tap InvestigatorPanel/ButtonStart", "wait 1", "tap DialogMainMenu/ButtonConfirm");
		TestSession.RunUntil(() => TestSession.Live<GameController>() != null, 30f);
		s.Run("wait 5");
		// Guards that all four picked investigators reached the model before callers assert on
		// them.
		Assert.Equal(team.Length, GameModel.Instance.GetAllInvestigators().Count);
	}

	static int[] ActivePips(PipPageView pips, List<PackedSprite> sprites)
	{
		// A pip counts as active when its colour equals colorPipActive, and its position in the
		// sprite list gives the page index.
		return Enumerable.Range(0, sprites.Count).Where(i => sprites[i].Color.Equals(pips.colorPipActive)).ToArray();
	}
}
