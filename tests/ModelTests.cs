/*
 * Exercises GameModel without any scene: a test starts a new game, saves it through GameStateSave,
 * simulates a restart, then reads the save back with GameStateLoad and compares the restored state
 * with snapshots taken before the save. The order start, save, Restart, load is required, because
 * only the PlayerPrefs folder kept by the TestSession carries the game across the restart. Drain
 * runs the save and load coroutines synchronously, and Describe turns each investigator into a
 * string so the state before and after can be compared. One further test checks that every
 * localization key has text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModelTests
{
	/// <summary>
	/// The order matters: the tests expect the investigators back in this order, with NUN, the
	/// first, as the active one.
	/// </summary>
	static readonly List<Investigator.InvestigatorID> freeFour = new List<Investigator.InvestigatorID> { Investigator.InvestigatorID.NUN, Investigator.InvestigatorID.PROFESSOR, Investigator.InvestigatorID.GANGSTER, Investigator.InvestigatorID.STUDENT };

	// Runs a save or load coroutine to its end, as the game's controllers do, and counts its yields.
	internal static int Drain(IEnumerator routine)
	{
		int yields = 0;
		while (routine.MoveNext())
		{
			// Each yield must return null, so a coroutine that yields a wait object or any other
			// value fails the test.
			Assert.Null(routine.Current);
			yields++;
		}
		return yields;
	}

	// A restart of the program: the singletons go and the PlayerPrefs are read again from their file.
	internal static void Restart(TestSession session)
	{
		// Unlike the menu tests' restart, the engine is not reset and no scene is loaded, because
		// these tests touch only the model.
		TestSession.ForgetSingletons();
		EngineHost.PlayerPrefsFolder = session.PrefsFolder;
	}

	[Fact]
	public void StartNewGameDrawsTheDecksTheEntranceAndTheFirstLocations()
	{
		using (TestSession session = new TestSession())
		{
			GameModel model = GameModel.Instance;
			model.StartNewGame(CampaignBase.CampaignType.Azathoth, freeFour);

			Assert.True(model.GameInitialized);
			Assert.True(model.GameIsNew);
			Assert.Equal(CampaignBase.CampaignType.Azathoth, model.Campaign.ID);
			Assert.Equal(GameModel.GameState.Move, model.State);

			List<Location> locations = model.GetAvailableLocations();
			Location entrance = Assert.Single(locations, l => l.ID == Location.LocationID.Entrance);
			List<Location> drawn = locations.Where(l => l != entrance).ToList();
			// Every location not flagged IsOtherWorld counts against the campaign's
			// NumNonPortalLocationsToHaveInPlay.
			Assert.Equal(model.Campaign.NumNonPortalLocationsToHaveInPlay, locations.Count(l => !l.IsOtherWorld));
			// The drawn locations must all be Museum locations, and the next line checks that none
			// is drawn twice.
			Assert.All(drawn, l => Assert.Equal(Location.LocationType.Museum, Location.GetLocationTypeFromID(l.ID)));
			Assert.Equal(drawn.Count, drawn.Select(l => l.ID).Distinct().Count());

			List<Investigator> investigators = model.GetAllInvestigators();
			Assert.Equal(freeFour, investigators.Select(i => i.ID));
			Assert.Same(investigators[0], model.ActiveInvestigator);
			foreach (Investigator investigator in investigators)
			{
				Assert.Same(entrance, investigator.Location);
				// Each investigator holds exactly its starting items and none of them is null.
				Assert.Equal(investigator.StartingItems.Count, investigator.GetAllInventoryItems().Count);
				Assert.DoesNotContain(null, investigator.GetAllInventoryItems());
			}
			Assert.Equal(0, model.Clock.Value);
			Assert.Equal(0, model.Campaign.CampaignFailQty);
		}
	}

	[Fact]
	public void SavedGameSurvivesARestartWithItsLocationsInvestigatorsClockAndDoom()
	{
		using (TestSession session = new TestSession())
		{
			GameModel model = GameModel.Instance;
			Assert.False(model.GameStateInProgress());
			model.StartNewGame(CampaignBase.CampaignType.Azathoth, freeFour);
			// After the load, one DebugAdvanceDoomClock call is expected to read back as a
			// Clock.Value of 3, and the two DebugAddDoomTrack calls as a CampaignFailQty of 2.
			model.DebugAdvanceDoomClock();
			model.DebugAddDoomTrack();
			model.DebugAddDoomTrack();
			// Changes the PROFESSOR's stamina so the round trip of a value that differs from the
			// start is checked.
			model.GetAllInvestigators()[1].AffectStamina(-2);
			// A monster defeated during the location but not yet removed stands before a live one on the same location.
			Location lair = model.GetAvailableLocations().First(l => l.AcceptsMonsters && l.ID != Location.LocationID.Entrance);
			Monster defeated = model.Campaign.DrawMonsterFromCup();
			Monster live = model.Campaign.DrawMonsterFromCup();
			foreach (Monster monster in new[] { defeated, live })
			{
				Assert.True(lair.AssignMonsterToLocation(monster));
				// The MonsterAppeared notification is what puts the monster into MonsterHistory,
				// whose log is compared after the load.
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterAppeared), monster, lair);
			}
			// The defeated monster is expected to be absent after loading: only the live monster
			// stays on the lair, and the defeated one's history entry is dropped.
			defeated.IsPendingComplete = true;
			// Snapshots are taken before the save because Restart replaces GameModel.Instance with
			// a fresh model.
			List<Monster.MonsterID> logged = model.MonsterHistory.Log.Select(e => e.idMonster).ToList();
			List<Location.LocationID> locations = model.GetAvailableLocations().Select(l => l.ID).ToList();
			List<string> investigators = model.GetAllInvestigators().Select(Describe).ToList();
			// A save yields exactly once.
			Assert.Equal(1, Drain(model.GameStateSave()));

			Restart(session);
			model = GameModel.Instance;
			// GameStateInProgress reports the save found in the PlayerPrefs file read after the
			// restart.
			Assert.True(model.GameStateInProgress());
			Drain(model.GameStateLoad());

			Assert.True(model.GameInitialized);
			Assert.False(model.GameIsNew);
			Assert.Equal(CampaignBase.CampaignType.Azathoth, model.Campaign.ID);
			// Locations are compared without regard to order, while investigators are compared in
			// their saved order.
			Assert.Equal(locations.OrderBy(id => id), model.GetAvailableLocations().Select(l => l.ID).OrderBy(id => id));
			Assert.Equal(investigators, model.GetAllInvestigators().Select(Describe));
			Assert.Equal(Investigator.InvestigatorID.NUN, model.ActiveInvestigator.ID);
			Assert.Equal(3, model.Clock.Value);
			Assert.Equal(2, model.Campaign.CampaignFailQty);
			Location loadedLair = model.GetAvailableLocations().Single(l => l.ID == lair.ID);
			Monster loadedLive = Assert.Single(loadedLair.GetMonsterTasks());
			Assert.Equal(live.MonsterTaskID, loadedLive.MonsterTaskID);
			Assert.False(loadedLive.IsPendingComplete);
			Assert.Equal(logged.Where(id => id != defeated.MonsterTaskID), model.MonsterHistory.Log.Select(e => e.idMonster));
		}
	}

	[Fact]
	public void LoadingAGameWhoseAncientOneIsInAnUnboughtPackIsRefused()
	{
		using (TestSession session = new TestSession())
		{
			// Owning the pack lets the Cthulhu campaign start.
			GooglePlayBilling.MarkOwnedForTest("cthulhu");
			GameModel.Instance.StartNewGame(CampaignBase.CampaignType.Cthulhu, freeFour);
			// Seven Elder Signs take the game to the ocean, whose goal is four more; two of them are earned before the save.
			for (int i = 0; i < 9; i++)
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ElderSign, 1), GameModel.Instance.ActiveInvestigator);
			// The 9 Elder Signs pass the 7 that lead to the ocean, raising the goal to 7 + 4 = 11.
			Assert.Equal(11, GameModel.Instance.Campaign.CampaignGoalMaxQty);
			Drain(GameModel.Instance.GameStateSave());

			// With ownership cleared, the load must refuse: it yields nothing and leaves the model
			// uninitialized.
			GooglePlayBilling.ClearOwnedForTest();
			Restart(session);
			Assert.True(GameModel.Instance.GameStateInProgress());
			Assert.Equal(0, Drain(GameModel.Instance.GameStateLoad()));
			Assert.False(GameModel.Instance.GameInitialized);

			// Once the pack is owned again, the same save loads and keeps the ocean goal of 11.
			GooglePlayBilling.MarkOwnedForTest("cthulhu");
			Restart(session);
			Drain(GameModel.Instance.GameStateLoad());
			Assert.True(GameModel.Instance.GameInitialized);
			Assert.Equal(CampaignBase.CampaignType.Cthulhu, GameModel.Instance.Campaign.ID);
			Assert.Equal(11, GameModel.Instance.Campaign.CampaignGoalMaxQty);
		}
	}

	[Fact]
	public void LocalizationHasTextForEveryKey()
	{
		using (TestSession session = new TestSession())
		{
			List<Localization.StringKey> missing = new List<Localization.StringKey>();
			foreach (Localization.StringKey key in Enum.GetValues(typeof(Localization.StringKey)))
			{
				string text = Localization.GetString(key);
				// NUM_STRINGS is skipped. Every other key fails if its text is blank or contains a
				// double quote.
				if (key != Localization.StringKey.NUM_STRINGS && (string.IsNullOrWhiteSpace(text) || text.Contains('"')))
					missing.Add(key);
			}
			Assert.Empty(missing);
		}
	}

	static string Describe(Investigator investigator)
	{
		// Item IDs are sorted so that the order of the inventory does not affect the comparison.
		return investigator.ID + " stamina " + investigator.CurrentStamina + " sanity " + investigator.CurrentSanity + " at " + investigator.Location.ID
			+ " with " + string.Join(",", investigator.GetAllInventoryItems().Select(i => i.ID).OrderBy(id => id));
	}
}
