/// <summary>
/// Sets up the Yig campaign through the base campaign's hooks. The constructor sets fixed values
/// and an eight-spot doom track, Start resets the elder sign count, map style and goal text, and
/// each *Empty override rebuilds one deck or the monster cup from this campaign's fixed contents.
/// The spell item and unique item decks keep the base refill and then each gain one
/// campaign-specific card. This class keeps no draw counter and does not override
/// DrawMonsterFromCup, so Save adds nothing to the base data; Load's only addition is calling Start
/// before base.Load.
/// </summary>
public class CampaignYig : CampaignBase
{
    // *****************************************
    //                Public
    // *****************************************
    public CampaignYig () {
        // Must begin false, or Start's guard would reject the first call.
        wasStarted = false;
        // Yig's elder sign maximum is 10, lower than the 13 set by CampaignTsathoggua.
        maxElderSignCount = 10;

        // description
        ancientOneImageID = CampaignBase.AncientOneImageID.Yig;
        // These display strings are fetched once, here, and no other method in this class fetches
        // them again.
        campaignDescription = Localization.GetString (Localization.StringKey.AncientOne_Yig_Campaign_Text);
        campaignDifficulty = Localization.GetString (Localization.StringKey.AncientOne_Yig_Campaign_Difficulty);
        ancientOneName = Localization.GetString (Localization.StringKey.AncientOne_Yig_Name);
        ancientOneTitle = Localization.GetString (Localization.StringKey.AncientOne_Yig_Title);

        // doom track
        SetupDoomTrack ();
    }


    // *****************************************
    //                Properties
    // *****************************************
    public override CampaignBase.CampaignType ID { get{ return (CampaignBase.CampaignType.Yig); } }

    /// <summary>
    /// A second call only writes a log line and returns, so the Start call made by Load on a
    /// running campaign keeps the current elder sign count.
    /// </summary>
    public override void Start () {
        // note: already started!
        if (wasStarted == true) {
            UnityEngine.Debug.Log ("CampaignYig.Start() - Campaign was already started!");
            return;
        }
        
        // setup base campaign
        base.Start ();

        // starting variables
        currentElderSignCount = 0;
        // Both campaigns shown here use the Museum map style.
        curMapStyle = CampaignBase.CampaignMapType.Museum;

        // starting goals
        goalDescription = Localization.GetString (Localization.StringKey.AncientOne_Yig_Goal1);
    }
    

    /// <summary>
    /// Reads EndReason before base.End runs, the reverse of CampaignTsathoggua's order. Only a
    /// Victory sets WasYigDefeated; other outcomes leave it as it was.
    /// </summary>
    public override void End () {
        // win flag
        if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory) {
            GameOptions.Instance.WasYigDefeated = true;
        }

        // base end
        base.End ();
    }

    // *****************************************
    //                Protected
    // *****************************************
    protected override void SetupDoomTrack () {
        // Eight spots, indices 0 to 7: six Doom and two Monster. The Monster spots are at 1 and 4,
        // and the last three spots are all Doom.
        System.Collections.Generic.List <DoomTrack.DoomTrackSpot.DoomType> trackList = new System.Collections.Generic.List <DoomTrack.DoomTrackSpot.DoomType> ();
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                        // 0
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);                     // 1
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                     // 2
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                     // 3
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);                     // 4
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                     // 5
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                     // 6
        trackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);                     // 7
        doomTrack.CreateDoomTrack (trackList);
    }
    
    /// <summary>
    /// Clears the location deck and refills it with thirty-nine fixed locations. Many of them also
    /// appear in CampaignTsathoggua's list, along with campaign-specific ones such as Drugged and
    /// MedusaExhibit.
    /// </summary>
    protected override void LocationsEmpty () {
        deckLocations.EmptyDeck ();
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HiddenThreat                     ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Drugged                          ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.AssassinationAttempt             ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.BecomingOther                    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.VisitingAntiquarian              ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.CrazedWritings                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.FragmentsOfKnowledge             ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheElderSign                     ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.StorageCloset                     ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheKeyToBeyond                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.AncientRelics                    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.UnnaturalHabitat                 ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.YouBecomeThatWhichYouFearMost    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheHedgeMaze                     ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Curator                          ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.LateNightBreakIn                 ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.ASecretGathering                 ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HiddenPassage                    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheWritingOnTheWall              ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.SomethingHasBrokenFree           ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheGuidedTour                    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HauntedByAShadowyFigure          ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.BloodOnTheFloor                  ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.DidYouHearThat                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheLoadingDock                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.LightsOut                        ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheGiftShop                      ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.MysteriousTome                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheMissingRecords                ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.TheresSomethingInTheBasement     ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.StayAwayFromTheWindows           ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.GateToElsewhere                  ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.WhenNightFalls                   ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.Archives                         ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.ForgottenKnowledge               ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.AdministrationOffice             ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.ATerribleDiscovery               ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.MedusaExhibit                    ));
        deckLocations.AddCard (ModelFactory.CreateLocation (Location.LocationID.HallwayOnFire                    ));

        // This runs on the complete list and before Shuffle, so whatever it changes ends up in
        // random order.
        UpdateLocationDeckWithAdventuresInPlay ();
        deckLocations.Shuffle ();
    }
    
    /// <summary>
    /// Uses the same eight portals as CampaignTsathoggua. The deck is emptied first, so leftover
    /// portals are cleared before the eight are added.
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
    
    /// <summary>
    /// Seven mythos cards: two Doom1, one Doom2, two Monster1, one DoomMonster and one NoEffect.
    /// The deck is cleared before they are added and shuffled afterward.
    /// </summary>
    protected override void MythosEmpty () {
        deckMythos.EmptyDeck ();
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Doom1));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Doom1));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Doom2));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Monster1));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.Monster1));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.DoomMonster));
        deckMythos.AddCard (ModelFactory.CreateMythosCard (MythosCard.MythosCardType.NoEffect));
        deckMythos.Shuffle ();
    }
    
    /// <summary>
    /// The Spell_BindMonster card is added after base.SpellItemsEmpty has run, so it goes into the
    /// deck the base refill just built and is not disturbed by that refill.
    /// </summary>
    protected override void SpellItemsEmpty () {
        base.SpellItemsEmpty ();
        deckSpellItems.AddCardRandomlyInDeck (ModelFactory.CreateInventoryItem (InventoryItem.InventoryID.Spell_BindMonster));
    }

    /// <summary>
    /// Same pattern for unique items: Unique_FluteOfTheOuterGods is added only after the base
    /// refill has finished.
    /// </summary>
    protected override void UniqueItemsEmpty () {
        base.UniqueItemsEmpty ();
        deckUniqueItems.AddCardRandomlyInDeck (ModelFactory.CreateInventoryItem (InventoryItem.InventoryID.Unique_FluteOfTheOuterGods));
    }

    /// <summary>
    /// Ten monsters: three YIGCULTIST, one COBRA, two SERPENTPERSON, one SERPENTWARRIOR, one
    /// YIGPRIESTESS and two MANIAC. Nothing in this class forces the periodic refill that
    /// CampaignTsathoggua adds.
    /// </summary>
    protected override void MonstersEmpty () {
        cupMonsters.EmptyDeck ();
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.YIGCULTIST));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.YIGCULTIST));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.YIGCULTIST));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.COBRA));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.SERPENTPERSON));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.SERPENTPERSON));   
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.SERPENTWARRIOR));   
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.YIGPRIESTESS));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.MANIAC));
        cupMonsters.AddCard (ModelFactory.CreateMonster (Monster.MonsterID.MANIAC));
        cupMonsters.Shuffle ();
    }

    // *****************************************
    //                Save / Load
    // *****************************************
    public override bool Save () {
        // Yig has no state of its own to write, so only the base data is saved.
        bool finishedSaving = base.Save ();
        return (finishedSaving);
    }
    
    /// <summary>
    /// Start runs before base.Load, so a new instance does its base setup and resets before the
    /// saved base data is applied. On a campaign that has already started, Start only writes a log
    /// line.
    /// </summary>
    public override bool Load () {
        // loading
        bool finishedLoading = true;
        
        // startup campaign
        Start ();
        
        // load data
        finishedLoading = base.Load ();

        return (finishedLoading);
    }
}
