/*
 * Runs a two-phase campaign: phase one uses the museum map and decks, and reaching seven elder
 * signs switches to the ocean map. The switch rebuilds every draw deck for the ocean, fills an
 * investigation pool to 30 and raises the elder-sign goal by four. During phase two, dice banked
 * at a location build up a pending amount, which a location success takes off the pool and a
 * location failure throws away. When the pool reaches zero, a new location is created and posted.
 * Amulets drawn from a relic deck decide which penalties apply while that location is active.
 * Listeners are wired through the register/unregister overrides, decks refill through their empty
 * hooks, and Save and Load keep phase, deck indices, pool and amulets under fixed keys.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each deck-refill override reads isPhase2 when it runs, so the phase flag must be set before any
/// deck is emptied or rebuilt.
/// </summary>
public class CampaignCthulhu : CampaignBase
{
    //Cthulhu has two phases.  The first phase is the night museum.  The second is the ocean on the way back to the Pacific Ocean.  

    //The investigation pool is then used to keep track of the Investigation rolls in ocean.
    //If you pass a challenge then you gain the amount of investigation subtracted from the banked value

    //Play testing had the first phase move quick and responses from players was that it was way too quick.  So phase 2 beefs you up.

    private bool isPhase2;

    /// <summary>
    /// Elder-sign count that moves ListenerElderSign into phase two. The !isPhase2 guard there lets
    /// the move happen only once. Load also rebuilds the phase-two goal from this value: 7 + 4 =
    /// 11.
    /// </summary>
    protected const int kESCthulhuProgression = 7;
    /// <summary>
    /// Value the investigation pool is set to when ProgressToPhase2 runs.
    /// </summary>
    protected const int kMaxInvestigationPool = 30;

    /// <summary>
    /// Sum of the investigation values of dice banked during the current location attempt.
    /// ListenerLocationSuccess takes it off the pool, and ListenerLocationFailed zeroes it without
    /// touching the pool.
    /// </summary>
    protected int pendingInvestigationPoolToApply;
    /// <summary>
    /// Pool that counts down in phase two and is clamped at zero. Reaching zero creates the new
    /// location in AddValueToInvestigationPool. While it is zero, negative changes are ignored and
    /// relic DiePoolBank cards are skipped.
    /// </summary>
    protected int curInvestigationPoolRemaining;

    /// <summary>
    /// Set by ListenerAmulets. Each earned amulet stops two of the six penalties that
    /// ListenerRlyehActive posts.
    /// </summary>
    protected bool amulet1Earned;
    protected bool amulet2Earned;
    protected bool amulet3Earned;
    /// <summary>
    /// Set to true when the pool first drops to zero and a location is posted.
    /// </summary>
    protected bool rlyehVisible;

    /// <summary>
    /// Number of monster-cup fills so far. A value of 0 selects the three-monster opening cup in
    /// phase one, and any later fill gets the full cup.
    /// </summary>
    private int monsterDeckIndex;
    /// <summary>
    /// Number of relic-deck fills so far. A value of 0 selects the full deck with the three
    /// amulets, and any later fill gets only the three-card deck. ProgressToPhase2 sets it back to
    /// 0.
    /// </summary>
    private int relicDeckIndex;

    public override CampaignBase.CampaignType ID { get{ return CampaignType.Cthulhu; } }
    /// <summary>
    /// Read-only views of the pool and amulet state. DiePoolBankChanged notifications carry the
    /// remaining value, not the pending one.
    /// </summary>
    public int PendingInvestigationPoolAmountToApply { get{ return pendingInvestigationPoolToApply; } }
    public int InvestigationPoolRemaining { get{ return curInvestigationPoolRemaining; } }
    public bool Amulet1Earned { get{ return amulet1Earned; } }
    public bool Amulet2Earned { get{ return amulet2Earned; } }
    public bool Amulet3Earned { get{ return amulet3Earned; } }
    public bool RlyehVisible { get{ return rlyehVisible; } }

    /// <summary>
    /// Phase two keeps six non-portal locations in play; phase one uses the base count.
    /// </summary>
    public override int NumNonPortalLocationsToHaveInPlay { get{ if (isPhase2) return 6; else return base.NumNonPortalLocationsToHaveInPlay; } }

    /// <summary>
    /// Keys passed to SaveLoadController. Save and Load must use the same key for each value.
    /// </summary>
    private const string kKeyPhase2 = "Cam_IsPhase2";
    private const string kKeyRelicDeckIndex = "Cam_RelicDeckIndex";
    private const string kKeyMonsterDeckIndex = "Cam_MonsterDeckIndex";
    private const string kKeyRelicDeck = "Cam_RelicDeck";
    private const string kKeyInvestigationPool = "Cam_InvestigationPool";
    private const string kKeyAmulet1Earned = "Cam_Amulet1Earned";
    private const string kKeyAmulet2Earned = "Cam_Amulet2Earned";
    private const string kKeyAmulet3Earned = "Cam_Amulet3Earned";
    
    /// <summary>
    /// Only sets up values that don't depend on a run. Per-run state is reset in Start.
    /// </summary>
    public CampaignCthulhu()
    {
        wasStarted = false;

        // Builds the eleven-spot doom track from the override below.
        SetupDoomTrack();

        // The opening goal of 11 equals kESCthulhuProgression + 4. It applies until
        // ProgressToPhase2 replaces it with the live count + 4.
        maxElderSignCount = 11;

        this.ancientOneImageID = CampaignBase.AncientOneImageID.Cthulhu;
        this.campaignDescription = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Campaign_Text );
        this.campaignDifficulty = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Campaign_Difficulty );
        ancientOneName = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Name );
        ancientOneTitle = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Title );
    }

    /// <summary>
    /// Cards drawn here replace Relic notifications in ModifyPendingNotification. RelicsEmpty
    /// refills it once AddAllDrawDeckEvents has hooked it up.
    /// </summary>
    protected NotificationDeck deckRelics = new NotificationDeck();

    /// <summary>
    /// Returns at once if wasStarted is already set. Otherwise it resets phase-one state and then
    /// calls base.Start.
    /// </summary>
    public override void Start()
    {
        if (wasStarted)
        {
            Debug.Log("CampaignCthulhu.Start() - Campaign was already started!");
            return;
        }

        // The phase, map style and deck indices are set before base.Start, so anything base.Start
        // runs sees phase-one values and the opening decks.
        isPhase2 = false;

        this.currentElderSignCount = 0;

        curMapStyle = CampaignMapType.Museum;

        this.goalDescription = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Goal1);

        // Zero indices make the next relic and monster fills use their opening versions.
        relicDeckIndex = 0;
        monsterDeckIndex = 0;

        base.Start();
    }

    public override void End()
    {
        // Records the win in GameOptions before the base teardown runs.
        if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory)
        {
            GameOptions.Instance.WasCthulhuDefeated = true;
        }

        base.End();
    }

    /// <summary>
    /// Forces a phase-one game one elder sign short of the switch. It works even when Start returns
    /// early because the campaign was already started.
    /// </summary>
    public void DebugStart()
    {
        this.Start();

        // The flag is cleared before the decks are rebuilt, so each Empty override builds museum
        // decks.
        this.isPhase2 = false;
        curMapStyle = CampaignMapType.Museum;
        LocationsEmpty();
        PortalsEmpty();
        MythosEmpty();
        SpellItemsEmpty();
        MonstersEmpty();
        this.goalDescription = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Goal1);

        // 6 is kESCthulhuProgression - 1, so the next elder sign gained triggers ProgressToPhase2.
        this.currentElderSignCount = 6;
    }

    /// <summary>
    /// In phase two this returns a new Location that copies every field of the base entrance except
    /// its name, which becomes the ocean entrance name. The last argument is passed as null.
    /// </summary>
    public override Location GetEntranceLocation()
    {
        Location baseReturn = base.GetEntranceLocation();

        if (isPhase2)
        {
            baseReturn = new Location(baseReturn.ID, Localization.GetString(Localization.StringKey.Location_Entrance_Name_Ocean), baseReturn.FlavorText, baseReturn.TrophyReward, baseReturn.StrictOrder, baseReturn.IsOtherWorld, baseReturn.AcceptsMonsters, baseReturn.Tasks, baseReturn.Rewards, baseReturn.Failures, null);
        }

        return baseReturn;
    }

    /// <summary>
    /// Rewrites pending notifications by adding replacements to addList and the originals to
    /// removeList. The base method is called afterwards for every notification, including ones this
    /// method has already queued for removal.
    /// </summary>
    public override void ModifyPendingNotification(GameNotification toModify, System.Collections.Generic.List<GameNotification>addList, System.Collections.Generic.List<GameNotification> removeList)
    {
        // A Relic notification never goes through as it is. It is replaced by the first acceptable
        // card from deckRelics, and if none is found it is simply dropped.
        if (toModify.ID == GameNotification.GameNotificationType.Relic)
        {
            removeList.Add(toModify);

            GameNotification toGive = null;
        
            // Up to five draws. A draw is rejected if it is null, or if it is a DiePoolBank card
            // while the pool is empty. Rejected cards are still used up. Example: pool 0, first
            // draw is DiePoolBank -5 and is rejected, second draw is Amulet2 and is added.
            for (int i = 0; i < 5; i++)
            {
                toGive = deckRelics.DrawCard();
                if (toGive == null || 
                    (toGive.ID == GameNotification.GameNotificationType.DiePoolBank && 
                    curInvestigationPoolRemaining <= 0))
                {
                    toGive = null;
                }
                else
                {
                    addList.Add(toGive);
                    break;
                }
            }
        }
        else if (toModify.ID == GameNotification.GameNotificationType.RlyehActiveLocation)
        {
            // Reposted straight to the processor with this campaign as source, then dropped from
            // the pending list.
            GameNotificationProcessor.Instance.PostNotification(toModify, this);
            removeList.Add(toModify);
        }
        else if (toModify.ID == GameNotification.GameNotificationType.DiePoolBank)
        {
            //In phase one the sanity roll on a new game day is not a die pool bank.
            if (!isPhase2)
            {
                removeList.Add(toModify);
            }
            else 
            {
                // With the pool empty, the notification is swapped for a copy with value 0 and the
                // same source. AddValueToInvestigationPool ignores a value of 0.
                if (this.curInvestigationPoolRemaining <= 0)
                {
                    GameNotification toAdd = new GameNotification(toModify.ID, 0);
                    toAdd.Source = toModify.Source;
                    addList.Add(toAdd);
                    removeList.Add(toModify);
                }
            }
        }
        else if (toModify.ID == GameNotification.GameNotificationType.DeepOneDoom)
        {
            // Becomes a Doom notification sized by the Deep Ones in play. Example: three in play
            // gives Doom 3.
            GameNotification toAdd = new GameNotification(GameNotification.GameNotificationType.Doom, GameModel.Instance.GetNumberOfDeepOnesInPlay());
            toAdd.Source = toModify.Source;
            addList.Add(toAdd);
            removeList.Add(toModify);
        }
        else if (toModify.ID == GameNotification.GameNotificationType.DeepOneStamina)
        {
            // Becomes a stamina loss for everyone of one point per Deep One. Example: two in play
            // gives StaminaAll -2.
            GameNotification toAdd = new GameNotification(GameNotification.GameNotificationType.StaminaAll, -GameModel.Instance.GetNumberOfDeepOnesInPlay());
            toAdd.Source = toModify.Source;
            addList.Add(toAdd);
            removeList.Add(toModify);
        }
        
        base.ModifyPendingNotification(toModify, addList, removeList);
    }

    public bool CanAddDieToInvestigationPool(Die toAdd)
    {
        // Returns true for any die worth zero or less. A positive die is allowed only while the
        // pool minus the pending amount is above zero. Example: remaining 30, pending 28 allows a
        // die worth 4, so pending can exceed the pool; AddValueToInvestigationPool later clamps
        // the pool at zero.
        int toAddValue = Die.GetInvestigationValueFromDieResult(toAdd.Result);

        if (toAddValue <= 0)
        {
            //Zero is always good to add.  
            return true;
        }
        else if ((curInvestigationPoolRemaining - pendingInvestigationPoolToApply) > 0)
        {
            return true;
        }

        return false;
    }

    public void AddDieToPendingInvestigationPool(Die toAdd)
    {
        // Does not check CanAddDieToInvestigationPool itself. A die worth zero or less is ignored
        // and not marked Used.
        int toAddValue = Die.GetInvestigationValueFromDieResult(toAdd.Result);
        if (toAddValue <= 0)
        {
            return;
        }

        // Only the pending amount grows. The pool changes when ListenerLocationSuccess applies it.
        pendingInvestigationPoolToApply += toAddValue;

        toAdd.State = Die.DieState.Used;

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiePoolBankChanged, this.curInvestigationPoolRemaining), this);
    }

    /// <summary>
    /// Sets the flag and map style first, so the five Empty calls below build ocean decks.
    /// </summary>
    protected void ProgressToPhase2()
    {
        isPhase2 = true;
        curMapStyle = CampaignMapType.Cthulhu_Ocean;
        // Refills the pool to 30.
        curInvestigationPoolRemaining = kMaxInvestigationPool;
        // Resetting the index makes the next relic refill the full deck with amulets again.
        // deckRelics itself is not rebuilt here.
        this.relicDeckIndex = 0;

        LocationsEmpty();
        PortalsEmpty();
        MythosEmpty();
        SpellItemsEmpty();
        MonstersEmpty();
        this.goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Cthulhu_Goal2 );

        GameModel.Instance.ProgressCampaign(true);

        //MUST do this after everything else!
        maxElderSignCount = currentElderSignCount + 4;

        // The transition notification is posted last, after the decks, goal and campaign progress
        // are updated.
        GameNotificationProcessor.Instance.PostNotification(new GameNotification (GameNotification.GameNotificationType.ProgressCampaign_Cthulhu_ToOcean), this);
    }

    protected override void SetupDoomTrack()
    {
        // Eleven spots: seven Doom and four Monster, with the Monster spots at positions 3, 5, 7
        // and 9.
        List<DoomTrack.DoomTrackSpot.DoomType> spots = new List<DoomTrack.DoomTrackSpot.DoomType>();
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
        spots.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);

        doomTrack.CreateDoomTrack(spots);
    }

    /// <summary>
    /// Both relic DiePoolBank cards, via ListenerInvestigationPool, and location successes come
    /// through here. Positive values are always added, even when the pool is at zero.
    /// </summary>
    protected void AddValueToInvestigationPool(int numInvestigation)
    {
        if (numInvestigation == 0)
        {
            return;
        }
        else if (numInvestigation < 0 && curInvestigationPoolRemaining <= 0)
        {
            return;
        }

        curInvestigationPoolRemaining += numInvestigation;

        // Example: remaining 4, apply -6 gives -2, which is clamped to 0 and posts the location.
        if (curInvestigationPoolRemaining <= 0)
        {
            curInvestigationPoolRemaining = 0;
            rlyehVisible = true;

            // A new location is built each time. Its OnInactive effect posts RlyehBecameInactive,
            // which ListenerRlyehInactive handles.
            Location toPost = ModelFactory.CreateLocation(Location.LocationID.RlyehCthulhu);

            List<GameNotification> rlyehInactiveNotes = new List<GameNotification>();
            rlyehInactiveNotes.Add(new GameNotification(GameNotification.GameNotificationType.RlyehBecameInactive));
            toPost.LocationEffectAdd(new LocationEffect(LocationEffect.EffectTiming.OnInactive, string.Empty, rlyehInactiveNotes));

            // The appearance notification goes out before LocationNew, and both use the location
            // as source.
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Cthulhu_RlyehAppears), toPost);
            GameNotificationProcessor.Instance.PostNotification( new GameNotification(GameNotification.GameNotificationType.LocationNew), toPost);
        }

        // Sent after every change that passes the early returns, carrying the new remaining value.
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiePoolBankChanged, this.curInvestigationPoolRemaining), this);
    }

    /// <summary>
    /// Phase two gets nine cards, including the Deep One stamina and doom cards. Phase one gets ten
    /// cards. Either deck is shuffled at the end.
    /// </summary>
    protected override void MythosEmpty()
    {
        deckMythos.EmptyDeck();

        if (isPhase2 == true)
        {
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.AllSanityLoss1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.RandomInventoryLoss));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.StaminaForEachDeepOne));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.StaminaForEachDeepOne));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomForEachDeepOne));
        }
        else
        {
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.AllSanityLoss1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.AllSanityLoss1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.ClockDoom1));
            deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
        }

        deckMythos.Shuffle();
    }

    /// <summary>
    /// Each phase has 24 locations. Locations already in play are handled by
    /// UpdateLocationDeckWithAdventuresInPlay before the shuffle.
    /// </summary>
    protected override void LocationsEmpty()
    {
        deckLocations.EmptyDeck();

        if (isPhase2 == true)
        {
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheGreatCalling));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BlottingOutTheStars));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TwilightRitual));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.RagingStorm));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Monsoon));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ThingsOfTheDeep));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MeasurelessToMan));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AltarOfMadness));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MistyWaters));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.VisionsOfCthulhu));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.OceanicAbomination));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SmokeOnTheWater));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SailorsDoom));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AquaticAttack));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CoastalCave));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ObsceneStatue));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ShadowedReef));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ForgottenIsle));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.DangerousWaters));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheTabletOfRlyeh));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.OminousTemple));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SeasideCircle));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.GhoulInfestedIsle));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Stowaway));	
        }
        else
        {
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CaptainsLog));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SinisterRitual));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SlitheringShadows));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.InTheStacks));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MidnightVisitor));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheNightWatchman));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.VisitingAntiquarian));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CrazedWritings));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.FragmentsOfKnowledge));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StrangeRobberies));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SeekingLeads));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PrizedDisplay));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.DontFallAsleep));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HorribleVisions));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheElderSign));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.KoiPond));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ASecretGathering));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AncientRelics));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheKeyToBeyond));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.LateNightBreakIn));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PleaseDoNotTouchTheExhibits));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ATerribleDiscovery));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StayAwayFromTheWindows));	
            deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StorageCloset));	
        }

        UpdateLocationDeckWithAdventuresInPlay();

        deckLocations.Shuffle();
    }

    protected override void PortalsEmpty()
    {
        // Phase two leaves the portal deck empty. Phase one gets seven portals.
        deckPortals.EmptyDeck();

        if (isPhase2 == true)
        {
            //No portals in the last phase.
        }
        else
        {
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Yuggoth));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.AnotherDimension));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.PlateauOfLeng));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheAbyss));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDreamlands));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.GreatHallOfCeleano));	
            deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.CityOfTheGreatRace));	
        }

        UpdateLocationDeckWithAdventuresInPlay();

        deckPortals.Shuffle();
    }

    /// <summary>
    /// Phase two builds its own 17-card spell deck: six spells appear twice and five appear once.
    /// Phase one hands the whole job to the base method.
    /// </summary>
    protected override void SpellItemsEmpty()
    {
        deckSpellItems.EmptyDeck();

        if (isPhase2 == true)
        {
            deckSpellItems.EmptyDeck();
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_EnchantWeapon));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_FleshWard));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_MistsOfReleh));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_RedSignOfShuddeMell));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Shrivelling));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Wither));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_BindMonster));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_CloudMemory));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_DreadCurseOfAzathoth));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_EnchantWeapon));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_FleshWard));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Heal));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_MistsOfReleh));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_RedSignOfShuddeMell));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Shrivelling));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_VoiceOfRa));
            deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Wither));

            deckSpellItems.Shuffle();
        }
        else
        {
            base.SpellItemsEmpty();
        }
    }

    /// <summary>
    /// Refill hook for deckRelics. The first fill after a reset holds eight cards, including the
    /// three amulets and a pool cut. Every later fill holds only a doom reduction and the two relic
    /// items.
    /// </summary>
    protected void RelicsEmpty()
    {
        deckRelics.EmptyDeck();

        GameNotification toAdd = null;

        // Values below zero are also treated as a first fill and set to 0.
        if (this.relicDeckIndex <= 0)
        {
            this.relicDeckIndex = 0;

            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.Amulet1));
            // When drawn and accepted, this reaches ListenerInvestigationPool and takes 5 off the
            // pool. ModifyPendingNotification skips it if the pool is already empty.
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -5));
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.Amulet2));
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, 5));
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.Amulet3));
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.Doom, -1));

            // Relic items are given as InventoryRewardCurrent notifications that carry the item as
            // their Source.
            toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
            toAdd.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_LightningGun);
            deckRelics.AddCard(toAdd);

            toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
            toAdd.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_CabalaOfSaboth);
            deckRelics.AddCard(toAdd);
        }
        else
        {
            deckRelics.AddCard(new GameNotification(GameNotification.GameNotificationType.Doom, -1));

            toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
            toAdd.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_LightningGun);
            deckRelics.AddCard(toAdd);

            toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
            toAdd.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_CabalaOfSaboth);
            deckRelics.AddCard(toAdd);
        }

        // Counts fills, so only a fill at index 0 gets the amulets.
        relicDeckIndex++;

        deckRelics.Shuffle();
    }

    /// <summary>
    /// Phase two always gets the same 18-monster cup, whatever the index. Phase one gets three
    /// monsters on its first fill and seventeen on later fills.
    /// </summary>
    protected override void MonstersEmpty()
    {
        cupMonsters.EmptyDeck();

        if (this.isPhase2 == true)
        {
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.MARSHDESCENDANT));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.SKELETON));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_HYBRID));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_HYBRID));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.PROTO_SHOGGOTH));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.PRIESTOFDAGON));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_WARRIOR));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_WARRIOR));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO_PRIEST));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.STARSPAWN));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.FEEDINGFRENZY));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WRAITH));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.SHOGGOTH));
        }
        else if (this.monsterDeckIndex <= 0)
        {
            this.monsterDeckIndex = 0;

            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_HYBRID));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));	
        }
        else
        {
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_HYBRID));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_HYBRID));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.MARSHDESCENDANT));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WARLOCK));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WITCH));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.TCHO_TCHO));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.PRIESTOFDAGON));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_WARRIOR));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DEEPONE_WARRIOR));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.HIGH_PRIEST));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.SHOGGOTH));
            cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GHOST));	
        }

        cupMonsters.Shuffle();

        // The count goes up after the shuffle, even in phase two.
        monsterDeckIndex++;
    }
    protected override void AddAllDrawDeckEvents()
    {
        base.AddAllDrawDeckEvents();

        // Subscribes RelicsEmpty to deckRelics.Empty.
        deckRelics.Empty+=RelicsEmpty;
    }

    protected override void ClearAllDrawDeckEvents()
    {
        base.ClearAllDrawDeckEvents();

        // Removes every listener from deckRelics, not just RelicsEmpty.
        deckRelics.RemoveEventListeners();
    }

    protected override void RegisterNotificationListeners()
    {
        base.RegisterNotificationListeners();

        GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;

        // All three amulet notification types share ListenerAmulets.
        // UnregisterNotificationListeners must remove each of these pairs.
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DiePoolBank, this.ListenerInvestigationPool);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LocationSuccess, this.ListenerLocationSuccess);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LocationFailed, this.ListenerLocationFailed);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.Amulet1, this.ListenerAmulets);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.Amulet2, this.ListenerAmulets);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.Amulet3, this.ListenerAmulets);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.RlyehActiveLocation, this.ListenerRlyehActive);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.RlyehBecameInactive, this.ListenerRlyehInactive);
    }

    protected override void UnregisterNotificationListeners()
    {
        base.UnregisterNotificationListeners();

        GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;

        // Must mirror RegisterNotificationListeners pair for pair.
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DiePoolBank, this.ListenerInvestigationPool);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LocationSuccess, this.ListenerLocationSuccess);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LocationFailed, this.ListenerLocationFailed);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.Amulet1, this.ListenerAmulets);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.Amulet2, this.ListenerAmulets);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.Amulet3, this.ListenerAmulets);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.RlyehActiveLocation, this.ListenerRlyehActive);
        notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.RlyehBecameInactive, this.ListenerRlyehInactive);
    }

    protected void ListenerAmulets(GameNotification note)
    {
        // Earning the same amulet again changes nothing. AmuletsChanged is posted either way.
        switch (note.ID)
        {
            case GameNotification.GameNotificationType.Amulet1:
                this.amulet1Earned = true;
                break;
            case GameNotification.GameNotificationType.Amulet2:
                this.amulet2Earned = true;
                break;
            case GameNotification.GameNotificationType.Amulet3:
                this.amulet3Earned = true;
                break;
        }

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.AmuletsChanged), this);
    }

    protected void ListenerInvestigationPool(GameNotification note)
    {
        // Data can be positive or negative. Example: the relic card DiePoolBank -5 passes -5.
        this.AddValueToInvestigationPool(note.Data);
    }

    /// <summary>
    /// Adds the change, then checks the phase switch before victory. Example: count 6 plus 1 gives
    /// 7, which triggers ProgressToPhase2 and a goal of 11; 7 is under 11, so the game goes on.
    /// Checking victory first against a goal already raised could not end it early.
    /// </summary>
    protected override void ListenerElderSign(GameNotification inputNote)
    {
        currentElderSignCount += inputNote.Data;

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.AncientOneElderSignChanged, inputNote.Data), this);

        if (this.currentElderSignCount >= kESCthulhuProgression && !this.isPhase2)
        {
            ProgressToPhase2();
        }

        if (this.currentElderSignCount >= this.maxElderSignCount)
        {
            GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_ElderSignVictory), this);
        }
    }

    protected void ListenerLocationFailed(GameNotification note)
    {
        // On failure the pending amount is discarded and the pool stays as it was. Dice already
        // marked Used are left as they are.
        this.pendingInvestigationPoolToApply = 0;
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiePoolBankChanged, this.curInvestigationPoolRemaining), this);
    }

    protected void ListenerLocationSuccess(GameNotification note)
    {
        // Pending is cleared before it is applied. Example: pending 6 with a pool of 30 leaves 24.
        int toApply = this.pendingInvestigationPoolToApply;
        this.pendingInvestigationPoolToApply = 0;

        this.AddValueToInvestigationPool(toApply * -1);
    }

    protected void ListenerRlyehActive(GameNotification note)
    {
        GameNotificationProcessor goesToClass = GameNotificationProcessor.Instance;

        // Each missing amulet posts two -1 penalties, with this campaign as source. With all three
        // amulets nothing is posted. Example: only Amulet2 earned means the clue, spell and
        // common-item penalties and the yellow-die penalty are posted.
        if (amulet1Earned == false)
        {
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.ClueItemsUsable, -1), this);
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.SpellItemsUsable, -1), this);
        }

        if (amulet2Earned == false)
        {
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.UniqueItemsUsable, -1), this);
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieRed, -1), this);
        }

        if (amulet3Earned == false)
        {
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.CommonItemsUsable, -1), this);
            goesToClass.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1), this);
        }
    }

    protected void ListenerRlyehInactive(GameNotification note)
    {
        //Notify everyone involved in this Rlyeh appearance that it's gone.
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalRemoveWithSource), this);
    }

    /// <summary>
    /// Writes the base data first. A failure from base.Save or the relic deck returns false at
    /// once, and any keys after that point are not written. Flags are stored as 1 or 0.
    /// </summary>
    public override bool Save()
    {
        bool returnValue = true;

        if (base.Save() == false)
        {
            return false;
        }

        if (this.isPhase2)
        {
            SaveLoadController.Instance.SetInt(kKeyPhase2, 1);
        }
        else
        {
            SaveLoadController.Instance.SetInt(kKeyPhase2, 0);
        }

        // The relic index is written before the relic deck; Load reads them in the same order.
        SaveLoadController.Instance.SetInt(kKeyRelicDeckIndex, this.relicDeckIndex);

        if (deckRelics.Save(CampaignCthulhu.kKeyRelicDeck) == false)
        {
            return false;
        }

        SaveLoadController.Instance.SetInt(kKeyMonsterDeckIndex, this.monsterDeckIndex);
        SaveLoadController.Instance.SetInt(kKeyInvestigationPool, this.curInvestigationPoolRemaining);

        if (amulet1Earned)
        {
            SaveLoadController.Instance.SetInt(kKeyAmulet1Earned, 1);
        }
        else
        {
           SaveLoadController.Instance.SetInt(kKeyAmulet1Earned, 0);
        }

        if (amulet2Earned)
        {
            SaveLoadController.Instance.SetInt(kKeyAmulet2Earned, 1);
        }
        else
        {
            SaveLoadController.Instance.SetInt(kKeyAmulet2Earned, 0);
        }

        if (amulet3Earned)
        {
            SaveLoadController.Instance.SetInt(kKeyAmulet3Earned, 1);
        }
        else
        {
            SaveLoadController.Instance.SetInt(kKeyAmulet3Earned, 0);
        }

        return returnValue;
    }

    /// <summary>
    /// Start runs first to reset phase-one defaults. The saved values then overwrite those
    /// defaults. A failure from base.Load or the relic deck returns false, leaving the later fields
    /// at their defaults.
    /// </summary>
    public override bool Load()
    {
        bool returnValue = true;

        this.Start();

        // A missing key reads as 0, which means phase one.
        isPhase2 = SaveLoadController.Instance.GetInt(kKeyPhase2, 0) != 0;

        // The phase and map style are restored before base.Load, so base.Load sees the ocean map
        // style when phase two was saved.
        if (isPhase2)
        {
            curMapStyle = CampaignMapType.Cthulhu_Ocean;
        }

        if (base.Load() == false)
        {
            return false;
        }

        relicDeckIndex = SaveLoadController.Instance.GetInt(kKeyRelicDeckIndex, 0);

        if (deckRelics.Load(kKeyRelicDeck) == false)
        {
            return false;
        }

        monsterDeckIndex = SaveLoadController.Instance.GetInt(kKeyMonsterDeckIndex, 0);

        // A missing key gives an empty pool.
        curInvestigationPoolRemaining = SaveLoadController.Instance.GetInt(kKeyInvestigationPool, 0);

        // The map style after base.Load can also switch on phase two.
        if (curMapStyle == CampaignMapType.Cthulhu_Ocean)
        {
            isPhase2 = true;
        }


        amulet1Earned = SaveLoadController.Instance.GetInt(kKeyAmulet1Earned, 0) != 0;
        amulet2Earned = SaveLoadController.Instance.GetInt(kKeyAmulet2Earned, 0) != 0;
        amulet3Earned = SaveLoadController.Instance.GetInt(kKeyAmulet3Earned, 0) != 0;

        if (curMapStyle == CampaignMapType.Cthulhu_Ocean)
        {
            isPhase2 = true;
            this.goalDescription = Localization.GetString( Localization.StringKey.AncientOne_Cthulhu_Goal2);
            // In phase two the goal is fixed at 7 + 4 = 11. In phase one the goal is left at its
            // current value.
            this.maxElderSignCount = kESCthulhuProgression + 4;
        }
        else
        {
            this.goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Cthulhu_Goal1);
        }

        return returnValue;
    }
}
