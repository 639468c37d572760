/*
 * Builds one campaign on top of CampaignBase: the constructor fills the display text from
 * localization and lays out an eleven-spot doom track, and the four *Empty overrides rebuild and
 * shuffle the location, portal, mythos and monster decks. ModifyPendingNotification swaps this
 * campaign's special notification types for plain Doom, SanityAll and MonsterLunaticSpawn
 * notifications, sized by counting investigators, yellow die locks or monster tasks at the moment
 * of the call. RegisterNotificationListeners attaches SpawnLunatics to the notification processor
 * so those spawn notifications place Lunatic monsters, and UnregisterNotificationListeners
 * detaches it. Start is guarded by wasStarted, and Load runs Start before base.Load.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampaignHastur : CampaignBase {
	/// <summary>
	/// Read only in the constructor, where it is copied into maxElderSignCount; changing it later
	/// does not change that count.
	/// </summary>
	private int kMaxElderSign = 13;
	public CampaignHastur() {
		wasStarted = false;
		maxElderSignCount = kMaxElderSign;
		ancientOneImageID = CampaignBase.AncientOneImageID.Hastur;
		campaignDifficulty = Localization.GetString (Localization.StringKey.AncientOne_Hastur_Campaign_Difficulty);
		campaignDescription = Localization.GetString (Localization.StringKey.AncientOne_Hastur_Campaign_Text);
		ancientOneName = Localization.GetString (Localization.StringKey.AncientOne_Hastur_Name);
		ancientOneTitle = Localization.GetString (Localization.StringKey.AncientOne_Hastur_Title);
		globalGameEffect = Localization.GetString (Localization.StringKey.AncientOne_Hastur_GameEffect);
		// Runs last in the constructor and calls CreateDoomTrack on the inherited doomTrack, so
		// that object must already exist when this constructor body runs.
		SetupDoomTrack ();
	}

	public override CampaignBase.CampaignType ID {
		get {
			return CampaignBase.CampaignType.Hastur;
		}
	}

	/// <summary>
	/// List order is track order: eleven spots, six Doom and five Monster, starting Doom, Doom,
	/// Monster and ending Monster, Monster, Doom.
	/// </summary>
	protected override void SetupDoomTrack () {
		List<DoomTrack.DoomTrackSpot.DoomType> doomTrackList = new List<DoomTrack.DoomTrackSpot.DoomType>();
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Monster);
		doomTrackList.Add (DoomTrack.DoomTrackSpot.DoomType.Doom);
		doomTrack.CreateDoomTrack (doomTrackList);
	}

	public override void Start () {
		// wasStarted is not set in this method; a repeated call only logs and returns, leaving the
		// map style and goal text untouched.
		if (wasStarted) {
			Debug.Log ("CampaignHastur.Start() - Campaign was already started!");
			return;
		}

		// The base start runs first, so the map style and goal text set after it replace whatever
		// the base assigned.
		base.Start();
		curMapStyle = CampaignMapType.Museum;
		goalDescription = Localization.GetString (Localization.StringKey.AncientOne_Hastur_Campaign_Goal1);
	}

	public override void End () {
		// Only a Victory end reason records the win; any other reason leaves WasHasturDefeated as
		// it was, since it is never set to false here.
		if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory) {
			GameOptions.Instance.WasHasturDefeated = true;
		}
		base.End ();
	}

	/// <summary>
	/// EmptyDeck drops any leftover cards, so the deck is rebuilt from a fixed list of 35 locations
	/// rather than topped up.
	/// </summary>
	protected override void LocationsEmpty () {
		deckLocations.EmptyDeck();
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HarbingerOfInsanity));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CarvingTheYellowSign));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HeraldOfTheKing));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheKingInYellow));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ASecretGathering));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ATerribleDiscovery));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.AdministrationOffice));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.Archives));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BloodOnTheFloor));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.Curator));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.DidYouHearThat));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.DontFallAsleep));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ForgottenKnowledge));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.GalaInTheGreatHall));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.GateToElsewhere));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheGiftShop));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheGraveyard));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheHallOfTheDead));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HallwayOnFire));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HorribleVisions));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.LateNightBreakIn));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.LightsOut));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheLoadingDock));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheMissingRecords));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MedusaExhibit));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MysteriousTome));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.PleaseDoNotTouchTheExhibits));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.RiotInTheStreets));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.StorageCloset));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TempestInATeapot));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheresSomethingInTheBasement));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TransportedByMagic));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.VerminInThePipes));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.WeNeedToFindHelp));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.YouBecomeThatWhichYouFearMost));
		
		// Adjusts the deck for adventures in play before the shuffle, so any cards it adds are
		// shuffled in with the rest.
		UpdateLocationDeckWithAdventuresInPlay ();
		deckLocations.Shuffle();
	}
	
	/// <summary>
	/// Eight portal locations come from ModelFactory.CreateLocation, not from LocationFactory as in
	/// the location deck.
	/// </summary>
	protected override void PortalsEmpty () {
		deckPortals.EmptyDeck();
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.AnotherDimension));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.CityOfTheGreatRace));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.GreatHallOfCeleano));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.PlateauOfLeng));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Rlyeh));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheAbyss));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDreamlands));
		deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Yuggoth));
		
		UpdateLocationDeckWithAdventuresInPlay ();
		// Runs after all eight portals are added and before the shuffle, so whatever it changes
		// covers the whole portal deck.
		deckPortals.AddDoom1ToFailure();
		deckPortals.Shuffle();
	}
	
	/// <summary>
	/// Twelve mythos cards: one NoEffect, two Doom1, two Doom2 and seven single copies of the other
	/// types.
	/// </summary>
	protected override void MythosEmpty () {
		deckMythos.EmptyDeck();
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.BecomeLunatic));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.MonsterHighPriest));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.MonsterRiot));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomFromSanity));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomFromYellowLock));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.SanityFromPriestManiac));
		deckMythos.Shuffle();
	}
	
	/// <summary>
	/// Fifteen monsters: four Lunatics, three Maniacs, two Riot monsters, two High Priests, and one
	/// each of the King in Yellow, Ghoul, Hound and Ghost.
	/// </summary>
	protected override void MonstersEmpty () {
		cupMonsters.EmptyDeck();
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.RIOT_MONSTER));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.RIOT_MONSTER));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LUNATIC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LUNATIC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LUNATIC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LUNATIC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.KING_IN_YELLOW));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.MANIAC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.MANIAC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.MANIAC));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.HIGH_PRIEST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.HIGH_PRIEST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.GHOUL));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.HOUND_TINDALOS));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.GHOST));
		cupMonsters.Shuffle();
	}

	/// <summary>
	/// Each handled type is replaced rather than edited: the new notification goes into addList and
	/// the original into removeList for the caller to apply. Types not matched here pass through
	/// unchanged to the base call.
	/// </summary>
	public override void ModifyPendingNotification (GameNotification toModify, List<GameNotification> addList, List<GameNotification> removeList) {
		if (toModify.ID == GameNotification.GameNotificationType.DoomFromLowSanity) {
			// Uses exact equality with 1; with sanities 1, 1 and 4 the result is Doom 2. With no
			// match it still queues Doom 0.
			int numInvestigators = GetCountInvestigatorsWithSanity (1);
			GameNotification notification = new GameNotification (GameNotification.GameNotificationType.Doom, numInvestigators);
			notification.Source = toModify.Source;
			addList.Add (notification);
			removeList.Add (toModify);
		}
		else if (toModify.ID == GameNotification.GameNotificationType.DoomFromYellowLock) {
			// Each yellow lock counts once, so a location with two yellow locks adds 2 doom.
			int numDoom = 0;
			foreach (Location loc in GameModel.Instance.GetAvailableLocations()) {
				foreach (Die.DieType lockType in GameModel.Instance.GetDieLocksForLocation(loc)) {
					if (lockType == Die.DieType.Yellow) {
						++numDoom;
					}
				}
			}
			GameNotification notification = new GameNotification (GameNotification.GameNotificationType.Doom, numDoom);
			notification.Source = toModify.Source;
			addList.Add (notification);
			removeList.Add (toModify);
		}
		else if (toModify.ID == GameNotification.GameNotificationType.SanityLossFromPriestManiac) {
			// Counts monster tasks of three kinds across available locations; one High Priest and
			// two Maniacs give SanityAll -3, and none gives SanityAll 0.
			int numLosses = 0;
			foreach (Location loc in GameModel.Instance.GetAvailableLocations()) {
				foreach (Monster task in loc.GetMonsterTasks()) {
					if (task.MonsterTaskID == Monster.MonsterID.HIGH_PRIEST
					    ||	task.MonsterTaskID == Monster.MonsterID.MANIAC
					    ||	task.MonsterTaskID == Monster.MonsterID.RIOT_MONSTER) {
						++numLosses;
					}
				}
			}

			GameNotification notification = new GameNotification (GameNotification.GameNotificationType.SanityAll, -numLosses);
			notification.Source = toModify.Source;
			addList.Add (notification);
			removeList.Add (toModify);
		}
		else if (toModify.ID == GameNotification.GameNotificationType.BecomeLunatic) {
			// Everyone loses one sanity; the spawn count is the investigators now at sanity 1 who
			// can take that loss. Sanities 1, 1 and 3 with both able give SanityAll -1 and
			// MonsterLunaticSpawn 2.
			GameNotification losNotification = new GameNotification (GameNotification.GameNotificationType.SanityAll, -1);
			losNotification.Source = toModify.Source;
			addList.Add (losNotification);

			int numSpawns = 0;
			foreach (Investigator inv in GameModel.Instance.GetAllPlayableInvestigators()) {
				// Sanity is read before the queued loss is applied, which is why 1 rather than 0
				// marks the investigators this loss affects.
				if (inv.CurrentSanity == 1 && inv.CanApplyNotification (losNotification)) {
					++numSpawns;
				}
			}

			// Unlike the other replacements, this spawn notification gets no Source.
			GameNotification notification = new GameNotification (GameNotification.GameNotificationType.MonsterLunaticSpawn, numSpawns);
			addList.Add (notification);
			removeList.Add (toModify);
		}
		// Called for every notification, including the ones already replaced above, with the same
		// lists.
		base.ModifyPendingNotification (toModify, addList, removeList);
	}

	/// <summary>
	/// Counts only exact matches, not investigators at or below the given sanity.
	/// </summary>
	static private int GetCountInvestigatorsWithSanity (int sanity) {
		int count = 0;

		foreach (Investigator inv in GameModel.Instance.GetAllPlayableInvestigators()) {
			if (inv.CurrentSanity == sanity) {
				++count;
			}
		}

		return count;
	}

	/// <summary>
	/// Base listeners are registered first, then the spawn handler.
	/// </summary>
	protected override void RegisterNotificationListeners () {
		base.RegisterNotificationListeners ();
		
		GameNotificationProcessor nots = GameNotificationProcessor.Instance;
		nots.AddEventListener (GameNotification.GameNotificationType.MonsterLunaticSpawn, SpawnLunatics);
	}
	
	/// <summary>
	/// Mirrors RegisterNotificationListeners so SpawnLunatics is removed with the same type and
	/// delegate it was added with.
	/// </summary>
	protected override void UnregisterNotificationListeners () {
		base.UnregisterNotificationListeners ();
		
		GameNotificationProcessor nots = GameNotificationProcessor.Instance;
		nots.RemoveEventListener (GameNotification.GameNotificationType.MonsterLunaticSpawn, SpawnLunatics);
	}

	/// <summary>
	/// The spawn count is not read here; the notification is handed to the base helper along with
	/// the Lunatic ID.
	/// </summary>
	private void SpawnLunatics (GameNotification toProcess) {
		SpawnMultiMonstersFromNotification (toProcess, Monster.MonsterID.LUNATIC);
	}

	/// <summary>
	/// Start runs before the base load; if the campaign was already started it only logs, and
	/// base.Load still runs.
	/// </summary>
	public override bool Load () {
		Start ();
		return base.Load ();
	}
}
