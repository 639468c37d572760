/*
 * Sets up a fixed campaign. The constructor sets an elder sign count of 14, builds a fixed 12-spot
 * Doom track and loads the localized texts. Start then sets the per-run state, but only on the
 * first call. Each *Empty override clears the mythos deck, location deck, monster cup or portal
 * deck, refills it from a hard-coded list and shuffles it. Load runs Start before base.Load, and
 * End records a victory in GameOptions, all through fields inherited from CampaignBase.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Class that defines the content of the Azathoth Campaign. 
/// </summary>
public class CampaignAzathoth : CampaignBase
{
	/// <summary>
	/// Fills in the fixed campaign data at construction, so the object can describe itself before
	/// Start runs. The base constructor runs before this body, so inherited fields such as
	/// doomTrack are set up by CampaignBase, not here.
	/// </summary>
	public CampaignAzathoth()
    {
		// Cleared so that the first Start call passes the guard and runs the per-run setup.
		wasStarted = false;

        // Azathoth always has the same Doom track.
        maxElderSignCount = 14 ;

        // Runs after maxElderSignCount is set. It is called from the constructor, so the override
        // below runs during construction and rebuilds doomTrack from the fixed list.
        SetupDoomTrack();

        ancientOneImageID = AncientOneImageID.Azathoth;
        campaignDescription = Localization.GetString(Localization.StringKey.AncientOne_Azathoth_Campaign_Text) ;
        campaignDifficulty = Localization.GetString(Localization.StringKey.AncientOne_Azathoth_Campaign_Difficulty);
        ancientOneName = Localization.GetString(Localization.StringKey.AncientOne_Azathoth_Name);
        ancientOneTitle = Localization.GetString(Localization.StringKey.AncientOne_Azathoth_Title);
	}
	
	/// <summary>
	/// Fixed identifier for this campaign, independent of any state.
	/// </summary>
	public override CampaignType ID
    {
		get { return CampaignType.Azathoth; }
	}
	
	public override void Start()
    {
        // Makes Start run only once. A repeated call, including the one Load makes, logs and
        // returns before the resets below, so the elder sign count, map style and goal text are
        // left unchanged.
        if( wasStarted )
        {
            UnityEngine.Debug.Log("CampaignAzathoth.Start() - Campaign was already started!");
            return;
        }

		// Base setup runs first, so the three assignments below are applied after whatever
		// base.Start sets.
		base.Start();

		// Each new run begins with no elder signs collected.
		currentElderSignCount = 0 ;
      	curMapStyle = CampaignMapType.Museum;
        // The goal text is set per run to the first goal string, not in the constructor.
        goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Azathoth_Goal1);
	}
	
	public override void End()
    {
		base.End();

		// Only a Victory end sets the flag. Any other end reason leaves it as it was, so a
		// previous victory is never cleared here.
		if( GameModel.Instance.EndReason == GameModel.GameOverReason.Victory )
			GameOptions.Instance.WasAzathothDefeated = true ;
	}
	
	protected override void SetupDoomTrack()
    {
		// The Doom track for Azathoth should be satic, just update it with the new setup.
		List<DoomTrack.DoomTrackSpot.DoomType> doomSpotTypes = new List<DoomTrack.DoomTrackSpot.DoomType>();
		// Twelve spots in the repeating pattern Doom, Monster, Doom. Monster spots fall at
		// positions 2, 5, 8 and 11, which gives 8 Doom spots and 4 Monster spots.
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomSpotTypes.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);

		// The whole list is handed over in one call, so the order added above is the order passed
		// to the track.
		doomTrack.CreateDoomTrack(doomSpotTypes);
	}
	
    protected override void MythosEmpty()
    {
        // This is the preset Azathoth deck
        deckMythos.EmptyDeck();
        // Eight cards in all: one Doom1, two Doom2, two Doom3, one Monster1, one DoomMonster and
        // one NoEffect.
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom3));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom3));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Monster1));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
        deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
        // Shuffled only after every card is added, so the draw order differs from the listed
        // order.
        deckMythos.Shuffle();
	}

    protected override void LocationsEmpty()
    {
        // Clearing first keeps a refill from adding to whatever cards were left, so the listed
        // cards are not stacked onto an old deck.
        deckLocations.EmptyDeck();

        // Forty-seven location cards, one of each ID.
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.APeculiarSpecimen));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ASecretGathering));        
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ATerribleDiscovery));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AdministrationOffice));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Archives));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AncientRelics));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BloodOnTheFloor));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Curator));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.DidYouHearThat));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.DontFallAsleep));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ForgottenKnowledge));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.GalaInTheGreatHall));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.GateToElsewhere));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HauntedByAShadowyFigure));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HorribleVisions));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HallwayOnFire));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HiddenPassage));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.KoiPond));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.LateNightBreakIn));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.LightsOut));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MedusaExhibit));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MysteriousTome));        
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PleaseDoNotTouchTheExhibits));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.RiotInTheStreets));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.RemainsOfTheHighPriest));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SecurityOffice));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SomethingHasBrokenFree));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StayAwayFromTheWindows));        
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StorageCloset));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheElderSign));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheGiftShop));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheGuidedTour));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheGraveyard));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheHallOfTheDead));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheHedgeMaze));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheKeyToBeyond));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheLoadingDock));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheMissingRecords));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheWritingOnTheWall));        
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TempestInATeapot));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheresSomethingInTheBasement));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TransportedByMagic));        
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.UnnaturalHabitat));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.VerminInThePipes));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.WeNeedToFindHelp));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.WhenNightFalls));
        deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.YouBecomeThatWhichYouFearMost));

        // Called after the fixed list and before Shuffle, so any cards it changes or adds are
        // shuffled along with the rest.
        UpdateLocationDeckWithAdventuresInPlay();

        deckLocations.Shuffle();
	}
	
    protected override void MonstersEmpty()
    { 
        // Cleared before the refill for the same reason as the other decks.
        cupMonsters.EmptyDeck();

        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.BYAKHEE));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CHTHONIAN));
        // CULTIST is added four times, so the cup holds 22 monsters of 19 kinds, and a cultist is
        // the most likely single draw.
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.CULTIST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DARK_YOUNG));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DIMENSIONAL_SHAMBLER));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ELDER_THING));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.FIRE_VAMPIRE));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.FLYING_POLYP));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GHOST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GHOUL));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.HIGH_PRIEST));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.HOUND_TINDALOS));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.MANIAC));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.MIGO));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.SHOGGOTH));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.VAMPIRE));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WARLOCK));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WITCH));
        cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ZOMBIE));

        // The shuffle comes last so that the repeated cultists do not come out together.
        cupMonsters.Shuffle();
	}

	protected override void PortalsEmpty() 
	{		
		// Portal locations go into their own deck, separate from deckLocations, even though both
		// are built with CreateLocation.
		deckPortals.EmptyDeck();

		// Eight portal locations, one of each.
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.AnotherDimension));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.CityOfTheGreatRace));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.GreatHallOfCeleano));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.PlateauOfLeng));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Rlyeh));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheAbyss));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDreamlands));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Yuggoth));		

        // This is the same call LocationsEmpty makes, placed before the portal shuffle.
        UpdateLocationDeckWithAdventuresInPlay();

        deckPortals.Shuffle();
    }
	
	/// <summary>
	/// Adds nothing to the base save and returns its result unchanged.
	/// </summary>
	public override bool Save()
	{
		return base.Save();
	}
	
	public override bool Load()
	{
		// The initial true is always replaced by base.Load's result below.
		bool bRet = true;
		
		
		// Start runs before base.Load, so the per-run defaults (elder sign count 0, Museum map,
		// first goal) are in place before loading. If the campaign was already started, the guard
		// in Start makes this call only log a message.
		Start();
		// The method's return value comes from this call alone. Start has no return value and
		// cannot change it.
		bRet = base.Load();
		
		return bRet;
	}
}
