/*
 * Holds one game's full state as a lazily created singleton: campaign, investigators and the
 * active one, locations in play and the active one, doom clock, monster log, dice pool, and a
 * turn-phase state machine. Callers drive a turn through PickLocationAsActive, RollDice,
 * CompleteTask, CurrentLocationSucceed or CurrentLocationFail, and NextInvestigator. Each phase
 * change goes through ChangeState, which recomputes ability and inventory availability before
 * raising GameStateChanged. Effects go out through GameNotificationProcessor, and
 * ProcessNotificationPreDispatch applies incoming ones to the model. StartNewGame or the
 * GameStateLoad coroutine must run first, since most methods dereference the campaign, the active
 * investigator and the active location.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameModel
{
    /// <summary>
    /// Turn phases. Move is location choice. The LocationResolve_* values split a location attempt
    /// into before the first roll, before a later roll, after a roll, and the student's extra
    /// window after a task completes. The phase decides which abilities and which inventory timings
    /// GetActiveInvestigatorAbility and GetPlayableInventory offer.
    /// </summary>
    public enum GameState { Setup, Midnight, Move, LocationResolve_PreFirstRoll, LocationResolve_PreRoll, LocationResolve_PostRoll, LocationResolve_StudentPostComplete, GameOver };
    /// <summary>
    /// GameOver only replaces None with the first reason it is given, except that Victory overrides
    /// any earlier reason.
    /// </summary>
    public enum GameOverReason { None, Victory, Defeat, Resign };
	
	/// <summary>
	/// Backing field for Instance, created on first access and never replaced here, so every caller
	/// shares one model for the whole run.
	/// </summary>
	private static GameModel	myInstance;

	/// <summary>
	/// Only ChangeState writes this, so every phase change also refreshes the availability
	/// notifications.
	/// </summary>
	private GameState	currentState;

	protected bool					gameInitialized;
    /// <summary>
    /// True after StartNewGame and false after GameStateLoad or DebugStartNewGame, which tells a
    /// fresh game from a resumed one.
    /// </summary>
    protected bool                  gameIsNew;
    protected GameOverReason        gameEndReason;

    private CampaignBase    curCampaign;

    private List<Investigator>  investigators = new List<Investigator>();

    /// <summary>
    /// Position of activeInvestigator in investigators. It is saved and reloaded with the game, and
    /// NextInvestigator and PrevInvestigator step it with wrap-around.
    /// </summary>
    private int                 activeInvestigatorIndex;
    private Investigator        activeInvestigator;
    /// <summary>
    /// Source of Investigator instances. PullInvestigator hands out an investigator by ID;
    /// StartNewGame resets the pool, while load and debug start build a new one.
    /// </summary>
    private InvestigatorPool    investigatorPool = new InvestigatorPool();

    /// <summary>
    /// Investigators who have already focused a die at the current location. FocusDie adds to it,
    /// and it is emptied when a location fails or succeeds and when an investigator dies, so each
    /// one can focus once per location attempt.
    /// </summary>
    private List<Investigator>  focusingInvestigators = new List<Investigator>();


    private Location  activeLocation;
    /// <summary>
    /// Where investigators return after a location succeeds or they are removed.
    /// CreateEntranceLocation sets it, and it is also kept in availableLocations.
    /// </summary>
    private Location entranceLocation;
    /// <summary>
    /// Every location in play, entrance included. NeedsAnotherLocation counts it against the
    /// campaign's target, and monster placement, midnight effects and monster counts all walk it.
    /// </summary>
    private List<Location>    availableLocations = new List<Location>();

    private DoomClock           clock = new DoomClock();

    private MonsterLog          monsterLog = new MonsterLog();

    private List<InventoryItem.InventoryType> unusableInventoryTypes = new List<InventoryItem.InventoryType>();


    private const int					kMinNonPortalLocationCount = 7;
	
	
    private DicePoolManager dicePool = new DicePoolManager();
	
	/// <summary>
	/// Set when a terror roll has been turned aside for the scientist or by the campaign. Once set,
	/// WillTerrorEffectFire reports false for the rest of the roll; RollDice clears it.
	/// </summary>
	private bool terrorEffectFiredThisRoll;
	
	/// <summary>
	/// Save keys. The in-progress flag and the version string together decide GameStateInProgress;
	/// the campaign type key picks which campaign class GameStateLoad builds.
	/// </summary>
	private const string	kKeyGameInProgress	= "ESGameInProgress";
    private const string    kKeyGameSaveVersion	= "ESGameSaveVersion";
    private const string	kKeyCampaignType	= "ESCampaign_";
	
    /// <summary>
    /// Per-location entries are stored under this prefix plus a running index, e.g. the second
    /// saved location uses prefix + "1". The count key records how many indices were written.
    /// </summary>
    private const string	kPrefixLocationKey	= "ESLocation_";
    private const string    kKeyLocationCount	= "ESNumSavedLocations";

    private const string	kKeyActiveInvestigatorIndex	= "ESActiveInvestigatorIndex";
    private const string	kKeyNumInvestigators		= "ESNumInvestigators";
    private const string	kPrefixInvestigatorKey		= "ESInvestigator_";

    private const string	kKeyGameState	= "ESCampaignState";

    private const string	kDicePrefix	= "ESCampaignDice_";

    private const string    kActiveLocation = "ESActiveLocationID";

    /// <summary>
    /// The focused list is saved as a count plus one investigator ID per index under the second
    /// key.
    /// </summary>
    private const string    kFocusedInvestigatorCount = "ESFocusedCount";
    private const string    kFocusedInvestigator      = "ESFocusedInvestigator_";

	
	/// <summary>
	/// Starts with an empty handler so it can be raised without a null check. GameOver replaces the
	/// whole invocation list with a fresh empty handler, dropping every subscriber.
	/// </summary>
	public event System.Action	GameStateChanged = delegate{};
	
#region Constructors
	public GameModel() 
	{      
	}
#endregion Constructors
	
#region Properties
	public static GameModel Instance
	{
		// Lazy creation on first read: the first caller constructs the model, and later callers
		// get the same object.
		get  { if(myInstance == null){ myInstance = new GameModel();} return myInstance; }
	}

	public GameState	State														{ get { return currentState; } }
	public bool			GameInitialized												{ get { return gameInitialized; } }
    public bool         GameIsNew                                                   { get { return gameIsNew; } }
    public GameOverReason   EndReason                                               { get { return gameEndReason; } }
	
	public CampaignBase							Campaign							{ get { return curCampaign; }}
    public Investigator							ActiveInvestigator					{ get { return activeInvestigator; }}
    public Location			ActiveLocation						{ get { return activeLocation; }}
    public DoomClock							Clock								{ get { return clock; }}
    public MonsterLog							MonsterHistory						{ get { return monsterLog; }}
#endregion Properties

    
#region Events
    /// <summary>
    /// Resolves a task with dice. With no dice given, the active location picks from the current
    /// rolling pool. Any dice it returns are marked used. The roll is then flagged as having
    /// completed a task, and the phase moves to PreRoll, or to StudentPostComplete for the student.
    /// </summary>
    public List<Die> CompleteTask(Task toComplete, List<Die> diceToUse)
    {
        // supports passing in the dice used to complete task. this is for the difficulty voting cards.

        List<Die>   retVal;

        // Null means the normal case. A list means the caller has already chosen the dice, as when
        // a voting card decides difficulty.
        if (diceToUse == null)
        {
            retVal  = activeLocation.CompleteTaskWithDieRoll(toComplete, dicePool.GetRollingDicePool());
        }
        else
        {
            retVal  = activeLocation.CompleteTaskWithDieRoll(toComplete, diceToUse);
        }

        // A null result means no dice were consumed, so the pool is left untouched.
        if (retVal != null)
        {
            dicePool.UseDice(retVal);
        }

        // Set even when no dice were consumed. WillTerrorEffectFire and
        // GetInvestigatorsAbleToBeFocused read this flag, and the flag suppresses terror and
        // limits focusing to musicians for the rest of the roll.
        dicePool.TaskCompletedThisRoll  = true;

        // student can use investigator ability after a task is completed
        if (activeInvestigator.ID == Investigator.InvestigatorID.STUDENT)
        {
            ChangeState(GameState.LocationResolve_StudentPostComplete);

            // use a notification to turn on the yellow tint as an indication that the investigator ability is available
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), activeInvestigator);
        }
        else
        {
            ChangeState(GameState.LocationResolve_PreRoll);
        }

        return  retVal;
    }


    /// <summary>
    /// Completes a task by spending an item instead of dice. The item's use is then recorded
    /// against the active investigator, which also refreshes availability notifications; the phase
    /// is not changed here.
    /// </summary>
    public void CompleteTask(Task toComplete, InventoryItem toUse)
    {
        activeLocation.CompleteTaskWithInventoryItem(toComplete, toUse);
        InventoryItemUsedByActiveInvestigator(toUse);
    }


    /// <summary>
    /// Ends the current location as failed. The focus list is cleared first, the location applies
    /// its failure handling, and leaving it picks the next phase before the LocationFailed
    /// notification is posted.
    /// </summary>
    public void CurrentLocationFail()
    {
        focusingInvestigators.Clear();

        if (activeLocation != null)
        {
            activeLocation.LocationFailed();
        }

        CurrentLocationLeave();

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LocationFailed), activeLocation);
    }


    /// <summary>
    /// Deactivates and forgets the active location, then lets DetermineNextState choose the next
    /// phase. If no location is active, only the phase decision runs.
    /// </summary>
    public void CurrentLocationLeave()
    {
        if (activeLocation != null)
        {
            activeLocation.LocationBecomeInactive();
            activeLocation  = null;
        }

        DetermineNextState();
    }


    /// <summary>
    /// Ends the current location as won. Investigators standing there go back to the entrance, the
    /// location leaves play and awards its trophy, and new locations are drawn until the campaign's
    /// target count is met.
    /// </summary>
    public void CurrentLocationSucceed()
    {
        // set all investigators at the succeeded location to the entrance
        foreach (Investigator curInvest in investigators)
        {
            // Must run while activeLocation is still set; CurrentLocationLeave clears it.
            if (curInvest.Location == activeLocation)
            {
                curInvest.MoveInvestigatorToLocation(entranceLocation);
            }
        }

        // Kept in a local because CurrentLocationLeave sets activeLocation to null, and the rest
        // of the method still needs the location.
        Location    
            successLoc  = activeLocation;

        // The next phase is chosen here, while the won location is still in availableLocations,
        // because it is only removed below.
        CurrentLocationLeave();

        // remove from play/centerboard and then add to city discard
        successLoc.LocationLeftPlay();
        availableLocations.Remove(successLoc);
        
        // add trophy
        successLoc.LocationSucceeded();

        // draw new location
        while (NeedsAnotherLocation())
        {
            // Drawn locations are not added here. They are announced as LocationNew, which
            // ProcessNotificationPreDispatch handles by adding the source location to
            // availableLocations, and that count is what NeedsAnotherLocation tests.
            Location    
                newLoc  = curCampaign.DrawLocation();

            // An empty deck ends the refill early, leaving fewer locations than the campaign
            // target.
            if (newLoc == null)
            {
                Debug.Log("Drawn Location is null");
                break;
            }

            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LocationNew), newLoc);
        }

        // Cleared again after the refill so the focus list is empty for whichever location is
        // chosen next.
        focusingInvestigators.Clear();

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LocationSuccess), successLoc);
    }

    /// <summary>
    /// The debug helpers post the same notifications, with an amount of 1, that real effects post,
    /// so the normal handlers apply the change.
    /// </summary>
    public void DebugAddDoomTrack()
    {
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Doom, 1), this);
    }

    public void DebugAddElderSign()
    {
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ElderSign, 1), this);
    }

    public void DebugAdvanceDoomClock()
    {
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ClockAdvance, 1), this);
    }

    public void DebugClueToken()
    {
        activeInvestigator.InventoryAdded(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Clue));
    }

    public void DebugDrawSpell()
    {
        InventoryItem   drawnItem   = curCampaign.DrawInventoryItem(InventoryItem.InventoryType.Spell);

        if (drawnItem != null)
        {
            activeInvestigator.InventoryAdded(drawnItem);
        }
    }

    public void DebugDrawUnique()
    {
        InventoryItem   drawnItem   = curCampaign.DrawInventoryItem(InventoryItem.InventoryType.UniqueItem);

        if (drawnItem != null)
        {
            activeInvestigator.InventoryAdded(drawnItem);
        }
    }

    public void DebugAddTrophy()
    {
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, 1), this);
    }

    /// <summary>
    /// Brings each investigator to exactly 1 by applying the difference as a loss, e.g. stamina 5
    /// gives AffectStamina(-4).
    /// </summary>
    public void DebugReduceAllInvestigatorsTo1Stamina()
    {
        foreach (Investigator curInvest in investigators)
        {
            curInvest.AffectStamina(-(curInvest.CurrentStamina - 1));
        }
    }

    public void DebugReduceAllInvestigatorsTo1Sanity()
    {
        foreach (Investigator curInvest in investigators)
        {
            curInvest.AffectSanity(-(curInvest.CurrentSanity - 1));
        }
    }

    public void DebugDrawCommon()
    {
        InventoryItem   drawnItem   = curCampaign.DrawInventoryItem(InventoryItem.InventoryType.CommonItem);

        if (drawnItem != null)
        {
            activeInvestigator.InventoryAdded(drawnItem);
        }
    }

    /// <summary>
    /// Routes a single Relic request through the campaign's notification rewrite. Any
    /// InventoryRewardCurrent it produces is given straight to the active investigator, and every
    /// other non-null result is posted as a normal notification.
    /// </summary>
    public void DebugDrawRelic()
    {
        List<GameNotification>  dummyNotes  = new List<GameNotification>();

        dummyNotes.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

        curCampaign.ModifyPendingNotifications(dummyNotes);

        foreach (GameNotification curNote in dummyNotes)
        {
            if (curNote != null && curNote.ID == GameNotification.GameNotificationType.InventoryRewardCurrent)
            {
                activeInvestigator.InventoryAdded(curNote.Source as InventoryItem);
            }
            else if (curNote != null)
            {
                GameNotificationProcessor.Instance.PostNotification(curNote, this);
            }
        }
    }

    /// <summary>
    /// Asks the active location which rolling dice it would use for the task, without spending
    /// them; CompleteTask does the spending.
    /// </summary>
    public List<Die> DefaultDiceToCompleteTask(Task toComplete)
    {
        return activeLocation.DiceUsedToCompleteTask(toComplete, dicePool.GetRollingDicePool());
    }

    /// <summary>
    /// Puts one die in the Focused state for an investigator. A second request from the same
    /// investigator is ignored until focusingInvestigators is cleared.
    /// </summary>
    public void FocusDie(Die toHold, Investigator holder)
    {
        if (focusingInvestigators.Contains(holder))
        {
            return;
        }

        List<Die>   diceToHold  = new List<Die>();

        diceToHold.Add(toHold);

        toHold.State    = Die.DieState.Focused;

        focusingInvestigators.Add(holder);
    }

    /// <summary>
    /// Coroutine that rebuilds a saved game. The order matters: campaign type and availability,
    /// then clock, then saved non-entrance locations, then campaign state, then a new entrance,
    /// monster log, investigators, phase, active location, focus list, dice and score. Any
    /// availability or campaign-load failure stops the coroutine with gameInitialized left false.
    /// </summary>
    public IEnumerator GameStateLoad()
    {
        gameInitialized = false;

        // Falls back to the Cthulhu campaign when no type was saved.
        CampaignBase.CampaignType   typeToCreate    = (CampaignBase.CampaignType)SaveLoadController.Instance.GetInt(kKeyCampaignType, (int)CampaignBase.CampaignType.Cthulhu);

        curCampaign = CreateCampaignForCampaignType(typeToCreate);

        // Checked before any other state is touched, so a refusal leaves the previous in-memory
        // game except for the replaced campaign.
        if (!IAPManager.Instance.IsCampaignAvailable(curCampaign.ID))
        {
            Debug.Log("Unable to load - Ancient One Campaign is not available");
            yield break;
        }

            unusableInventoryTypes.Clear();
            
            // Fresh pool and clock so nothing from an earlier game carries over. The clock then
            // reads its own saved state.
            dicePool    = new DicePoolManager();
            
            clock   = new DoomClock();
            clock.Load();

            // Yields one frame between rebuilding the clock and rebuilding the locations.
            yield return null;
            
            availableLocations.Clear();

            // Save indices run 0..count-1 with no gaps, because GameStateSave numbers only the
            // locations it writes.
            int numActiveLocationsToLoad  = SaveLoadController.Instance.GetInt(kKeyLocationCount);

            for (int locCount = 0; locCount < numActiveLocationsToLoad; locCount++)
            {
                string  prefixInvestigator  = kPrefixLocationKey + locCount.ToString();
                // The location ID is stored under the location's prefix, so it can be read before
                // the object exists and used to pick which class to construct.
                string  locTypeKey          = prefixInvestigator + Location.kKeyLocationID;

                // need to know the type of location to create
                Location.LocationID
                    locType = (Location.LocationID)SaveLoadController.Instance.GetInt(locTypeKey);

                // skip loading any entrance locations, it will be created, along with loading campaign state
                if (locType == Location.LocationID.Entrance)
                {
                    continue;
                }

                // Built from its ID, filled from the save, added, and only then told it entered
                // play, so that step sees the loaded data.
                Location  newLocation    = ModelFactory.CreateLocation(locType);

                // load data from save file
                newLocation.Load(prefixInvestigator);

                availableLocations.Add(newLocation);

                newLocation.LocationEnteredPlay();
            }

            // Campaign state is loaded after the locations and before the entrance, because
            // CreateEntranceLocation asks the campaign for its entrance.
            if (!curCampaign.Load())
            {
                Debug.Log("Unable to load - Campaign Load Not Available");
                yield break;
            }

            // create the entrance location
            CreateEntranceLocation();
            
            // Logging is switched on before loading so the restored entries are kept.
            monsterLog.StartLogging();
            monsterLog.Load(string.Empty);
            
            investigators.Clear();

            // A fresh pool so every saved ID can be pulled again.
            investigatorPool = new InvestigatorPool();

            int numInvestigatorsToLoad    = SaveLoadController.Instance.GetInt(kKeyNumInvestigators);
            // Read before the loop so the matching investigator can be activated as it is created.
            activeInvestigatorIndex = SaveLoadController.Instance.GetInt(kKeyActiveInvestigatorIndex);

            for (int investigatorCount = 0; investigatorCount < numInvestigatorsToLoad; investigatorCount++)
            {
                string              prefixInvestigator  = kPrefixInvestigatorKey + investigatorCount.ToString();
                string              investTypeKey       = prefixInvestigator + Investigator.kKeyInvestigatorID;

                Investigator.InvestigatorID 
                    toLoadInvestigatorID    = (Investigator.InvestigatorID)SaveLoadController.Instance.GetInt(investTypeKey);

                if (!IAPManager.Instance.IsInvestigatorAvailable(toLoadInvestigatorID))
                {
                    Debug.Log("Unable to load - Investigator is not available");
                    yield break;
                }

                Investigator        newInvestigator = investigatorPool.PullInvestigator(toLoadInvestigatorID);

                // Game-entry setup runs before Load, so saved values for stats and inventory are
                // applied over the defaults.
                newInvestigator.EnteredGame();

                if (investigatorCount == activeInvestigatorIndex)
                {
                    newInvestigator.InvestigatorBecameActive();
                    activeInvestigator = newInvestigator;
                }

                newInvestigator.Load(prefixInvestigator);

                investigators.Add(newInvestigator);
            }

            // Defaults to Move if no phase was saved. ChangeState fires the availability
            // notifications at this point, before the active location and the dice are restored.
            ChangeState((GameState)SaveLoadController.Instance.GetInt(kKeyGameState, (int)GameState.Move));

            // Matched by ID against the loaded locations, entrance included. Empty or an unknown
            // ID leaves no active location.
            Location.LocationID   
                activeLocID   = (Location.LocationID)SaveLoadController.Instance.GetInt(kActiveLocation, (int)Location.LocationID.Empty);

            activeLocation = null;

            Location  curLocation = null;

            for (int locIndex = 0; locIndex < availableLocations.Count; locIndex++)
            {
                curLocation = availableLocations[locIndex];

                if (curLocation != null && curLocation.ID == activeLocID)
                {
                    activeLocation = curLocation;
                    break;
                }
            }


            focusingInvestigators.Clear();

            // Each saved ID is mapped back to the matching loaded investigator; INVALID or an ID
            // with no match is skipped.
            int     numFocused  = SaveLoadController.Instance.GetInt(kFocusedInvestigatorCount, 0);

            for (int focusIndex = 0; focusIndex < numFocused; focusIndex++)
            {
                Investigator.InvestigatorID 
                    toLoadInvestigatorID    = (Investigator.InvestigatorID)SaveLoadController.Instance.GetInt(kFocusedInvestigator + focusIndex, (int)Investigator.InvestigatorID.INVALID);

                if (toLoadInvestigatorID != Investigator.InvestigatorID.INVALID)
                {
                    foreach (Investigator curInvestigator in investigators)
                    {
                        if (curInvestigator.ID == toLoadInvestigatorID)
                        {
                            focusingInvestigators.Add(curInvestigator);
                            break;
                        }
                    }
                }
            }


            // dice must have an active location before loading
            dicePool.Load(kDicePrefix);

            // Score is restored last, after which the model reports itself initialized and posts
            // GameLoadFinished.
            ScoreKeeper.Instance.Load();

            gameIsNew = false;

            gameInitialized = true;

            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameLoadFinished), this);
    }

    /// <summary>
    /// Coroutine that writes the game to SaveLoadController in the layout GameStateLoad reads. It
    /// sets the in-progress flag and version string, has each subsystem write its own keys, then
    /// flushes both SaveLoadController and PlayerPrefs before yielding once.
    /// </summary>
    public IEnumerator GameStateSave()
    {
        SaveLoadController.Instance.SetInt(kKeyGameInProgress, 1);
        SaveLoadController.Instance.SetString(kKeyGameSaveVersion, GlobalGameInfo.VersionString);
        SaveLoadController.Instance.SetInt(kKeyCampaignType, (int)curCampaign.ID);

        curCampaign.Save();
        clock.Save();

        monsterLog.Save(string.Empty);

        // Counts only written locations, so the saved indices stay contiguous when the entrance is
        // skipped. The entrance is rebuilt from the campaign on load.
        int     locationPrefixIndex = 0;

        foreach (Location curLocation in availableLocations)
        {
            if (curLocation.ID == Location.LocationID.Entrance)
            {
                continue;
            }

            curLocation.Save(kPrefixLocationKey + locationPrefixIndex.ToString());

            locationPrefixIndex++;
        }

        SaveLoadController.Instance.SetInt(kKeyLocationCount, locationPrefixIndex);

        SaveLoadController.Instance.SetInt(kKeyNumInvestigators, investigators.Count);
        // The index is saved as is. On load, the investigator at that position becomes active, so
        // the order of investigators must match between save and load.
        SaveLoadController.Instance.SetInt(kKeyActiveInvestigatorIndex, activeInvestigatorIndex);

        int     investigatorPrefixIndex = 0;

        foreach (Investigator curInvest in investigators)
        {
            curInvest.Save(kPrefixInvestigatorKey + investigatorPrefixIndex.ToString());

            investigatorPrefixIndex++;
        }

        ScoreKeeper.Instance.Save();
        Leaderboard.Instance.Save();

        // The current phase goes into the save so that a game resumes in the same phase.
        SaveLoadController.Instance.SetInt(kKeyGameState, (int)currentState);

        if (activeLocation != null)
        {
            SaveLoadController.Instance.SetInt(kActiveLocation, (int)activeLocation.ID);
        }
        else
        {
            SaveLoadController.Instance.SetInt(kActiveLocation, (int)Location.LocationID.Empty);
        }

        dicePool.Save(kDicePrefix);

        // The focus list is stored by investigator ID rather than by position, and GameStateLoad
        // matches the IDs back to investigators.
        SaveLoadController.Instance.SetInt(kFocusedInvestigatorCount, focusingInvestigators.Count);

        for (int index = 0; index < focusingInvestigators.Count; index++)
        {
            SaveLoadController.Instance.SetInt(kFocusedInvestigator + index, (int)focusingInvestigators[index].ID);
        }

        // Both stores are flushed, so the save is on disk before the coroutine yields.
        SaveLoadController.Instance.Save();
        PlayerPrefs.Save();

        yield return null;
    }

    /// <summary>
    /// True only when the in-progress flag is nonzero and the saved version string equals the
    /// running one. A save from any other version is treated as no game, and GameOver clears the
    /// flag.
    /// </summary>
    public bool GameStateInProgress()
    {
        if (SaveLoadController.Instance.GetInt(kKeyGameInProgress, 0) == 0)
        {
            return  false;
        }

        if (SaveLoadController.Instance.GetString(kKeyGameSaveVersion, string.Empty) != GlobalGameInfo.VersionString)
        {
            return false;
        }

        return  true;
    }
		
    /// <summary>
    /// Picks the ability that matches the current phase. In Move, the move ability wins, with the
    /// start-of-turn ability as fallback. PreRoll and StudentPostComplete share the pre-roll
    /// ability. Setup, GameOver and any other state give null. Requires an active investigator
    /// except in those states.
    /// </summary>
    public InventoryItem GetActiveInvestigatorAbility()
    {
        InventoryItem   retVal    = null;

        switch (currentState)
        {
            case GameState.Move:
                retVal  = activeInvestigator.GetInvestigatorMoveAbility();

                if (retVal == null)
                {
                    retVal  = activeInvestigator.GetInvestigatorStartTurnAbility();
                }
                break;

            case GameState.LocationResolve_PreFirstRoll:
                retVal  = activeInvestigator.GetInvestigatorStartTurnAbility();
                break;

            case GameState.LocationResolve_PostRoll:
                retVal = activeInvestigator.GetInvestigatorPostRollAbility();
                break;

            case GameState.LocationResolve_PreRoll:
            case GameState.LocationResolve_StudentPostComplete:
                retVal  = activeInvestigator.GetInvestigatorPreRollAbility();
                break;

            case GameState.Midnight:
                retVal  = activeInvestigator.GetInvestigatorMidnightAbility();
                break;

            case GameState.Setup:
            default:
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Returns a new list, so callers may change it without affecting availableLocations, though
    /// the Location objects are shared.
    /// </summary>
    public List<Location> GetAvailableLocations()
    {
        List<Location>    retVal  = new List<Location>();

        retVal.AddRange(availableLocations);

        return retVal;
    }

    public Monster GetSpecificMonsterFromPool(Monster.MonsterID toPull)
    {
        return  curCampaign.DrawMonsterFromCup(toPull);
    }

    /// <summary>
    /// Sums monster tasks over every location in play.
    /// </summary>
    public int GetNumberOfMonstersInPlay()
    {
        int retVal  = 0;

        foreach (Location curLoc in availableLocations)
        {
            retVal  += curLoc.GetNumberMonsterTasks();
        }

        return retVal;
    }

    /// <summary>
    /// Collects monsters from every location and counts those whose task ID is a Deep One according
    /// to Monster.IsMonsterDeepOne.
    /// </summary>
    public int GetNumberOfDeepOnesInPlay()
    {
        int                 retVal       = 0;
        List<Monster>       monsterList  = new List<Monster>();

        foreach (Location curLoc in availableLocations)
        {
            monsterList.AddRange(curLoc.GetMonsterTasks());
        }

        foreach (Monster curMonst in monsterList)
        {
            if (Monster.IsMonsterDeepOne(curMonst.MonsterTaskID))
            {
                retVal++;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Same collection as the Deep One count, filtered with Monster.IsMonsterFormlessSpawn.
    /// </summary>
    public int GetNumberOfFormlessSpawnInPlay()
    {
        int                 retVal       = 0;
        List<Monster>       monsterList  = new List<Monster>();

        foreach (Location curLoc in availableLocations)
        {
            monsterList.AddRange(curLoc.GetMonsterTasks());
        }

        foreach (Monster curMonst in monsterList)
        {
            if (Monster.IsMonsterFormlessSpawn(curMonst.MonsterTaskID))
            {
                retVal++;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Maps each location to its first AtMidnight effect, converted for display. An effect
    /// conditioned on MonsterInPlay is skipped unless some location in play has a monster task, in
    /// which case the location's next AtMidnight effect is tried.
    /// </summary>
    public Dictionary<Location, List<GameNotification>> GetLocationMidnightEffects()
    {
        Dictionary<Location, List<GameNotification>>    retVal  = new Dictionary<Location,List<GameNotification>>();


        foreach (Location curLoc in availableLocations)
        {
            foreach (LocationEffect curEffect in curLoc.LocationEffects)
            {
                if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
                {
                    if (curEffect.Condition == LocationEffect.EffectConditional.MonsterInPlay)
                    {
                        bool    monsterInPlay   = false;

                        foreach (Location checkLoc in availableLocations)
                        {
                            if (checkLoc.GetNumberMonsterTasks() > 0)
                            {
                                monsterInPlay   = true;
                                break;
                            }
                        }

                        if (!monsterInPlay)
                        {
                            continue;
                        }
                    }

                    // Copies the effect's notifications so the conversion below cannot change the
                    // effect's own list.
                    List<GameNotification>  processedNotes  = new List<GameNotification>(curEffect.Effects);

                    ConvertNotificationsForDisplay(processedNotes);

                    retVal.Add(curLoc, processedNotes);

                    // Stops after the first qualifying effect, so a location appears at most once.
                    break;
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Maps each monster in play to its first AtMidnight effect, converted for display; monsters
    /// without one are left out.
    /// </summary>
    public Dictionary<Monster, List<GameNotification>> GetMonsterMidnightEffects()
    {
        Dictionary<Monster, List<GameNotification>>     retVal      = new Dictionary<Monster,List<GameNotification>>();
        List<Monster>                                   monsters    = new List<Monster>();


        foreach (Location curLoc in availableLocations)
        {
            monsters.Clear();

            monsters    = curLoc.GetMonsterTasks();

            foreach (Monster curMonster in monsters)
            {
                foreach (LocationEffect curEffect in curMonster.Effects)
                {
                    if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
                    {
                        List<GameNotification>  processedNotes  = new List<GameNotification>(curEffect.Effects);

                        ConvertNotificationsForDisplay(processedNotes);

                        retVal.Add(curMonster, processedNotes);

                        break;
                    }
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Builds the reward list shown on success. The trophy note comes first, sourced from the
    /// location, followed by the location's rewards and the investigator's bonuses, all passed
    /// through ability and campaign conversion.
    /// </summary>
    public List<GameNotification> GetLocationSuccessNotifications()
    {
        List<GameNotification>  retVal  = new List<GameNotification>();

        GameNotification    curNote = new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, activeLocation.TrophyReward);

        curNote.Source  = activeLocation;

        retVal.Add(curNote);

        retVal.AddRange(activeLocation.Rewards);

        retVal.AddRange(activeInvestigator.GetLocationSuccessNotifications(activeLocation));

        ConvertNotificationsForDisplay(retVal);

        return retVal;
    }

    /// <summary>
    /// Copies the location's failure list before conversion, so the location's own list is not
    /// changed.
    /// </summary>
    public List<GameNotification> GetLocationFailNotifications()
    {
        List<GameNotification>  retVal  = new List<GameNotification>();

        retVal.AddRange(activeLocation.Failures);

        ConvertNotificationsForDisplay(retVal);

        return retVal;
    }
#endregion Events
	
	
#region Public Interface - Game Data Access
    public List<Die> GetAllDice()
    {
        return dicePool.GetAllDice();
    }

    public List<Die>    GetRollingTerrorDice()
    {
        return  dicePool.GetRollingTerrorDice();
    }

    /// <summary>
    /// Collects every die type the dice pool lists for any of the location's effects and tasks.
    /// Duplicates are kept, and a null location gives an empty list.
    /// </summary>
    public List<Die.DieType>    GetDieLocksForLocation(Location toCheck)
    {
        List<Die.DieType>   retVal  = new List<Die.DieType>();

        if (toCheck == null)
        {
            return retVal;
        }

        List<LocationEffect>    effects = toCheck.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            List<Die.DieType>   toAdd    = dicePool.DieLockRequestTypesWithSource(curEffect);

            retVal.AddRange(toAdd);
        }

        List<Task>  tasks   = toCheck.Tasks;

        foreach (Task curTask in tasks)
        {
            List<Die.DieType>   toAdd   = dicePool.DieLockRequestTypesWithSource(curTask);

            retVal.AddRange(toAdd);
        }

        return retVal;
    }


    /// <summary>
    /// Counts GlobalLockAllies notes in the AtMidnight effects of the location and of its monsters.
    /// It is nonzero only in a Nyarlathotep campaign whose current ally lock count is above zero,
    /// e.g. one location note plus one monster note gives 2.
    /// </summary>
    public int GetAllyLocksForLocation(Location toCheck)
    {
        CampaignNyarlathotep    nyarCampaign    = curCampaign as CampaignNyarlathotep;
        int                     retVal          = 0;

        if (toCheck == null || nyarCampaign == null || nyarCampaign.CurrentAllyLockCount == 0)
        {
            return retVal;
        }

        foreach (LocationEffect curEffect in toCheck.LocationEffects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
            {
                foreach (GameNotification curNote in curEffect.Effects)
                {
                    if (curNote.ID == GameNotification.GameNotificationType.GlobalLockAllies)
                    {
                        retVal++;
                    }
                }
            }
        }


        List<Monster>   monsters    = toCheck.GetMonsterTasks();

        foreach (Monster curMonster in monsters)
        {
            foreach (LocationEffect curEffect in curMonster.Effects)
            {
                if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
                {
                    foreach (GameNotification curNote in curEffect.Effects)
                    {
                        if (curNote.ID == GameNotification.GameNotificationType.GlobalLockAllies)
                        {
                            retVal++;
                        }
                    }
                }
            }
        }

        return retVal;
    }


    /// <summary>
    /// True if the location, or any monster on it, has an AtMidnight effect.
    /// </summary>
    public bool LocationHasMidnightEffect(Location toCheck)
    {
        List<LocationEffect>    effects = toCheck.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
            {
                return  true;
            }
        }

        List<Monster>   monsters    = toCheck.GetMonsterTasks();

        foreach (Monster curMonster in monsters)
        {
            foreach (LocationEffect curEffect in curMonster.Effects)
            {
                if (curEffect.Timing == LocationEffect.EffectTiming.AtMidnight)
                {
                    return true;
                }
            }
        }


        return false;
    }

    /// <summary>
    /// Checks only the location's own effects, not its monsters.
    /// </summary>
    public bool LocationHasTerrorEffect(Location toCheck)
    {
        List<LocationEffect>    effects = toCheck.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.Terror)
            {
                return  true;
            }
        }

        return false;
    }

    /// <summary>
    /// The soldier ignores strict order. False whenever there is no location or no active
    /// investigator.
    /// </summary>
    public bool LocationHasStrictOrder(Location toCheck)
    {
        if (toCheck == null || activeInvestigator == null)
        {
            return  false;
        }

        bool    retVal  = toCheck.StrictOrder;

        if (activeInvestigator.ID == Investigator.InvestigatorID.SOLDIER)
        {
            retVal  = false;
        }

        return  retVal;
    }

    public bool LocationHasEntryEffect(Location toCheck)
    {
        List<LocationEffect>    effects = toCheck.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.Entry)
            {
                return  true;
            }
        }

        return false;
    }

    public bool LocationHasStormEffect(Location toCheck)
    {
        List<LocationEffect>    effects = toCheck.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.StormEffect)
            {
                return  true;
            }
        }

        return false;
    }

    /// <summary>
    /// True if any of the location's listed rewards is an Ally notification.
    /// </summary>
    public bool LocationHasAllyReward(Location toCheck)
    {
        foreach (GameNotification curNote in toCheck.Rewards)
        {
            if (curNote.ID == GameNotification.GameNotificationType.Ally)
            {
                return true;
            }
        }

        return false;
    }
#endregion Public Interface - Game Data Access
	
	
#region Public Interface - Game Data Change
    /// <summary>
    /// Clears the board for a new campaign stage. All locations are discarded, including the
    /// entrance, and an optional clock reset also resets each investigator's used abilities. A new
    /// entrance and a cleared monster log follow, then a refill to the campaign target, and
    /// everyone moves to the start. The phase is not changed here.
    /// </summary>
    public void ProgressCampaign(bool resetClock)
    {
        DiscardAllAdventures();
        
        activeLocation = null;
        
        if (resetClock)
        {
            clock.ResetClock();
            
            foreach (Investigator curInvest in investigators)
            {
                // reset ability used feature
                curInvest.ResetAbilityUsed();
            }
        }
        
        CreateEntranceLocation();
        
        monsterLog.ClearLog();
        
        RedrawAdventuresToLimit();
        
        MoveAllInvestigatorsToStartingLocation();
    }

    /// <summary>
    /// Same board rebuild as ProgressCampaign, but the clock, the abilities and the monster log are
    /// kept.
    /// </summary>
    public void ResetAllAdventures()
    {
        DiscardAllAdventures();
        
        CreateEntranceLocation();
        
        RedrawAdventuresToLimit();
        
        MoveAllInvestigatorsToStartingLocation();
    }

    /// <summary>
    /// Clears monsters at every location; the argument is passed to each location as is.
    /// </summary>
    public void RemoveAllMonsters()
    {
        foreach (Location curLoc in availableLocations)
        {
            curLoc.RemoveMonstersFromLocation(true);
        }
    }

    /// <summary>
    /// Adds a location without the notification path, calling LocationEnteredPlay before it joins
    /// the list.
    /// </summary>
    public void AddLocationToAvailableLocation(Location toAdd)
    {
        toAdd.LocationEnteredPlay();
        availableLocations.Add(toAdd);
    }

    /// <summary>
    /// Draws locations into play until NeedsAnotherLocation is satisfied or the campaign deck
    /// returns null.
    /// </summary>
    private void RedrawAdventuresToLimit()
    {
        Location   curAdventure   = null;

        while (NeedsAnotherLocation())
        {
            curAdventure    = curCampaign.DrawLocation();

            if (curAdventure == null)
            {
                break;
            }

            curAdventure.LocationEnteredPlay();
            availableLocations.Add(curAdventure);
        }   
    }

    /// <summary>
    /// Takes every location, entrance included, out of play and resets it, then empties the list.
    /// </summary>
    private void DiscardAllAdventures()
    {
        foreach (Location curLoc in availableLocations)
        {
            curLoc.LocationLeftPlay();
            curLoc.ResetToDefaults();
        }
        availableLocations.Clear();
    }

    /// <summary>
    /// Leaves the current location, which also picks the next phase, then moves the active
    /// investigator to the entrance.
    /// </summary>
    public void MoveActiveInvestigatorToEntrance()
    {
        CurrentLocationLeave();

        activeInvestigator.MoveInvestigatorToLocation(entranceLocation);
    }

    public List<Die>    GetRollingDice()
    {
        return  dicePool.GetRollingDicePool();
    }

    public List<Die>    GetUsableDicePool()
    {
        return  dicePool.GetUsableDice();
    }

    /// <summary>
    /// Lists the active investigator's items that are usable now and would have some effect. The
    /// phase picks the inventory timings, Anytime items are added in all states but Midnight, and
    /// items are kept only when at least one effect passes EffectHasImpact.
    /// </summary>
    public List<InventoryItem>  GetPlayableInventory()
    {
        List<InventoryItem>                             retVal          = new List<InventoryItem>();

        if (activeInvestigator == null)
        {
            return retVal;
        }

        List<InventoryItem>  availableItems  = null;
        
        // PostRoll offers post-roll items plus those usable around any roll after the first.
        // PreFirstRoll offers only pre-roll items; a later PreRoll adds the after-first-roll
        // group.
        if (currentState     == GameState.LocationResolve_PostRoll)
        {
            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PostRoll);
            
            retVal.AddRange(availableItems);

            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll);
            
            retVal.AddRange(availableItems);
        }
        else if (currentState == GameState.LocationResolve_PreFirstRoll)
        {
            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreRoll);
            
            retVal.AddRange(availableItems);
        }
        else if (currentState == GameState.LocationResolve_PreRoll)
        {
            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreRoll);
            
            retVal.AddRange(availableItems);

            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll);
            
            retVal.AddRange(availableItems);
        }
        else if (currentState == GameState.Move)
        {
            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.Move);
            
            retVal.AddRange(availableItems);
        }
        else if (currentState == GameState.LocationResolve_StudentPostComplete)
        {
            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll);
            
            retVal.AddRange(availableItems);

            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PostRoll);
            
            retVal.AddRange(availableItems);

            availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.PreRoll);
            
            retVal.AddRange(availableItems);
        }
        else if (currentState == GameState.Midnight)
        {
            // Midnight returns before Anytime items are added, so nothing is playable then.
            return retVal;
        }

        availableItems  = activeInvestigator.GetInventory(InventoryItem.InventoryTiming.Anytime);

        retVal.AddRange(availableItems);

        // The collected items are moved into the working list so that retVal can be rebuilt with
        // only the items that have an effect.
        availableItems.Clear();
        availableItems.AddRange(retVal);

        retVal.Clear();

        foreach (InventoryItem curItem in availableItems)
        {
            GameNotification[]  effects = curItem.Effects;

            foreach (GameNotification curEffect in effects)
            {
                if (EffectHasImpact(curEffect))
                {
                    retVal.Add(curItem);
                    break;
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Lists investigators at the active location who may still focus a die. Nobody qualifies
    /// outside PreRoll and StudentPostComplete. Once a task has been completed this roll, only a
    /// musician who has not focused yet qualifies. Requires an active location.
    /// </summary>
    public List<Investigator>   GetInvestigatorsAbleToBeFocused()
    {
        List<Investigator>  atLocation      = InvestigatorsAtLocation(activeLocation.ID);
        List<Investigator>  shouldFocus     = new List<Investigator>();

        if (currentState == GameState.LocationResolve_PreRoll ||
            currentState == GameState.LocationResolve_StudentPostComplete)
        {
            if (TaskCompletedThisRoll())
            {
                // musicians can still assist with a task after a hold die ability has been completed
                foreach (Investigator investigator in atLocation)
                {
                    if (investigator.ID == Investigator.InvestigatorID.MUSICIAN && 
                        !focusingInvestigators.Contains(investigator))
                    {
                        shouldFocus.Add(investigator);
                    }
                }
            }
            else
            {
                foreach (Investigator investigator in atLocation)
                {
                    if (!focusingInvestigators.Contains(investigator))
                    {
                        shouldFocus.Add(investigator);
                    }
                }
            }
        }

        return shouldFocus;
    }

    /// <summary>
    /// Returns a copy of the focus list so callers cannot change it.
    /// </summary>
    public List<Investigator>   GetAssistedInvestigators()
    {
        List<Investigator>  retVal  = new List<Investigator>();

        foreach (Investigator curInvest in focusingInvestigators)
        {
            retVal.Add(curInvest);
        }

        return  retVal;
    }

    public void FireAbilityInventoryAvailabilityNotifications()
    {
        FireInventoryAvailabilityNotifications();
        FireAbilityAvailabilityNotifications();
    }
		
    /// <summary>
    /// Returns the model's own list, not a copy; changes made by callers affect the game.
    /// </summary>
    public List<Investigator>   GetAllInvestigators()
    {
        return  investigators;
    }

    /// <summary>
    /// Filters to investigators whose status is Playable, keeping turn order.
    /// </summary>
    public List<Investigator>   GetAllPlayableInvestigators()
    {
        List<Investigator>  retVal  = new List<Investigator>();

        foreach (Investigator curInvest in investigators)
        {
            if (curInvest.Status == Investigator.InvestigatorState.Playable)
            {
                retVal.Add(curInvest);
            }
        }

        return  retVal;
    }

    /// <summary>
    /// Checks only dice the pool reports as usable, against the active location's tasks.
    /// </summary>
    public List<Task>               GetTasksAbleToCompleteWithRoll()
    {
        return  activeLocation.GetTasksAbleToCompleteWithRoll(dicePool.GetUsableDice());
    }


    /// <summary>
    /// Matches by location ID rather than by object, and counts only Playable investigators.
    /// </summary>
    public List<Investigator>               InvestigatorsAtLocation(Location.LocationID idToCheck)
    {
        List<Investigator>  retVal  = new List<Investigator>();

        foreach (Investigator curInvest in investigators)
        {
            if (curInvest.Location != null && 
                curInvest.Location.ID == idToCheck && 
                curInvest.Status == Investigator.InvestigatorState.Playable)
            {
                retVal.Add(curInvest);
            }
        }


        return retVal;
    }

    /// <summary>
    /// Steps the turn backwards to the nearest earlier Playable investigator, resets the dice,
    /// announces the new investigator and picks the next phase.
    /// </summary>
    public void PrevInvestigator()
    {
        if (activeInvestigator != null)
        {
            activeInvestigator.InvestigatorBecameInactive();
        }

        activeInvestigatorIndex--;

        // Wraps below zero to the last index, e.g. with 4 investigators index 0 becomes 3.
        if (activeInvestigatorIndex < 0)
        {
            activeInvestigatorIndex = investigators.Count - 1;
        }

        // Walks backwards from the wrapped index with modulo arithmetic. With 4 investigators
        // starting at 3, it checks 3, 2 and 1 in turn.
        for (int index = 0; index < investigators.Count - 1; index++)
        {
            int indexToCheck    = (activeInvestigatorIndex - index + investigators.Count) % investigators.Count;

            if (investigators[indexToCheck].Status == Investigator.InvestigatorState.Playable)
            {
                activeInvestigatorIndex = indexToCheck;
                activeInvestigator      = investigators[indexToCheck];

                break;
            }
        }

        dicePool.ResetDicePool();

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.NewInvestigator), this);

        DetermineNextState();
    }

    /// <summary>
    /// Advances the turn to the next Playable investigator, searching forward with wrap-around. If
    /// none is found it posts GameOver_AllDead; otherwise it activates that investigator, resets
    /// the dice, announces the change and picks the next phase.
    /// </summary>
    public void NextInvestigator()
    {
        if (activeInvestigator != null)
        {
            activeInvestigator.InvestigatorBecameInactive();
        }

        activeInvestigatorIndex++;

        // An index equal to Count is left as is; the modulo below maps it to 0.
        if (activeInvestigatorIndex > investigators.Count)
        {
            activeInvestigatorIndex = 0;
        }

        bool    investigatorFound   = false;

        int numInvestigators    = investigators.Count;

        // Checks each position once starting at the current index, e.g. Count 4 and index 3 checks
        // 3, 0, 1, 2.
        for (int loopIndex = 0; loopIndex < numInvestigators; loopIndex++)
        {
            if (investigators[(activeInvestigatorIndex + loopIndex) % investigators.Count].Status == Investigator.InvestigatorState.Playable)
            {
                activeInvestigatorIndex = (activeInvestigatorIndex + loopIndex) % investigators.Count;
                activeInvestigator      = investigators[activeInvestigatorIndex];
                activeInvestigator.InvestigatorBecameActive();

                investigatorFound       = true;
                break;
            }
        }

        // Without a Playable investigator, the dice, the phase and the active investigator are
        // left unchanged.
        if (!investigatorFound)
        {
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_AllDead), this);
        }
        else
        {
            dicePool.ResetDicePool();

            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.NewInvestigator), this);

            DetermineNextState();
        }
    }

    public void MidnightStart()
    {
        ChangeState(GameState.Midnight);
    }

    /// <summary>
    /// Returns from the Midnight phase by the same rules used after leaving a location.
    /// </summary>
    public void MidnightDone()
    {
        DetermineNextState();
    }

    /// <summary>
    /// Marks the item used, records it against the active investigator, then refreshes both
    /// availability notifications because the inventory has changed.
    /// </summary>
    public void InventoryItemUsedByActiveInvestigator(InventoryItem toUse)
    {
        toUse.UseItem();

        activeInvestigator.InventoryUsed(toUse);

        FireInventoryAvailabilityNotifications();
        FireAbilityAvailabilityNotifications();
    }

    /// <summary>
    /// A null investigator means the active one; otherwise the item is charged to the given
    /// investigator.
    /// </summary>
    public void InventoryItemUsedByInvestigator(InventoryItem toUse, Investigator usingInvestigator)
    {
        if (usingInvestigator == null)
        {
            InventoryItemUsedByActiveInvestigator(toUse);
            return;
        }

        toUse.UseItem();

        usingInvestigator.InventoryUsed(toUse);

        FireInventoryAvailabilityNotifications();
        FireAbilityAvailabilityNotifications();
    }

    public void AllyAbilityUsed(Ally allyBeingUsed)
    {
        if (allyBeingUsed == null)
        {
            return;
        }

        allyBeingUsed.UseAbility();
    }


    /// <summary>
    /// Draws from the campaign's monster cup and places the result. Returns null if the cup gives
    /// nothing or no location accepts it.
    /// </summary>
    public Location PlaceNewMonster()
    {
        Monster     newMonst    = curCampaign.DrawMonsterFromCup();

        if (newMonst == null)
        {
            return null;
        }

        return  PlaceNewMonster(newMonst);
    }

    /// <summary>
    /// Puts a monster somewhere other than the active location. The first pass looks for a free
    /// monster slot, and the second takes the first location whose AssignMonsterToLocation accepts
    /// it. Both passes start at the same random location and wrap, e.g. 5 locations with start 3
    /// visit 3, 4, 0, 1, 2. Returns null if nothing accepted it.
    /// </summary>
    public Location PlaceNewMonster(Monster toPlace)
    {
        Location 
            placedLocation  = null;

        // Unity's integer Random.Range excludes its upper bound.
        int 
            startRange      = Random.Range(0, availableLocations.Count - 1);

        for (int index = 0; index < availableLocations.Count ; index++)
        {
            Location
                curLocation     = availableLocations[(startRange + index) % availableLocations.Count];

            if (curLocation == activeLocation)
            {
                // don't put new monsters in the same location that the investigators are at
                continue;
            }
            
            // first choice: put the monster to the next location with monster slots available
            if (curLocation.HasAvailableMonsterTaskSlots())
            {
                curLocation.AssignMonsterToLocation(toPlace);
                placedLocation           = curLocation;
                break;
            }
        }

        // second choice: let any other location take the monster
        if (placedLocation == null)
        {
            // The fallback pass lets the location decide whether it can still take the monster.
            for (int index = 0; index < availableLocations.Count; index++)
            {
                Location
                    curLocation     = availableLocations[(startRange + index) % availableLocations.Count];

                if (curLocation == activeLocation)
                {
                    // don't put new monsters in the same location that the investigators are at
                    continue;
                }

                if (curLocation.AssignMonsterToLocation(toPlace))
                {
                    placedLocation = curLocation;
                    break;
                }
            }
        }

        // Failure is only logged; the caller gets null and must handle an unplaced monster.
        if (placedLocation == null)
        {
            Debug.LogWarning("Unable to assign monster: " + toPlace + " to any location");
        }

        return placedLocation;
    }

    /// <summary>
    /// Makes the location with the given ID active. The previous location is deactivated, the
    /// active investigator moves there, and the dice pool is told about the new location. The phase
    /// then becomes PreFirstRoll. An unknown ID leaves activeLocation as it was, after the old
    /// location has been deactivated.
    /// </summary>
    public void PickLocationAsActive(Location.LocationID pickedLocation)
    {
        if (activeLocation != null)
        {
            activeLocation.LocationBecomeInactive();
        }

        foreach (Location curLoc in availableLocations)
        {
            if (curLoc.ID == pickedLocation)
            {
                activeLocation  = curLoc;
                activeLocation.LocationBecameActive();

                break;
            }
        }

        activeInvestigator.MoveInvestigatorToLocation(activeLocation);

        dicePool.NewActiveLocation();

        ChangeState(GameState.LocationResolve_PreFirstRoll);
    }

    /// <summary>
    /// Removes the location from play and returns anyone standing there to the entrance. Unlike
    /// DiscardAllAdventures, it does not call LocationLeftPlay.
    /// </summary>
    public void RemoveLocationFromGame(Location toRemove)
    {
        availableLocations.Remove(toRemove);

        foreach (Investigator curInvest in investigators)
        {
            if (curInvest.Location == toRemove)
            {
                curInvest.MoveInvestigatorToLocation(entranceLocation);
            }
        }
    }

    public void DebugClearDiceRoll()
    {
        dicePool.DebugClearNextRoll();
    }

    public void DebugAddDieToRoll(Die.DieResult toAdd)
    {
        dicePool.DebugAddDieToNextRoll(toAdd);
    }
    
    /// <summary>
    /// Rolls the pool, announces it, clears the terror flag for the new roll and, if a location is
    /// being resolved, moves to PostRoll. A roll in any other phase leaves the phase alone.
    /// </summary>
    public void RollDice()
    {
        dicePool.RollDice();

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiceRolled), this);

        terrorEffectFiredThisRoll   = false;
        
        if (currentState == GameState.LocationResolve_PreFirstRoll || 
            currentState == GameState.LocationResolve_PreRoll ||
            currentState == GameState.LocationResolve_StudentPostComplete)
        {
            ChangeState(GameState.LocationResolve_PostRoll);
        }
    }

    /// <summary>
    /// A reroll does not change the phase; only the availability notifications are refreshed.
    /// </summary>
    public void ReRollDice(List<Die> dice)
    {
        dicePool.ReRollDice(dice);

        FireAbilityInventoryAvailabilityNotifications();
    }    

    /// <summary>
    /// True only when no dice are left to roll and the held dice cannot finish any remaining task
    /// at the active location.
    /// </summary>
    public bool RollWillCauseLocationFailure()
    {
        List<Die>   held        = dicePool.GetHeldDice();
        List<Die>   nextRoll    = dicePool.GetRollingDicePool();

        if (nextRoll.Count > 0)
        {
            return false;
        }

        if (activeLocation.CanCompleteAnyRemainingTaskWithDice(held))
        {
            return false;
        }

        return true;
    }
#endregion Public Interface - Game Data Change
	
    /// <summary>
    /// Sets up a fixed test game: four set investigators, the Ithaqua campaign in debug mode and a
    /// set extra location. Apart from that it follows the StartNewGame sequence, leaving gameIsNew
    /// false.
    /// </summary>
    public void DebugStartNewGame()
    {
        // game setup
        clock   = new DoomClock();

        dicePool    = new DicePoolManager();

        unusableInventoryTypes.Clear();

        ScoreKeeper.Instance.StartNewGame();

        gameEndReason   = GameOverReason.None;

        monsterLog.StartLogging();
        monsterLog.ClearLog();

        // A new pool is built rather than reset, so every investigator ID can be pulled again.
        investigatorPool    = new InvestigatorPool();
        investigators.Clear();

        // setup default investigators
        investigators.Add(investigatorPool.PullInvestigator(Investigator.InvestigatorID.GANGSTER));
        investigators.Add(investigatorPool.PullInvestigator(Investigator.InvestigatorID.PROFESSOR));
        investigators.Add(investigatorPool.PullInvestigator(Investigator.InvestigatorID.HANDYMAN));
        investigators.Add(investigatorPool.PullInvestigator(Investigator.InvestigatorID.STUDENT));

        curCampaign = new CampaignIthaqua();

        (curCampaign as CampaignIthaqua).DebugStart();

        // per-investigator setup
        foreach (Investigator curInvest in investigators)
        {
            // start game only tasks, like set monster
            curInvest.EnteredGame();

            foreach (InventoryItem.InventoryType curItem in curInvest.StartingItems)
            {
                curInvest.InventoryAdded(curCampaign.DrawInventoryItem(curItem));
            }
        }

        DiscardAllAdventures();

        CreateEntranceLocation();

        // Added before the refill, so it counts toward the campaign's target number of locations.
        Location  debugLoc    = LocationFactory.Create(Location.LocationID.TheDoorIsAjar);

        availableLocations.Add(debugLoc);
        debugLoc.LocationEnteredPlay();

        RedrawAdventuresToLimit();
        
        activeInvestigatorIndex = 0;
        activeInvestigator      = investigators[activeInvestigatorIndex];
        activeInvestigator.InvestigatorBecameActive();

        // With only one location in play, everyone is placed there and marked stuck, which makes
        // DetermineNextState resolve it at once.
        if (availableLocations.Count == 1)
        {
            foreach (Investigator curInvest in investigators)
            {
                curInvest.MoveInvestigatorToLocation(availableLocations[0]);
                curInvest.Stuck = true;
            }
        }

        dicePool.ResetDicePool();

        MoveAllInvestigatorsToStartingLocation();

        // Set from the active investigator's position; after the move above that is normally the
        // entrance.
        activeLocation  = activeInvestigator.Location;

        DetermineNextState();

        gameInitialized = true;
        gameIsNew       = false;
    }

    /// <summary>
    /// Builds a new game. The clock, dice and score are reset, and the campaign is created and
    /// started before investigators draw their starting items from its decks. The board is then
    /// built, the first investigator activated and everyone placed, and the first phase is picked.
    /// At least one ID must give an investigator, since index 0 is read unguarded.
    /// </summary>
    public void StartNewGame(CampaignBase.CampaignType campaignTypeID, List<Investigator.InvestigatorID> investIDs)
    {
        // game setup
        clock   = new DoomClock();

        dicePool    = new DicePoolManager();

        ScoreKeeper.Instance.StartNewGame();

        gameEndReason   = GameOverReason.None;

        monsterLog.ClearLog();
        monsterLog.StartLogging();

        // Null for an unknown type, after which curCampaign.Start throws.
        curCampaign = CreateCampaignForCampaignType(campaignTypeID);

        investigators.Clear();

        // Unlike load and debug start, the existing pool is reset rather than replaced.
        investigatorPool.ResetPool();

        foreach (Investigator.InvestigatorID curID in investIDs)
        {
            Investigator    toAdd   = investigatorPool.PullInvestigator(curID);

            // IDs the pool cannot supply are skipped, so the game may start with fewer
            // investigators than requested.
            if (toAdd != null)
            {
                investigators.Add(toAdd);
            }
        }

        curCampaign.Start();

        // per-investigator setup
        foreach (Investigator curInvest in investigators)
        {
            curInvest.EnteredGame();

            // Each starting item type draws one item from the campaign's deck.
            foreach (InventoryItem.InventoryType curItem in curInvest.StartingItems)
            {
                curInvest.InventoryAdded(curCampaign.DrawInventoryItem(curItem));
            }
        }

        availableLocations.Clear();

        CreateEntranceLocation();

        // The entrance is created first, so it counts toward NeedsAnotherLocation before
        // adventures are drawn.
        RedrawAdventuresToLimit();
        
        activeInvestigatorIndex = 0;
        activeInvestigator      = investigators[activeInvestigatorIndex];
        activeInvestigator.InvestigatorBecameActive();

        dicePool.ResetDicePool();

        MoveAllInvestigatorsToStartingLocation();

        DetermineNextState();

        gameInitialized = true;
        // Marks a fresh game, as opposed to one restored by GameStateLoad.
        gameIsNew       = true;
    }

    /// <summary>
    /// A failed task costs one die and returns to PreRoll for another attempt.
    /// </summary>
    public void TaskFailLostDie(Die dieToLose)
    {
        dicePool.RemoveDieFromPool(dieToLose);

        ChangeState(GameState.LocationResolve_PreRoll);
    }

    /// <summary>
    /// True only in PreFirstRoll when the investigator has just moved from a different location and
    /// the location's entry notifications are still non-empty after conversion.
    /// </summary>
    public bool WillEntryEffectFire()
    {
        if (currentState != GameState.LocationResolve_PreFirstRoll || 
            activeInvestigator.PreviousLocation == activeInvestigator.Location.ID)
        {
            return false;
        }

        List<GameNotification>  entryNotes  = EntryEffectsToProcess();

        ConvertNotificationsForDisplay(entryNotes);

        if (entryNotes.Count > 0)
        {
            return true;
        }

        return  false;
    }

    /// <summary>
    /// Only checked before the first roll, against the active location's own effects; requires an
    /// active location.
    /// </summary>
    public bool WillStormEffectFire()
    {
        if (currentState != GameState.LocationResolve_PreFirstRoll)
        {
            return false;
        }

        List<LocationEffect>    effects = activeLocation.LocationEffects;

        foreach (LocationEffect curEffect in effects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.StormEffect)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Gathers the Entry-timed notifications of every active-location effect and converts them.
    /// Each call converts afresh, so random amounts are drawn again.
    /// </summary>
    public List<GameNotification> EntryEffectsToProcess()
    {
        List<GameNotification> retVal = new List<GameNotification>();
        
        foreach (LocationEffect curEffect in activeLocation.LocationEffects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.Entry)
            {
                retVal.AddRange(curEffect.Effects);
            }
        }

        ConvertNotificationsForDisplay(retVal);

        return retVal;
    }

    /// <summary>
    /// Decides whether the active location's terror effect applies to this roll. It needs a Terror
    /// effect, no task completed yet, and a rolling die showing TERROR. The scientist and a
    /// campaign that blocks terror both turn the result into false, and mark the roll as handled.
    /// </summary>
    public bool WillTerrorEffectFire()
    {
        bool    eventOnRedDie       = false;
        bool    hasTerrorEffect     = false;

        // Once a task has been completed this roll, terror never fires.
        if (activeLocation == null || TaskCompletedThisRoll())
        {
            return false;
        }

        foreach (LocationEffect curEffect in activeLocation.LocationEffects)
        {
            if (curEffect.Timing == LocationEffect.EffectTiming.Terror)
            {
                hasTerrorEffect = true;
                break;
            }
        }

        if (!hasTerrorEffect)
        {
            return false;
        }

        // After the flag is set for this roll, the dice are not checked again and the result stays
        // false until RollDice clears it.
        if (!terrorEffectFiredThisRoll && !TaskCompletedThisRoll())
        {
            List<Die>   rollingDice = dicePool.GetRollingDicePool();

            foreach (Die curDie in rollingDice)
            {
                if (curDie.State == Die.DieState.Rolling && curDie.Result == Die.DieResult.TERROR)
                {
                    eventOnRedDie = true;
                    break;
                }
            }
        }

        // The scientist's passive ability cancels the terror and flags the ability as used. A
        // campaign that forbids terror cancels it too, and in Nyarlathotep it posts an ally
        // passive activation carrying the value 8.
        if (eventOnRedDie && activeInvestigator.ID == Investigator.InvestigatorID.SCIENTIST)
        {
            terrorEffectFiredThisRoll   = true;

            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), activeInvestigator);

            return  false;
        }
        else if (eventOnRedDie && !Campaign.CanApplyTerrorEffect)
        {
            terrorEffectFiredThisRoll   = true;
            
            if (Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
            {
                GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.AllyAbility_PassiveActivation, 8), this);
            }

            return  false;
        }

        return eventOnRedDie;
    }

    /// <summary>
    /// Collects the Terror-timed notifications of the active location and converts them. With no
    /// active location, the empty list still goes through conversion.
    /// </summary>
    public List<GameNotification> TerrorEffectsToProcess()
    {
        List<GameNotification>  retVal  = new List<GameNotification>();
        
        if (activeLocation != null)
        {
            foreach (LocationEffect curEffect in activeLocation.LocationEffects)
            {
                if (curEffect.Timing == LocationEffect.EffectTiming.Terror)
                {
                    retVal.AddRange(curEffect.Effects);
                }
            }
        }

        ConvertNotificationsForDisplay(retVal);

        return retVal;
    }

    public bool TaskCompletedThisRoll()
    {
        return  dicePool.TaskCompletedThisRoll;
    }


    /// <summary>
    /// Lets the active investigator rewrite the notes first. Only when that call returns true are
    /// random amounts resolved and the campaign's rewrite applied.
    /// </summary>
    public void ConvertNotificationsForDisplay(List<GameNotification> toConvert)
    {
        if (activeInvestigator.ModifyPendingNotifications(toConvert))
        {
            ConvertNotificationsAfterAbilities(toConvert);
        }
    }

    /// <summary>
    /// Replaces each random-amount notification with a fixed one of the matching kind. The
    /// magnitude is drawn from 0 to |Data| inclusive and keeps Data's sign, e.g. Data -3 gives a
    /// loss from 0 to 3. The list is then handed to the campaign for its own changes.
    /// </summary>
    public void ConvertNotificationsAfterAbilities(List<GameNotification> toConvert)
    {
        List<GameNotification>  toRemove    = new List<GameNotification>();
        List<GameNotification>  toAdd       = new List<GameNotification>();

        GameNotification        newNote     = null;

        foreach (GameNotification curNote in toConvert)
        { 
            // The upper bound is |Data| + 1 because integer Random.Range excludes it; a negative
            // Data draws on the magnitude and the sign is restored below.
            int newRand = Random.Range(0, Mathf.Abs(curNote.Data) + 1);

            if (curNote.Data < 0)
            {
                newRand *= -1;
            }

            switch (curNote.ID)
            {
                case GameNotification.GameNotificationType.RandomSanityCurrent:
                    newNote = new GameNotification(GameNotification.GameNotificationType.SanityCurrent, newRand);
                    newNote.Source  = curNote.Source;
                    toAdd.Add(newNote);
                    toRemove.Add(curNote);
                    break;

                case GameNotification.GameNotificationType.RandomStaminaCurrent:
                    newNote = new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, newRand);
                    newNote.Source  = curNote.Source;
                    toAdd.Add(newNote);
                    toRemove.Add(curNote);
                    break;

                case GameNotification.GameNotificationType.RandomInventoryCurrentRandomAmount:
                    newNote = new GameNotification(GameNotification.GameNotificationType.RandomInventoryCurrent, newRand);
                    newNote.Source  = curNote.Source;
                    toAdd.Add(newNote);
                    toRemove.Add(curNote);
                    break;

                case GameNotification.GameNotificationType.CommonItemAll:
                    break;

                default:
                    break;
            }
        }

        // Removals and additions wait until the loop ends, so the list is not changed while it is
        // being iterated.
        foreach (GameNotification removeNote in toRemove)
        {
            toConvert.Remove(removeNote);
        }

        toConvert.AddRange(toAdd);

        // The campaign sees the list after the random amounts are fixed.
        curCampaign.ModifyPendingNotifications(toConvert);
    }

    /// <summary>
    /// Applies a notification's effect on the model before it is dispatched. Returns false only for
    /// the Monster case when the scientist's ability replaces placing a monster; every other case
    /// returns true.
    /// </summary>
    public bool ProcessNotificationPreDispatch(GameNotification toProcess)
    {
        switch (toProcess.ID)
        {
            // A death empties the focus list, then removes the investigator. If that is the active
            // investigator, this fails the current location.
            case GameNotification.GameNotificationType.InvestigatorDead:
                focusingInvestigators.Clear();    

                Investigator    newDead = toProcess.Source as Investigator;

                RemoveInvestigatorFromGame(newDead);
                break;

            // Sticks the active investigator only while a location is being resolved, so
            // DetermineNextState keeps them there.
            case GameNotification.GameNotificationType.CurrentInvestigatorStuck:
                if (activeInvestigator != null && activeLocation != null)
                {
                    activeInvestigator.Stuck    = true;
                }
                break;

            case GameNotification.GameNotificationType.DiscardTerrorDice:
                dicePool.DiscardTerrorDice(toProcess);
                break;

            // Any portal the campaign draws is added through the LocationNew case below when that
            // notification is processed.
            case GameNotification.GameNotificationType.GateOpens:
                Location
                    portal  = curCampaign.DrawPortal();

                if (portal != null)
                {
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LocationNew), portal);
                }
                break;

            // Raises the trophy value of the effect's originating location by a random 0 to Data,
            // e.g. Data 2 adds 0, 1 or 2.
            case GameNotification.GameNotificationType.RandomAddLocationTrophy:
                LocationEffect
                    location = toProcess.Source as LocationEffect;

                if (location != null)
                {
                    Location
                        loc = location.OriginObject as Location;
                    
                    if (loc != null)
                    {
                        loc.SetTrophyValue(loc.TrophyReward + Random.Range(0, toProcess.Data + 1));
                    }
                }
                break;

            // just a game state change, not notification. used with investigator trades
            case GameNotification.GameNotificationType.InventoryRewardCurrent:
                activeInvestigator.InventoryAdded(toProcess.Source as InventoryItem);
                break;

            // just a game state change, not notification. used with investigator trades
            case GameNotification.GameNotificationType.InventoryRewardTarget:
                Investigator    currenttarget   = toProcess.Target as Investigator;

                if (currenttarget != null)
                {
                    currenttarget.InventoryAdded(toProcess.Source as InventoryItem);
                }
                break;

            // Only changes to the active investigator's inventory trigger the refresh.
            case GameNotification.GameNotificationType.InvestigatorInventoryChanged:
                Investigator    invesInventory  = toProcess.Source as Investigator;

                if (invesInventory != null && invesInventory == activeInvestigator)
                {
                    FireAbilityInventoryAvailabilityNotifications();
                    FireInventoryAvailabilityNotifications();
                }
                break;

            // Removes all of the active investigator's stamina.
            case GameNotification.GameNotificationType.DevourCurrentInvestigator:
                if (activeInvestigator != null)
                {
                    activeInvestigator.AffectStamina(-activeInvestigator.CurrentStamina);
                }
                break;

            // Outside Midnight, the scientist's passive activation replaces the new monster.
            case GameNotification.GameNotificationType.Monster:
                if (activeInvestigator.ID == Investigator.InvestigatorID.SCIENTIST && currentState != GameState.Midnight)
                {
                    // it is an ability to see the front of the cup, use that instead of placing a monster
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), activeInvestigator);
                    return false;
                }
                else
                {
                    // Draws Data monsters. Each placed one is activated, and MonsterAppeared is
                    // posted for every drawn monster, with a null location if it could not be
                    // placed.
                    for (int count = 0; count < toProcess.Data; count++)
                    {
                        Monster newMon  = curCampaign.DrawMonsterFromCup();

                        Location
                            loc         = (newMon != null) ? PlaceNewMonster(newMon) : null;

                        if (newMon != null)
                        {
                            if (loc != null)
                            {
                                newMon.MonsterBecameActive();
                            }
                            
                            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterAppeared), newMon, loc);
                        }
                    }
                }
                break;

            // Draws Data monsters from the cup and announces each with the effect's originating
            // location as the target, without calling PlaceNewMonster.
            case GameNotification.GameNotificationType.MonsterOnLocation:
                LocationEffect
                    origLocEff  = toProcess.Source as LocationEffect;

                if (origLocEff != null)
                {
                    Location
                        loc = origLocEff.OriginObject as Location;
                    
                    if (loc != null)
                    {
                        for (int count = 0; count < toProcess.Data; count++)
                        {
                            Monster newMon    = curCampaign.DrawMonsterFromCup();

                            if (newMon != null)
                            {
                                newMon.MonsterBecameActive();
                            }
                            
                            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterAppeared), newMon, loc);
                        }
                    }
                }
                break;

            // Data is read as a monster ID and a new monster of that kind is created and placed,
            // not drawn from the cup.
            case GameNotification.GameNotificationType.MonsterSpecific:
                Monster
                     specMon    = ModelFactory.CreateMonster((Monster.MonsterID)toProcess.Data);

                if (specMon != null)
                {
                    Location
                        loc    = PlaceNewMonster(specMon);

                    if (loc != null)
                    {
                        specMon.MonsterBecameActive();
                    }
                    
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterAppeared), specMon, loc);
                }
                break;

            // Monsters are deactivated here; removal from the location happens elsewhere.
            case GameNotification.GameNotificationType.MonsterWasDefeated:
                if (toProcess.Source is Monster)
                {
                    (toProcess.Source as Monster).MonsterBecameInactive();
                }
                break;

            case GameNotification.GameNotificationType.DefeatAllMonsters:
                RemoveAllMonsters();
                break;

            // Both the filled doom track and the loss of every investigator count as a defeat.
            case GameNotification.GameNotificationType.GameOver_DoomTrackFilled:
            case GameNotification.GameNotificationType.GameOver_AllDead:
                GameOver(GameOverReason.Defeat);
                break;

            case GameNotification.GameNotificationType.GameOver_ElderSignVictory:
                GameOver(GameOverReason.Victory);
                break;

            case GameNotification.GameNotificationType.GameOver_Resign:
                GameOver(GameOverReason.Resign);
                break;

            // The path by which drawn locations and portals join availableLocations.
            case GameNotification.GameNotificationType.LocationNew:
                if (toProcess.Source is Location)
                {
                    availableLocations.Add(toProcess.Source as Location);
                }
                break;

            default:
                break;
        }
        
        return true;
    }

    /// <summary>
    /// Tells whether using an effect would change anything right now, from the dice pool, the
    /// investigators or the locations. Ability availability and playable inventory are both
    /// filtered through it. Types not listed give false.
    /// </summary>
    public bool EffectHasImpact(GameNotification note)
    {
        switch (note.ID)
        {
            case GameNotification.GameNotificationType.InvestigatorAbility_Entertainer:
            case GameNotification.GameNotificationType.ResultToAny:
                return  true;

            case GameNotification.GameNotificationType.InvestigatorAbility_Professor:
                return (dicePool.RollingDicePoolHasTerror());

            case GameNotification.GameNotificationType.ResultToLore:
            case GameNotification.GameNotificationType.ResultToPeril:
                return true;

            case GameNotification.GameNotificationType.InvestigatorAbility_Gangster:
                return (dicePool.RollingDicePoolHasTerror());

            // True for any rolling die showing INVESTIGATION1 or INVESTIGATION2, or showing
            // INVESTIGATION3 on a die that is not green.
            case GameNotification.GameNotificationType.InvestigatorAbility_Photographer:
                List<Die>   roll    = dicePool.GetRollingDicePool();

                foreach (Die curDie in roll)
                {
                    if (curDie.Result == Die.DieResult.INVESTIGATION1 ||
                        curDie.Result == Die.DieResult.INVESTIGATION2)
                    {
                        return true;
                    }
                    else if (curDie.Result == Die.DieResult.INVESTIGATION3 && 
                             curDie.Type != Die.DieType.Green)
                    {
                        return true;
                    }
                }
                break;

            // True if any available die is red or yellow.
            case GameNotification.GameNotificationType.InvestigatorAbility_Dilettante:
                bool    retVal      = false;
                List<Die>
                      subStandardDice   = dicePool.GetAvailableDice();
                
                foreach (Die curDie in subStandardDice)
                {
                    if (curDie.Type == Die.DieType.Red || 
                        curDie.Type == Die.DieType.Yellow)
                    {
                        retVal  = true;
                    }
                }
                return retVal;
                    

            case GameNotification.GameNotificationType.DieRed:
                List<Die>   reds   = dicePool.GetAvailableDice();

                foreach (Die curDie in reds)
                {
                    if (curDie.Type == Die.DieType.Red)
                    {
                        return  true;
                    }
                }
                break;

            case GameNotification.GameNotificationType.DieYellow:
                List<Die>   yellows   = dicePool.GetAvailableDice();

                foreach (Die curDie in yellows)
                {
                    if (curDie.Type == Die.DieType.Yellow)
                    {
                        return  true;
                    }
                }
                break;

            // True if any green die is lost or used.
            case GameNotification.GameNotificationType.DieGreenRecover:
            case GameNotification.GameNotificationType.InvestigatorAbility_Actress:
                List<Die>   allDice     = dicePool.GetAllDice();

                foreach (Die curDie in allDice)
                {
                    if (curDie.Type == Die.DieType.Green)
                    {
                        if (curDie.State == Die.DieState.Lost ||
                            curDie.State == Die.DieState.Used)
                        {
                            return  true;
                        }
                    }
                }
                break;

            case GameNotification.GameNotificationType.DefeatAllMonsters:
                foreach (Location curLoc in availableLocations)
                {
                    if (curLoc.GetNumberMonsterTasks() > 0)
                    {
                        return true;
                    }
                }
                break;

            case GameNotification.GameNotificationType.SpellLock:
                List<Die>   lockDice    = dicePool.GetRollingDicePool();
        
                if (lockDice.Count > 0)
                {
                    return true;
                }
                break;

            case GameNotification.GameNotificationType.SanityCurrentFull:
            case GameNotification.GameNotificationType.SanityCurrent:
                if (activeInvestigator.CurrentSanity < activeInvestigator.MaxSanity)
                {
                    return true;
                }
                break;

            case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
            case GameNotification.GameNotificationType.SanityAnyFull:
                foreach (Investigator curInvest in investigators)
                {
                    if (curInvest.CurrentSanity < curInvest.MaxSanity && curInvest.Status == Investigator.InvestigatorState.Playable)
                    {
                        return true;
                    }
                }
                break;

            case GameNotification.GameNotificationType.StaminaCurrentFull:
            case GameNotification.GameNotificationType.StaminaCurrent:
                if (activeInvestigator.CurrentStamina < activeInvestigator.MaxStamina)
                {
                    return true;
                }
                break;

            case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
            case GameNotification.GameNotificationType.StaminaAnyFull:
                foreach (Investigator curInvest in investigators)
                {
                    if (curInvest.CurrentStamina < curInvest.MaxStamina && curInvest.Status == Investigator.InvestigatorState.Playable)
                    {
                        return true;
                    }
                }
                break;

            case GameNotification.GameNotificationType.InvestigatorAbility_Handyman:
                List<Die>   challengeDice   = dicePool.GetRollingDicePool();

                foreach (Die cur in challengeDice)
                {
                    if (cur.Type == Die.DieType.Yellow)
                    {
                        return true;
                    }
                }
                break;

            case GameNotification.GameNotificationType.InvestigatorAbility_Urchin:
                List<Die>   horrorDice  =  dicePool.GetRollingDicePool();

                foreach (Die cur in horrorDice)
                {
                    if (cur.Result == Die.DieResult.TERROR)
                    {
                        return true;
                    }
                }
                break;

            // Meaningful only when sanity and stamina differ, e.g. 3 and 5.
            case GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist:
                return (activeInvestigator.CurrentSanity != activeInvestigator.CurrentStamina);

            case GameNotification.GameNotificationType.InvestigatorAbility_Dreamer:
            case GameNotification.GameNotificationType.GateOpens:
                if (curCampaign.CanCreatePortal())
                {
                    return  true;
                }
                break;
            
            case GameNotification.GameNotificationType.InvestigatorAbility_PrivateEye:
            case GameNotification.GameNotificationType.InvestigatorAbility_Researcher:
            case GameNotification.GameNotificationType.ClueReroll:
                List<Die>   rerollDice  = dicePool.GetRollingDicePool();

                return (rerollDice.Count > 0);

            case GameNotification.GameNotificationType.DefeatMonster:
                return (activeLocation != null && activeLocation.GetNumberMonsterTasks() > 0);

            case GameNotification.GameNotificationType.AllyAbility_Emissary:
                List<Die>   allAllyDice     = dicePool.GetAllDice();

                foreach (Die cur in allAllyDice)
                {
                    if (cur.State == Die.DieState.Locked)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }
		
    /// <summary>
    /// Ends the game. Subscribers to GameStateChanged are dropped before the phase changes, so none
    /// are told of GameOver through that event. The reason is recorded and the in-progress flag is
    /// cleared and flushed, so GameStateInProgress reports false afterwards.
    /// </summary>
    public void GameOver(GameOverReason newReason)
    {
        GameStateChanged    = delegate() {  };

        ChangeState(GameState.GameOver);

        // A victory replaces any earlier reason; any other reason is kept only if none was set.
        if (newReason == GameOverReason.Victory)
        {
            gameEndReason   = newReason;
        }
        else if (gameEndReason == GameOverReason.None)
        {
            gameEndReason   = newReason;
        }

        SaveLoadController.Instance.SetInt(kKeyGameInProgress, 0);
        SaveLoadController.Instance.Save();
        PlayerPrefs.Save();
    }
    
    /// <summary>
    /// Tears the game down. The campaign ends, notification listeners are removed, and every
    /// location is reset and dropped. The active location is left and then replaced by an Empty
    /// one. Each investigator is deactivated and removed, and the dice locks and pool are reset.
    /// </summary>
    public void EndCurrentGame()
    {
        curCampaign.End();

        // Listeners are removed before the teardown, so the notifications it posts are not
        // delivered to them.
        GameNotificationProcessor.Instance.RemoveAllEventListeners();

        Location    toRemove    = null;

        while (availableLocations.Count > 0)
        {
            toRemove    = availableLocations[0];
            toRemove.ResetToDefaults();
            availableLocations.Remove(toRemove);
        }

        // With the list already empty, this deactivates the active location and sends the phase to
        // Move.
        CurrentLocationLeave();
        
        availableLocations.Clear();

        // Leaves a placeholder location in place of null.
        activeLocation  = ModelFactory.CreateLocation(Location.LocationID.Empty);

        foreach (Investigator curInvest in investigators)
        {
            curInvest.InvestigatorBecameInactive();
            curInvest.LeftGame();
        }

        investigators.Clear();
        
        dicePool.RemoveAllDiceLocks();

        dicePool.ResetDicePool();

        gameInitialized = false;
    }
		
#region Protected Interface
    /// <summary>
    /// The only writer of currentState. The availability checks run after the assignment because
    /// they read the new phase, and GameStateChanged fires last so listeners see the updated
    /// notifications. Requires a campaign, since its ID is read.
    /// </summary>
    protected void ChangeState(GameState curState)
    {
        currentState        = curState;

        FireAbilityAvailabilityNotifications();
        FireInventoryAvailabilityNotifications();

        if (Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
        {
            FireAllyAbilityAvailablilityNotifications();
        }

        GameStateChanged();
    }
    
    /// <summary>
    /// Picks the phase after a turn step. A stuck investigator resolves their own location, a
    /// single location in play is resolved by moving the active investigator there, and otherwise
    /// the phase becomes Move.
    /// </summary>
    protected void DetermineNextState()
    {
        if (activeInvestigator != null && activeInvestigator.Stuck)
        {
            activeLocation  = activeInvestigator.Location;
            activeLocation.LocationBecameActive();
            ChangeState(GameState.LocationResolve_PreFirstRoll);
        }
        else if (availableLocations.Count == 1)
        {
            activeLocation  = availableLocations[0];
            activeInvestigator.MoveInvestigatorToLocation(activeLocation);
            activeLocation.LocationBecameActive();
            ChangeState(GameState.LocationResolve_PreFirstRoll);
        }
        else
        {
            ChangeState(GameState.Move);
        }
    }

    /// <summary>
    /// A single location places everyone there and marks them stuck. Otherwise everyone goes to the
    /// entrance, and without an entrance nothing moves and a message is logged.
    /// </summary>
    private void MoveAllInvestigatorsToStartingLocation()
    {
        if (availableLocations.Count == 1)
        {
            foreach (Investigator curInvest in investigators)
            {
                curInvest.MoveInvestigatorToLocation(availableLocations[0]);
                curInvest.Stuck = true;
            }           
        }
        else if (entranceLocation != null)
        {
            foreach (Investigator curInvest in investigators)
            {
                curInvest.MoveInvestigatorToLocation(entranceLocation);
            }            
        }
        else
        {
            Debug.Log("GameModel.MoveAllInvestorsToStartingLocation - Unable to move all investigators to a location, more than 1 location, and entrance is null");
        }
    }

    /// <summary>
    /// Posts whether the active investigator's phase ability can be used now. It counts as
    /// available only if some effect passes EffectHasImpact; no investigator or no ability posts
    /// unavailable.
    /// </summary>
    protected void FireAbilityAvailabilityNotifications()
    {
        if (activeInvestigator != null)
        {
            InventoryItem   ability = GetActiveInvestigatorAbility();

            if (ability != null)
            {
                bool    active  = false;

                foreach (GameNotification curNote in ability.Effects)
                {
                    if (EffectHasImpact(curNote))
                    {
                        active  = true;
                        break;
                    }
                }

                if (active)
                {
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable), activeInvestigator);
                }
                else
                {
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), activeInvestigator);
                }
            }
            else
            {
                GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), activeInvestigator);
            }
        }
        else
        {
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), activeInvestigator);
        }
    }

    /// <summary>
    /// Posts available or unavailable depending on whether GetPlayableInventory finds anything.
    /// </summary>
    protected void FireInventoryAvailabilityNotifications()
    {
        List<InventoryItem> inventory   = GetPlayableInventory();

        if (inventory.Count > 0)
        {
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InventoryUse_Available), this);
        }
        else
        {
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InventoryUse_Unavailable), this);
        }
    }

    /// <summary>
    /// Only Nyarlathotep games post the ally update; other campaigns return without posting.
    /// </summary>
    private void FireAllyAbilityAvailablilityNotifications()
    {
        CampaignNyarlathotep    nyarCampaign    = Campaign as CampaignNyarlathotep;

        if (nyarCampaign == null)
        {
            return;
        }

        GameNotification    note    = new GameNotification(GameNotification.GameNotificationType.AllyAbility_UpdateNotification);

        GameNotificationProcessor.Instance.PostNotification(note, this);
    }

    /// <summary>
    /// Adds the campaign's entrance to the locations in play and remembers it. If the campaign
    /// returns null, nothing is added and the previous entranceLocation is kept.
    /// </summary>
    public void CreateEntranceLocation()
    {
        Location entLoc = curCampaign.GetEntranceLocation();

        if (entLoc != null)
        {
            availableLocations.Add(entLoc);
            entranceLocation = entLoc;
        }
    }


    /// <summary>
    /// Sums one item type across all investigators, whatever their status, e.g. counts 1 and 2 meet
    /// a quantity of 3.
    /// </summary>
    protected bool InvestigatorsHaveAtLeastItemType(InventoryItem.InventoryType type, int qty)
    {
        int     count = 0;

        foreach (Investigator curInvest in investigators)
        {
            count   += curInvest.NumberOfInventoryType(type);
        }

        return (count >= qty);
    }

    protected void HoldDice(List<Die> toHold)
    {
        dicePool.HoldDice(toHold);
    }

    /// <summary>
    /// Counts locations whose IsOtherWorld is false, entrance included, and asks for another while
    /// that count is below the campaign's target, e.g. a target of 6 with 5 such locations gives
    /// true.
    /// </summary>
    protected bool NeedsAnotherLocation()
    {
        int numPortals  = 0;

        foreach (Location curLoc in availableLocations)
        {
            if (!curLoc.IsOtherWorld)
            {
                numPortals++;
            }
        }

        if (numPortals >= curCampaign.NumNonPortalLocationsToHaveInPlay)
        {
            return false;
        }

        return true;
    }
		
    /// <summary>
    /// Takes an investigator out of play. If it is the active one, the focus list is cleared and
    /// the current location fails first. It then goes to the entrance, is deactivated and leaves
    /// the game; null is ignored.
    /// </summary>
    protected void RemoveInvestigatorFromGame(Investigator toRemove)
    {
        if (toRemove == null)
        {
            return;
        }

        if (toRemove == activeInvestigator)
        {
            focusingInvestigators.Clear();

            CurrentLocationFail();
        }

        toRemove.MoveInvestigatorToLocation(entranceLocation);
        toRemove.InvestigatorBecameInactive();

        toRemove.LeftGame();
    }
		
    /// <summary>
    /// Maps a campaign type to a new instance of its class; an unlisted type gives null.
    /// </summary>
    protected CampaignBase  CreateCampaignForCampaignType(CampaignBase.CampaignType pickedType)
    {
        switch (pickedType)
        {
            case CampaignBase.CampaignType.Azathoth:
                return new CampaignAzathoth();
                
            case CampaignBase.CampaignType.Cthulhu:
                return new CampaignCthulhu();

            case CampaignBase.CampaignType.Ithaqua:
                return new CampaignIthaqua();

            case CampaignBase.CampaignType.Tsathoggua:
                return new CampaignTsathoggua();

            case CampaignBase.CampaignType.Yig:
                return new CampaignYig();

            case CampaignBase.CampaignType.Hastur:
                return new CampaignHastur();

            case CampaignBase.CampaignType.Nyarlathotep:
                return new CampaignNyarlathotep();

            default:
                return  null;
        }
    }
#endregion Protected Interface
}
