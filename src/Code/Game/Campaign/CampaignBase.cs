/*
 * Base class for a campaign. It holds the doom track, the elder sign counters, the item, location,
 * portal and mythos decks, the monster cup, and the text shown for the Ancient One. Start removes
 * the deck listeners, sets up the doom track and fills the decks by calling their *Empty hooks
 * directly. It then subscribes those same hooks to each deck's Empty event, so a deck that runs
 * out rebuilds itself, and registers for Doom, ElderSign and Midnight notifications. Those
 * listeners update the track and counter and post follow-up notifications, including game over.
 * Save and Load read and write the same state under fixed keys in the same order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Concrete campaigns must supply ID. The base versions of the location, portal, mythos, monster
/// and doom track hooks only log, so a subclass must override them to fill those decks.
/// </summary>
public abstract class CampaignBase {
	// Enums....
	public enum AncientOneImageID {
		/// <summary>
		/// INVALID comes after the last real image, so every real entry stays below it.
		/// </summary>
		Azathoth = 0,
		Cthulhu,
		Yig,
		Tsathoggua,
		Ithaqua,
		Nyarlathotep,
		Hastur,

		INVALID,
	};
	
	public enum CampaignType {
		/// <summary>
		/// The names match AncientOneImageID one for one, and this enum also ends with INVALID.
		/// </summary>
		Azathoth,
		Cthulhu,
		Yig,
		Tsathoggua,
		Ithaqua,
		Nyarlathotep,
		Hastur,
		
		INVALID,
	};
	
	public enum CampaignProgressType {
		ElderSign,
	};
	
	public enum CampaignMapType {
		/// <summary>
		/// IsOceanThemed and IsTundraThemed group these values: Cthulhu_Ocean is the only ocean
		/// map, and the five Ithaqua_ values are tundra maps.
		/// </summary>
		Museum,
		Cthulhu_Ocean,
		Ithaqua_BaseCamp,
		Ithaqua_Cabin,
		Ithaqua_Mines,
		Ithaqua_FieldOfBones,
		Ithaqua_Cave,
		Nyarlathotep_Cairo,
		Nyarlathotep_Desert,
		Nyarlathotep_Tomb,
		};

	// Data...
	protected AncientOneImageID         ancientOneImageID;
	/// <summary>
	/// Starts as Museum. MapStyle returns it, and both theme checks read it.
	/// </summary>
	protected CampaignMapType           curMapStyle         = CampaignMapType.Museum;
	/// <summary>
	/// Set to true by Start.
	/// </summary>
	protected bool                      wasStarted          = false;
	/// <summary>
	/// Start resets it to 0, and AddElderSign raises it. It is saved under kKeyESCount.
	/// </summary>
	protected int                       currentElderSignCount;
	/// <summary>
	/// Not set here, so a subclass must give it a value. ListenerElderSign treats it as the victory
	/// threshold, and GetCampaignProgress divides by it; with 0 the float division gives NaN or
	/// infinity, not an exception.
	/// </summary>
	protected int                       maxElderSignCount;
	
	protected string                    ancientOneName      = string.Empty;
	protected string                    ancientOneTitle     = string.Empty;
	protected string                    goalDescription     = string.Empty;
	protected string                    campaignDescription = string.Empty;
	protected string                    campaignDifficulty  = string.Empty;
	protected string                    globalGameEffect    = string.Empty;
	
	/// <summary>
	/// After Start, its Full event runs DoomTrackFull.
	/// </summary>
	protected DoomTrack                 doomTrack           = new DoomTrack();
	protected InventoryDeck             deckCommonItems     = new InventoryDeck();
	protected InventoryDeck             deckUniqueItems     = new InventoryDeck();
	protected InventoryDeck             deckSpellItems      = new InventoryDeck();
	protected LocationDeck              deckLocations       = new LocationDeck();
	protected LocationDeck              deckPortals         = new LocationDeck();
	protected MythosDeck                deckMythos          = new MythosDeck();
	protected MonsterPool               cupMonsters         = new MonsterPool();
	
	/// <summary>
	/// True from a Midnight notification until the next MidnightDone notification. The public
	/// CanProcessMidnight property reads it.
	/// </summary>
	private bool				        _canProcessMidnight = false;
	
	/// <summary>
	/// Save and Load must use these same keys, so renaming one breaks existing saves.
	/// </summary>
	protected const string              kKeyESCount         = "Cam_ESCount";
	protected const string              kKeyCommonItems     = "Cam_CommonDeck";
	protected const string              kKeySpellItems      = "Cam_SpellDeck";
	protected const string              kKeyUniqueItems     = "Cam_UniqueDeck";
	protected const string              kKeyMonsterCup      = "Cam_MonsterCup";
	protected const string              kKeyLocationDeck    = "Cam_LocationDeck";
	protected const string              kKeyPortalDeck      = "Cam_PortalDeck";
	protected const string              kKeyMythosDeck      = "Cam_MythosDeck";
	
	
	// Interface...
	protected CampaignBase() {}
	
	abstract public CampaignType ID {get;}
	virtual public AncientOneImageID AOID {get {return ancientOneImageID;}}
	virtual public string AOName {
		get {
			return ancientOneName;
		}
	}
	virtual public string AOTitle {
		get {
			return ancientOneTitle;
		}
	}
	virtual public string GoalDescription {
		get {
			return goalDescription;
		}
	}
	virtual public string CampaignDescription {
		get {
			return campaignDescription;
		}
	}
	virtual public string CampaignDifficulty {
		get {
			return campaignDifficulty;
		}
	}
	/// <summary>
	/// The base campaign always reports elder sign progress.
	/// </summary>
	virtual public CampaignProgressType ProgressionType {get {return CampaignProgressType.ElderSign;}}
	virtual public CampaignMapType MapStyle {get {return curMapStyle;}}
	virtual public string CampaignGameEffect{get {return globalGameEffect;}}
	/// <summary>
	/// Counts filled doom spots, not the track length.
	/// </summary>
	virtual public int CampaignFailQty {get{return doomTrack.GetNumberFilledSpots();}}
	virtual public int CampaignGoalQty {get{return currentElderSignCount;}}
	/// <summary>
	/// Base default of seven locations in play. Subclasses may override it.
	/// </summary>
	virtual public int NumNonPortalLocationsToHaveInPlay{get {return 7;}}
	virtual public int CampaignGoalMaxQty {get{return maxElderSignCount;}}
	virtual public bool ShouldNextInvestigatorAdvanceClock {get{return true;}}
	virtual public bool CanApplyTerrorEffect {get {return true;}}
	public bool CanProcessMidnight {get{return _canProcessMidnight;}}
	
	// Access...
	
	virtual public float GetCampaignProgress() {
		// For example, 3 elder signs of 6 gives 3f / 6f = 0.5.
		return (float)currentElderSignCount / (float)maxElderSignCount;
	}

	virtual public float GetCampaignFailProgress() {
		// For example, 4 filled spots on a track of length 12 gives about 0.333.
		return (float)doomTrack.GetNumberFilledSpots() / (float)doomTrack.TrackLength;
	}
	
	virtual public int GetDoomTrackLength() {
		return doomTrack.TrackLength;
	}

	virtual public DoomTrack.DoomTrackSpot GetDoomTrackSpotForIndex(int i) {
		return doomTrack.GetDoomTrackSpotForIndex(i);
	}
	
	virtual public Location GetEntranceLocation() {
		// A new Location with the Entrance ID and localized name and flavor is built on every
		// call, with empty task and notification lists. Callers get separate instances.
		return new Location(
	        Location.LocationID.Entrance,
	        Localization.GetString(Localization.StringKey.Location_Entrance_Name),
	        Localization.GetString(Localization.StringKey.Location_Entrance_Flavor),
		    0,
	        false,
	        false,
	        false,
		    new List<Task>(),
		    new List<GameNotification>(),
		    new List<GameNotification>(),
		    null);
	}
	
	virtual public MythosCard GetNextMythosEffect() {
		return deckMythos.DrawCard();
	}
	
	virtual public Monster DrawMonsterFromCup() {
		return cupMonsters.DrawCard();
	}
	
	virtual public Monster DrawMonsterFromCup(Monster.MonsterID toDrawID) {
		// Asks the cup for a monster with this ID instead of a random draw.
		return cupMonsters.GetSpecificMonster(toDrawID);
	}
	
	virtual public Location DrawLocation() {
		Location newLoc = deckLocations.DrawCard();
		// A null draw is only logged, so callers must handle a null Location.
		if(newLoc == null) { Debug.Log("Drawn location is null!"); }
		return newLoc;
	}
	
	virtual public Location DrawLocation(Location.LocationID toDrawID) {
		Location newLoc = deckLocations.DrawCard(toDrawID);
		if(newLoc == null) { Debug.Log("Drawn location is null!"); }
		return newLoc;
	}
	
	virtual public bool CanCreatePortal() { 
		// An empty portal deck first gets a chance to refill through PortalsEmpty, then the count
		// is checked again. Without an override, the refill only logs, so an empty deck returns
		// false.
		if(deckPortals.Count() <= 0) {
			PortalsEmpty();
		}
		return (deckPortals.Count() > 0);
	}
	
	virtual public Location DrawPortal() {
		return deckPortals.DrawCard();
	}
	
	virtual public Location DrawPortal(Location.LocationID toDrawID) {
		return deckPortals.DrawCard(toDrawID);
	}
	
	virtual public InventoryItem DrawInventoryItem(InventoryItem.InventoryType toDrawType) {
		switch(toDrawType) {
		// Clues are not drawn from a deck: a new one is made on every call. The three item types
		// draw from their decks, and any other type logs and returns null.
		case InventoryItem.InventoryType.Clue:
			return ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Clue);
		case InventoryItem.InventoryType.CommonItem:
			return deckCommonItems.DrawCard();
		case InventoryItem.InventoryType.Spell:
			return deckSpellItems.DrawCard();
		case InventoryItem.InventoryType.UniqueItem:
			return  deckUniqueItems.DrawCard();
		};
		Debug.Log("CampaignBase.DrawInventoryItem Type: " + toDrawType + " does not exist");
		return null;
	}

	/// <summary>
	/// The order matters: listeners come off, decks are rebuilt, then listeners are put back. The
	/// rebuild therefore runs with no deck listeners attached, and calling Start again does not
	/// stack deck subscriptions.
	/// </summary>
	virtual public void Start()	{
		wasStarted = true;
		
		ClearAllDrawDeckEvents();

		SetupDoomTrack();

		// The hooks are called directly to fill the decks. The monster cup is not filled here; it
		// is rebuilt through MonstersEmpty when it empties or through
		// ResetDecksForCampaignProgress.
		LocationsEmpty();
		PortalsEmpty();
		CommonItemsEmpty();
		UniqueItemsEmpty();
		SpellItemsEmpty();
		MythosEmpty();

		AddAllDrawDeckEvents();

		RegisterNotificationListeners();

		// A later Load overwrites this value from the saved count.
		currentElderSignCount = 0;
	}

	virtual public void End() {
		ClearAllDrawDeckEvents();

		UnregisterNotificationListeners();
	}

	virtual public bool IsOceanThemed() {
		// Only Cthulhu_Ocean counts as ocean.
		return (curMapStyle == CampaignMapType.Cthulhu_Ocean);
	}

	virtual public bool IsTundraThemed() {
		// Any of the five Ithaqua_ map types counts as tundra.
		if(curMapStyle == CampaignMapType.Ithaqua_BaseCamp
		|| curMapStyle == CampaignMapType.Ithaqua_Cabin
		|| curMapStyle == CampaignMapType.Ithaqua_Cave
		|| curMapStyle == CampaignMapType.Ithaqua_FieldOfBones
		|| curMapStyle == CampaignMapType.Ithaqua_Mines)
		{
			return true;
		}
		return false;
	}

	virtual public void ModifyPendingNotifications(List<GameNotification> toModify) {
		// Removals and additions are collected first and applied after the loop, because changing
		// a List inside its own foreach throws InvalidOperationException. Replacements are added
		// at the end of the list, not in the original's place.
		List<GameNotification> removeed = new List<GameNotification>();
		List<GameNotification> added = new List<GameNotification>();

		foreach(GameNotification s in toModify) {
			ModifyPendingNotification(s, added, removeed);
		}

		foreach(GameNotification r in removeed) {
			toModify.Remove(r);
		}
		
		toModify.AddRange(added.ToArray());
	}

	/// <summary>
	/// Handles one notification and only records changes in addList and removeList; the caller
	/// applies them. Types without a case are left unchanged.
	/// </summary>
	virtual public void ModifyPendingNotification(GameNotification toModify, List<GameNotification> addList, List<GameNotification> removeList) {
		GameNotification toAdd = null;
		switch(toModify.ID) {
			case GameNotification.GameNotificationType.ClueCurrent:
			// A positive Data value swaps the notification for a single InventoryRewardCurrent
			// whose Source is one drawn item. For example, ClueCurrent with Data 3 still becomes
			// one reward, and Data 0 or below leaves the notification as it is. The same rule
			// holds for the three item cases below.
			if(toModify.Data > 0) {
				removeList.Add(toModify);
				toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
				toAdd.Source = DrawInventoryItem(InventoryItem.InventoryType.Clue);
			}
			break;
			case GameNotification.GameNotificationType.UniqueItemCurrent:
			if(toModify.Data > 0) {
				removeList.Add(toModify);
				toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
				toAdd.Source = DrawInventoryItem(InventoryItem.InventoryType.UniqueItem);
			}
			break;
			case GameNotification.GameNotificationType.SpellCurrent:
			if(toModify.Data > 0) {
				removeList.Add(toModify);
				toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
				toAdd.Source = DrawInventoryItem(InventoryItem.InventoryType.Spell);
			}
			break;
			case GameNotification.GameNotificationType.CommonItemCurrent:
			if(toModify.Data > 0) {
				removeList.Add(toModify);
				toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
				toAdd.Source = DrawInventoryItem(InventoryItem.InventoryType.CommonItem);
			}
			break;
			case GameNotification.GameNotificationType.GateOpens:
			// CanCreatePortal may refill the portal deck first. The gate notification is dropped
			// only if no portal card is available afterwards.
			if(!CanCreatePortal()) {
				removeList.Add(toModify);
			}
			break;
			case GameNotification.GameNotificationType.ClueTarget:
			// Always replaced, whatever Data holds. The reward keeps the original Target and uses
			// a clue token as its Source.
			removeList.Add(toModify);
			toAdd = new GameNotification(GameNotification.GameNotificationType.InventoryRewardTarget);
			toAdd.Source = InventoryItem.GetClueToken();
			toAdd.Target = toModify.Target;
			break;

		};
		
		if(toAdd != null) {
			addList.Add(toAdd);
		}
	}
	
	// Methods...
	virtual protected void UpdateLocationDeckWithAdventuresInPlay() {
		// Removes from both the location and portal decks every card whose ID matches a location
		// the game model lists as available.
		List<Location> adventureLocs = GameModel.Instance.GetAvailableLocations();
		deckLocations.RemoveAllLocationsThatMatchIDs(adventureLocs);
		deckPortals.RemoveAllLocationsThatMatchIDs(adventureLocs);
	}
	
	/// <summary>
	/// These base hooks only log. Subclasses override them to refill their decks.
	/// </summary>
	virtual protected void LocationsEmpty() {Debug.Log("CampaignBase.LocationsEmpty()");}
	virtual protected void PortalsEmpty() {Debug.Log("CampaignBase.PortalsEmpty()");}
	virtual protected void MythosEmpty() {Debug.Log("CampaignBase.MythosEmpty()");}
	
	/// <summary>
	/// Rebuilds the deck from nothing, so refilling never duplicates leftover cards. Nine items are
	/// added twice and three once, 21 cards in all, then shuffled. Because it is bound to the
	/// deck's Empty event, drawing the last card brings back the full set.
	/// </summary>
	virtual protected void CommonItemsEmpty() {
		deckCommonItems.EmptyDeck();
		
		// Note: Even with many expansions, we don't really use every common item.
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_38Revolver));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_45Automatic));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Axe));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Food));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Knife));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Lantern));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_LuckyCigarette));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_OldJournal));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Whiskey));
		
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_38Revolver));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_45Automatic));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Axe));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Food));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Knife));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Lantern));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_LuckyCigarette));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_OldJournal));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Whiskey));
		
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Dynamite));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_Shotgun));
		deckCommonItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Common_TommyGun));
		
		deckCommonItems.Shuffle();
	}
	
	/// <summary>
	/// Six items are added twice and five once, 17 cards in all, then shuffled.
	/// </summary>
	virtual protected void UniqueItemsEmpty() {
		deckUniqueItems.EmptyDeck();

		// We currently use 6 of these, have 2 of each.
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_AlienStatue));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_BookOfDzyan));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_CultesDesGoules));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_LampOfAlhazred));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_NamelessCults));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_RubyOfRlyeh));
		
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_AlienStatue));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_BookOfDzyan));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_CultesDesGoules));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_LampOfAlhazred));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_NamelessCults));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_RubyOfRlyeh));

		// Expansions...		
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_FluteOfTheOuterGods));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_HealingStone));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_Necronomicon));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_BlueWatcherOfThePyramid));
		deckUniqueItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Unique_SwordOfGlory));		

		deckUniqueItems.Shuffle();
	}
	
	/// <summary>
	/// Six spells are added twice and six once, 18 cards in all, then shuffled.
	/// </summary>
	virtual protected void SpellItemsEmpty() {
		deckSpellItems.EmptyDeck();
		
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_EnchantWeapon));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_FleshWard));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_MistsOfReleh));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_RedSignOfShuddeMell));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Shrivelling));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Wither));
		
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_EnchantWeapon));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_FleshWard));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_MistsOfReleh));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_RedSignOfShuddeMell));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Shrivelling));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Wither));
		
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_CloudMemory));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_FindGate));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_Heal));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_VoiceOfRa));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_BindMonster));
		deckSpellItems.AddCard(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Spell_DreadCurseOfAzathoth));		

		deckSpellItems.Shuffle();
	}

	/// <summary>
	/// Rebuilds the mythos, location, portal and monster decks through their hooks. The three item
	/// decks keep their current contents.
	/// </summary>
	protected void ResetDecksForCampaignProgress() {
		MythosEmpty();
		LocationsEmpty();
		PortalsEmpty();
		MonstersEmpty();
	}
	
	virtual protected void MonstersEmpty() {Debug.Log("CampaignBase.MonstersEmpty()");}
	virtual protected void SetupDoomTrack() {Debug.Log("CampaignBase.SetupDoomTrack()");}

	virtual protected void DoomTrackFull() {
		// Posts game over only while no end reason is set, so a filled track cannot replace an
		// ending that has already happened.
		if(GameModel.Instance.EndReason == GameModel.GameOverReason.None)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_DoomTrackFilled), this);
		}
	}

	/// <summary>
	/// Each deck's Empty event is tied to the hook that rebuilds that deck.
	/// </summary>
	virtual protected void AddAllDrawDeckEvents() {
		doomTrack.Full += DoomTrackFull;		

		deckLocations.Empty += LocationsEmpty;
		deckPortals.Empty += PortalsEmpty;
		deckCommonItems.Empty += CommonItemsEmpty;
		deckUniqueItems.Empty += UniqueItemsEmpty;
		deckSpellItems.Empty += SpellItemsEmpty;
		deckMythos.Empty += MythosEmpty;
		cupMonsters.Empty += MonstersEmpty;
	}

	virtual protected void ClearAllDrawDeckEvents() {
		// Called before the decks are rebuilt and again in End.
		deckMythos.RemoveEventListeners();
		deckPortals.RemoveEventListeners();
		deckLocations.RemoveEventListeners();
		deckCommonItems.RemoveEventListeners();
		deckUniqueItems.RemoveEventListeners();
		deckSpellItems.RemoveEventListeners();
		cupMonsters.RemoveEventListeners();	
	}

	virtual protected void RegisterNotificationListeners() {
		// These four pairs must match UnregisterNotificationListeners, so End removes everything
		// Start added.
		GameNotificationProcessor notifyProcessor = GameNotificationProcessor.Instance;
		notifyProcessor.AddEventListener(GameNotification.GameNotificationType.Doom, ListenerDoomEvent);
		notifyProcessor.AddEventListener(GameNotification.GameNotificationType.ElderSign, ListenerElderSign);
		
		notifyProcessor.AddEventListener(GameNotification.GameNotificationType.Midnight, ListenerMidnight);
		notifyProcessor.AddEventListener(GameNotification.GameNotificationType.MidnightDone, ListenerMidnightOver);
	}

	virtual protected void UnregisterNotificationListeners() {
		GameNotificationProcessor notifyProcessor = GameNotificationProcessor.Instance;
		notifyProcessor.RemoveEventListener(GameNotification.GameNotificationType.Doom, ListenerDoomEvent);
		notifyProcessor.RemoveEventListener(GameNotification.GameNotificationType.ElderSign, ListenerElderSign);
		
		notifyProcessor.RemoveEventListener(GameNotification.GameNotificationType.Midnight, ListenerMidnight);
		notifyProcessor.RemoveEventListener(GameNotification.GameNotificationType.MidnightDone, ListenerMidnightOver);
	}

	virtual protected void ListenerDoomEvent(GameNotification doomEvent) {
		GameNotificationProcessor notifyProcessor = GameNotificationProcessor.Instance;
		// Zero or negative Data removes doom by its absolute value: -2 calls RemoveDoom(2), and 0
		// calls RemoveDoom(0). Positive Data adds that much doom.
		if(doomEvent.Data <= 0) {
			doomTrack.RemoveDoom(doomEvent.Data*-1);
		}
		else {
			doomTrack.AddDoom(doomEvent.Data);
		}
		// The follow-up notification carries the original signed Data, not the new total.
		notifyProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.AncientOneDoomChanged, doomEvent.Data), this);
	}
		
	virtual protected void ListenerElderSign(GameNotification note) {
		GameNotificationProcessor notifyProcessor = GameNotificationProcessor.Instance;
		// The count rises before the check. Because the test is >=, every ElderSign notification
		// at or above the maximum posts another victory notification.
		AddElderSign(note.Data);
		if(currentElderSignCount >= maxElderSignCount) {
			notifyProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_ElderSignVictory), this);
		}
	}
	
	virtual protected void ListenerMidnight(GameNotification note) { _canProcessMidnight = true; }
	
	virtual protected void ListenerMidnightOver(GameNotification note) { _canProcessMidnight = false; }
	
	/// <summary>
	/// The notification it posts carries the amount added, not the new total, and it skips the
	/// victory check in ListenerElderSign.
	/// </summary>
	protected void AddElderSign(int countToAdd) {
		GameNotificationProcessor notifyProcessor = GameNotificationProcessor.Instance;
		currentElderSignCount += countToAdd;
		notifyProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.AncientOneElderSignChanged, countToAdd), this);
	}
	
	protected void SpawnMultiMonstersFromNotification(GameNotification toProcess, Monster.MonsterID monsterId) {
		Monster monster = null;
		Location monsterLocation = null;
		// Spawns Data monsters of the given ID; Data of 0 or below spawns none. Each monster is
		// placed by the game model, and the returned location goes out with its MonsterAppeared
		// notification.
		for(int i = 0; i < toProcess.Data; ++i) {
			monster = ModelFactory.CreateMonster(monsterId);
			monsterLocation = GameModel.Instance.PlaceNewMonster(monster);
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterAppeared), monster, monsterLocation);
		}
	}
	
	// Serialization...
	virtual public bool Save() {
		// The elder sign count and doom track are written before any deck. Save stops at the first
		// deck that fails, and the values already written stay written.
		SaveLoadController.Instance.SetInt(kKeyESCount, currentElderSignCount);
		doomTrack.Save();
		if(!deckCommonItems.Save(kKeyCommonItems)) { return false;}
		if(!deckSpellItems.Save(kKeySpellItems)) { return false; }
		if(!deckUniqueItems.Save(kKeyUniqueItems)) { return false; }
		
		if(!cupMonsters.Save(kKeyMonsterCup)) { return false; }
		if(!deckLocations.Save(kKeyLocationDeck)) { return false; }
		if(!deckPortals.Save(kKeyPortalDeck)) { return false; }
		if(!deckMythos.Save(kKeyMythosDeck)) { return false; }
		
		return true;
	}
	virtual public bool Load() {
		// Missing keys give an elder sign count of 0. Load uses the same order as Save; it stops
		// at the first deck that fails and keeps the state already loaded, so the campaign can end
		// up half restored.
		currentElderSignCount = SaveLoadController.Instance.GetInt(kKeyESCount, 0);
		doomTrack.Load();
		if(!deckCommonItems.Load(kKeyCommonItems)) { return false;}
		if(!deckSpellItems.Load(kKeySpellItems)) { return false; }
		if(!deckUniqueItems.Load(kKeyUniqueItems)) { return false; }
		
		if(!cupMonsters.Load(kKeyMonsterCup)) { return false; }
		if(!deckLocations.Load(kKeyLocationDeck)) { return false; }
		if(!deckPortals.Load(kKeyPortalDeck)) { return false; }
		if(!deckMythos.Load(kKeyMythosDeck)) { return false; }
		
		return true;
	}
}
