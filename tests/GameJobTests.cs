/*
 * End-to-end tests of a Yig game, driven through the Game scene by TestSession command strings
 * such as tap, drag, wait and key, where tap and drag name objects by their hierarchy path. Show()
 * gives the scene as lines of object paths with their text, state and view markers, and the
 * assertions search those lines. NewGame starts the game and confirms its opening dialog. Enter,
 * DiePath, View, Roll and PlayLocationOut are internal so the campaign tests can reuse them; they
 * find views by their model object and turn them into paths. The tests cover location success and
 * failure, turn hand-over, midnight, items and spells, the header dialogs, pausing, winning and
 * losing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The in-game jobs driven through the player's Game scene and commands.
public class GameJobTests
{
	/// <summary>
	/// Internal so CampaignTests can roll through the same button.
	/// </summary>
	internal const string Roll = "tap locationPlay/diceView/diceActionView/buttonRoll";
	const string Fail = "tap locationPlay/infoView/failButton";

	/// <summary>
	/// With no team given, four investigators play and the nun starts; the campaign is always Yig,
	/// and the new-game dialog is confirmed before the caller goes on.
	/// </summary>
	static void NewGame(TestSession s, params Investigator.InvestigatorID[] team)
	{
		if (team.Length == 0)
			team = new[] { Investigator.InvestigatorID.NUN, Investigator.InvestigatorID.PROFESSOR, Investigator.InvestigatorID.AUTHOR, Investigator.InvestigatorID.DILETTANTE };
		s.StartNewGame(CampaignBase.CampaignType.Yig, team);
		s.Run("tap DialogManager/FullDialogs/dialogNewGame/buttonConfirm", "wait 2");
	}

	/// <summary>
	/// Returns the first component of type T under any root object that match accepts, or null when
	/// none does; tests use it to find the view bound to a given model object.
	/// </summary>
	internal static T View<T>(System.Func<T, bool> match) where T : Component
	{
		return EngineHost.RootObjects.SelectMany(r => r.GetComponentsInChildren<T>()).FirstOrDefault(match);
	}

	// Chooses the map pin of that location, plays it and skips the intro.
	internal static void Enter(TestSession s, Location.LocationID id)
	{
		// The tap path goes through the pin's parent object followed by MapLocation(Clone); the
		// asserts stop the test early if no pin shows that location or a different location became
		// active.
		MapLocationView pin = View<MapLocationView>(v => v.ModelObject != null && v.ModelObject.ID == id);
		Assert.NotNull(pin);
		s.Run("tap locationPick/mapView/" + pin.transform.parent.name + "/MapLocation(Clone)/buttonInteract", "wait 1",
			"tap locationPick/buttonPlay", "wait 3", "tap locationPlay/playView/buttonSkipIntro", "wait 3");
		Assert.Equal(id, GameModel.Instance.ActiveLocation.ID);
	}

	/// <summary>
	/// The die view is found by its model die, because the view's object name is what places it in
	/// the path; the drag handle is its dieInteractArea child.
	/// </summary>
	internal static string DiePath(Die die)
	{
		return "locationPlay/diceView/" + View<DieView>(v => v.ModelObject == die).name + "/dieInteractArea";
	}

	// Rolls until the location ends: each roll drags onto the last task it completes the dice the model says complete it, or loses a die to the vortex.
	internal static void PlayLocationOut(TestSession s)
	{
		GameModel model = GameModel.Instance;
		// At most 8 rolls; the loop stops once the location is left or the game is back in Move,
		// and a roll that leaves the game in any state other than LocationResolve_PostRoll just
		// rolls again.
		for (int rolls = 0; rolls < 8 && model.ActiveLocation != null && model.State != GameModel.GameState.Move; rolls++)
		{
			s.Run(Roll, "wait 5");
			if (model.State != GameModel.GameState.LocationResolve_PostRoll)
				continue;
			List<Die> rolling = model.GetRollingDice();
			// The last task this roll can complete is chosen; when there is none, the first
			// rolling die is dragged to the vortex and lost.
			Task task = model.ActiveLocation.GetTasksAbleToCompleteWithRoll(rolling).LastOrDefault();
			if (task == null)
			{
				s.Run("drag " + DiePath(rolling[0]) + " locationPlay/diceView/diceActionView/vortex", "wait 5");
				continue;
			}
			string taskPath = "locationPlay/playView/" + View<TaskView>(v => v.ModelObject == task).name;
			// The dice are dragged one after another with no wait between them, and only then does
			// the game get 5 seconds to resolve the task.
			foreach (Die die in task.GetDiceUsedToCompleteTask(rolling))
				s.Run("drag " + DiePath(die) + " " + taskPath);
			s.Run("wait 5");
		}
	}

	static int Tiles(string show, string dialog)
	{
		// Counts a dialog's result tiles as the lines under its LocationResult(Clone) children
		// that show a ResultView; with 3 rewards plus the trophy tile this gives 4.
		return show.Split('\n').Count(line => line.StartsWith("DialogManager/FullDialogs/" + dialog + "/LocationResult(Clone)") && line.Contains("{ResultView}"));
	}

	// Success: the last task completed opens the success dialog with one ResultView tile per reward; Confirm awards them.
	[Fact]
	public void CompletingTheLastTaskListsTheRewardsAndConfirmAwardsThem()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			Investigator nun = model.ActiveInvestigator;
			Enter(s, Location.LocationID.DidYouHearThat);
			Location location = model.ActiveLocation;
			// Inventory size and the number of available locations are recorded first so the
			// effects of Confirm can be measured against them.
			int items = nun.GetAllInventoryItems().Count;
			int inPlay = model.GetAvailableLocations().Count;

			PlayLocationOut(s);
			string show = s.Show();
			Assert.Contains("dialogLocationSuccess/textTitle \"Location Success\"", show);
			// One tile per reward, and one more for the location's trophies.
			Assert.Equal(location.Rewards.Count + 1, Tiles(show, "dialogLocationSuccess"));
			// The Trophy icon line must be followed directly by the line whose textQty shows the
			// location's trophy reward; #\d matches a single-digit tile index.
			Assert.Matches("dialogLocationSuccess/LocationResult\\(Clone\\)#\\d/notificationView/imageIcon <Trophy>\n[^\n]*textQty \"" + location.TrophyReward + "\"", show);

			s.Run("tap DialogManager/FullDialogs/dialogLocationSuccess/buttonConfirm", "wait 5");
			Assert.Equal(location.TrophyReward, nun.Trophies);
			// The test expects this location's rewards to add exactly two inventory items.
			Assert.Equal(items + 2, nun.GetAllInventoryItems().Count);
			Assert.Equal(1, model.GetNumberOfMonstersInPlay());
			Assert.Equal(Location.LocationID.Entrance, nun.Location.ID);
			// The completed location leaves play, yet the count of available locations stays the
			// same, so another location takes its place.
			Assert.False(location.InPlay);
			Assert.DoesNotContain(location, model.GetAvailableLocations());
			Assert.Equal(inPlay, model.GetAvailableLocations().Count);
		}
	}

	// Fail: before the first roll the fail button only leaves; after a roll it opens the fail dialog with the penalty tiles, applied on Confirm.
	[Fact]
	public void FailButtonLeavesBeforeTheFirstRollAndAfterItListsAndAppliesThePenalties()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			Investigator nun = model.ActiveInvestigator;
			Enter(s, Location.LocationID.ATerribleDiscovery);
			// Before any roll the fail button only leaves: the same investigator stays active, the
			// clock stays at 0, sanity stays at 7 and no fail dialog opens.
			s.Run(Fail, "wait 3");
			Assert.Equal(GameModel.GameState.Move, model.State);
			Assert.Same(nun, model.ActiveInvestigator);
			Assert.Equal(0, model.Clock.Value);
			Assert.Equal(7, nun.CurrentSanity);
			Assert.DoesNotContain("dialogLocationFail", s.Show());

			Enter(s, Location.LocationID.ATerribleDiscovery);
			Location location = model.ActiveLocation;
			s.Run(Roll, "wait 5", Fail, "wait 3");
			string show = s.Show();
			Assert.Contains("dialogLocationFail/textTitle \"Location Failed\"", show);
			// Its two -1 sanity penalties add up in one tile.
			Assert.Equal(2, location.Failures.Count(n => n.ID == GameNotification.GameNotificationType.SanityCurrent && n.Data == -1));
			Assert.Equal(1, Tiles(show, "dialogLocationFail"));
			// The two -1 penalties are summed into one tile showing -2, and nothing is applied
			// before Confirm: sanity drops from 7 to 5 only after the tap.
			Assert.Contains("dialogLocationFail/LocationResult(Clone)#1/notificationView/imageIcon <Sanity>\nDialogManager/FullDialogs/dialogLocationFail/LocationResult(Clone)#1/notificationView/textQty \"-2\"", show);
			Assert.Equal(7, nun.CurrentSanity);

			s.Run("tap DialogManager/FullDialogs/dialogLocationFail/buttonConfirm", "wait 5");
			Assert.Equal(5, nun.CurrentSanity);
			// A failed location stays in play and stays available.
			Assert.True(location.InPlay);
			Assert.Contains(location, model.GetAvailableLocations());
		}
	}

	// After a location ends the next investigator gets the turn, the clock advances once, and the game then waits for that player.
	[Fact]
	public void EndOfTurnHandsOverToTheNextInvestigatorAndAdvancesTheClockOnce()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			Enter(s, Location.LocationID.ATerribleDiscovery);
			s.Run(Roll, "wait 5", Fail, "wait 3", "tap DialogManager/FullDialogs/dialogLocationFail/buttonConfirm", "wait 5");
			// Ending the nun's turn opens the next-investigator dialog, which names the Professor.
			Assert.Contains("dialogNewInvestigator/textTitle \"Professor Name\"", s.Show());

			s.Run("tap dialogNewInvestigator/buttonConfirm", "wait 5");
			Assert.Equal(Investigator.InvestigatorID.PROFESSOR, model.ActiveInvestigator.ID);
			// The turn end advances the clock once, to 3; after 15 more seconds it is still 3, so
			// nothing advances it again while the new player has not acted.
			Assert.Equal(3, model.Clock.Value);

			s.Run("wait 15");
			string show = s.Show();
			Assert.Equal(Investigator.InvestigatorID.PROFESSOR, model.ActiveInvestigator.ID);
			Assert.Equal(GameModel.GameState.Move, model.State);
			Assert.Equal(3, model.Clock.Value);
			Assert.Contains("Header/imageBG/investigatorMiniView {InvestigatorHeaderView: Professor Name}", show);
			Assert.Contains("locationPick/buttonPlay [tap]", show);
			Assert.DoesNotContain("dialogNewInvestigator", show);
		}
	}

	// The fourth turn's end strikes midnight; the Mythos effect is shown as a tile and Next applies it.
	[Fact]
	public void MidnightShowsTheMythosEffectAndNextAppliesIt()
	{
		using (TestSession s = new TestSession())
		{
			// With the nun alone, every turn is hers.
			NewGame(s, Investigator.InvestigatorID.NUN);
			GameModel model = GameModel.Instance;
			for (int turn = 1; turn <= 4; turn++)
			{
				// Each turn searches at the entrance through tab 2, which ends the turn; after
				// turns 1 to 3 the clock reads 3, 6 and 9. On the fourth turn the dialog is not
				// confirmed and the test waits for Midnight instead.
				s.Run("tap locationPick/mapView/entranceLocation/buttonInteract", "wait 1", "tap locationPick/buttonPlay", "wait 3",
					"tap locationPick/previewView/parentEntrance/buttonTab2", "tap searchNormalView/buttonSpin", "wait 10");
				if (turn < 4)
				{
					s.Run("tap dialogNewInvestigator/buttonConfirm", "wait 5");
					Assert.Equal(3 * turn, model.Clock.Value);
				}
			}
			s.Run("wait 10");
			string show = s.Show();
			Assert.Equal(GameModel.GameState.Midnight, model.State);
			Assert.Contains("midnightController/effectView1/notificationView/imageIcon <MonsterAppears>", show);
			Assert.Contains("midnightController/buttonNext [tap]", show);
			Assert.Equal(0, model.GetNumberOfMonstersInPlay());

			// Next applies the MonsterAppears effect: one monster comes into play, the clock is
			// back at 0 and the game returns to Move.
			s.Run("tap midnightController/buttonNext", "wait 5");
			Assert.Equal(1, model.GetNumberOfMonstersInPlay());
			Assert.Equal(GameModel.GameState.Move, model.State);
			Assert.Equal(0, model.Clock.Value);
			Assert.Contains("ancientOneMiniView/textMonsterQty \"1\"", s.Show());
		}
	}

	// An item is used through its dialog at its timing: the Axe adds the yellow die before the roll; a spell does nothing before
	// the first roll and, after it, locks the die dropped in its dialog.
	[Fact]
	public void ItemsAndSpellsAreUsedThroughTheirDialogsAtTheirTiming()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			Investigator nun = model.ActiveInvestigator;
			Enter(s, Location.LocationID.DidYouHearThat);
			Die yellow = model.GetAllDice().Single(d => d.Type == Die.DieType.Yellow);
			Assert.Equal(Die.DieState.Available, yellow.State);

			s.Run("tap Header/imageBG/investigatorMiniView/buttonInvestigatorInventory", "wait 1");
			// Before the first roll, tapping the spell opens no lock dialog, so nothing is spent.
			s.Run("tap " + ItemPath(s, "Spell Whither Title"), "wait 2");
			Assert.DoesNotContain("dialogSpellLock", s.Show());
			s.Run("tap " + ItemPath(s, "Common Axe Title"), "wait 2");
			Assert.Contains("dialogInstantUse/textTitle \"Common Axe Title\"", s.Show());
			// Confirming the Axe's instant-use dialog moves the yellow die to Added and removes
			// the Axe; the next roll then rolls that die too.
			s.Run("tap dialogInstantUse/buttonConfirm", "wait 2");
			Assert.Equal(Die.DieState.Added, yellow.State);
			Assert.DoesNotContain(nun.GetAllInventoryItems(), i => i.ID == InventoryItem.InventoryID.Common_Axe);

			s.Run(Roll, "wait 5");
			Assert.Equal(Die.DieState.Rolling, yellow.State);
			// The first rolling die is dropped on the spell dialog's first drop target and
			// confirmed, which leaves it Focused and uses up the spell.
			Die locked = model.GetRollingDice()[0];
			s.Run("tap Header/imageBG/investigatorMiniView/buttonInvestigatorInventory", "wait 1");
			s.Run("tap " + ItemPath(s, "Spell Whither Title"), "wait 2");
			Assert.Contains("DiceDialogs/dialogSpellLock/originIconView/imageMainIcon <Spell_Wither>", s.Show());
			s.Run("drag " + DiePath(locked) + " DialogManager/DiceDialogs/dialogSpellLock/dropTarget1", "wait 1", "tap dialogSpellLock/buttonConfirm", "wait 2");
			Assert.Equal(Die.DieState.Focused, locked.State);
			Assert.DoesNotContain(nun.GetAllInventoryItems(), i => i.ID == InventoryItem.InventoryID.Spell_Wither);
			Assert.DoesNotContain("dialogSpellLock", s.Show());
		}
	}

	static string ItemPath(TestSession s, string title)
	{
		// Single throws unless exactly one Header line shows the item, so the returned path, the
		// text before the first space, is unambiguous.
		string line = s.Show().Split('\n').Single(l => l.StartsWith("Header/") && l.Contains("{InventoryItemView: " + title + "}"));
		return line.Substring(0, line.IndexOf(' '));
	}

	// At the entrance a first aid the trophies cannot pay is refused and the turn goes on; the free one heals, moves the
	// investigator to the entrance and ends the turn.
	[Fact]
	public void EntranceFirstAidRefusesWhatTheTrophiesCannotPayAndHealsForFree()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s, Investigator.InvestigatorID.NUN);
			GameModel model = GameModel.Instance;
			Investigator nun = model.ActiveInvestigator;
			Enter(s, Location.LocationID.ATerribleDiscovery);
			// One failed location costs the nun 2 sanity, from 7 to 5, and one turn end puts the
			// clock at 3.
			s.Run(Roll, "wait 5", Fail, "wait 3", "tap DialogManager/FullDialogs/dialogLocationFail/buttonConfirm", "wait 5",
				"tap dialogNewInvestigator/buttonConfirm", "wait 5");
			Assert.Equal(5, nun.CurrentSanity);
			Assert.Equal(3, model.Clock.Value);

			s.Run("tap locationPick/mapView/entranceLocation/buttonInteract", "wait 1", "tap locationPick/buttonPlay", "wait 3",
				"tap locationPick/previewView/parentEntrance/buttonTab1");
			// Full sanity costs 2 trophies and the nun has 0, so the tap changes nothing: her
			// sanity, trophies, clock and location all stay as they were.
			Assert.Contains("firstAidNormalView/buttonFullSanity [tap] \"2\"", s.Show());
			s.Run("tap firstAidNormalView/buttonFullSanity", "wait 5");
			Assert.Equal(5, nun.CurrentSanity);
			Assert.Equal(0, nun.Trophies);
			Assert.Equal(3, model.Clock.Value);
			Assert.Equal(Location.LocationID.ATerribleDiscovery, nun.Location.ID);

			// The free first aid heals 1, from 5 to 6, moves her to the entrance and ends the
			// turn, so confirming the next-investigator dialog puts the clock at 6.
			s.Run("tap firstAidNormalView/buttonFreeSanity", "wait 8");
			Assert.Equal(6, nun.CurrentSanity);
			Assert.Equal(Location.LocationID.Entrance, nun.Location.ID);
			Assert.Contains("investigatorMiniView/textSanity \"6\"", s.Show());
			s.Run("tap dialogNewInvestigator/buttonConfirm", "wait 5");
			Assert.Equal(6, model.Clock.Value);
		}
	}

	// Monsters that appear are counted in the header, and the monster log pages through them with Next and Prev.
	[Fact]
	public void MonsterLogPagesThroughTheMonstersThatAppeared()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			// With no monster yet, the log shows its no-monsters panel.
			s.Run("tap Header/imageBG/ancientOneMiniView/buttonMonster", "wait 2");
			Assert.Contains("dialogMonsterLog/parentNoMonsters/textNoMonsters", s.Show());
			s.Run("tap dialogMonsterLog/buttonConfirm", "wait 2");

			for (int i = 0; i < 2; i++)
			{
				// Each Monster notification posted from the campaign adds an entry to
				// MonsterHistory.Log; after two of them the header count reads 2.
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Monster, 1), GameModel.Instance.Campaign);
				s.Run("wait 3");
			}
			List<MonsterLog.MonsterLogEntry> log = GameModel.Instance.MonsterHistory.Log;
			Assert.Equal(2, log.Count);
			Assert.Contains("ancientOneMiniView/textMonsterQty \"2\"", s.Show());

			s.Run("tap Header/imageBG/ancientOneMiniView/buttonMonster", "wait 2");
			string show = s.Show();
			// The log opens on entry 1 of 2 with Prev off; Next shows 2/2 with Next off, and Prev
			// returns to the first entry.
			Assert.Contains("dialogMonsterLog/textTitle \"Monster Log Title Prefix(1/2)\"", show);
			Assert.Contains("parentMonsters/taskMonster {TaskView: " + log[0].MonsterObj.Name + "}", show);
			Assert.Contains(log[0].LocationObj.Name, show);
			Assert.Contains("parentMonsters/buttonPrev [off]", show);

			s.Run("tap dialogMonsterLog/parentMonsters/buttonNext", "wait 2");
			show = s.Show();
			Assert.Contains("dialogMonsterLog/textTitle \"Monster Log Title Prefix(2/2)\"", show);
			Assert.Contains("parentMonsters/taskMonster {TaskView: " + log[1].MonsterObj.Name + "}", show);
			Assert.Contains("parentMonsters/buttonNext [off]", show);

			s.Run("tap dialogMonsterLog/parentMonsters/buttonPrev", "wait 2");
			Assert.Contains("parentMonsters/taskMonster {TaskView: " + log[0].MonsterObj.Name + "}", s.Show());
		}
	}

	// Team status opens on the active investigator and shows the one selected, with health and inventory from the model.
	[Fact]
	public void TeamStatusShowsTheSelectedInvestigator()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			// The second investigator, the Professor, loses 2 sanity before the dialog opens, so
			// that page must read 5/7.
			GameModel.Instance.GetAllInvestigators()[1].AffectSanity(-2);
			s.Run("tap Header/imageBG/investigatorMiniView/buttonInvestigator", "wait 2");
			string show = s.Show();
			Assert.Contains("dialogInvestigators/investigator4 {InvestigatorSelectView: Dilettante Name}", show);
			Assert.Contains("dialogInvestigators/textInvestigatorName \"Nun Name\"", show);
			Assert.Contains("listInventoryView/listItems/InventoryItem(Clone)#3 {InventoryItemView: Spell Whither Title}", show);

			// Selecting investigator2 switches the name, sanity and inventory to the Professor's
			// and marks only that button as on.
			s.Run("tap dialogInvestigators/investigator2/buttonSelection", "wait 2");
			show = s.Show();
			Assert.Contains("dialogInvestigators/textInvestigatorName \"Professor Name\"", show);
			Assert.Contains("dialogInvestigators/textSanity \"5/7\"", show);
			Assert.Contains("listInventoryView/listItems/InventoryItem(Clone)#1 {InventoryItemView: Spell Bind Monster Title}", show);
			Assert.DoesNotContain("Spell Whither Title", show);
			Assert.Contains("dialogInvestigators/investigator2/buttonSelection [tap on]", show);
			Assert.Contains("dialogInvestigators/investigator1/buttonSelection [tap]\n", show);
		}
	}

	// The Ancient One button shows the Ancient One, its goal and its doom track; confirm closes it.
	[Fact]
	public void AncientOneInfoShowsTheGoalAndTheDoomTrack()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			s.Run("tap Header/imageBG/ancientOneMiniView/buttonAncientOne", "wait 2");
			string show = s.Show();
			Assert.Contains("dialogAOInfo/textAOName \"Yig Name\"", show);
			// The shown elder-sign count is the campaign's goal maximum, and the first icon of the
			// doom track is present.
			Assert.Contains("dialogAOInfo/textElderSignCount \"" + GameModel.Instance.Campaign.CampaignGoalMaxQty + "\"", show);
			Assert.Contains("dialogAOInfo/doomIcon1 {DoomTrackIconView}", show);
			s.Run("tap dialogAOInfo/buttonConfirm", "wait 2");
			Assert.DoesNotContain("dialogAOInfo", s.Show());
		}
	}

	// Pause (Escape) → Leave → Save & Exit goes back to the main menu with the game still saved as in progress.
	[Fact]
	public void PauseSaveAndExitReturnsToTheMainMenuWithTheGameInProgress()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			Enter(s, Location.LocationID.DidYouHearThat);
			// Escape opens the pause dialog in the middle of a location, after a roll.
			s.Run(Roll, "wait 5", "key Escape", "wait 2");
			Assert.Contains("dialogPause/NormalView/buttonLeaveGame [tap]", s.Show());
			s.Run("tap dialogPause/NormalView/buttonLeaveGame", "wait 2", "tap LeaveGameView/buttonSaveExit");
			// RunUntil lets the game run until the main menu is the current scene, for up to 30
			// seconds; the model must still report the game in progress with no end reason.
			TestSession.RunUntil(() => EngineHost.CurrentScene == Scenes.MainMenu, 30f);
			s.Run("wait 3");
			Assert.Contains("MainPanel/ButtonPlay [tap]", s.Show());
			Assert.True(GameModel.Instance.GameStateInProgress());
			Assert.Equal(GameModel.GameOverReason.None, GameModel.Instance.EndReason);
		}
	}

	// Pause → Leave → Resign asks for a confirmation, then ends the game as resigned and shows the Results.
	[Fact]
	public void PauseResignEndsTheGameInTheResults()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			s.Run("tap Header/imageBG/buttonPause", "wait 2", "tap dialogPause/NormalView/buttonLeaveGame", "wait 2", "tap LeaveGameView/buttonResign", "wait 2");
			// Resign first asks for a confirmation, and until it is tapped the game has no end
			// reason.
			Assert.Contains("dialogPause/ResignView/buttonResignConfirm [tap]", s.Show());
			Assert.Equal(GameModel.GameOverReason.None, GameModel.Instance.EndReason);

			s.Run("tap ResignView/buttonResignConfirm");
			TestSession.RunUntil(() => EngineHost.CurrentScene == Scenes.Results, 30f);
			s.Run("wait 10");
			Assert.Equal(GameModel.GameOverReason.Resign, GameModel.Instance.EndReason);
			Assert.False(GameModel.Instance.GameStateInProgress());
			Assert.Contains("Results/ScoreView/TextTitle \"Results Score View Game Over\"", s.Show());
		}
	}

	// Elder Signs posted one by one win exactly at the Ancient One's maximum: the victory dialog, then the Results.
	[Fact]
	public void ElderSignsUpToTheMaximumWinTheGame()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			// Nine signs, one below the maximum of 10 that this test expects, leave the game
			// running and show 9 in the header; the tenth wins.
			for (int sign = 1; sign < 10; sign++)
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ElderSign, 1), model.ActiveInvestigator);
			s.Run("wait 2");
			Assert.Equal(GameModel.GameOverReason.None, model.EndReason);
			Assert.Contains("ancientOneMiniView/textElderSign \"9\"", s.Show());

			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ElderSign, 1), model.ActiveInvestigator);
			s.Run("wait 1");
			Assert.Equal(GameModel.GameOverReason.Victory, model.EndReason);
			Assert.Contains("DialogManager/FullDialogs/dialogVictory", s.Show());
			TestSession.RunUntil(() => EngineHost.CurrentScene == Scenes.Results, 30f);
			s.Run("wait 10");
			Assert.Contains("Results/ScoreView/TextFooter \"Results Score View Footer Top Victory\"", s.Show());
			Assert.False(model.GameStateInProgress());
		}
	}

	// Doom posted one at a time fills the track; the Ancient One awakes, devours the team and the game is lost.
	[Fact]
	public void AFullDoomTrackAwakensTheAncientOneAndLosesTheGame()
	{
		using (TestSession s = new TestSession())
		{
			NewGame(s);
			GameModel model = GameModel.Instance;
			int doom = 0;
			// Doom is posted one at a time and EndReason is checked right after each post with no
			// wait, so the loop stops at the exact post that sets the defeat, or after 30 posts;
			// that count must equal the campaign's fail quantity.
			for (; doom < 30 && model.EndReason == GameModel.GameOverReason.None; doom++)
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Doom, 1), model.Campaign);
			Assert.Equal(GameModel.GameOverReason.Defeat, model.EndReason);
			Assert.Equal(doom, model.Campaign.CampaignFailQty);
			s.Run("wait 1");
			Assert.Contains("DialogManager/FullDialogs/dialogAncientOneAwake", s.Show());

			TestSession.RunUntil(() => EngineHost.CurrentScene == Scenes.Results, 30f);
			s.Run("wait 10");
			// Once the Results scene has loaded, every investigator is Deceased.
			Assert.All(model.GetAllInvestigators(), i => Assert.Equal(Investigator.InvestigatorState.Deceased, i.Status));
			Assert.Contains("Results/ScoreView/TextFooter \"Results Score View Footer Top Defeat\"", s.Show());
			Assert.False(model.GameStateInProgress());
		}
	}
}
