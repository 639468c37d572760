/*
 * Models one location card: its ordered tasks, its reward and failure notifications, its attached
 * location effects, and the game-flow hooks that change them. Tasks live in one list, and a
 * Monster can take the place of a task it covers. AssignMonsterToLocation and Load put monsters
 * into that list. ResolvePendingCompleteTasks takes defeated monsters out and puts back the tasks
 * they covered. Completion happens in two steps: completion calls only flag a task as pending
 * complete and fire its results, and the flags are settled later when the location succeeds, fails
 * or becomes inactive. Save records monster positions and pending flags by task index, and Load
 * replays them onto this location's current task list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// location.
/// 
/// model
/// </summary>
public class Location {
    /// <summary>
    /// Members after MUSEUM_START_ID take implicit sequential values, so adding or reordering a
    /// member renumbers everything after it. Save and LocationDeck.Save store these values as ints.
    /// </summary>
    public enum LocationID
    {
        Invalid = 0,
        Empty = 1,
        Entrance = 2,
        /// <summary>
        /// Each *_START_ID and *_END_ID pair brackets its group exclusively: GetLocationTypeFromID
        /// gives a group's LocationType only to IDs strictly between the pair.
        /// </summary>
        MUSEUM_START_ID = 3,
        Archives,
        AncientRelics,
        APeculiarSpecimen,
        ASecretGathering,
        ATerribleDiscovery,
        AdministrationOffice,
        BloodOnTheFloor,
        Curator,
        DidYouHearThat,
        DontFallAsleep,
        ForgottenKnowledge,
        GalaInTheGreatHall,
        GateToElsewhere,
        HallwayOnFire,
        HauntedByAShadowyFigure,
        HiddenPassage,
        HorribleVisions,
        KoiPond,
        LateNightBreakIn,
        LightsOut,
        MedusaExhibit,
        MysteriousTome,
        PleaseDoNotTouchTheExhibits,
        PublicLavatory,
        RemainsOfTheHighPriest,
        RiotInTheStreets,
        SecurityOffice,
        SomethingHasBrokenFree,
        StayAwayFromTheWindows,
        StorageCloset,
        TempestInATeapot,
        TheElderSign,
        TheGiftShop,
        TheGuidedTour,
        TheGraveyard,
        TheHallOfTheDead,
        TheHedgeMaze,
        TheKeyToBeyond,
        TheLoadingDock,
        TheMissingRecords,
        TheWritingOnTheWall,
        TheresSomethingInTheBasement,
        TransportedByMagic,
        UnnaturalHabitat,
        VerminInThePipes,
        WeNeedToFindHelp,
        WhenNightFalls,
        YouBecomeThatWhichYouFearMost,
		CaptainsLog,
        SinisterRitual,
        SlitheringShadows,
        InTheStacks,
        MidnightVisitor,
        TheNightWatchman,
        VisitingAntiquarian,
		CrazedWritings,
		FragmentsOfKnowledge,
		StrangeRobberies,
		SeekingLeads,
        PrizedDisplay,
        HiddenThreat,
        Drugged,
        AssassinationAttempt,
        BecomingOther,
        Malaise,
        Sloth,
        InkyBlackness,
        FormlessNightmares,
        TheDirectorsSafe,
        TheBoilerRoom,
        WalkingTheLedge,
        MysteriousPuzzleBox,
        TheDoorIsAjar,
        ItsGotMe,
        TheTrueHistory,
        BloodyFootprints,
        RepugnantTome,
        RiteOfPassage,
        VitalInformation,
        LingeringCurse,
        UnderConstruction,
        TooQuiet,
        BreakOnThrough,
        HarbingerOfInsanity,
        CarvingTheYellowSign,
        HeraldOfTheKing,
        TheKingInYellow,
        MUSEUM_END_ID,
        PORTAL_START_ID,
        Yuggoth,
        Rlyeh,
        TheAbyss,
        TheDreamlands,
        CityOfTheGreatRace,
        GreatHallOfCeleano,
        PlateauOfLeng,
        AnotherDimension,
        Vhoorl,
        LostCarcosa,
        VortexOfTime,
        PORTAL_END_ID,

        OCEAN_START_ID,
        TheGreatCalling,
        BlottingOutTheStars,
        TwilightRitual,
        RagingStorm,
        Monsoon,
        ThingsOfTheDeep,
        MeasurelessToMan,
        AltarOfMadness,
        MistyWaters,
        VisionsOfCthulhu,
        OceanicAbomination,
        SmokeOnTheWater,
        SailorsDoom,
        AquaticAttack,
        CoastalCave,
        ObsceneStatue,
        ShadowedReef,
        ForgottenIsle,
        DangerousWaters,
        TheTabletOfRlyeh,
        OminousTemple,
        SeasideCircle,
        GhoulInfestedIsle,
        Stowaway,
        OCEAN_END_ID,

        TUNDRA_START_ID,
        Avalanche,
        BlackOut,
        BloodInTheSnow,
        BoneCarver,
        CabinFever,
        CallNorthernLights,
        CorruptedTrapper,
        FindingTheTrail,
        HuntingParty,
        MountainPass,
        IntoTheWild,
        TheMidnightSun,
        ImpossibleCavern,
        MurderInTheNight,
        PoisonedLand,
        StrangeReadings,
        TheHunterOfMen,
        BlackObelisk,
        NativeWarning,
		TheRoadNotTaken,
        TheStorm,
        ForceOfNature,
        ThroughTheIce,
        Trapped,
        WhiteOut,
        TUNDRA_END_ID,

        DESERT_START_ID,
        ABygoneEra,
        AGuidingSpirit,
        APrivateParty,
        DarkHeartOfCairo,
        EventideSurveillance,
        FactsNotTruth,
        HunterOfTheSign,
        ALostHistory,
        MasterOfAmulets,
        MenderOfFlesh,
        MosqueOfIbnTulun,
        NightJob,
        OutOfTheWay,
        ScourTheEarth,
        ScryeTheFuture,
        ShadowsOutOfTime,
        ImageOfNephrenKa,
        StreetProphet,
        TomeOfAlhazred,
        TreasuresOfThePast,
        BeyondTheGrave,
        CaveIn,
        Chakota,
        BedouinSpirit,
        CityOfThePillars,
        CurseOfThePharaohs,
        DesertCaravan,
        DigSite,
        EvilAwakens,
        HorrorsOfThePast,
        MetaphysicalForces,
        SandStorm,
        BurrowerBeneath,
        SkinWeed,
        TheSpiritOfMania,
        WhispererInDarkness,
        TheHieroglyphist,
        ThePunishingSun,
        TheVoiceOfThoth,
        WelcomeToEgypt,
        TheTatteredQueen,
        BeyondTheDoorsOfSleep,
        CylindersOfKadatheron,
        WhereAreWe,
        ForgottenOnes,
        BecomeDeath,
        HistoricDiscovery,
        KhopeshOfTheAbyss,
        LivingMummy,
        ParableOfTheFacelessOne,
        RottingAway,
        ScreamingOfTheSpheres,
        SerpentCrown,
        ShadowsOfNephrenKa,
        SpeakerForTheDarkPharaoh,
        TempleOfTheNeprehnKa,
        ThroneOfThePharaoh,
        ThroughTheGates,
        UndergroundRiver,
        HoldThemOff,
        CharnelVaults,
        HallOfTheGods,
        DESERT_END_ID,
        // For internal bookkeeping of models only
        RlyehCthulhu,
        Ithaqua_Start,
        Ithaqua_Battle1,
        Ithaqua_Battle2,
        Ithaqua_Battle3,
        NyarlathotepStart,
        TheDarkPharaohBoss,
        GodOfTheBloodyTongue,
        DwellerInDarkness,
        TheCrawlingChaos,
        TheBlackDemon,
        ArchaicGlyphsPlateau,
        Num_Locations
    }
    /// <summary>
    /// Derived from the ID by GetLocationTypeFromID rather than passed in. Custom covers every ID
    /// outside the bracketed ranges, such as Entrance and the bookkeeping IDs.
    /// </summary>
    public enum LocationType
    {
        Custom,
        Museum,
        Ocean,
        Tundra,
        OtherWorld,
        Cairo
    }

    private LocationID id;
    protected LocationType locationType;
    private string name;
    private string flavorText;
    private int trophyReward;
    /// <summary>
    /// When true, only the first unfinished task is considered; see
    /// CanCompleteAnyRemainingTaskWithDice and GetTasksAbleToCompleteWithRoll.
    /// </summary>
    private bool strictTaskOrder;
    private bool acceptsMonsters;
    /// <summary>
    /// Set by LocationEnteredPlay and cleared by LocationLeftPlay. AssignMonsterToLocation and
    /// HasAvailableMonsterTaskSlots turn monsters away while it is false.
    /// </summary>
    private bool inPlay;
    private bool isOtherWorld;
    /// <summary>
    /// Upper bound on the task list length, monsters included. AssignMonsterToLocation returns
    /// false once tasks already holds this many entries.
    /// </summary>
    private const int kMaxNumTasks = 5;

    // Save stuff
    public static string kKeyLocationID = "ESLocationID";
    const string kKeyNumMonsters = "ESLocationNumMonsterTasks";
    const string kPrefixKeyMonsterID = "ESMonsterID";
    const string kPrefixTaskIndex = "ESMonsterTaskIndex";
    const string kPrefixTaskComplete = "ESTaskComplete";

    /// <summary>
    /// Ordered task list in which a Monster may stand at the index of the task it covers. Positions
    /// matter for strict order and for Save/Load.
    /// </summary>
    private List<Task> tasks = new List<Task>();
    private List<GameNotification> rewards = new List<GameNotification>();
    private List<GameNotification> failures = new List<GameNotification>();
    /// <summary>
    /// LocationEffectAdd and LocationEffectRemove keep these as a stack per Timing, where adding
    /// deactivates the active effect of the same Timing.
    /// </summary>
    private List<LocationEffect> locationSpecific = new List<LocationEffect>();

	// Constructor/factory functions:
    public Location(Location.LocationID newID, string newName, string newFlavor, int newTrophy, bool newStrictOrder, bool newOtherWorld, bool newAcceptsMonsters, List<Task> newTasks, List<GameNotification> newRewards, List<GameNotification> newFails, LocationEffect locationSpecificEffect)
	{
        // The task, reward and failure lists are stored as passed, not copied, so later changes
        // the caller makes to them show up here.
        id = newID;
        name = newName;
        flavorText = newFlavor;
        trophyReward = newTrophy;
        strictTaskOrder = newStrictOrder;
        isOtherWorld = newOtherWorld;
        acceptsMonsters = newAcceptsMonsters;
        tasks = newTasks;
        locationType = GetLocationTypeFromID(newID);

        if (locationType != LocationType.Custom)
        {
            // Each task of a non-Custom location gets a random flavor image from the generator for
            // its LocationType. The set of IDs chosen for earlier tasks of this location is passed
            // in and grows by one per task.
            HashSet<Task.ImageID> previousFlavorImageIDs = new HashSet<Task.ImageID>();
            foreach (Task task in tasks)
            {
                switch (locationType)
                {
                    case LocationType.Museum:
                        previousFlavorImageIDs.Add(task.GenerateRandomMuseumTaskImageFlavor(previousFlavorImageIDs));
                        break;

                    case LocationType.Ocean:
                        previousFlavorImageIDs.Add(task.GenerateRandomOceanTaskImageFlavor(previousFlavorImageIDs));
                        break;

                    case LocationType.OtherWorld:
                        previousFlavorImageIDs.Add(task.GenerateRandomOtherWorldTaskImageFlavor(previousFlavorImageIDs));
                        break;

                    case LocationType.Tundra:
                        previousFlavorImageIDs.Add(task.GenerateRandomTundraTaskImageFlavor(previousFlavorImageIDs));
                        break;

                    case LocationType.Cairo:
                        previousFlavorImageIDs.Add(task.GenerateRandomDarkPharaohTaskImageFlavor(previousFlavorImageIDs));
                        break;

                    default:
                        break;
                }
            }
        }

        rewards = newRewards;
        failures = newFails;
        // The constructor's effect becomes the only entry. Its IsActive flag is left as it is,
        // unlike in LocationEffectAdd.
        locationSpecific.Clear();

        if (locationSpecificEffect != null)
        {
            locationSpecificEffect.OriginObject = this;
            locationSpecific.Add(locationSpecificEffect);
        }
    }

    public LocationID ID { get { return id; } }
    public string Name { get { return name; } }
    public string FlavorText { get { return flavorText; } }
    public int TrophyReward { get { return trophyReward; } }
    public bool StrictOrder { get { return strictTaskOrder; } }
    public bool AcceptsMonsters { get { return acceptsMonsters; } set { acceptsMonsters = value; } }
    public bool InPlay { get { return inPlay; } }
    public bool IsOtherWorld { get { return isOtherWorld; } }
    /// <summary>
    /// The list getters return new lists holding the same elements. Callers can add to or reorder
    /// the result without touching this location, but changes to the elements themselves are
    /// shared.
    /// </summary>
    public List<Task> Tasks { get { return (new List<Task>(tasks)); } }
    public List<GameNotification> Rewards { get { return (new List<GameNotification>(rewards)); } }
    public List<GameNotification> Failures { get { return (new List<GameNotification>(failures)); } }
    public List<LocationEffect> LocationEffects { get { return (new List<LocationEffect>(locationSpecific)); } }

    /// <summary>
    /// Every active effect with the same Timing is deactivated first, so the added effect is the
    /// only active one of that Timing in this list.
    /// </summary>
    public void LocationEffectAdd(LocationEffect toApply)
    {
        for (int i = 0; i < locationSpecific.Count; ++i)
        {
            LocationEffect effect = locationSpecific[i];
            if (effect.IsActive)
            {
                if (effect.Timing == toApply.Timing)
                {
                    effect.IsActive = false;
                }
            }
        }

        toApply.IsActive = true;
        toApply.OriginObject = this;
        locationSpecific.Add(toApply);
    }

    /// <summary>
    /// Scanning from the end turns back on the most recently added inactive effect of the removed
    /// effect's Timing. Example: adding A and then B with equal Timing leaves A inactive and B
    /// active; removing B makes A active again.
    /// </summary>
    public void LocationEffectRemove(LocationEffect toRemove)
    {
        locationSpecific.Remove(toRemove);
        toRemove.OriginObject = null;

        // Find a location of the correct timing, that isn't this 
        for (int i = (locationSpecific.Count - 1); i >= 0; --i)
        {
            LocationEffect effect = locationSpecific[i];
            if (!effect.IsActive)
            {
                if (effect.Timing == toRemove.Timing)
                {
                    effect.IsActive = true;
                    break;
                }
            }
        }
    }
    
    public void SetTrophyValue(int newTrophyValue)
    {
        trophyReward = newTrophyValue;
    }

    // only the ship location customizes does this function
    public bool AssignMonsterToLocation(Monster toAssign)
    {
        // exit early if we are full
        if (tasks.Count >= kMaxNumTasks)
            return false;
        // exit early if we don't accept monster tasks
        if (acceptsMonsters == false)
            return false;
        
        // A location that is out of play never takes monsters.
        if (inPlay == false)
            return false;

        if (toAssign == null)
            return false;
        
        // Look for partial monsters or full monster //
        bool foundSlot = false;
        // Takes the first task whose MonsterType is not None. A Partial task hands its extra roll
        // requirements to the monster, which then carries them as temporary requirements.
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task tryTask = tasks[i];

            // Skip non monster tasks //
            if (tryTask.MonsterType == Task.MonsterStatus.None)
                continue;

            // cover this task with a monster //
            if (tryTask.MonsterType == Task.MonsterStatus.Partial)
            {
                // The monster should now be treated as requiring these additional rolls //
                List<RollRequirement> rollsToAppend = tryTask.GetRollRequirementsAddedToMonster();
                toAssign.AddTemporaryRollRequirements(rollsToAppend);
            }
            
            // The monster takes over the task's index: Insert at i shifts the task to i + 1, and
            // Remove then drops it. The task is then reachable only through CoveredTask until
            // ResolvePendingCompleteTasks puts it back.
            tryTask.IsCoveredByMonster = true;
            toAssign.CoveredTask = tryTask;
            
            // put the monster here //
            tasks.Insert(i, toAssign);
            
            // remove the old one //
            tasks.Remove(tryTask);

            foundSlot = true;
            break;
        }

        // If no slot was found by replacing some existing task with this monster. Let's stick it on the end of the list
        if (foundSlot == false)
        {
            // With no monster slot, the monster is appended at the end. The kMaxNumTasks check
            // above stops the list from growing past five.
            tasks.Add(toAssign);
        }
        
        return true;
    }

    
    /// <summary>
    /// Skips tasks already pending complete and empty monster tasks. Under strict order only the
    /// first remaining task is tested, so a later task the dice could complete does not count.
    /// </summary>
    public bool CanCompleteAnyRemainingTaskWithDice(List<Die> dicePool)
    {
        foreach (Task task in tasks)
        {
            if(task.IsPendingComplete || task.IsEmptyMonsterTask)
                continue;
            
            // if this is a strict order location quest...
            // only the first pending tasks should be checked rather than scanning the whole list
            if (strictTaskOrder)
            {
                if (task.CanBeCompletedWithDice(dicePool))
                    return (true);
                
                break;
            }

            if (task.CanBeCompletedWithDice(dicePool))
                return (true);
        }

        return false;
    }

    /// <summary>
    /// Finds the task by reference and asks it which dice from the pool it would use. On success it
    /// flags the task pending complete, posts MonsterWasDefeated (for a Monster) before
    /// TaskComplete, and fires the task's results. Returns null if the pool cannot complete the
    /// task or the task is not in this location.
    /// </summary>
    public List<Die> CompleteTaskWithDieRoll(Task toComplete, List<Die> dicePool)
    {
        // start by finding the task in our list of Tasks.
        List<Die> usedDice = null;
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];
            if (task == toComplete)
            {
                usedDice = task.GetDiceUsedToCompleteTask(dicePool);
                if (usedDice == null)
                {
                    Debug.Log("Location.CompleteTaskWithDieRoll() - The current dice pool can not complete the task requested");
                    return (null);
                }

                // The task stays in the list. It is only settled by ResolvePendingCompleteTasks
                // when the location succeeds, fails or becomes inactive.
                task.IsPendingComplete = true;

                Monster monster = task as Monster;
                if (monster != null)
                {
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterWasDefeated), monster);
                }
                GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.TaskComplete), task);

                task.FireTaskResults();
            }
        }

        return (usedDice);
    }

    /// <summary>
    /// Same flagging and notifications as CompleteTaskWithDieRoll, but no dice are checked and
    /// nothing is returned.
    /// </summary>
    public void CompleteTaskWithInventoryItem(Task toComplete, InventoryItem toUse)
    {
        // This is simpler version of the above, since inventory items can always complete tasks.
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];
            if (task == toComplete)
            {
                task.IsPendingComplete = true;

                Monster monster = task as Monster;
                if (monster != null)
                {
                    GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterWasDefeated), monster);
                }
                GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.TaskComplete), task);

                task.FireTaskResults();
            }
        }
    }

    /// <summary>
    /// Read-only counterpart of CompleteTaskWithDieRoll: reports the dice the task would use
    /// without flagging anything or posting notifications. Returns null if the task is absent or
    /// the pool falls short.
    /// </summary>
    public List<Die> DiceUsedToCompleteTask(Task toComplete, List<Die> dicePool)
    {
        List<Die> usedDice = null;
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];
            if (task == toComplete)
            {
                usedDice = task.GetDiceUsedToCompleteTask(dicePool);
                if (usedDice == null)
                {
                    Debug.Log("Location.CompleteTaskWithDieRoll() - The current dice pool can not complete the task requested");
                    return (null);
                }

                return (usedDice);
            }
        }
        
        return (null);
    }

    /// <summary>
    /// Unlike CanCompleteAnyRemainingTaskWithDice, this skips covered and pending tasks rather than
    /// empty monster tasks. Under strict order it stops after the first such task whether or not
    /// that task was completable, so the result holds at most one task.
    /// </summary>
    public List<Task> GetTasksAbleToCompleteWithRoll(List<Die> availableDice)
    {
        List<Task> completedTasks = new List<Task>();
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];
            if (task.IsCoveredByMonster || task.IsPendingComplete)
                continue;

            if (task.CanBeCompletedWithDice(availableDice))
            {
                completedTasks.Add(task);
            }

            // if this is a strict order location quest...
            // only the first pending tasks should be checked rather than scanning the whole list
            if (strictTaskOrder)
            {
                break;
            }
        }

        return (completedTasks);
    }

    /// <summary>
    /// True only while the location is in play and accepting monsters and some task that allows a
    /// monster is not yet covered. It does not check kMaxNumTasks, and AssignMonsterToLocation can
    /// still append a monster when this returns false.
    /// </summary>
    public bool HasAvailableMonsterTaskSlots()
    {
        if (inPlay == false)
            return (false);

        if (acceptsMonsters == false)
            return (false);

        foreach (Task task in tasks)
        {
            if (task.MonsterType == Task.MonsterStatus.None)
                continue;

            if (task.IsCoveredByMonster == false)
            {
                return (true);
            }
        }

        return (false);
    }

    /// <summary>
    /// A location with no tasks, or whose every task is pending complete or an empty monster task,
    /// counts as complete.
    /// </summary>
    public bool IsLocationComplete()
    {
        // if any of the tasks are pending complete, returning false
        int numTasksPending = GetNumberOfTasksRemainingToComplete();
        return (numTasksPending == 0);
    }

    public int GetNumberOfTasksRemainingToComplete()
    {
        int count = 0;

        foreach (Task task in tasks)
        {
            if(task.IsPendingComplete == false && task.IsEmptyMonsterTask == false)
               ++count;
        }
        
        return (count);
    }

    /// <summary>
    /// Returns the first task in list order that still needs completing, or null when none remains.
    /// </summary>
    public Task GetNextTaskToComplete()
    {
        foreach (Task task in tasks)
        {
            if (task.IsPendingComplete == false && task.IsEmptyMonsterTask == false)
                return (task);
        }

        return (null);
    }

    /// <summary>
    /// Clears leftover pending flags before the effects are told that the location is active.
    /// </summary>
    public void LocationBecameActive()
    {
        foreach (Task task in tasks)
        {
            task.IsPendingComplete = false;
        }

        foreach (LocationEffect effect in locationSpecific)
        {
            effect.BecameActive();
        }
    }

    /// <summary>
    /// Effects are notified first. Then pending completions are settled, which removes defeated
    /// monsters and restores the tasks they covered, and the remaining flags are cleared.
    /// </summary>
    public void LocationBecomeInactive()
    {
        foreach (LocationEffect effect in locationSpecific)
        {
            effect.BecameInactive();
        }

        ResolvePendingCompleteTasks();
        foreach (Task task in tasks)
        {
            task.IsPendingComplete = false;
        }
    }

    /// <summary>
    /// Guarded by inPlay, so repeated calls notify the effects only once.
    /// </summary>
    public void LocationEnteredPlay()
    {
        if (inPlay)
            return;
        
        // Do anything here when the location enters play.
        foreach (LocationEffect effect in locationSpecific)
        {
            effect.EnteredPlay();
        }
        
        inPlay = true;
    }

    /// <summary>
    /// Monsters are deactivated but stay in the task list, and inPlay is cleared last.
    /// </summary>
    public void LocationLeftPlay()
    {
        // do anything that needs to be done when the location is no longer in play.
        foreach( LocationEffect effect in locationSpecific)
        {
            effect.LeftPlay();
        }

        // set monster task as not-covered //
        Monster monster = null;
        foreach (Task task in tasks)
        {
            monster = task as Monster;
            if (monster != null)
            {
                monster.MonsterBecameInactive();
            }
        }

        inPlay = false;
    }

    /// <summary>
    /// Defeated monsters are removed and their covered tasks restored before the flags are cleared.
    /// Effects are not notified here, unlike on success.
    /// </summary>
    public void LocationFailed()
    {
        // Remove any monster tasks
        ResolvePendingCompleteTasks();


        // Reset pending tasks
        foreach (Task task in tasks)
        {
            task.IsPendingComplete = false;
        }
    }

    /// <summary>
    /// Pending completions are settled before any effect is called. Effects then get
    /// CompletedSuccessfully and afterwards LeftPlay, and last a GlobalRemoveWithSource
    /// notification is posted with this location as the source. inPlay is not changed here.
    /// </summary>
    public void LocationSucceeded()
    {
        ResolvePendingCompleteTasks();

        // Call successfully finished for any effects.
        foreach (LocationEffect effect in locationSpecific)
        {
            effect.CompletedSuccessfully();
        }

        // Reset pending tasks
        foreach (Task task in tasks)
        {
            task.IsPendingComplete = false;
        }

        // leave play.
        foreach (LocationEffect effect in locationSpecific)
        {
            effect.LeftPlay();
        }

        // any effect on the board from this location must be removed.
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalRemoveWithSource), this);
   }
    
    /// <summary>
    /// Resets every task and deactivates monsters, but leaves monsters in the list and does not
    /// touch effects or inPlay.
    /// </summary>
    public void ResetToDefaults()
    {
        foreach (Task task in tasks)
        {
            task.Reset();
            if(task is Monster)
            {
                Monster monster = task as Monster;
                monster.MonsterBecameInactive();
            }
        }
    }
    
    public override string ToString()
	{
		return string.Format("[Location: ID: {0} - IsOtherWorld={1}]", id, IsOtherWorld);
    }
    
    public string ToStringDetailed()
    {
        string location = "Location: " + id;
        location += "Tasks: " + tasks.Count;
        foreach (Task task in tasks)
        {
            location += ("-" + task.ToString());
        }

        return (location);
    }

    /// <summary>
    /// Counts Monster entries that are not pending complete. Save writes this as the monster record
    /// count, and it matches because Save writes a record for exactly those monsters.
    /// </summary>
    public int GetNumberMonsterTasks()
    {
        // Just a quick pass to count cover tasks with monsters.
        int numMonsterTasks = 0;
        foreach (Task task in tasks)
        {
            if (task as Monster != null)
            {
                if(task.IsPendingComplete == false)  // only if the monsters are to remain on the board for save (i.e. they haven't been defeated?)
                    numMonsterTasks++;
            }
        }
        return (numMonsterTasks);
    }

    /// <summary>
    /// Returns every Monster in the list, including those pending defeat.
    /// </summary>
    public List<Monster> GetMonsterTasks()
    {
        List<Monster> monsterTasks = new List<Monster>();
        Monster monster = null;
        foreach (Task task in tasks)
        {
            monster = task as Monster;
            if (monster != null)
            {
                monsterTasks.Add(monster);
            }
        }

        return (monsterTasks);
    }

    /// <summary>
    /// Monsters are gathered first because removing from tasks inside a foreach over tasks would
    /// break the enumeration. The tasks these monsters covered are not put back here.
    /// </summary>
    public void RemoveMonstersFromLocation(bool withDefeatNotificaiton)
    {
        List<Monster> monstersToRemove = new List<Monster>();
        Monster monster = null;
        foreach (Task task in tasks)
        {
            monster = task as Monster;
            if (monster != null)
            {
                monstersToRemove.Add(monster);
            }
        }

        GameNotificationProcessor processor = GameNotificationProcessor.Instance;
        foreach (Monster toRemove in monstersToRemove)
        {
            tasks.Remove(toRemove);
            toRemove.MonsterBecameInactive();
            if (withDefeatNotificaiton)
            {
                processor.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterWasDefeated), toRemove);
            }
            
        }
    }

    /// <summary>
    /// Builds a new list in the same order, swapping each ElderSign reward for a Supply reward that
    /// carries the same Data; all other rewards are kept.
    /// </summary>
    public void ReplaceElderSignRewardsWithSupply()
    {
        List<GameNotification> updatedRewards = new List<GameNotification>();
        foreach (GameNotification notification in rewards)
        {
            if (notification.ID != GameNotification.GameNotificationType.ElderSign)
            {
                updatedRewards.Add(notification);
                continue;
            }

            GameNotification newNotification = new GameNotification(GameNotification.GameNotificationType.Supply, notification.Data);
            updatedRewards.Add(newNotification);
        }

        rewards = updatedRewards;
    }

    /// <summary>
    /// Each call appends another Doom notification.
    /// </summary>
    public void AddDoomToFailure()
    {
        failures.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
    }
    
    public void Save(string prefixString)
    {
        SaveLoadController slc = SaveLoadController.Instance;

        // Save out the key for this location
        slc.SetInt(prefixString + kKeyLocationID, (int)id);

        // Save the monsters and tasks separately //

        // Count the number of monsters //
        int numMonsters = GetNumberMonsterTasks();
        slc.SetInt(prefixString + kKeyNumMonsters, numMonsters);

        // Save each monster //
        Monster monster = null;
        // taskIter numbers every saved slot and monsterIter numbers the monster records. Each
        // active monster stores its MonsterTaskID and the slot it occupies. Example: tasks [A, M
        // covering B, C] save M with slot 1 and pending flags for slots 0, 1 and 2.
        int monsterIter = 0;
        int taskIter = 0;
        for(int i=0; i<tasks.Count; ++i)
        {
            Task task = tasks[i];
            monster = task as Monster;
            // A monster pending defeat that covers nothing would be dropped without a slot once
            // settled, so it is left out to keep later slot indices aligned.
            if(monster != null && monster.IsPendingComplete && monster.CoveredTask == null)
            {
                continue;
            }
            if(monster != null && monster.IsPendingComplete == false)
            {
                string monsterKey = prefixString + kPrefixKeyMonsterID + monsterIter.ToString();
                string taskKey = prefixString + kPrefixTaskIndex + monsterIter.ToString();
                slc.SetInt(monsterKey, (int)monster.MonsterTaskID);
                slc.SetInt(taskKey, taskIter);
                monsterIter++;
            }

            // save the completed use.
            slc.SetInt(prefixString + kPrefixTaskComplete + taskIter.ToString(), (task.IsPendingComplete ? 1 : 0));
            taskIter++;
        }

        slc.SetInt(kKeyNumMonsters, (int)id);
    }
    
    /// <summary>
    /// Expects the task list to have the same base layout as when it was saved. Monster records are
    /// replayed in saved order. Each is appended when its index is at or past the end, or placed
    /// over the task at that index the same way AssignMonsterToLocation does. Example: saved [A, B,
    /// M] gives index 2; with a list [A, B], 2 &gt;= 2, so M is appended.
    /// </summary>
    public void Load(string prefixString)
    {
        SaveLoadController slc = SaveLoadController.Instance;
        LocationID savedID = (LocationID)slc.GetInt(prefixString + kKeyLocationID);

        // An ID mismatch is only logged, and loading continues.
        if (savedID != id)
        {
            Debug.LogError("Location.Load() - Locaiton saved ID: " + savedID + " is not equal to the ID we were created with: " + id);
        }
        
        int numMonsters = slc.GetInt(prefixString + kKeyNumMonsters);

        // Load in the monsters
        for (int i = 0; i < numMonsters; ++i)
        {
            string monsterKey = prefixString + kPrefixKeyMonsterID + i.ToString();
            string taskKey = prefixString + kPrefixTaskIndex + i.ToString();
            Monster.MonsterID monsterID = (Monster.MonsterID)slc.GetInt(monsterKey);
            int taskIndex = slc.GetInt(taskKey);
            // Monsters are taken from the game model's pool by ID, not newly created.
            Monster monster = GameModel.Instance.GetSpecificMonsterFromPool(monsterID);

            if (taskIndex >= tasks.Count)
            {
                tasks.Add(monster);
            }
            else
            {
                Task tryTask = tasks[taskIndex];

                // Skip non monster tasks //
                if (tryTask.MonsterType == Task.MonsterStatus.None)
                {
                    Debug.LogError("Location.Load() - MonsterID: " + monsterID + " Unable to Assign to registered task index: " + taskIndex);
                }

                // cover this task with a monster //
                if (tryTask.MonsterType == Task.MonsterStatus.Partial)
                {
                    // The monster should now be treated as requiring these additional rolls //
                    List<RollRequirement> rollsToAppend = tryTask.GetRollRequirementsAddedToMonster();
                    monster.AddTemporaryRollRequirements(rollsToAppend);
                }

                tryTask.IsCoveredByMonster = true;
                monster.CoveredTask = tryTask;

                // put the monster here //
                tasks.Insert(taskIndex, monster);

                // remove the old one //
                tasks.Remove(tryTask);
            }
            // Every loaded monster is activated, whether it was appended or placed over a task.
            monster.MonsterBecameActive();
        }

        // Load the pending complete tasks.
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];
            // Flags are applied by index after the monsters are in place, so slot i gets the flag
            // Save wrote for slot i. A missing key defaults to 0, meaning not pending.
            task.IsPendingComplete = (slc.GetInt(prefixString + kPrefixTaskComplete + i.ToString(), 0) == 0 ? false : true);
        }
    }

    public void SaveAsActive(string prefixString)
    {
    }

    public void LoadAsActive(string prefixString)
    {
    }

    /// <summary>
    /// Comparisons are strict on both sides, so the marker IDs themselves and every ID outside the
    /// five ranges map to Custom.
    /// </summary>
    public static LocationType GetLocationTypeFromID(LocationID toConvertID)
    {
        LocationType type = LocationType.Custom;

        if ((int)toConvertID > (int)LocationID.MUSEUM_START_ID && (int)toConvertID < (int)LocationID.MUSEUM_END_ID)
        {
            type = LocationType.Museum;
        }
        else if ((int)toConvertID > (int)LocationID.PORTAL_START_ID && (int)toConvertID < (int)LocationID.PORTAL_END_ID)
        {
            type = LocationType.OtherWorld;
        }
        else if ((int)toConvertID > (int)LocationID.OCEAN_START_ID && (int)toConvertID < (int)LocationID.OCEAN_END_ID)
        {
            type = LocationType.Ocean;
        }
        else if ((int)toConvertID > (int)LocationID.TUNDRA_START_ID && (int)toConvertID < (int)LocationID.TUNDRA_END_ID)
        {
            type = LocationType.Tundra;
        }
        else if ((int)toConvertID > (int)LocationID.DESERT_START_ID && (int)toConvertID < (int)LocationID.DESERT_END_ID)
        {
            return (LocationType.Cairo);
        }

        return(type);
    }

    /// <summary>
    /// Resolves any monsters which had the pending complete flag flipped to true during their use
    /// Removing monsters and restoring tasks as necessary (i.e. original task that was partially covered by the monster).
    /// 
    /// Called on location success, location failure, or becoming inactive
    /// </summary>
    protected void ResolvePendingCompleteTasks()
    {
        // If the monster was marked as pending defeat, clean up the original Task
        for (int i = 0; i < tasks.Count; ++i)
        {
            Task task = tasks[i];

            if (!task.IsPendingComplete)
                continue;
            
            Monster monster = task as Monster;

            // Example: tasks [A, M covering B, C] with M pending at i = 1. Inserting B gives [A,
            // B, M, C] and removing M gives [A, B, C]. The --i makes the next pass look at index 1
            // again, now B, which was just cleared. For a monster covering nothing, --i keeps the
            // next task from being skipped after the removal.
            if (monster != null)
            {
                // Put back the original task where the monster was //
                Task coveredTask = monster.CoveredTask;
                if (coveredTask != null)
                {
                    // Make sure the restored task doesn't end up in a weird double pending state
                    coveredTask.IsPendingComplete = false;
                    coveredTask.IsCoveredByMonster = false;
                    tasks.Insert(i, coveredTask);
                }

                // Remove the monster from the list.
                tasks.Remove(monster);
                monster.MonsterBecameInactive();
                --i;
            }

            // Reached in both cases; for a monster it clears the flag on an object that has
            // already left the list.
            task.IsPendingComplete = false;
        }
    }
}
