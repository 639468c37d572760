/*
 * Runs a staged campaign on top of CampaignBase, in which currentStage moves from an opening
 * battle through the museum, four outdoor phases gated by elder sign totals, and three closing
 * battles. Stage changes come from notification listeners and from LeaveMuseum; they set the map
 * style and, at larger steps, reset the decks and tell GameModel to progress. The deck-refill
 * overrides branch on currentStage, so it must be set before any reset. A supply counter and a
 * per-turn table of stormed locations sit beside the base state, adjust pending notifications, and
 * are written and restored by Save and Load.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampaignIthaqua : CampaignBase {

	/// <summary>
	/// Ordered stages; the code compares them with &lt; and &gt;=, so the numeric order is
	/// load-bearing and is also the integer written to the save under kKeyPhase.
	/// </summary>
	public enum CampaignStage
	{
		PreMuseum=0,
		Museum=1,
		Phase1 = 2,
		Phase2 = 3,
		Phase3 = 4,
		Phase4 = 5,
		Phase5 = 6,
		Phase6 = 7,
		Phase7 = 8
	}
	/// <summary>
	/// Changed by Start, DebugStart, LeaveMuseum, ListenerElderSign, ListenerBattleComplete and
	/// Load; every deck refill and most properties read it.
	/// </summary>
	protected CampaignStage currentStage;
	
	/// <summary>
	/// Kept at zero or above by ListenerSupply, which clamps after each change;
	/// ModifyPendingNotification relies on this to cap losses.
	/// </summary>
	protected int supplyCount;
	/// <summary>
	/// Outcome rolled for a stormed location; Nothing is also the answer for any location with no
	/// entry in dictStormLocations.
	/// </summary>
	public enum StormEffectType
	{
		Devoured,
		Stamina,
		Sanity,
		Item,
		Supply1,
		Supply2,
		Supply3,
		Nothing
	}
	/// <summary>
	/// Rebuilt each turn by RandomlyStormLocations and restored by Load; keys are unique because a
	/// chosen location is removed from the candidate list before the next pick.
	/// </summary>
	protected Dictionary<Location.LocationID,StormEffectType> dictStormLocations = new Dictionary<Location.LocationID,StormEffectType>();
	/// <summary>
	/// Cleared by ListenerAshleyDied; End only records the defeat flag while this is still true.
	/// </summary>
	protected bool ashleyAlive;
	
	/// <summary>
	/// Result of a phase roll: the id names the outcome, flavor holds the localized text, and
	/// effects holds the notifications that go with it (empty for the arrival and final battle
	/// entries).
	/// </summary>
	public class PhaseEffect
	{
		public enum PhaseEffectID
		{
			Start,
			Cabin1,
			Cabin2,
			Cabin3,
			Cabin4,
			Cabin5,
			Mine1,
			Mine2,
			Mine3,
			Mine4,
			FoB1,
			FoB2,
			FoB3,
			FoB4,
			End,
		}
		
		public PhaseEffectID id;
		public string flavor;
		public string description;
		public List<GameNotification> effects;
		
		/// <summary>
		/// Defaults give an effect with id Start, empty texts and a ready empty list, so the Get
		/// methods only fill in what their branch needs.
		/// </summary>
		public PhaseEffect()
		{
			id = PhaseEffectID.Start;
			flavor = string.Empty;
			description = string.Empty;
			effects = new List<GameNotification>();
		}
	}

	/// <summary>
	/// Cumulative elder sign thresholds for leaving Phase1 through Phase4; LeaveMuseum resets the
	/// count to zero, so they count from leaving the museum, not from the start of the game.
	/// </summary>
	protected const int phase1ESCount = 3;
	protected const int phase2ESCount = 6;
	protected const int phase3ESCount = 9;
	protected const int phase4ESCount  =12;

	public CampaignIthaqua()
		: base()
	{
		wasStarted = false;
		ashleyAlive = true;
		// The largest threshold doubles as the campaign's elder sign maximum.
		maxElderSignCount = phase4ESCount;
		SetupDoomTrack();
		
		ancientOneImageID = AncientOneImageID.Ithaqua;
		campaignDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Campaign_Text);
		campaignDifficulty = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Campaign_Difficulty);
		ancientOneName = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Name);
		ancientOneTitle = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Title);
	}

	public CampaignStage CurrentStage { get { return currentStage; } }
	public int SupplyCount { get { return supplyCount; } }
	public override CampaignType ID { get { return CampaignType.Ithaqua; } }
	/// <summary>
	/// In Phase5 to Phase7 passing to the next investigator never advances the clock; other stages
	/// defer to the base rule.
	/// </summary>
	public override bool ShouldNextInvestigatorAdvanceClock 
	{ get
		{
			if (currentStage == CampaignStage.Phase5 ||
			    currentStage == CampaignStage.Phase6 ||
			    currentStage == CampaignStage.Phase7)
			{
				return false;
			}
			return base.ShouldNextInvestigatorAdvanceClock;
		}
	}

	public override int NumNonPortalLocationsToHaveInPlay
	{
		get
		{
		    // The opening battle and the three closing battles each use one battle location, so
		    // only one non-portal location is kept in play there.
		    if (currentStage == CampaignStage.PreMuseum || currentStage >= CampaignStage.Phase5)
		    {
		        return 1;
		    }
		    return base.NumNonPortalLocationsToHaveInPlay;
		}
	}
	public bool AshleyAlive { get { return ashleyAlive; } }

	public override void Start()
	{
		// Guard so a second call, for example from Load on a campaign that already started, leaves
		// the running state untouched.
		if (wasStarted)
		{
			Debug.Log("CampaignIthaqua.Start() - Campaign was already started!");
			return;
		}
		currentStage = CampaignStage.PreMuseum; // Normally would start at the museum, but we cheat to always show a battle at the start :D
		// Stage and map style are assigned before base.Start(); the deck refill overrides in this
		// class branch on currentStage.
		curMapStyle = CampaignMapType.Museum;
		base.Start();

		// Counters are zeroed after base.Start() so that nothing it does leaves a stale elder sign
		// or supply total.
		currentElderSignCount = 0;
		supplyCount = 0;
		goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Goal1);
	}

	/// <summary>
	/// Begins directly in the museum with 9 supplies, skipping the opening battle; unlike Start it
	/// has no wasStarted guard.
	/// </summary>
	public void DebugStart()
	{
		currentStage = CampaignStage.Museum;
		curMapStyle = CampaignMapType.Museum;
		base.Start();

		currentElderSignCount = 0;
		supplyCount = 9;
		goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Goal1);
	}

	public override void End()
	{
		// The win is only recorded when the game ended in victory and Ashley survived; a victory
		// after her death does not set the flag.
		if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory && ashleyAlive)
		{
			GameOptions.Instance.WasIthaquaDefeated = true;
		}
		base.End();
	}
	
	public override Location GetEntranceLocation()
	{
		//Before the museum there's no entrance location; the museum keeps the default one.
		Location entrance = base.GetEntranceLocation();
		// A null result means no entrance in that stage.
		if(currentStage == CampaignStage.PreMuseum)
		{
			entrance = null;
		}
		else if(currentStage != CampaignStage.Museum)
		{
			// Phase1 to Phase4 get a new Location that copies every field of the default entrance
			// except the name, which becomes the tundra entrance text; Phase5 and later have none.
			if(currentStage <= CampaignStage.Phase4)
			{
				entrance = new Location(entrance.ID, Localization.GetString(Localization.StringKey.Location_Entrance_Name_Tundra), 
							                   entrance.FlavorText, entrance.TrophyReward, entrance.StrictOrder,
				                               entrance.IsOtherWorld, entrance.AcceptsMonsters, entrance.Tasks, entrance.Rewards, entrance.Failures, null);
			}
			else
			{
				entrance = null;
			}
		}
		return entrance;
	}
	
	/// <summary>
	/// Moves from the museum to Phase1: the elder sign count restarts at zero so the 3/6/9/12
	/// thresholds apply to the outdoor phases, and decks are rebuilt for the new stage before
	/// GameModel progresses.
	/// </summary>
	public void LeaveMuseum()
	{
		currentStage = CampaignStage.Phase1;
		currentElderSignCount = 0;
		curMapStyle = CampaignMapType.Ithaqua_BaseCamp;
		
		ResetDecksForCampaignProgress();
		GameModel.Instance.ProgressCampaign(true);
		goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Goal2);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum), this);
	}

	/// <summary>
	/// Caps supply losses before they are processed. With 2 supplies, a pending Supply of -3 is
	/// removed and replaced by one of -2; with 0 supplies any loss is dropped; a loss of -2 with 2
	/// supplies passes unchanged.
	/// </summary>
	public override void ModifyPendingNotification(GameNotification toModify, List<GameNotification> addList, List<GameNotification> removeList)
	{
		if (toModify.ID == GameNotification.GameNotificationType.Supply && toModify.Data < 0)
		{
			if (supplyCount <= 0)
			{
				removeList.Add( toModify );
			}
			else if ( Mathf.Abs(toModify.Data) > supplyCount)
			{
				GameNotification remainder = new GameNotification(toModify, -supplyCount );
				addList.Add(remainder);
				removeList.Add(toModify);
				
			}
		}

		// Drops a second Ashley death once she is already dead, so the death handling runs only
		// once.
		if (toModify.ID == GameNotification.GameNotificationType.AshlyDied && !ashleyAlive)
		{
			removeList.Add( toModify );
		}

		// Base processing runs after the local changes in every case.
		base.ModifyPendingNotification ( toModify, addList, removeList );
	}
	
	/// <summary>
	/// Arrival effect for Phase1: flavor text only.
	/// </summary>
	public PhaseEffect GetPhaseEffectArrival()
	{
		PhaseEffect pe = new PhaseEffect();
		pe.id = PhaseEffect.PhaseEffectID.Start;
		pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase1);
		return pe;//No Effects, no description
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so roll is 0 to 100 (101 values). 0-24
	/// gives one supply, 25-54 gives 1 or 2, 55-69 gives 2 or 3, 70-84 advances the clock twice,
	/// and 85-100 grants an elder sign with no amount passed.
	/// </summary>
	public PhaseEffect GetPhaseEffectCabin()
	{
		int roll = UnityEngine.Random.Range(0, 101);
		PhaseEffect pe = new PhaseEffect();
		if (roll < 25)
		{
			pe.id = PhaseEffect.PhaseEffectID.Cabin1;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase2_1);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply,1));
		}
		else if (roll < 55)
		{
			pe.id = PhaseEffect.PhaseEffectID.Cabin2;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase2_2);
			// Range(1, 3) yields 1 or 2.
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply, UnityEngine.Random.Range(1, 3) ));
		}
		else if (roll < 70)
		{
			pe.id = PhaseEffect.PhaseEffectID.Cabin3;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase2_3);
			// Range(2, 4) yields 2 or 3.
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply, UnityEngine.Random.Range(2, 4) ));
		}
		else if (roll < 85)
		{
			pe.id = PhaseEffect.PhaseEffectID.Cabin4;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase2_4);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
		}
		else
		{
			pe.id = PhaseEffect.PhaseEffectID.Cabin5;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase2_5);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.ElderSign) );
		}
		return pe;
	}

	/// <summary>
	/// Same 0-100 roll: 0-24 one supply, 25-54 stamina loss for everyone plus a specific monster,
	/// 55-89 one or two supplies, 90-100 an elder sign.
	/// </summary>
	public PhaseEffect GetPhaseEffectForMine()
	{
		int roll = UnityEngine.Random.Range(0, 101);
		PhaseEffect pe = new PhaseEffect();
		if (roll < 25)
		{
			pe.id = PhaseEffect.PhaseEffectID.Mine1;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase3_1);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply,1));
		}
		else if (roll < 55)
		{
			pe.id = PhaseEffect.PhaseEffectID.Mine2;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase3_2);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.StaminaAll,-1));
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, 50));
		}
		else if (roll < 90)
		{
			pe.id = PhaseEffect.PhaseEffectID.Mine3;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase3_3);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply, UnityEngine.Random.Range(1,3) ));
		}
		else
		{
			pe.id = PhaseEffect.PhaseEffectID.Mine4;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase3_4);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.ElderSign) );
		}
		return pe;
	}
	
	/// <summary>
	/// Same 0-100 roll: 0-34 one supply, 35-44 enough elder signs to reach the Phase4 threshold,
	/// 45-74 three specific monsters, 75-100 a supply loss equal to the whole current stock.
	/// </summary>
	public PhaseEffect GetPhaseEffectForFoB()
	{
		int roll = UnityEngine.Random.Range(0, 101);
		PhaseEffect pe = new PhaseEffect();
		if (roll < 35)
		{
			pe.id = PhaseEffect.PhaseEffectID.FoB1;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase4_1);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply,1));
		}
		else if (roll < 45)
		{
			pe.id = PhaseEffect.PhaseEffectID.FoB2;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase4_2);
			// Grants exactly the shortfall to 12; with 10 signs this is 2, which makes
			// ListenerElderSign move on to the final battle.
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.ElderSign, phase4ESCount - currentElderSignCount) );
		}
		else if (roll < 75)
		{
			pe.id = PhaseEffect.PhaseEffectID.FoB3;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase4_3);
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, 52));
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, 52));
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, 52));
		}
		else
		{
			pe.id = PhaseEffect.PhaseEffectID.FoB4;
			pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase4_4);
			// Loses every supply held when the effect is built; ModifyPendingNotification caps it
			// again against the count at processing time.
			pe.effects.Add( new GameNotification(GameNotification.GameNotificationType.Supply, -supplyCount));
		}
		return pe;
	}
	
	/// <summary>
	/// Final battle entry: flavor text only, id End.
	/// </summary>
	public  PhaseEffect GetPhaseEffectForFinalBattle()
	{
		PhaseEffect pe = new PhaseEffect();
		pe.id = PhaseEffect.PhaseEffectID.End;
		pe.flavor = Localization.GetString(Localization.StringKey.UI_DialogIthaquaProgress_Phase5);
		return pe;
	}
	
	/// <summary>
	/// Read-only lookup; unstormed locations report Nothing rather than throwing.
	/// </summary>
	public  StormEffectType GetStormEffectTypeForLocation( Location.LocationID locID )
	{
		if (dictStormLocations.ContainsKey(locID))
		{
			return dictStormLocations[locID];
		}
		return StormEffectType.Nothing;
	}
	
	/// <summary>
	/// Turns the rolled storm type into the notifications to post for that location. Nothing, or a
	/// location with no entry, gives an empty list; supply losses are 1, 2 or 3 and are capped by
	/// ModifyPendingNotification.
	/// </summary>
	public List<GameNotification> GetStormNotificationsForLocation( Location.LocationID locID )
	{
		List<GameNotification> storms = new List<GameNotification>();
		if (dictStormLocations.ContainsKey(locID))
		{
			switch (dictStormLocations[locID])
			{
			case StormEffectType.Devoured:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.DevourCurrentInvestigator));
				break;
			case StormEffectType.Supply1:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.Supply,-1));
				break;
			case StormEffectType.Supply2:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.Supply,-2));
				break;
			case StormEffectType.Supply3:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.Supply,-3));
				break;
			case StormEffectType.Sanity:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
				break;
			case StormEffectType.Stamina:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent,-1));
				break;
			case StormEffectType.Item:
				storms.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryCurrent,-1));
				break;
			}
		}
		return storms;
	}
	
	/// <summary>
	/// Re-rolls storms for the current turn. Previous storm markers are removed from every eligible
	/// location first, then 1 to 4 locations (Phase1 to Phase4) are stormed; other stages pick
	/// none, so the call only clears storms there.
	/// </summary>
	public void RandomlyStormLocations()
	{
		//Pick a random selection of locations based on
		//currentStage, add the effects to the locations
		List<Location> avail = GameModel.Instance.GetAvailableLocations();
		List<Location> candidates = new List<Location>();
		foreach (Location loc in avail)
		{
			// The entrance and other-world locations are never stormed and keep any effects they
			// have.
			if (loc.ID == Location.LocationID.Entrance || loc.IsOtherWorld)
			{
				continue;
			}
			
			//Remove any storm effects from the locations.
			List<LocationEffect> les = new List<LocationEffect>(loc.LocationEffects);
			foreach (LocationEffect le in les)
			{
				if (le.Timing == LocationEffect.EffectTiming.StormEffect)
				{
					loc.LocationEffectRemove(le);
				}
			}

			candidates.Add(loc);
		}

		
		
		int numToStorm = 0;
		switch( currentStage)
		{
		case CampaignStage.Phase1:
			numToStorm = 1;
			break;
		case CampaignStage.Phase2:
			numToStorm = 2;
			break;
		case CampaignStage.Phase3:
			numToStorm = 3;
			break;
		case CampaignStage.Phase4:
			numToStorm = 4;
			break;
		}
		
		// The table is cleared only after the old markers are gone; the new markers are added by
		// AddStormEffectsToLocations at the end.
		dictStormLocations.Clear();
		Location selectedLocation = null;
		for (int i = 0; i < numToStorm; i++)
		{
			// Int Range excludes the upper bound, so any index in the list can be picked.
			selectedLocation = candidates[UnityEngine.Random.Range(0, candidates.Count)];
			// Roll 0-99: 0 devours, 1-5, 6-10 and 11-15 cost 1, 2 and 3 supplies, 16-25 an item,
			// 26-45 sanity, 46-65 stamina, and 66-99 leave the storm with no effect. So 12 gives
			// Supply3 and 70 gives Nothing.
			int stormEffectRoll = UnityEngine.Random.Range(0, 100);
			StormEffectType id = StormEffectType.Nothing;
			if (stormEffectRoll < 1)
			{
				id = StormEffectType.Devoured;
			}
			else if (stormEffectRoll <= 5)
			{
				id = StormEffectType.Supply1;
			}
			else if (stormEffectRoll <= 10)
			{
				id = StormEffectType.Supply2;
			}
			else if (stormEffectRoll <= 15)
			{
				id = StormEffectType.Supply3;
			}
			else if (stormEffectRoll <= 25)
			{
				id = StormEffectType.Item;
			}
			else if (stormEffectRoll <= 45)
			{
				id = StormEffectType.Sanity;
			}
			else if (stormEffectRoll <= 65)
			{
				id = StormEffectType.Stamina;
			}
			
			dictStormLocations.Add( selectedLocation.ID, id );
			// Removing the pick keeps later picks distinct, which Dictionary.Add needs since a
			// repeated key would throw.
			candidates.Remove( selectedLocation );
		}
		AddStormEffectsToLocations();
	}
	
	/// <summary>
	/// Marks stormed locations with a single shared LocationEffect whose timing is StormEffect; the
	/// marker carries only a StormEffect notification, and the actual outcome is read from
	/// dictStormLocations. Used after a re-roll and after Load.
	/// </summary>
	void AddStormEffectsToLocations()
	{
		List<GameNotification> stormNoteDummy = new List<GameNotification>();
		stormNoteDummy.Add(new GameNotification(GameNotification.GameNotificationType.StormEffect));
		LocationEffect stormDummyEffect = new LocationEffect(LocationEffect.EffectTiming.StormEffect, string.Empty, stormNoteDummy);
		
		List<Location> avail = GameModel.Instance.GetAvailableLocations();
		List<Location.LocationID> stormIDs = new List<Location.LocationID>(dictStormLocations.Keys);
		foreach (Location loc in avail)
		{
			if (stormIDs.Contains(loc.ID))
			{
				loc.LocationEffectAdd( stormDummyEffect );
			}
		}
	}

	/// <summary>
	/// Only acts when at most one location is available, as in the battle stages; with more it
	/// returns without moving anyone.
	/// </summary>
	protected void MoveAllInvestigatorsToOnlyLocation()
	{
		List<Location> avail = GameModel.Instance.GetAvailableLocations();
		if (avail.Count > 1)
		{
			return;
		}
		List<Investigator> allInvs = GameModel.Instance.GetAllPlayableInvestigators();
		foreach (Investigator inv in allInvs)
		{
			inv.MoveInvestigatorToLocation( avail[0] );
			// Investigators are stuck at that location after the move.
			inv.Stuck = true;
		}
	}


	/// <summary>
	/// Eleven spots: six Doom and five Monster, in the order listed.
	/// </summary>
	protected override void SetupDoomTrack()
	{
		List<DoomTrack.DoomTrackSpot.DoomType> doomTrackList = new List<DoomTrack.DoomTrackSpot.DoomType>();
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Monster );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Monster );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Monster );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Monster );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Monster );
		doomTrackList.Add( DoomTrack.DoomTrackSpot.DoomType.Doom );
		
		doomTrack.CreateDoomTrack(doomTrackList);	
	}
	
	/// <summary>
	/// Refills the mythos deck by stage: eight cards for the opening battle and museum, a harsher
	/// eight for Phase1 to Phase5 with inventory and sanity loss, and a single no-effect card in
	/// Phase6 and Phase7.
	/// </summary>
	protected override void MythosEmpty()
	{
		deckMythos.EmptyDeck();
		if (currentStage == CampaignStage.Museum ||
		    currentStage == CampaignStage.PreMuseum)
		{
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Monster1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Monster1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
		}
		else if (currentStage <= CampaignStage.Phase5)
		{
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.RandomInventoryLoss));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.AllSanityLoss1));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Doom2));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.Monster2));
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.DoomMonster));
		}
		else
		{
			deckMythos.AddCard(ModelFactory.CreateMythosCard(MythosCard.MythosCardType.NoEffect));
		}
		deckMythos.Shuffle();
	}
	
	/// <summary>
	/// Refills the location deck for the current stage: the single start location, the forty museum
	/// locations, twenty-five outdoor locations for Phase1 to Phase4, or one battle location for
	/// each closing stage. Adventures already in play are then reconciled before the shuffle.
	/// </summary>
	protected override void LocationsEmpty()
	{
		deckLocations.EmptyDeck();
		if (currentStage == CampaignStage.PreMuseum)
		{
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Ithaqua_Start));
		}
		else if (currentStage == CampaignStage.Museum)
		{
			//Can't get anymore ES that you already have, turn them into supply
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDirectorsSafe));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheBoilerRoom));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.WalkingTheLedge));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MysteriousPuzzleBox));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDoorIsAjar));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ItsGotMe));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheTrueHistory));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BloodyFootprints));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.RepugnantTome));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.RiteOfPassage));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.VitalInformation));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.LingeringCurse));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.UnderConstruction));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TooQuiet));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BreakOnThrough));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.AdministrationOffice));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BloodOnTheFloor));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Curator));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheElderSign));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.GalaInTheGreatHall));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.GateToElsewhere));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HallwayOnFire));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HiddenPassage));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HorribleVisions));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.InTheStacks));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.KoiPond));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MedusaExhibit));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MidnightVisitor));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheMissingRecords));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MysteriousTome));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PleaseDoNotTouchTheExhibits));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PrizedDisplay));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SeekingLeads));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SinisterRitual));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.SomethingHasBrokenFree));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StrangeRobberies));
			
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TransportedByMagic));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.UnnaturalHabitat));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.WeNeedToFindHelp));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.YouBecomeThatWhichYouFearMost));
			
			// Both decks are converted here so neither museum nor portal adventures award elder
			// signs during the museum stage.
			deckLocations.ReplaceElderSignWithSupply();
			deckPortals.ReplaceElderSignWithSupply();
		}
		else if (currentStage <= CampaignStage.Phase4)
		{
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Avalanche));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BlackOut));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BloodInTheSnow));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BoneCarver));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CabinFever));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CallNorthernLights));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.CorruptedTrapper));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.FindingTheTrail));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.HuntingParty));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MountainPass));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.IntoTheWild));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheMidnightSun));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ImpossibleCavern));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.MurderInTheNight));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.PoisonedLand));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.StrangeReadings));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheHunterOfMen));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.BlackObelisk));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.NativeWarning));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheRoadNotTaken));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheStorm));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ForceOfNature));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.ThroughTheIce));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Trapped));
			deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.WhiteOut));
		}
		else
		{
			switch (currentStage)
			{
			case CampaignStage.Phase5:
				deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Ithaqua_Battle1));
				break;
			case CampaignStage.Phase6:
				deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Ithaqua_Battle2));
				break;
			case CampaignStage.Phase7:
				deckLocations.AddCard(ModelFactory.CreateLocation(Location.LocationID.Ithaqua_Battle3));
				break;
			}
		}
		
		UpdateLocationDeckWithAdventuresInPlay();
		deckLocations.Shuffle();
	}
	
	/// <summary>
	/// The museum gets ten monsters; any stage below Phase5 other than the museum, including the
	/// opening battle, gets the fifteen-monster outdoor cup. From Phase5 on the cup stays empty.
	/// </summary>
	protected override void MonstersEmpty()
	{
		cupMonsters.EmptyDeck();
		
		if (currentStage == CampaignStage.Museum)
		{
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DARKDRUID));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ALBINO_BYAKHEE));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ALBINO_BYAKHEE));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WARLOCK));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.SHOGGOTH));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GHOST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.HUNTING_HORROR));
		}
		else if (currentStage < CampaignStage.Phase5)
		{
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ITHAQUACULTIST));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.DARKDRUID));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ALBINO_BYAKHEE));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ALBINO_BYAKHEE));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.AKHLUT));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.ANCIENT_YETI));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GNOPHKEH));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.STORMCROW));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.YETI));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.YETI));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.GRIZZLY));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WOLF_PACK));
			cupMonsters.AddCard(ModelFactory.CreateMonster(Monster.MonsterID.WOLF_PACK));
		}
		cupMonsters.Shuffle();
	}
	
	/// <summary>
	/// Portals exist only before Phase5; later stages leave the deck empty but still shuffle it.
	/// </summary>
	protected override void PortalsEmpty()
	{
		deckPortals.EmptyDeck();
		if (currentStage < CampaignStage.Phase5)
		{
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.AnotherDimension));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.CityOfTheGreatRace));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.GreatHallOfCeleano));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.PlateauOfLeng));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Rlyeh));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheAbyss));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.TheDreamlands));
			deckPortals.AddCard(ModelFactory.CreateLocation(Location.LocationID.Yuggoth));
			
			UpdateLocationDeckWithAdventuresInPlay();
			// Matches the museum conversion done in LocationsEmpty, so refilled portals also award
			// supply instead of elder signs.
			if (currentStage == CampaignStage.Museum)
			{
				deckPortals.ReplaceElderSignWithSupply();
			}
		}
		deckPortals.Shuffle();
	}

	/// <summary>
	/// After AddElderSign the threshold checks run in order, each against the stage the previous
	/// one may have set, so one large gain can pass several. If the count reaches 7 in Phase1, the
	/// first two checks both pass, the stage ends at Phase3 and both progress notifications are
	/// posted.
	/// </summary>
	protected override void ListenerElderSign(GameNotification note)
	{
		AddElderSign(note.Data);
		
		if (currentStage == CampaignStage.Phase1 &&
		    currentElderSignCount >= phase1ESCount)
		{
			currentStage = CampaignStage.Phase2;
			curMapStyle = CampaignMapType.Ithaqua_Cabin;
			GameNotificationProcessor.Instance.PostNotification(
				new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin),this);
		}
		if (currentStage == CampaignStage.Phase2 &&
		    currentElderSignCount >= phase2ESCount)
		{
			currentStage = CampaignStage.Phase3;
			curMapStyle = CampaignMapType.Ithaqua_Mines;
			GameNotificationProcessor.Instance.PostNotification(
				new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine),this);
		}
		if (currentStage == CampaignStage.Phase3 &&
		    currentElderSignCount >= phase3ESCount)
		{
			currentStage = CampaignStage.Phase4;
			curMapStyle = CampaignMapType.Ithaqua_FieldOfBones;
			GameNotificationProcessor.Instance.PostNotification(
				new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones),this);
		}
		// Reaching 12 starts the final battle: decks are rebuilt for Phase5 before GameModel
		// progresses, and investigators are gathered at the one battle location afterwards.
		if (currentStage == CampaignStage.Phase4 &&
		    currentElderSignCount >= phase4ESCount)
		{
			currentStage = CampaignStage.Phase5;
			curMapStyle = CampaignMapType.Ithaqua_Cave;

			ResetDecksForCampaignProgress();
			GameModel.Instance.ProgressCampaign(true);
			GameNotificationProcessor.Instance.PostNotification( new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle), this);
			MoveAllInvestigatorsToOnlyLocation();
		}
	}

	/// <summary>
	/// The investigator built here only serves as the sender of the death notification; data -1 is
	/// passed as built.
	/// </summary>
	protected void ListenerAshleyDied(GameNotification note)
	{
		ashleyAlive = false;
		Investigator ashley = ModelFactory.CreateInvestigator(Investigator.InvestigatorID.ITHAQUA_ASHLEY);
		GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.InvestigatorDead, -1), ashley );
	}
	
	/// <summary>
	/// Every listener added here has a matching removal in UnregisterNotificationListeners; the two
	/// lists must stay in step or a handler outlives the campaign.
	/// </summary>
	protected override void RegisterNotificationListeners()
	{
		base.RegisterNotificationListeners();
		GameNotificationProcessor notePro = GameNotificationProcessor.Instance;
		notePro.AddEventListener( GameNotification.GameNotificationType.Supply, ListenerSupply );
		notePro.AddEventListener( GameNotification.GameNotificationType.AshlyDied, ListenerAshleyDied);
		notePro.AddEventListener( GameNotification.GameNotificationType.NewInvestigator, ListenerNewTurn);
		// All four battle completion types share one handler, which decides the next stage from
		// currentStage rather than from the notification.
		notePro.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_PreMuseumCompleted, ListenerBattleComplete );
		notePro.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle1Completed, ListenerBattleComplete );
		notePro.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle2Completed, ListenerBattleComplete );
		notePro.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle3Completed, ListenerBattleComplete );
	}
	
	protected override void UnregisterNotificationListeners()
	{
		base.UnregisterNotificationListeners();
		GameNotificationProcessor notePro = GameNotificationProcessor.Instance;
		notePro.RemoveEventListener( GameNotification.GameNotificationType.Supply, ListenerSupply );
		notePro.RemoveEventListener( GameNotification.GameNotificationType.AshlyDied, ListenerAshleyDied);
		notePro.RemoveEventListener( GameNotification.GameNotificationType.NewInvestigator, ListenerNewTurn );
		notePro.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_PreMuseumCompleted, ListenerBattleComplete );
		notePro.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle1Completed, ListenerBattleComplete );
		notePro.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle2Completed, ListenerBattleComplete );
		notePro.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle3Completed, ListenerBattleComplete );
	}
	
	/// <summary>
	/// Adds the signed amount, clamps at zero and broadcasts the new total. With 1 supply and -3
	/// arriving, the total becomes 0 and SupplyChanged carries 0.
	/// </summary>
	protected void ListenerSupply(GameNotification note)
	{
		supplyCount += note.Data;
		if (supplyCount <= 0)
		{
			supplyCount = 0;
		}
		GameNotificationProcessor.Instance.PostNotification(new GameNotification( GameNotification.GameNotificationType.SupplyChanged, supplyCount ), this );
	}
	
	/// <summary>
	/// Advances after a battle: the opening battle leads to the museum, and each closing battle
	/// leads to the next. After the third, victory is posted and decks are left alone; in any other
	/// stage the switch changes nothing, but the deck reset below still runs.
	/// </summary>
	protected void ListenerBattleComplete(GameNotification note)
	{
		bool heroesAlive = true;
		//determines which stage to go next
		switch (currentStage)
		{
		case CampaignStage.PreMuseum:
			currentStage = CampaignStage.Museum;
			curMapStyle = CampaignMapType.Museum;
			break;
		case CampaignStage.Phase5:
			currentStage = CampaignStage.Phase6;
			curMapStyle = CampaignMapType.Ithaqua_Cave;
			break;
		case CampaignStage.Phase6:
			currentStage = CampaignStage.Phase7;
			curMapStyle = CampaignMapType.Ithaqua_Cave;
			break;
		case CampaignStage.Phase7:
			curMapStyle = CampaignMapType.Ithaqua_Cave;
			heroesAlive = false; //End The Game
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_ElderSignVictory),this);
			break;
		}
		
		//gets new locations, monsters for new stage
		if (heroesAlive)
		{
			ResetDecksForCampaignProgress();
			GameModel.Instance.ProgressCampaign(true);
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign),this);
			MoveAllInvestigatorsToOnlyLocation();
		}
	}

	/// <summary>
	/// Runs on each NewInvestigator notification; in the opening battle and the closing stages the
	/// re-roll picks no locations and only clears old storms.
	/// </summary>
	protected void ListenerNewTurn(GameNotification note)
	{
		//Don't storm the locations while in the museum
		if (currentStage != CampaignStage.Museum)
		{
			RandomlyStormLocations();
		}
	}
	
	
	/// <summary>
	/// Save keys; the two prefixed keys get the entry index appended, from 0 up to the stored count
	/// minus one.
	/// </summary>
	protected const string kKeySupply = "SupplyCount";
	protected const string kKeyPhase = "StoryPhase";
	protected const string kKeyAshleyAlive = "AshleyAlive";
	protected const string kNumStormedLocations = "NumStorms";
	protected const string kStormedLocation = "StormedLocation_";
	protected const string kStormEffect = "StormEffect_";
	/// <summary>
	/// Writes the campaign-specific state only after the base save succeeds. Storms are stored as a
	/// count plus one location-and-effect pair per index, in the dictionary's key order.
	/// </summary>
	public override bool Save()
	{
		if (!base.Save())
		{
			return false;
		}
		SaveLoadController.Instance.SetInt(kKeySupply, supplyCount);
		SaveLoadController.Instance.SetInt(kKeyPhase, (int)currentStage);
		SaveLoadController.Instance.SetInt(kKeyAshleyAlive, ashleyAlive ? 1 : 0); 
		
		List<Location.LocationID> locIDs = new List<Location.LocationID>( dictStormLocations.Keys );
		SaveLoadController.Instance.SetInt(kNumStormedLocations, locIDs.Count );
		for (int i = 0; i < locIDs.Count; i++)
		{
			SaveLoadController.Instance.SetInt(kStormedLocation + i, (int)locIDs[i]);
			SaveLoadController.Instance.SetInt(kStormEffect + i, (int)dictStormLocations[locIDs[i]]);
		}
		return true;
	}
	
	/// <summary>
	/// Start() runs first so a fresh campaign has its initial state; if it already started, Start
	/// returns early. Saved values then overwrite stage, supply, Ashley and storms, and the map
	/// style is derived from the restored stage.
	/// </summary>
	public override bool Load()
	{
		Start();
		if (!base.Load())
		{
			return false;
		}
		
		supplyCount = SaveLoadController.Instance.GetInt(kKeySupply, 0);
		// A missing stage key falls back to 1, which is Museum.
		currentStage = (CampaignStage)SaveLoadController.Instance.GetInt(kKeyPhase, 1);
		
		if (currentStage == CampaignStage.Museum)
		{
			goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Goal1);
		}
		else
		{
			goalDescription = Localization.GetString(Localization.StringKey.AncientOne_Ithaqua_Goal2);
		}


		switch (currentStage)
		{
		case CampaignStage.PreMuseum:
		case CampaignStage.Museum:
			curMapStyle = CampaignMapType.Museum;
			break;
		case CampaignStage.Phase1:
			curMapStyle = CampaignMapType.Ithaqua_BaseCamp;
			break;
		case CampaignStage.Phase2:
			curMapStyle = CampaignMapType.Ithaqua_Cabin;
			break;
		case CampaignStage.Phase3:
			curMapStyle = CampaignMapType.Ithaqua_Mines;
			break;
		case CampaignStage.Phase4:
			curMapStyle = CampaignMapType.Ithaqua_FieldOfBones;
			break;
		default:
			curMapStyle = CampaignMapType.Ithaqua_Cave;
			break;
		}


		// Ashley counts as alive unless the save holds 0; a missing key reads 1.
		ashleyAlive = SaveLoadController.Instance.GetInt(kKeyAshleyAlive, 1) != 0;
		
		dictStormLocations.Clear();
		int stormNum = SaveLoadController.Instance.GetInt(kNumStormedLocations, 0);
		for (int i=0; i < stormNum; i++)
		{
			Location.LocationID locID = (Location.LocationID)SaveLoadController.Instance.GetInt(kStormedLocation+i, 0);
			// An entry whose location reads as 0, which is also the fallback for a missing key, is
			// skipped instead of added.
			if (locID == 0)
			{
				continue;
			}
			StormEffectType seType = (StormEffectType)SaveLoadController.Instance.GetInt(kStormEffect + i, (int)StormEffectType.Nothing);
			dictStormLocations.Add( locID, seType );
		}
		// Markers are put back on the restored locations, so a reloaded turn shows the same
		// storms.
		AddStormEffectsToLocations();


		//The base campaign code sets the deck to not have ES
		if (currentStage == CampaignStage.Museum)
		{
			deckLocations.ReplaceElderSignWithSupply();
			deckPortals.ReplaceElderSignWithSupply();
			
			List<Location> locations = GameModel.Instance.GetAvailableLocations();
			for (int i = 0; i < locations.Count; i++)
			{
				// Locations already on the board are converted too, not just the decks.
				locations[i].ReplaceElderSignRewardsWithSupply();
			}
		}
		return true;
	}
}
