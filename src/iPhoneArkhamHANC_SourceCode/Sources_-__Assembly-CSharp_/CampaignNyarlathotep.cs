using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ancient Queen of Egypt: Nyarlathotep.
/// </summary>
public class CampaignNyarlathotep : CampaignBase
{
	#region Constants
	
	/// <summary>
	/// Maximum number of elder signs (with Nyarlathotep).
	/// </summary>
	private const int kMaxNyarlathotepElderSign = 11;

	private const Location.LocationID kEgyptOtherWorldID = Location.LocationID.VortexOfTime;
	
	#region PlayerPrefs
	
	private const string kPlayerPrefAlly1 = "Ally1";
	private const string kPlayerPrefAlly2 = "Ally2";
	private const string kPlayerPrefAlly1Status = "Ally1Status";
	private const string kPlayerPrefAlly2Status = "Ally2Status";
	private const string kPlayerPrefAlly1Cooldown = "Ally1Cooldown";
	private const string kPlayerPrefAlly2Cooldown = "Ally2Cooldown";
	private const string kPlayerPrefStage = "Stage";
	private const string KPlayerPrefClockAdvances = "ClockAdvances";
	private const string kPlayerPrefCanApplyTerrorEffects = "CanApplyTerrorEffects";
	private const string kPlayerPrefLingeringEffect = "LingeringEffect";
	private const string kPlayerPrefCancelledLingeringEffect = "CancelledLingeringEffect";
	
	#endregion // PlayerPrefs
	
	#endregion // Constants

	/// <summary>
	/// Stages of the Nyarlathotep campaign (ORDER MATTERS)
	/// </summary>
	public enum Stage
	{
		None = 0,
		Stage1 = 1,
		Stage2 = 2,
		PreStage3 = 3,
		Stage3 = 4,
		Finale1 = 5,
		Finale2 = 6
	}

	#region Constants
	private const int kStage1ClockLimit = 7;
	private const int kStage2ElderSignLimit = 6;
	private const int kStage3ElderSignLimit = 10;
	#endregion Constants

	#region Variables

	/// <summary>
	/// The current stage.
	/// </summary>
	private Stage _curStage = Stage.None;

	/// <summary>
	/// The current list of allies.
	/// </summary>
	private Ally[] _curAllies;
	/// <summary>
	/// The number of clock advances this campaign.
	/// </summary>
	private int _clockAdvances = 0;
	/// <summary>
	/// Whether terror effects can be applied.
	/// </summary>
	private bool _canApplyTerrorEffects;
	/// <summary>
	/// The current lingering effect.
	/// </summary>
	private LingeringEffect _curLingeringEffect;
	/// <summary>
	/// Whether or not the Priestess has cancelled a lingering effect.
	/// </summary>
	private bool _cancelledLingeringEffect = false;
	/// <summary>
	/// The ally that needs to be set for an ally reward.
	/// </summary>
	private Ally.AllyID _pendingAllyId;

	private AllyLockManager _allyLockManager;

	private bool _isBeginningOfGame = false;
	
	// The randomly chosen boss location for the second finale
	private Location.LocationID _randomBossLocationID;

	#endregion // Variables
	
	public CampaignNyarlathotep()
	{
		this.wasStarted = false;

		_curStage = Stage.None;
		_curAllies = new Ally[2];
		_curAllies[0] = AllyFactory.Create(Ally.AllyID.NONE);
		_curAllies[1] = AllyFactory.Create(Ally.AllyID.NONE);
		_pendingAllyId = Ally.AllyID.NONE;
		_clockAdvances = 0;
		_canApplyTerrorEffects = true;
		_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.NoEffect);

		maxElderSignCount = kMaxNyarlathotepElderSign;

		ancientOneImageID = AncientOneImageID.Nyarlathotep;
		campaignDifficulty = Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Campaign_Difficulty);
		campaignDescription = Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Campaign_Text);
		ancientOneName = Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Name);
		ancientOneTitle = Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Title);

		_allyLockManager = new AllyLockManager();

		SetupDoomTrack();
	}

	#region Properties

	/// <summary>
	/// The campaign type ID.
	/// </summary>
	/// <value>The ID.</value>
	public override CampaignType ID
	{
		get
		{
			return CampaignType.Nyarlathotep;
		}
	}

	/// <summary>
	/// Gets the current stage of Nyarlathotep's campaign.
	/// </summary>
	/// <value>The stage.</value>
	public Stage CurrentStage
	{
		get
		{
			return _curStage;
		}
	}

	/// <summary>
	/// The first ally in the list of allies.
	/// </summary>
	/// <value>The ally1.</value>
	public Ally Ally1
	{
		get
		{
			return _curAllies[0];
		}
	}
	/// <summary>
	/// The second ally in the list of allies.
	/// </summary>
	/// <value>The ally2.</value>
	public Ally Ally2
	{
		get
		{
			return _curAllies[1];
		}
	}
	/// <summary>
	/// Gets the pending ally identifier.
	/// </summary>
	/// <value>The pending ally identifier.</value>
	public Ally.AllyID PendingAllyId
	{
		get
		{
			return _pendingAllyId;
		}
	}

	/// <summary>
	/// The number of Ally Locks that are currently on.
	/// </summary>
	/// <value>The current ally lock count.</value>
	public int CurrentAllyLockCount
	{
		get
		{
			return _allyLockManager.AllyLocks;
		}
	}
	/// <summary>
	/// Gets a value indicating whether the current lingering effect was cancelled.
	/// This gets reset when another investigator is added.
	/// </summary>
	/// <value><c>true</c> if cancelled lingering effect; otherwise, <c>false</c>.</value>
	public bool CancelledLingeringEffect
	{
		get
		{
			return _cancelledLingeringEffect;
		}
	}

	public override int NumNonPortalLocationsToHaveInPlay
	{
		get
		{
			bool isEndTurnLocation = _curStage == Stage.PreStage3
									|| _curStage == Stage.Finale1
									|| _curStage == Stage.Finale2;
			return isEndTurnLocation ? 1 : base.NumNonPortalLocationsToHaveInPlay;
		}
	}

	public override string GoalDescription
	{
		get
		{
			return this.GetAncientOneGoal();
		}
	}
	public override bool CanApplyTerrorEffect
	{
		get
		{
			return _canApplyTerrorEffects;
		}
	}
	public LingeringEffect CurrentLingeringEffect
	{
		get
		{
			return _curLingeringEffect;
		}
	}
	public string CurrentLingeringEffectDescription
	{
		get
		{
			return _curLingeringEffect.GetEffectDescription();
		}
	}
	public bool CanHaveLingeringEffects
	{
		get
		{
			return (this._curStage != Stage.Stage1 && this._curStage != Stage.Finale1);
		}
	}

	#endregion // Properties

	#region Methods

	/// <summary>
	/// Start a new campaign. This DOES NOT call load.
	/// </summary>
	public override void Start()
	{
		Start(true);
	}

	private void Start(bool loadAllyLocations)
	{
		if (this.wasStarted)
		{
			#if !UNITY_WEBPLAYER && !HANC_DEMO
			Debug.Log("CampaignNyarlathotep.Start() - Campaign was already started!");
			#endif
			return;
		}

		_curStage = Stage.Stage1;
		this.curMapStyle = CampaignBase.CampaignMapType.Nyarlathotep_Cairo;

		base.Start();

		_isBeginningOfGame = true;
		_canApplyTerrorEffects = true;
		_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.NoEffect);
		_clockAdvances = 0;
		
		// Load ally locations
		if (loadAllyLocations)
		{
			LoadAllyLocations();
		}
	}

	public void DebugStart()
	{
		base.Start();

		_curAllies[0] = AllyFactory.Create(Ally.AllyID.HISTORIAN);
		_curAllies[1] = AllyFactory.Create(Ally.AllyID.EGYPTOLOGY_CONSULTANT);
		this.currentElderSignCount = 9;
		_clockAdvances = 0;

		_curStage = Stage.Stage3;
		_canApplyTerrorEffects = true;
		_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.NoEffect);
		this.curMapStyle = CampaignMapType.Nyarlathotep_Tomb;

		LoadAllyLocations();
	}
	#region Events
	public override void End()
	{
		if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory)
		{
			GameOptions.Instance.WasNyarlathotepDefeated = true;
		}

		base.End();
	}
	/// <summary>
	/// Gets the next mythos effect.
	/// </summary>
	/// <returns>The next mythos effect.</returns>
	public override MythosCard GetNextMythosEffect()
	{
		MythosCard card = base.GetNextMythosEffect();
		
		if (CurrentStage == Stage.Stage1 || CurrentStage == Stage.Finale1 || CurrentStage == Stage.Finale2)
		{
			return card;
		}

		_curLingeringEffect.CancelEffect(this);
		_curLingeringEffect.RandomizeEffect(CurrentStage != Stage.Stage3);

		string immediateEffectDescription = card.ImmediateTitle + "\n" + _curLingeringEffect.GetEffectDescription();
		
		List<GameNotification> notifications = new List<GameNotification>();
		notifications.AddRange(card.Immediate);

		GameNotification lingeringNotification = _curLingeringEffect.GetNotification(true);
		lingeringNotification.Source = this;
		notifications.Add(lingeringNotification);
		
		MythosCard modifiedCard = new MythosCard(card.Type, immediateEffectDescription, notifications);

		return modifiedCard;
	}
	
	/// <summary>
	/// Gets the ancient one goal.
	/// </summary>
	/// <returns>The ancient one goal.</returns>
	public string GetAncientOneGoal()
	{
		switch (_curStage)
		{
		case Stage.Stage1:
			return Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Goal1);
		case Stage.Stage2:
			return Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Goal2);
		case Stage.PreStage3:
		case Stage.Stage3:
			return Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Goal3);
		case Stage.Finale1:
			return Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Goal4);
		case Stage.Finale2:
			string finalBossName = this.GetFinalBossName();
			return string.Format(Localization.GetString(Localization.StringKey.AncientOne_Nyarlathotep_Goal5Formatted), finalBossName);
		default:
			return string.Empty;

		}
	}

	private Location.LocationID GetFinalBossId()
	{
		List<Location> availablesLocations = GameModel.Instance.GetAvailableLocations();

		if (CurrentStage != Stage.Finale2 || availablesLocations.Count != 1)
		{
			return Location.LocationID.Invalid;
		}

		return availablesLocations[0].ID;
	}

	public string GetFinalBossName()
	{
		string bossName = string.Empty;

		Location.LocationID bossId = GetFinalBossId();
		if (bossId == 0)
			return string.Empty;

		switch (bossId)
		{
		case Location.LocationID.GodOfTheBloodyTongue:
			bossName = Localization.GetString(Localization.StringKey.Location_GodOfTheBloodyTongue_Name);
			break;
		case Location.LocationID.DwellerInDarkness:
			bossName = Localization.GetString(Localization.StringKey.Location_DwellerInDarkness_Name);
			break;
		case Location.LocationID.TheCrawlingChaos:
			bossName = Localization.GetString(Localization.StringKey.Location_TheCrawlingChaos_Name);
			break;
		case Location.LocationID.TheBlackDemon:
			bossName = Localization.GetString(Localization.StringKey.Location_TheBlackDemon_Name);
			break;
		default:
			return string.Empty;
		}

		return bossName;
	}

	public string GetFinalBossImagePath()
	{
		Location.LocationID bossId = GetFinalBossId();
		if (bossId == 0)
			return string.Empty;

		return ImageDatabase.ConvertLocationToResourceBGPath(bossId);
	}
	#endregion
	#region Save/Load
	/// <summary>
	/// Save the current campaign.
	/// </summary>
	public override bool Save()
	{
		if (!base.Save())
		{
			return false;
		}
		
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly1, (int)Ally1.Id);
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly2, (int)Ally2.Id);
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly1Status, (int)Ally1.CurrentState);
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly2Status, (int)Ally2.CurrentState);
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly1Cooldown, (this.Ally1.IsAbilityOnCooldown ? 1 : 0));
		SaveLoadController.Instance.SetInt(kPlayerPrefAlly2Cooldown, (this.Ally2.IsAbilityOnCooldown ? 1 : 0));
		SaveLoadController.Instance.SetInt(kPlayerPrefStage, (int)_curStage);
		SaveLoadController.Instance.SetInt(KPlayerPrefClockAdvances, _clockAdvances);
		SaveLoadController.Instance.SetInt(kPlayerPrefCanApplyTerrorEffects, (_canApplyTerrorEffects ? 1 : 0));
		SaveLoadController.Instance.SetInt(kPlayerPrefLingeringEffect, (int)_curLingeringEffect.Id);
		SaveLoadController.Instance.SetInt(kPlayerPrefCancelledLingeringEffect, (_cancelledLingeringEffect ? 1 : 0 ));

		return true;
	}
	/// <summary>
	/// Loads the last campaign used.
	/// </summary>
	/// <returns><c>true</c>, if load was successful, <c>false</c> otherwise.</returns>
	public override bool Load()
	{
		this.Start(false);

		if (!base.Load())
		{
			return false;
		}
		
		_curStage = (Stage)SaveLoadController.Instance.GetInt(kPlayerPrefStage, (int)Stage.Stage1);
		_curAllies[0] = AllyFactory.Create((Ally.AllyID)SaveLoadController.Instance.GetInt(kPlayerPrefAlly1, 0));
		_curAllies[0].Load((Ally.AllyState)SaveLoadController.Instance.GetInt(kPlayerPrefAlly1Status, 0),
				(SaveLoadController.Instance.GetInt(kPlayerPrefAlly1Cooldown, 0) == 1 ? true : false));
		_curAllies[1] = AllyFactory.Create((Ally.AllyID)SaveLoadController.Instance.GetInt(kPlayerPrefAlly2, 0));
		_curAllies[1].Load((Ally.AllyState)SaveLoadController.Instance.GetInt(kPlayerPrefAlly2Status, 0),
				(SaveLoadController.Instance.GetInt(kPlayerPrefAlly2Cooldown, 0) == 1 ? true : false));
		_clockAdvances = SaveLoadController.Instance.GetInt(KPlayerPrefClockAdvances, 0);
		_canApplyTerrorEffects = (SaveLoadController.Instance.GetInt(kPlayerPrefCanApplyTerrorEffects, 1) == 1 ? true : false);
		LingeringEffect.LingeringEffectId loadedEffect = (LingeringEffect.LingeringEffectId)SaveLoadController.Instance.GetInt(kPlayerPrefLingeringEffect, 1);
		if (_curStage == Stage.Finale2)
		{
			_curLingeringEffect = new LingeringEffectLockInventory(loadedEffect);
			switch (loadedEffect)
			{
				case LingeringEffect.LingeringEffectId.Clue:
				{
					_randomBossLocationID = Location.LocationID.GodOfTheBloodyTongue;
					break;
				}
				case LingeringEffect.LingeringEffectId.UniqueItem:
				{
					_randomBossLocationID = Location.LocationID.TheCrawlingChaos;
					break;
				}
				case LingeringEffect.LingeringEffectId.Spell:
				{
					_randomBossLocationID = Location.LocationID.DwellerInDarkness;
					break;
				}
				case LingeringEffect.LingeringEffectId.CommonItem:
				{
					_randomBossLocationID = Location.LocationID.TheBlackDemon;
					break;
				}
			}
		}
		else
		{
			_curLingeringEffect = new LingeringEffectLockInventory(loadedEffect);
		}
		_cancelledLingeringEffect = SaveLoadController.Instance.GetInt(kPlayerPrefCancelledLingeringEffect, 0) == 1 ? true : false;

		switch (_curStage)
		{
		case Stage.Stage1:
			this.curMapStyle = CampaignMapType.Nyarlathotep_Cairo;
			break;
		case Stage.Stage2:
			this.curMapStyle = CampaignMapType.Nyarlathotep_Desert;
			break;
		default:
			this.curMapStyle = CampaignMapType.Nyarlathotep_Tomb;
			break;
		}


		return true;
	}
	#endregion
	#region Locations
	public override void ModifyPendingNotification(GameNotification toModify, List<GameNotification> addList, List<GameNotification> removeList)
	{
		// If special egypt can not appear
		if (toModify.ID == GameNotification.GameNotificationType.AncientEgyptAppears &&
		    !this.CanSpawnEgyptOtherWorld())
		{
			removeList.Add(toModify);
		}
		
		base.ModifyPendingNotification(toModify, addList, removeList);
	}

	/// <summary>
	/// Gets the entrance location.
	/// </summary>
	/// <returns>The entrance location.</returns>
	public override Location GetEntranceLocation()
	{
		if (_curStage == Stage.PreStage3 ||
		    _curStage == Stage.Finale1 ||
		    _curStage == Stage.Finale2)
		{
			return null;
		}

		switch (_curStage)
		{
		case Stage.Stage1:
			return new Location(Location.LocationID.Entrance, Localization.GetString(Localization.StringKey.Location_Entrance_Name_Nyarl1), Localization.GetString(Localization.StringKey.Location_Entrance_Flavor), 0, false, false, false, new List<Task>(), new List<GameNotification>(), new List<GameNotification>(), null);
		case Stage.Stage2:
			return new Location(Location.LocationID.Entrance, Localization.GetString(Localization.StringKey.Location_Entrance_Name_Nyarl2), Localization.GetString(Localization.StringKey.Location_Entrance_Flavor), 0, false, false, false, new List<Task>(), new List<GameNotification>(), new List<GameNotification>(), null);
		case Stage.Stage3:
			return new Location(Location.LocationID.Entrance, Localization.GetString(Localization.StringKey.Location_Entrance_Name_Nyarl3), Localization.GetString(Localization.StringKey.Location_Entrance_Flavor), 0, false, false, false, new List<Task>(), new List<GameNotification>(), new List<GameNotification>(), null);
		default:
			return base.GetEntranceLocation();
		}
	}
	#endregion Locations
	#region NewInvestigator	

	public void AssignAllies(Ally.AllyID ally1Id, Ally.AllyID ally2Id)
	{
		if ( _curAllies[0].Id != ally1Id )
		{
			_curAllies[0] = AllyFactory.Create(ally1Id);
		}
		
		if ( _curAllies[1].Id != ally2Id )
		{
			_curAllies[1] = AllyFactory.Create(ally2Id);
		}

		GameNotificationProcessor.Instance.PostNotification(
			new GameNotification(GameNotification.GameNotificationType.Allies_Changed), this);
	}
	#endregion // NewInvestigator

	#region Rewards
	/// <summary>
	/// Draws a location.  At the beginning of the game a location with an ally reward is drawn first.
	/// </summary>
	/// <returns>The location.</returns>
	public override Location DrawLocation ()
	{
		if ( _isBeginningOfGame && _curStage == Stage.Stage1)
		{
			if ( deckLocations.Count() == 0 )
			{
				LocationsEmpty ();
			}

			for ( int i = 0; i < deckLocations.Count(); ++i )
			{
				Location toReward = deckLocations.PeekNextCard(i);
				
				foreach ( GameNotification rewardNotification in toReward.Rewards )
				{
					if ( rewardNotification.ID == GameNotification.GameNotificationType.Ally )
					{
						_isBeginningOfGame = false;
						
						// Remove from deck
						deckLocations.RemoveCard(toReward);
						
						// Give to the player
						return toReward;
					}
				}
			}
			
			#if !UNITY_WEBPLAYER && !HANC_DEMO
			Debug.Log("No Ally Locations available");
			#endif // !UNITY_WEBPLAYER
		}

		return base.DrawLocation();
	}
	#endregion // Rewards
	#endregion // Methods

	#region Game Events

	/// <summary>
	/// Loads the custom ally decks based o the campaign stage.
	/// </summary>
	private void LoadAllyLocations()
	{
		if ( this.CurrentStage == Stage.Stage1 )
		{
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ABygoneEra));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MenderOfFlesh));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.FactsNotTruth));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.WelcomeToEgypt));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheHieroglyphist));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ScryeTheFuture));
		}
		else if ( this.CurrentStage == Stage.Stage2 )
		{
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.AGuidingSpirit));
			deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HunterOfTheSign));
		}
		
		deckLocations.Shuffle();
	}
	
	#region ResetDecks

	protected override void SetupDoomTrack()
	{
		List<DoomTrack.DoomTrackSpot.DoomType> templateList = new List<DoomTrack.DoomTrackSpot.DoomType>();
		// Custom doom track
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Monster);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		templateList.Add(DoomTrack.DoomTrackSpot.DoomType.Doom);
		this.doomTrack.CreateDoomTrack(templateList);
	}

	/// <summary>
	/// Called when the ancient one needs to spawn new locations.
	/// </summary>
	protected override void LocationsEmpty()
	{
		deckLocations.EmptyDeck();
		
		switch (_curStage)
		{
		case Stage.Stage1:
			LoadStage1Locations();
			break;
		case Stage.Stage2:
			LoadStage2Locations();
			break;
		case Stage.PreStage3:
			LoadPreStage3Locations();
			break;
		case Stage.Stage3:
			LoadStage3Locations();
			break;
		case Stage.Finale1:
			LoadPreFinaleLocations();
			break;
		case Stage.Finale2:
			LoadFinaleLocations();
			break;
		default:
			break;
		}

		UpdateLocationDeckWithAdventuresInPlay();
		this.deckLocations.Shuffle();
	}
	
	protected override void MythosEmpty ()
	{
		deckMythos.EmptyDeck ();

		bool shuffleDeck = true;
		
		// Re-add all
		switch (_curStage)
		{
			case Stage.Stage1:
				LoadStage1Mythos();
				shuffleDeck = false;
				break;
			case Stage.Stage2:
				LoadStage2Mythos();
				break;
			case Stage.PreStage3:
			case Stage.Stage3:
				LoadStage3Mythos();
				break;
			case Stage.Finale1:
			case Stage.Finale2:
				LoadFinaleMythos();
				break;
			default:
				break;
		}

		if (shuffleDeck)
		{
			deckMythos.Shuffle ();
		}
	}
	
	protected override void PortalsEmpty ()
	{
		// No difference in portals
		deckPortals.EmptyDeck();
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.VortexOfTime));
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.Vhoorl));
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.LostCarcosa));
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.TheDreamlands));
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.PlateauOfLeng));
		deckPortals.AddCard(LocationFactory.Create(Location.LocationID.TheAbyss));
		
		deckPortals.Shuffle();
	}
	
	protected override void MonstersEmpty ()
	{
		// No difference in monsters
		cupMonsters.EmptyDeck();
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DP_CULTIST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DP_CULTIST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DP_CULTIST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DP_CULTIST));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DARK_ATTENDANTS));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DARK_ATTENDANTS));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DARK_ATTENDANTS));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LIVING_MUMMY));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.LIVING_MUMMY));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.BLACK_MAN));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.DP_BLOATEDWOMAN));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.SHUGERON));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.SPAWN_OF_SEBACK));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.TELLER_OF_TALES));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.FATHER_OF_BATS));
		cupMonsters.AddCard(MonsterFactory.Create(Monster.MonsterID.SKINLESS_ONE));
		
		cupMonsters.Shuffle();
	}
	
	#region Locations
	/// <summary>
	/// Loads the stage 1 locations.
	/// </summary>
	private void LoadStage1Locations()
	{
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.APrivateParty));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.DarkHeartOfCairo));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.EventideSurveillance));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ALostHistory));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MasterOfAmulets));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MosqueOfIbnTulun));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.NightJob));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.OutOfTheWay));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ScourTheEarth));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ShadowsOutOfTime));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ImageOfNephrenKa));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.StreetProphet));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TomeOfAlhazred));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TreasuresOfThePast));
	}
	
	/// <summary>
	/// Loads the stage 2 locations.
	/// </summary>
	private void LoadStage2Locations()
	{
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BeyondTheGrave));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CaveIn));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.Chakota));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BedouinSpirit));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CityOfThePillars));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CurseOfThePharaohs));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.DesertCaravan));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.DigSite));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.EvilAwakens));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HorrorsOfThePast));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.MetaphysicalForces));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.SandStorm));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BurrowerBeneath));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.SkinWeed));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheSpiritOfMania));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.WhispererInDarkness));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ThePunishingSun));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheVoiceOfThoth));
	}
	
	/// <summary>
	/// Loads the PRE stage 3 locations.
	/// </summary>
	private void LoadPreStage3Locations()
	{
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.WhereAreWe));
	}

	/// <summary>
	/// Loads the stage 3 locations.
	/// </summary>
	private void LoadStage3Locations()
	{
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BeyondTheDoorsOfSleep));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CylindersOfKadatheron));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ForgottenOnes));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.BecomeDeath));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HistoricDiscovery));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.KhopeshOfTheAbyss));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.LivingMummy));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ParableOfTheFacelessOne));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.RottingAway));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ScreamingOfTheSpheres));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.SerpentCrown));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ShadowsOfNephrenKa));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.SpeakerForTheDarkPharaoh));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheTatteredQueen));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TempleOfTheNeprehnKa));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ThroneOfThePharaoh));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.ThroughTheGates));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.UndergroundRiver));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HoldThemOff));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.CharnelVaults));
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.HallOfTheGods));
	}

	private void LoadPreFinaleLocations()
	{
		deckLocations.AddCard(LocationFactory.Create(Location.LocationID.TheDarkPharaohBoss));
	}

	private void LoadFinaleLocations()
	{
		deckLocations.AddCard(LocationFactory.Create(this._randomBossLocationID));
	}
	#endregion Locations
	#region Mythos
	private void LoadStage1Mythos()
	{
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NyarNight1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NyarNight2));
	}
	private void LoadStage2Mythos()
	{
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomRandomInventoryLoss));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomAllStaminaLoss1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomResetAdventures));
	}
	private void LoadStage3Mythos()
	{
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomAllTrophyLoss1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomAllSanityLoss1));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1SpawnAncientWorld));
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMummies2));
	}

	private void LoadFinaleMythos()
	{
		deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
	}


	#endregion Mythos
	#endregion ResetDecks

	#region GameEvents
	protected override void RegisterNotificationListeners()
	{
		// Notifications
		GameNotificationProcessor gameNotificationController = GameNotificationProcessor.Instance;
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.MummiesAppear,						new GameNotificationProcessor.GameNotificationListener(this.OnMummiesAppear));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.ResetAdventures,						new GameNotificationProcessor.GameNotificationListener(this.OnResetAdventures));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.Ally,									new GameNotificationProcessor.GameNotificationListener(this.OnAllyReward));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.Ally_Lost,							new GameNotificationProcessor.GameNotificationListener(this.OnAllyLost));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AncientEgyptAppears,					new GameNotificationProcessor.GameNotificationListener(this.AddEgyptOtherWorld));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.ClockAdvance,							new GameNotificationProcessor.GameNotificationListener(this.OnClockAdvance));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_PreStage3BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));



		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeLock,			new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeUnlock,			new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnly,			new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo,		new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));

		// Notifications for ally abilities.
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AllyAbility_Emissary,					new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AllyAbility_FortuneTeller,			new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AllyAbility_MonsterHunter,			new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AllyAbility_Researcher,				new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.AllyAbility_Priestess,				new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.NewInvestigator,						new GameNotificationProcessor.GameNotificationListener(this.OnNewInvestigator));
		gameNotificationController.AddEventListener(GameNotification.GameNotificationType.GameLoadFinished,						new GameNotificationProcessor.GameNotificationListener(this.OnGameLoadFinished));
		
		base.RegisterNotificationListeners ();
	}
	
	protected override void UnregisterNotificationListeners()
	{
		GameNotificationProcessor gameNotificationController = GameNotificationProcessor.Instance;
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.MummiesAppear,					new GameNotificationProcessor.GameNotificationListener(this.OnMummiesAppear));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.ResetAdventures,				new GameNotificationProcessor.GameNotificationListener(this.OnResetAdventures));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.Ally,							new GameNotificationProcessor.GameNotificationListener(this.OnAllyReward));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.Ally_Lost,						new GameNotificationProcessor.GameNotificationListener(this.OnAllyLost));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AncientEgyptAppears,			new GameNotificationProcessor.GameNotificationListener(this.AddEgyptOtherWorld));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.ClockAdvance,					new GameNotificationProcessor.GameNotificationListener(this.OnClockAdvance));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_PreStage3BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete,		new GameNotificationProcessor.GameNotificationListener(this.OnBattleComplete));
		
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeLock,	new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeUnlock,	new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnly,	new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo,	new GameNotificationProcessor.GameNotificationListener(this.OnLingeringEffect));
		

		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_Emissary,			new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_FortuneTeller,		new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_MonsterHunter,		new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_Researcher,		new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_Priestess,			new GameNotificationProcessor.GameNotificationListener(this.OnNotifyAllies));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.NewInvestigator,				new GameNotificationProcessor.GameNotificationListener(this.OnNewInvestigator));
		gameNotificationController.RemoveEventListener(GameNotification.GameNotificationType.GameLoadFinished,				new GameNotificationProcessor.GameNotificationListener(this.OnGameLoadFinished));
		
		base.UnregisterNotificationListeners ();
	}

	private void OnNotifyAllies(GameNotification notification)
	{
		switch(notification.ID)
		{
		// If the priestess asks, see if there is a random lingering effect that needs to be removed.
		case GameNotification.GameNotificationType.AllyAbility_Priestess:
		{
			_curLingeringEffect.CancelEffect(this);
			_cancelledLingeringEffect = true;
			GameNotificationProcessor.Instance.PostNotification(
				new GameNotification(GameNotification.GameNotificationType.LingeringChanged), this);
			break;
		}
		case GameNotification.GameNotificationType.AllyAbility_Emissary:
		{
			_canApplyTerrorEffects = false;

			// If we used the emissary ability while the player was still in the choose die state,
			// notify that we need to jump forward to the end of the cycle since there aren't going
			// to be any terror effects.
			if (GameModel.Instance.State == GameModel.GameState.LocationResolve_PostRoll)
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieStateChanged), null);
			}
			break;
		}
		default: break;
		}
		
		// Notify the allies
		foreach (Ally ally in _curAllies)
		{
			ally.NotifyAlly(notification.ID);
		}
		
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.AllyAbility_UpdateNotification), this);
	}

	private void OnNewInvestigator(GameNotification notification)
	{
		// Reset terror effects
		_canApplyTerrorEffects = true;
		_cancelledLingeringEffect = false;

		// Post new lingering effect
		_curLingeringEffect.PostEffect(this);

		// Reset ally abilities.
		foreach (Ally ally in _curAllies)
		{
			ally.ResetAbility();
		}
	}

	private void OnLingeringEffect(GameNotification newLingeringEffect)
	{
		LingeringEffect.LingeringEffectId type = (LingeringEffect.LingeringEffectId)newLingeringEffect.Data;
		if ( _curLingeringEffect.Id != type )
		{
			_curLingeringEffect.SetNewEffect(type);
		}

		GameNotificationProcessor.Instance.PostNotification(
			new GameNotification(GameNotification.GameNotificationType.LingeringChanged), this);
	}

	private void OnGameLoadFinished(GameNotification gameLoadNotification)
	{
		bool priestessIsOnCooldown = (Ally1.Id == Ally.AllyID.PRIESTESS && Ally1.IsAbilityOnCooldown)
			|| (Ally2.Id == Ally.AllyID.PRIESTESS && Ally2.IsAbilityOnCooldown);

		if (priestessIsOnCooldown)
		{
			_curLingeringEffect.CancelEffect(this);
		}
		else
		{
			_curLingeringEffect.PostEffect(this);
		}

		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LingeringChanged), this);
	}

	private void OnBattleComplete(GameNotification notification)
	{
		if (notification.ID == GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_PreStage3BattleComplete)
		{
			BeginStage3();
		}
		else if (notification.ID == GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete)
		{
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogShakeScreen);
			BeginFinale2();
		}
		else if (notification.ID == GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_ElderSignVictory), this);
		}
	}

	/// <summary>
	/// Listens for elder sign rewards.
	/// </summary>
	/// <param name="note">Elder sign notification.</param>
	protected override void ListenerElderSign(GameNotification note)
	{
		if (_curStage == Stage.Finale1)
		{
			return;
		}

		
		this.AddElderSign((int)note.Data);
		
		// Progress campaign if we have enough elder signs now.
		if (_curStage == Stage.Stage2 && currentElderSignCount >= kStage2ElderSignLimit)
		{
			BeginPreStage3();
		}
		else if (_curStage == Stage.Stage3 && currentElderSignCount >= kStage3ElderSignLimit)
		{
			this.BeginFinale1();
		}
	}

	protected override void ListenerMidnight(GameNotification note)
	{
		if (_curStage == Stage.PreStage3 || _curStage == Stage.Finale1 | _curStage == Stage.Finale2)
		{
			return;
		}

		base.ListenerMidnight(note);
	}

	/// <summary>
	/// Listens for the midnight done notification to handle stage 1 to stage 2 transition.
	/// </summary>
	protected override void ListenerMidnightOver(GameNotification midnightDoneNotification)
	{
		base.ListenerMidnightOver(midnightDoneNotification);
		
		// Progress campaign if we used more than seven clock advances now.
		if (this.CurrentStage == Stage.Stage1 && _clockAdvances > kStage1ClockLimit)
		{
			BeginStage2();
		}
	}

	private void BeginStage2()
	{
		_clockAdvances = 0;
		_curStage = Stage.Stage2;
		curMapStyle = CampaignBase.CampaignMapType.Nyarlathotep_Desert;
		ResetDecksForCampaignProgress();
		
		// Add stage 2 ally locations
		LoadAllyLocations();
		deckLocations.Shuffle();
		
		GameModel.Instance.ProgressCampaign (true);
		
		// Move to the previous investigator after the campaign progresses.
		// This happens because we gain new locations, and the locations will effect the
		// investigator if we are slid into them immediately.  The previous investigator's
		// locations will resolve instead of the next investigator.
		GameModel.Instance.PrevInvestigator();
		_curLingeringEffect.RandomizeEffect(true);
		_curLingeringEffect.PostEffect (this);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveCairo), this);
	}

	private void BeginPreStage3()
	{
		_curStage = Stage.PreStage3;
		deckLocations.EmptyDeck();
		ResetDecksForCampaignProgress();
		GameModel.Instance.ProgressCampaign (true);
		_curLingeringEffect.CancelEffect(this);
		_curLingeringEffect.RandomizeEffect(false);
		_curLingeringEffect.PostEffect (this);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveDesert), this);
	}

	private void BeginStage3()
	{
		_curStage = Stage.Stage3;
		curMapStyle = CampaignBase.CampaignMapType.Nyarlathotep_Tomb;
		ResetDecksForCampaignProgress();
		GameModel.Instance.ProgressCampaign (false);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign), this);
	}

	private void BeginFinale1()
	{
		_curStage = Stage.Finale1;

		// Stop boss from stealing below max elder sign count.
		currentElderSignCount = kStage3ElderSignLimit;

		deckLocations.EmptyDeck();
		ResetDecksForCampaignProgress();
		GameModel.Instance.ProgressCampaign(true);
		_curLingeringEffect.CancelEffect(this);
		_curLingeringEffect.SetNewEffect(LingeringEffect.LingeringEffectId.NoEffect);
		_curLingeringEffect.PostEffect(this);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveTomb), this);
	}

	private void BeginFinale2()
	{
		_curStage = Stage.Finale2;
		_curLingeringEffect.CancelEffect(this);
		_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.NoEffect);
		_randomBossLocationID = (Location.LocationID)UnityEngine.Random.Range(229, 233);
		ResetDecksForCampaignProgress();
		GameModel.Instance.ProgressCampaign(true);

		switch (_randomBossLocationID)
		{
			case Location.LocationID.GodOfTheBloodyTongue:
			{
				_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.Clue);
				break;
			}
			case Location.LocationID.TheCrawlingChaos:
			{
				_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.UniqueItem);
				break;
			}
			case Location.LocationID.DwellerInDarkness:
			{
				_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.Spell);
				break;
			}
			case Location.LocationID.TheBlackDemon:
			{
				_curLingeringEffect = new LingeringEffectLockInventory(LingeringEffect.LingeringEffectId.CommonItem);
				break;
			}
		}
	}

	private void OnMummiesAppear(GameNotification mummyNotification)
	{
		this.SpawnMultiMonstersFromNotification (mummyNotification, Monster.MonsterID.LIVING_MUMMY);
	}
	
	private void OnResetAdventures(GameNotification resetNotification)
	{
		GameModel.Instance.ResetAllAdventures();
	}
	
	private void OnAllyReward(GameNotification allyNotification)
	{
		// Without a target, hold off until a specific investigator has been picked.
		if ( allyNotification.Target == null )
		{
			return;
		}
		
		int allyIndex = (int)allyNotification.Target;
		
		if (allyIndex > 0)
		{
			_pendingAllyId = Ally.AllyID.NONE;
			Ally.AllyID newAllyID = (Ally.AllyID)allyNotification.Data;
			
			// Check to see if its a new ally
			if (_curAllies[allyIndex-1].Id != newAllyID)
			{
				_curAllies[allyIndex-1] = AllyFactory.Create(newAllyID);
				
				// Notify everyone about the change in allies.
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Allies_Changed), this);				
			}
		}
		else
		{
			// Set that this is the pending ally, so that we can update that one if we choose to or wait for another selection.
			_pendingAllyId = (Ally.AllyID)allyNotification.Data;
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogChooseAlly);
		}
	}
	
	private void OnAllyLost(GameNotification allyLostNotification)
	{
		int index = (int)allyLostNotification.Target;
		if ( index > 0 )
		{
			_curAllies[index-1].CurrentState = Ally.AllyState.DEAD;
			AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogInvestigatorLostDead );
		}
		
		// Notify others of the change
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.Allies_Changed), this);
	}

	private bool CanSpawnEgyptOtherWorld()
	{
		GameModel Model = GameModel.Instance;
		List<Location> availableLocations = Model.GetAvailableLocations();
		foreach ( Location currentLocation in availableLocations )
		{
			// Already here
			if ( currentLocation.ID == kEgyptOtherWorldID )
				return false;
		}

		return true;
	}

	private void AddEgyptOtherWorld(GameNotification note)
	{
		if (!CanSpawnEgyptOtherWorld())
		{
			return;
		}
		Location toAdd = null;

		toAdd = deckPortals.DrawCard(kEgyptOtherWorldID);

		if ( toAdd == null ) 
		{
			toAdd = LocationFactory.Create(kEgyptOtherWorldID);
		}
		GameModel.Instance.AddLocationToAvailableLocation(toAdd);
	}

	private void OnClockAdvance(GameNotification clockNotification)
	{
		if (CurrentStage != Stage.Stage1)
			return;

		_clockAdvances++;
	}

	#endregion GameEvents
	#endregion
}
