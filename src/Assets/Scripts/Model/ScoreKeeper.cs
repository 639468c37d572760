/*
 * Keeps a running tally of one game's events and turns it into a score. A lazily created single
 * instance subscribes to game notifications and bumps counters for turns, items, tasks, locations,
 * monster kills, other worlds and elder signs. StartNewGame zeroes the counters before
 * subscribing, and Load restores them from the save store. Each counter is weighted by a fixed
 * points value: CalculateInGameScore sums those products, while CalculateEndGameScore also adds
 * victory and doom-track bonuses and a death penalty. CalculateEndGameScore stores its end-game
 * values in fields, so the ScorePair properties report them only after it has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreKeeper {

    /// <summary>
    /// One score row: a localized label, a count, and the points each unit is worth, so a row's
    /// contribution is Qty times Multiplier.
    /// </summary>
    public class ScoreKeeperPair {
        public string Name;
        public int Qty;
        public int Multiplier;
        public ScoreKeeperPair(string newName, int newQty, int newMultiplier) {
            Name = newName;
            Qty = newQty;
            Multiplier = newMultiplier;
        }
    }

	/// <summary>
	/// Created on the first read of Instance and never replaced afterwards.
	/// </summary>
	static private ScoreKeeper myInstance;

	// Temp inGameScore
	int numInvestigatorTurns;
	int numItemsEarned;
	int numTasksCompleted;
	int numLocationsSuccess;
	int numMonsterKills;
	int numOtherWorld;
	int numElderSignsGained;

	// Temp End Game Score
	int numDoomTracksLeft;
	/// <summary>
	/// Holds 1 or 0 rather than a bool, so it can fill a pair's Qty and be multiplied by
	/// sealAwayAOPoints.
	/// </summary>
	int isAOSealedAway;
	/// <summary>
	/// The three end-game fields are set only by CalculateEndGameScore; ResetStats does not clear
	/// them and Save does not store them.
	/// </summary>
	int numDead;

	// SaveLoad Keys
	const string kKeyItems = "ESItemsEarned";
	/// <summary>
	/// Changing any of these key strings leaves values saved under the old key unreadable by Load.
	/// </summary>
	const string kKeyTasks = "ESTasksCompleted";
	const string kKeyMonsters = "ESMonstersKilled";
	const string kKeyLocations = "ESCompletedLocations";
	const string kKeyNumTurns = "ESNumTurns";
	const string kKeyESEarned = "ESElderSigns";
	const string kKeyNumOtherWorld = "ESOtherWorld";

	// InGame Score Multipliers
	int investigatorTurnPoints = 5;
	int itemEarnedPoints = 10;
	int completeTaskPoints = 10;
	int completedLocationPoints = 50;
	int killMonsterPoints = 50;
	int otherWorldPoints = 50;
	int gainElderSignPoints = 100;

	// EndGame Score Multipliers
	int doomTrackPoints = 100;
	int sealAwayAOPoints = 500;
	/// <summary>
	/// Negative, so each investigator who is no longer playable subtracts 250 from the end-game
	/// score.
	/// </summary>
	int deadInvestigatorPoints = -250;

	public ScoreKeeper()
	{

	}

	public static ScoreKeeper Instance {
		get {
			if (myInstance == null) {
				myInstance = new ScoreKeeper ();
			}

			return myInstance;
		}
	}

	/// <summary>
	/// Each property builds a new pair on every read, so the caller gets a snapshot and later
	/// counter changes do not alter it.
	/// </summary>
	public ScoreKeeperPair ScorePairNumberTurns {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumTurns), numInvestigatorTurns, investigatorTurnPoints);
		}
	}

	public ScoreKeeperPair ScorePairNumberItems {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumItems), numItemsEarned, itemEarnedPoints);
		}
	}

	public ScoreKeeperPair ScorePairNumberTasks {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumTasks), numTasksCompleted, completeTaskPoints);
		}
	}

	public ScoreKeeperPair ScorePairLocationSuccess {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumLocations), numLocationsSuccess, completedLocationPoints);
		}
	}

	public ScoreKeeperPair ScorePairNumberMonsterKills {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumMonsters), numMonsterKills, killMonsterPoints);
		}
	}

	public ScoreKeeperPair ScorePairNumberOtherWorld {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumOtherWorld), numOtherWorld, otherWorldPoints);
		}
	}

	public ScoreKeeperPair ScorePairElderSigns {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumElderSigns), numElderSignsGained, gainElderSignPoints);
		}
	}

	public ScoreKeeperPair ScorePairDoomTrack {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_NumDoomTracks), numDoomTracksLeft, doomTrackPoints);
		}
	}

	public ScoreKeeperPair ScorePairAncientOneSealed {
		get {
			// The quantity is 0 until CalculateEndGameScore has run, and afterwards it keeps the
			// value from the last run.
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_AOSealed), isAOSealedAway, sealAwayAOPoints);
		}
	}
		
	public ScoreKeeperPair ScorePairNumDeaths {
		get {
			return new ScoreKeeperPair (Localization.GetString (Localization.StringKey.ScoreKeeper_IncapacitatedInvestigators), numDead, deadInvestigatorPoints); 
		}
	}

	public void ProcessNotification(GameNotification toProcess)
	{
		// Notification types without a case leave every counter unchanged. Reward and elder sign
		// notifications add their Data amount; every other case adds exactly one.
		switch (toProcess.ID) {
		case GameNotification.GameNotificationType.NewInvestigator:
			numInvestigatorTurns++;
			break;
		case GameNotification.GameNotificationType.InventoryRewardCurrent:
			numItemsEarned += toProcess.Data;
			break;
		case GameNotification.GameNotificationType.ElderSign:
			numElderSignsGained += toProcess.Data;
			break;
		case GameNotification.GameNotificationType.LocationSuccess:
			numLocationsSuccess++;
			break;
		case GameNotification.GameNotificationType.MonsterWasDefeated:
			numMonsterKills++;
			break;
		case GameNotification.GameNotificationType.TaskComplete:
			numTasksCompleted++;
			break;
		case GameNotification.GameNotificationType.LocationNew:
			// A new location counts only when the notification's source is a Location whose
			// IsOtherWorld is true; any other source is ignored.
			Location loc = toProcess.Source as Location;

			if (loc != null && loc.IsOtherWorld)
				numOtherWorld++;

			break;
		}
	}

	/// <summary>
	/// Returns ten rows in a fixed order. The last three show whatever the most recent
	/// CalculateEndGameScore left in the end-game fields.
	/// </summary>
	public List<ScoreKeeperPair> GetAllScores()
	{
		List<ScoreKeeperPair> newPairs = new List<ScoreKeeperPair> ();

		newPairs.Add (ScorePairNumberTurns);
		newPairs.Add (ScorePairNumberItems);
		newPairs.Add (ScorePairNumberTasks);
		newPairs.Add (ScorePairLocationSuccess);
		newPairs.Add (ScorePairNumberMonsterKills);
		newPairs.Add (ScorePairNumberOtherWorld);
		newPairs.Add (ScorePairElderSigns);
		newPairs.Add (ScorePairDoomTrack);
		newPairs.Add (ScorePairAncientOneSealed);
		newPairs.Add (ScorePairNumDeaths);

		return newPairs;
	}

	public void StartNewGame ()
	{
		// Counters are cleared before subscribing. Each call registers the listeners again.
		ResetStats ();
		ListenForNotifications ();
	}
		
	/// <summary>
	/// Example: 3 turns, 2 items and 1 elder sign give 3*5 + 2*10 + 1*100 = 135.
	/// </summary>
	public int CalculateInGameScore()
	{
		int score = 0;

		score += numOtherWorld * otherWorldPoints; // Other World
		score += numItemsEarned * itemEarnedPoints;
		score += numTasksCompleted * completeTaskPoints;
		score += numMonsterKills * killMonsterPoints;
		score += numInvestigatorTurns * investigatorTurnPoints;
		score += numElderSignsGained * gainElderSignPoints;
		score += numLocationsSuccess * completedLocationPoints;

		return score;
	}

	public int CalculateEndGameScore()
	{
		CampaignBase currentCampaign = GameModel.Instance.Campaign;

		// With no campaign, this returns 0 and the end-game fields keep their previous values.
		if (currentCampaign == null) {
			Debug.LogWarning ("ScoreKeeper.CalculateEndGameScore() - AncientOne in game model is null");
			return 0;
		}

		int score = 0;
	
		// The same sum as CalculateInGameScore, so a change to the weights or counters must be
		// made in both methods.
		score += numInvestigatorTurns * investigatorTurnPoints;
		score += numItemsEarned * itemEarnedPoints;
		score += numTasksCompleted * completeTaskPoints;
		score += numLocationsSuccess * completedLocationPoints;
		score += numMonsterKills * killMonsterPoints;
		score += numOtherWorld * otherWorldPoints;
		score += numElderSignsGained * gainElderSignPoints;
		
	
		// End game
		if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory) {
			isAOSealedAway = 1;
			score += sealAwayAOPoints;

			// Handle Doom Tracks
			int numDoomTracksFilled = 0;
			// The loop counts spots whose Filled is false and skips null spots. Example: a
			// length-10 track with 7 filled spots leaves 3, which adds 300.
			int doomTrackLength = currentCampaign.GetDoomTrackLength ();
			DoomTrack.DoomTrackSpot currSpot = null;

			for (int i = 0; i < doomTrackLength; i++) {
				currSpot = currentCampaign.GetDoomTrackSpotForIndex (i);

				if (currSpot != null && !currSpot.Filled)
					numDoomTracksFilled++;
			}

			numDoomTracksLeft = numDoomTracksFilled;
			score += numDoomTracksLeft * doomTrackPoints;
		} else
		{
			// Any outcome other than Victory clears both fields, so their score rows show zero.
			isAOSealedAway = 0;
			numDoomTracksLeft = 0;
		}

		// Lose points for death
		numDead = 0;
		// Any status other than Playable counts. Two such investigators subtract 500, which can
		// make the total negative.
		List<Investigator> investigatorList = GameModel.Instance.GetAllInvestigators ();
		foreach ( Investigator inv in investigatorList ) {
			if (inv.Status != Investigator.InvestigatorState.Playable)
				numDead++;
		}

		score += numDead * deadInvestigatorPoints;

		return score;
	}

	public void Save()
	{
		// Only the seven in-game counters are persisted; the end-game values are recomputed from
		// the game model when needed.
		SaveLoadController.Instance.SetInt (kKeyItems, numItemsEarned);
		SaveLoadController.Instance.SetInt (kKeyTasks, numTasksCompleted);
		SaveLoadController.Instance.SetInt (kKeyMonsters, numMonsterKills);
		SaveLoadController.Instance.SetInt (kKeyLocations, numLocationsSuccess);
		SaveLoadController.Instance.SetInt (kKeyNumTurns, numInvestigatorTurns);
		SaveLoadController.Instance.SetInt (kKeyESEarned, numElderSignsGained);
		SaveLoadController.Instance.SetInt (kKeyNumOtherWorld, numOtherWorld);
	}

	public void Load()
	{
		// Subscribes first, then overwrites each counter with its stored value instead of
		// resetting it.
		ListenForNotifications ();
		numItemsEarned = SaveLoadController.Instance.GetInt (kKeyItems);
		numTasksCompleted = SaveLoadController.Instance.GetInt (kKeyTasks);
		numMonsterKills = SaveLoadController.Instance.GetInt (kKeyMonsters);
		numLocationsSuccess = SaveLoadController.Instance.GetInt (kKeyLocations);
		numInvestigatorTurns = SaveLoadController.Instance.GetInt (kKeyNumTurns);
		numElderSignsGained = SaveLoadController.Instance.GetInt (kKeyESEarned);
		numOtherWorld = SaveLoadController.Instance.GetInt (kKeyNumOtherWorld);
	}

	protected void ResetStats()
	{
		// Leaves numDoomTracksLeft, isAOSealedAway and numDead untouched.
		numItemsEarned = 0;
		numTasksCompleted = 0;
		numMonsterKills = 0;
		numInvestigatorTurns = 0;
		numElderSignsGained = 0;
		numLocationsSuccess = 0;
		numOtherWorld = 0;
	}

	protected void ListenForNotifications()
	{
		GameNotificationProcessor processNotification =  GameNotificationProcessor.Instance;
		// These seven registrations match the cases in ProcessNotification; a new case counts
		// nothing unless its type is also registered here.
		processNotification.AddEventListener (GameNotification.GameNotificationType.InventoryRewardCurrent, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.ElderSign, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.LocationSuccess, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.MonsterWasDefeated, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.TaskComplete, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.LocationNew, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
		processNotification.AddEventListener (GameNotification.GameNotificationType.NewInvestigator, new GameNotificationProcessor.GameNotificationListener (this.ProcessNotification));
	}
}
