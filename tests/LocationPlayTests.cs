using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Location play with dice and the nameplate, through the Game scene and the player's commands.
// Azathoth with this team draws, among others, Medusa Exhibit (strict order: Terror, Lore, 7 Investigation; terror effect: discard the terror dice),
// Late Night Break In (a 6 Investigation task) and The Missing Records (no effect); the seeded first roll is Inv3, Inv2, Terror, Inv2, Inv3, Terror.
public class LocationPlayTests
{
	/// <summary>
	/// Tap command shared by every test; after a roll the button reads [off] until a task completes
	/// or a die is lost.
	/// </summary>
	const string Roll = "tap locationPlay/diceView/diceActionView/buttonRoll";
	/// <summary>
	/// Drop target for a die given up to the vortex.
	/// </summary>
	const string Vortex = "locationPlay/diceView/diceActionView/vortex";

	/// <summary>
	/// The fixed campaign and team are what make the seeded roll and the location draw repeatable,
	/// so the tests below depend on both.
	/// </summary>
	static TestSession NewGame()
	{
		TestSession s = new TestSession();
		s.StartNewGame(CampaignBase.CampaignType.Azathoth, Investigator.InvestigatorID.NUN, Investigator.InvestigatorID.PROFESSOR, Investigator.InvestigatorID.AUTHOR, Investigator.InvestigatorID.DILETTANTE);
		s.Run("tap DialogManager/FullDialogs/dialogNewGame/buttonConfirm", "wait 2");
		return s;
	}

	// Taps the location's pin on the map, as a person picks it.
	static void Pick(TestSession s, string locationName)
	{
		// The pin's scene path is read from show's output. The name goes into the pattern as is,
		// so it must hold no regex metacharacters.
		Match pin = Regex.Match(s.Show(), @"(\S+) \{MapLocationView: " + locationName + "}");
		Assert.True(pin.Success, locationName + " is not on the map");
		s.Run("tap " + pin.Groups[1].Value + "/buttonInteract", "wait 1");
	}

	static void Enter(TestSession s, string locationName)
	{
		Pick(s, locationName);
		// Skipping the intro is what opens the dice view; the assert confirms the pick reached
		// play.
		s.Run("tap locationPick/buttonPlay", "wait 3", "tap locationPlay/playView/buttonSkipIntro", "wait 3");
		Assert.Equal(locationName, GameModel.Instance.ActiveLocation.Name);
	}

	/// <summary>
	/// Index is zero-based and view names are one-based: index 2 gives Die3.
	/// </summary>
	static string DiePath(int index)
	{
		return "locationPlay/diceView/Die" + (index + 1) + "/dieInteractArea";
	}

	static Die ModelDie(int index)
	{
		return TestSession.Live<DiceView>().diceViews[index].ModelObject;
	}

	static Task ModelTask(int index)
	{
		return TestSession.Live<LocationPlayView>().taskViews[index].ModelObject;
	}

	// The roll button rolls the pool in the model, and show prints each rolled face on its die.
	[Fact]
	public void RollButtonRollsTheDiceAndShowPrintsEachFace()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "The Missing Records Name");
			Assert.Contains("locationPlay/diceView/Die1/dieIcon <Empty>", s.Show());

			s.Run(Roll, "wait 5");
			Assert.Equal(GameModel.GameState.LocationResolve_PostRoll, GameModel.Instance.State);
			string show = s.Show();
			DieView[] views = TestSession.Live<DiceView>().diceViews;
			int rolled = 0;
			for (int i = 0; i < views.Length; i++)
			{
				Die die = views[i].ModelObject;
				// Only dice in Rolling state count as rolled; unused slots have no model die.
				if (die == null || die.State != Die.DieState.Rolling)
					continue;
				rolled++;
				Assert.NotEqual(Die.DieResult.EMPTY, die.Result);
				// Show prints a die's face as the name of its roll animation frame.
				Assert.Contains("locationPlay/diceView/Die" + (i + 1) + "/dieIcon <" + DieView.GetRollAnimFrameName(die.Result) + ">", show);
			}
			// The seeded first roll fills all six dice.
			Assert.Equal(6, rolled);
			Assert.Contains("diceActionView/buttonRoll [off]", show);
		}
	}

	// By drag: a matching die dropped on a task completes it in the model, the die is used and the player may roll again.
	[Fact]
	public void DraggingAMatchingDieOntoATaskCompletesIt()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "Medusa Exhibit Name");
			s.Run(Roll, "wait 5");
			// Index 2 is the first Terror face, and Terror is the first task in Medusa Exhibit's
			// strict order.
			Assert.Equal(Die.DieResult.TERROR, ModelDie(2).Result);

			s.Run("drag " + DiePath(2) + " locationPlay/playView/Task1", "wait 3");
			Assert.True(ModelTask(0).IsPendingComplete);
			Assert.Equal(Die.DieState.Used, ModelDie(2).State);
			Assert.True(GameModel.Instance.TaskCompletedThisRoll());
			// Completing a task sends play back to PreRoll, which is why the roll button can be
			// tapped again.
			Assert.Equal(GameModel.GameState.LocationResolve_PreRoll, GameModel.Instance.State);
			Assert.False(ModelTask(1).IsPendingComplete);
			Assert.Contains("diceActionView/buttonRoll [tap]", s.Show());
		}
	}

	// By taps: a tapped task becomes active, each tapped die goes to it; the task completes only when its dice are all there.
	[Fact]
	public void TappingATaskThenItsDiceCompletesIt()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "Late Night Break In Name");
			s.Run(Roll, "wait 5");
			// Two Inv3 faces give 3 + 3 = 6, exactly what the 6 Investigation task needs.
			Assert.Equal(Die.DieResult.INVESTIGATION3, ModelDie(0).Result);
			Assert.Equal(Die.DieResult.INVESTIGATION3, ModelDie(4).Result);

			s.Run("tap locationPlay/playView/Task2", "tap " + DiePath(0), "wait 1");
			Assert.False(ModelTask(1).IsPendingComplete);
			// One die short of the total, it stays Rolling, and the task is not complete yet.
			Assert.Equal(Die.DieState.Rolling, ModelDie(0).State);
			Assert.Contains("locationPlay/playView/Task2/buttonCancel [tap]", s.Show());

			s.Run("tap " + DiePath(4), "wait 3");
			Assert.True(ModelTask(1).IsPendingComplete);
			Assert.Equal(Die.DieState.Used, ModelDie(0).State);
			Assert.Equal(Die.DieState.Used, ModelDie(4).State);
			Assert.False(ModelTask(0).IsPendingComplete);
			Assert.Equal(GameModel.GameState.LocationResolve_PreRoll, GameModel.Instance.State);
		}
	}

	// A die given to the vortex is lost, and the location's terror effect (discard the terror dice) fires on the rolled terror faces.
	[Fact]
	public void DieDraggedOntoTheVortexIsLostWithTheTerrorEffects()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "Medusa Exhibit Name");
			s.Run(Roll, "wait 5");
			Assert.Equal(Die.DieResult.INVESTIGATION3, ModelDie(0).Result);
			Assert.Equal(Die.DieResult.TERROR, ModelDie(2).Result);
			Assert.Equal(Die.DieResult.TERROR, ModelDie(5).Result);

			// Losing die 0 also fires the terror effect, which discards dice 2 and 5: 6 - 1 - 2 =
			// 3 dice still rolling.
			s.Run("drag " + DiePath(0) + " " + Vortex, "wait 5");
			Assert.Equal(Die.DieState.Lost, ModelDie(0).State);
			Assert.NotEqual(Die.DieState.Rolling, ModelDie(2).State);
			Assert.NotEqual(Die.DieState.Rolling, ModelDie(5).State);
			Assert.Equal(3, GameModel.Instance.GetRollingDice().Count);
			Assert.Equal(GameModel.GameState.LocationResolve_PreRoll, GameModel.Instance.State);
			Assert.False(ModelTask(0).IsPendingComplete);
			Assert.Contains("diceActionView/buttonRoll [tap]", s.Show());
		}
	}

	// After the Nun fails The Missing Records the Professor's turn comes; he goes there too, and a die he drags onto
	// the Nun's portrait is held for her through the next roll.
	[Fact]
	public void DieDraggedOntoAnAssistPortraitIsHeldForThatInvestigator()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "The Missing Records Name");
			// The Nun fails through the info pane's fail button; the long wait covers the
			// hand-over to the next investigator.
			s.Run(Roll, "wait 5", "tap Nameplate/button", "wait 1", "tap locationPlay/infoView/failButton", "wait 3", "tap DialogManager/FullDialogs/dialogLocationFail/buttonConfirm");
			s.Run("wait 10");
			Assert.Equal(GameModel.GameState.Move, GameModel.Instance.State);
			Assert.Equal(Investigator.InvestigatorID.PROFESSOR, GameModel.Instance.ActiveInvestigator.ID);

			Enter(s, "The Missing Records Name");
			// Giving a die to the vortex puts play in PreRoll, where the assist portrait is then
			// offered.
			s.Run(Roll, "wait 5", "drag " + DiePath(0) + " " + Vortex, "wait 5");
			Assert.Equal(GameModel.GameState.LocationResolve_PreRoll, GameModel.Instance.State);
			Assert.Contains("locationPlay/assistParentView/AssistView0 {AssistView: Nun Name}", s.Show());

			Die held = ModelDie(1);
			Die.DieResult face = held.Result;
			s.Run("drag " + DiePath(1) + " locationPlay/assistParentView/AssistView0", "wait 1");
			// The drop alone assists no one; the assist only shows after the next roll.
			Assert.Empty(GameModel.Instance.GetAssistedInvestigators());

			s.Run(Roll, "wait 5");
			// The held die sits out the reroll as Focused and keeps its face.
			Assert.Equal(Die.DieState.Focused, held.State);
			Assert.Equal(face, held.Result);
			List<Investigator> assisted = GameModel.Instance.GetAssistedInvestigators();
			Assert.Single(assisted);
			Assert.Equal(Investigator.InvestigatorID.NUN, assisted[0].ID);
		}
	}

	// Drops the rules refuse leave the model alone and send the die back to the tray: before the first roll, on a task
	// whose faces do not match, out of a strict task order, and on the vortex before a roll.
	[Fact]
	public void RefusedDropsReturnTheDieToTheTray()
	{
		using (TestSession s = NewGame())
		{
			Enter(s, "Medusa Exhibit Name");
			Transform control = TestSession.Live<DiceView>().diceViews[0].dieInteractArea.transform;
			// Home position is taken before any drag, so each refused drop can be checked against
			// it.
			Vector3 home = control.position;

			AssertRefused(s, "drag " + DiePath(0) + " locationPlay/playView/Task1", control, home);
			AssertRefused(s, "drag " + DiePath(0) + " " + Vortex, control, home);
			// Before the first roll a die is only Added, and neither task nor vortex accepts it.
			Assert.Equal(Die.DieState.Added, ModelDie(0).State);

			s.Run(Roll, "wait 5");
			Assert.Equal(Die.DieResult.INVESTIGATION3, ModelDie(0).Result);
			AssertRefused(s, "drag " + DiePath(0) + " locationPlay/playView/Task1", control, home);
			// Task3 skips the strict order, so besides the refusal a task order warning dialog
			// opens.
			AssertRefused(s, "drag " + DiePath(0) + " locationPlay/playView/Task3", control, home);
			Assert.Contains("dialogTaskOrderWarning", s.Show());

			Assert.Equal(Die.DieState.Rolling, ModelDie(0).State);
			Assert.All(GameModel.Instance.ActiveLocation.Tasks, task => Assert.False(task.IsPendingComplete));
			Assert.Equal(GameModel.GameState.LocationResolve_PostRoll, GameModel.Instance.State);
		}
	}

	static void AssertRefused(TestSession s, string drag, Transform control, Vector3 home)
	{
		// Only output written after this point is searched, so an earlier refusal cannot satisfy
		// this check.
		int start = s.Output.GetStringBuilder().Length;
		s.Run(drag, "wait 1");
		Assert.Contains("(drop not taken: the control went back)", s.Output.ToString().Substring(start));
		Assert.Equal(home, control.position);
	}

	// On the map the nameplate opens and closes the location's preview; in play it opens and closes the
	// location's info pane, and no roll happens while that pane is open.
	[Fact]
	public void NameplateTogglesThePreviewBeforePlayAndTheInfoDuringPlay()
	{
		using (TestSession s = NewGame())
		{
			LocationPreviewView preview = TestSession.Live<LocationPreviewView>();
			Pick(s, "Medusa Exhibit Name");
			s.Run("tap Nameplate/button", "wait 1");
			Assert.True(preview.IsVisible);
			// The preview rests at y 0 when shown and at -22.5 when hidden.
			Assert.Equal(0f, preview.transform.localPosition.y);
			string show = s.Show();
			Assert.Contains("Nameplate/button [tap on]", show);
			Assert.Contains("locationPick/previewView/parentNormal/Task1 {TaskView}", show);

			s.Run("tap Nameplate/button", "wait 1");
			Assert.False(preview.IsVisible);
			Assert.Equal(-22.5f, preview.transform.localPosition.y);
			Assert.Contains("Nameplate/button [tap off]", s.Show());

			s.Run("tap locationPick/buttonPlay", "wait 3", "tap locationPlay/playView/buttonSkipIntro", "wait 3");
			Transform info = TestSession.Live<LocationInfoView>().transform;
			// The info pane rests at y -25 when closed and at -2.35 when open, compared to 3
			// decimal places.
			Assert.Equal(-25f, info.localPosition.y);
			s.Run("tap Nameplate/button", "wait 1");
			Assert.Equal(-2.35f, info.localPosition.y, 3);
			Assert.Contains("locationPlay/infoView/locationFlavor \"Medusa Exhibit Flavor\"", s.Show());

			s.Run(Roll, "wait 3");
			// With the pane open the roll tap is ignored, so play stays in PreFirstRoll.
			Assert.Equal(GameModel.GameState.LocationResolve_PreFirstRoll, GameModel.Instance.State);

			s.Run("tap Nameplate/button", "wait 1");
			Assert.Equal(-25f, info.localPosition.y, 3);
			Assert.Contains("Nameplate/button [tap off]", s.Show());
		}
	}
}
