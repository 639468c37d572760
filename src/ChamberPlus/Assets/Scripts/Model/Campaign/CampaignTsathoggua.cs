/// <summary>
/// Sets up the Tsathoggua campaign by overriding the base campaign's hooks. The constructor fills
/// fixed values and builds an eleven-spot doom track, Start resets the per-game counters, and each
/// *Empty override rebuilds and shuffles one deck or the monster cup from this campaign's fixed
/// card list. Monster draws are counted in numMonstersDrawn; the count forces a cup refill on every
/// tenth draw, and Save and Load write and read it. A pending FormlessSpawnDoom notification is
/// replaced by a Doom notification sized by the number of Formless Spawn in play. A
/// MonsterFormlessSpawn listener is registered and removed after the base listeners.
/// </summary>
public class CampaignTsathoggua : CampaignBase
{
    // *****************************************
    //                Public
    // *****************************************
    public CampaignTsathoggua () {
        // Start does nothing while this flag is true, so a new instance must begin with it false
        // for the first Start call to run.
        wasStarted = false;
        // The elder sign maximum is set per campaign; this one uses 13, while CampaignYig uses 10.
        maxElderSignCount = 13;
        // Start resets this value and Load overwrites it, so this value only holds until one of
        // them runs.
        numMonstersDrawn = 0;

        // setup doom track
        SetupDoomTrack ();

        // description
        ancientOneImageID = CampaignBase.AncientOneImageID.Tsathoggua;
        // These display strings are fetched once, at construction, and nothing else in this class
        // fetches them again.
        campaignDescription = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_Campaign_Text);
        campaignDifficulty = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_Campaign_Difficulty);
        ancientOneName = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_Name);
        ancientOneTitle = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_Title);
        globalGameEffect = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_GameEffect);
    }

    // *****************************************
    //                Properties
    // *****************************************
    public override CampaignBase.CampaignType ID { get{ return (CampaignBase.CampaignType.Tsathoggua); } }

    /// <summary>
    /// The wasStarted guard means a repeated call, including the one Load makes, returns before it
    /// can reset the elder sign count and draw counter of a game in progress.
    /// </summary>
    public override void Start () {
        // note: already started!
        if (wasStarted == true) {
            return;
        }
        
        // setup base campaign
        base.Start ();
        
        // reset elder signs
        currentElderSignCount = 0;
        // Resetting the draw counter here puts the first forced refill at the tenth draw of the
        // new game.
        numMonstersDrawn = 0;

        // map style
        curMapStyle = CampaignBase.CampaignMapType.Museum;

        // goal descriptions
        goalDescription = Localization.GetString (Localization.StringKey.AncientOne_Tsathoggua_Goal1);
    }

    /// <summary>
    /// base.End runs before EndReason is read. Only a Victory sets the defeated flag in
    /// GameOptions; any other reason leaves the stored flag as it was.
    /// </summary>
    public override void End () {
        // base end
        base.End ();

        // update options
        if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory) {
            GameOptions.Instance.WasTsathogguaDefeated = true;
        }
    }
    
    /// <summary>
    /// Counts every draw made through this override before it hands the draw to the base method.
    /// </summary>
    public override Monster DrawMonsterFromCup () {
        // refill the monster cup once more than 9 monsters were drawn
        numMonstersDrawn++;
        // Trace: draws 1 to 9 raise the counter to 9 and draw normally. Draw 10 raises it to 10,
        // which exceeds 9, so the counter goes back to 0 and the cup is rebuilt before the base
        // draw takes a monster from it.
        if (numMonstersDrawn > kNumMonstersToRefresh) {
            numMonstersDrawn = 0;
            // MonstersEmpty empties the cup first. If only this override draws, the one monster
            // left after nine draws is replaced by a fresh, shuffled set of ten instead of being
            // drawn.
            MonstersEmpty ();
        }
        
        // draw monster
        return base.DrawMonsterFromCup ();
    }

    /// <summary>
    /// Called once for each pending notification. This override only appends to addList and
    /// removeList and never changes a collection directly.
    /// </summary>
    public override void ModifyPendingNotification (GameNotification toModify, System.Collections.Generic.List<GameNotification> addList, System.Collections.Generic.List<GameNotification> removeList) {
        // Example: with 3 Formless Spawn on the board, the replacement is a Doom notification
        // built with 3; with none in play, it is built with 0.
        if (toModify.ID == GameNotification.GameNotificationType.FormlessSpawnDoom) {
            removeList.Add (toModify);
            addList.Add (new GameNotification (GameNotification.GameNotificationType.Doom, GameModel.Instance.GetNumberOfFormlessSpawnInPlay ()));
        }

        // The base hook still gets the original notification, even one that has just been queued
        // for removal.
        base.ModifyPendingNotification (toModify, addList, removeList);
    }

    // *****************************************
    //                Protected
    // *****************************************
    protected override void SetupDoomTrack () {
        // Builds an eleven-spot track, indices 0 to 10, with six Doom spots and five Monster
        // spots. CreateDoomTrack receives the spots in the order they are added here.
        System.Collections.Generic.List <DoomTrack.DoomTrackSpot.DoomType> trackList = new System.Collections.Generic.List<DoomTrack.DoomTrackSpot.DoomType> ();
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 0
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);       // 1
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);       // 2
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);       // 3
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 4
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 5
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);       // 6
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 7
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 8
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);       // 9
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);          // 10
        doomTrack.CreateDoomTrack (trackList);
    }

    /// <summary>
    /// Clears the mythos deck and refills it with seven cards (two NoEffect, two Doom2, two
    /// DoomMonster and one FormlessSpawn3), then shuffles.
    /// </summary>
    protected override void MythosEmpty () {
        deckMythos.EmptyDeck ();
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.NoEffect));                     
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.NoEffect));                    
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Doom2));                       
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Doom2));                       
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.DoomMonster));                
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.DoomMonster));                
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.FormlessSpawn3));              
        deckMythos.Shuffle ();
    }

    /// <summary>
    /// Clears the location deck and refills it with forty fixed locations.
    /// </summary>
    protected override void LocationsEmpty () {
        deckLocations.EmptyDeck ();
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Malaise));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Sloth));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.InkyBlackness));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.FormlessNightmares));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.MysteriousPuzzleBox));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.RepugnantTome));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TooQuiet));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.RiteOfPassage));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.BreakOnThrough));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.AdministrationOffice));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.AncientRelics));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Archives));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.BloodOnTheFloor));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.CrazedWritings));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.DidYouHearThat));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.DontFallAsleep));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheElderSign));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.ForgottenKnowledge));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheGraveyard));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheHallOfTheDead));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HauntedByAShadowyFigure));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheHedgeMaze));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HiddenPassage));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.InTheStacks));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.KoiPond));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.LightsOut));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheLoadingDock));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.MysteriousTome));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.PleaseDoNotTouchTheExhibits));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.PrizedDisplay));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.RemainsOfTheHighPriest));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.SlitheringShadows));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.SomethingHasBrokenFree));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.StayAwayFromTheWindows));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.StorageCloset));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.StrangeRobberies));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TransportedByMagic));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.UnnaturalHabitat));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.WhenNightFalls));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheWritingOnTheWall));

        // This runs after all forty locations are added and before the shuffle, so any change it
        // makes to the deck gets mixed in by the shuffle.
        UpdateLocationDeckWithAdventuresInPlay ();

        deckLocations.Shuffle ();
    }

    /// <summary>
    /// Refills the cup with ten monsters: three CULTIST, five FORMLESS_SPAWN and two
    /// HUNTING_HORROR. Ten is one more than kNumMonstersToRefresh, which is what makes the
    /// tenth-draw refill line up with a nearly empty cup.
    /// </summary>
    protected override void MonstersEmpty () {
        cupMonsters.EmptyDeck ();
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.CULTIST));                                         
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.CULTIST));                                         
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.CULTIST));                                         
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.FORMLESS_SPAWN));                                  
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.FORMLESS_SPAWN));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.FORMLESS_SPAWN));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.FORMLESS_SPAWN));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.FORMLESS_SPAWN));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.HUNTING_HORROR));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.HUNTING_HORROR));
        cupMonsters.Shuffle ();
    }

    /// <summary>
    /// Clears the portal deck and refills it with eight fixed portal locations before shuffling.
    /// </summary>
    protected override void PortalsEmpty () {
        deckPortals.EmptyDeck ();
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.AnotherDimension));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.CityOfTheGreatRace));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.GreatHallOfCeleano));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.PlateauOfLeng));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.Rlyeh));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheAbyss));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheDreamlands));
        deckPortals.AddCard (ModelFactory.CreateLocation (Location.LocationID.Yuggoth));

        UpdateLocationDeckWithAdventuresInPlay ();

        deckPortals.Shuffle ();
    }

    // framework functions
    protected override void RegisterNotificationListeners () {
        // base
        base.RegisterNotificationListeners ();
        
        // game events
        GameNotificationProcessor eventProcessor = GameNotificationProcessor.Instance;
        // Added after the base listeners, so every MonsterFormlessSpawn notification is sent to
        // ListenerFormlessSpawn.
        eventProcessor.AddEventListener (GameNotification.GameNotificationType.MonsterFormlessSpawn, new GameNotificationProcessor.GameNotificationListener(ListenerFormlessSpawn));        
    }
    
    protected override void UnregisterNotificationListeners () {
        // base
        base.UnregisterNotificationListeners ();
        
        // game events
        GameNotificationProcessor eventProcessor = GameNotificationProcessor.Instance;
        // Removes the listener added in RegisterNotificationListeners, using the same notification
        // type and the same handler method.
        eventProcessor.RemoveEventListener (GameNotification.GameNotificationType.MonsterFormlessSpawn, new GameNotificationProcessor.GameNotificationListener(ListenerFormlessSpawn));
    }
    
    private void ListenerFormlessSpawn (GameNotification toProcess) {
        // Passes the whole notification to the shared spawn helper, with FORMLESS_SPAWN as the
        // monster type.
        SpawnMultiMonstersFromNotification (toProcess, Monster.MonsterID.FORMLESS_SPAWN);
    }
    
    // *****************************************
    //                Private
    // *****************************************
    private int numMonstersDrawn;
    /// <summary>
    /// numMonstersDrawn must go past this value to force a refill, so refills fall on every tenth
    /// draw, not every ninth.
    /// </summary>
    private const int kNumMonstersToRefresh = 9;

    // Data Key Names
    private const string kNumMonstersKey = "_NumMonsters";

    // *****************************************
    //                Save / Load
    // *****************************************
    public override bool Save () {
        // Base data is saved first. The returned value comes from base.Save alone and does not
        // reflect the counter write below.
        bool finishedSaving = base.Save ();

        // monsters drawn
        SaveLoadController.Instance.SetInt (kNumMonstersKey, numMonstersDrawn);
        
        // return
        return (finishedSaving);
    }
    
    /// <summary>
    /// Start runs before base.Load, and the draw counter is read last because Start sets it to 0;
    /// reading it earlier would lose the saved count. On a campaign that has already started, Start
    /// returns at once, and the counter is simply overwritten with the saved value.
    /// </summary>
    public override bool Load () {
        // loading
        bool finishedLoading = true;
        
        // startup campaign
        Start ();
        
        // load data
        finishedLoading = base.Load ();

        // monsters drawn
        numMonstersDrawn = SaveLoadController.Instance.GetInt (kNumMonstersKey, 0);

        // return
        return (finishedLoading);
    }
}
