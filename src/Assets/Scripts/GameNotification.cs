/*
	The game uses the Observer pattern to communicate and drive game logic.
	This approach de-couples game logic from presentation layer concerns, though
	still allows effects to be set that go "back" up to notify the presentation layer.
	The two main classes used are GameNotification and GameNotificationProcessor.
*/
using UnityEngine;

public class GameNotification 
{			
	/// <summary>
	/// Only Invalid and ClockAdvance have explicit values; every later member is the previous value
	/// plus one. Inserting, removing or reordering a member renumbers all members after it, which
	/// matters wherever the numeric value is kept or compared.
	/// </summary>
	public enum GameNotificationType
	{
		Invalid         = -1,
		ClockAdvance 	= 0,
		ClueReroll,	
		ClueCurrent,	
		ClueAll,		
		ClueUsed,	
		ClueTarget,		
		CommonItemCurrent,
		CommonItemAll,
		CommonUsed,
		DefeatMonster,
		DiceRolled,		
		DiscardTerrorDice,
		DieGreen,
		DieRed,
		DieYellow,
		DieReturnWithSource,
		Doom,
		ElderSign,
		FailLocation,
		InventoryRewardCurrent,
		InventoryRewardTarget,		
		InventoryUse_Available,
		InventoryUse_Unavailable,		
		InvestigatorFocus,
		InvestigatorDead,
		LocationNew,
		LocationSuccess,
		LocationFailed,
		GameOver_ElderSignVictory,
		GameOver_DoomTrackFilled,
		GameOver_AllDead,
		GameOver_Resign,
		GameOver_SaveExit,
		GateOpens,		
		Midnight,
		MidnightDone,
		Monster,
		MonsterAppeared,
		MonsterWasDefeated,
		MonsterOnLocation,
		MonsterSpecific,
		MonsterLogUpdated,
		Relic,
		ResultToAny,
		ResultToLore,
		ResultToPeril,
		SanityAnyFull,
		SanityCurrentFull,
		SanityCurrent,
		SanityAll,
		SpawnMonsterOnThisCard,		
		SpellCurrent,		
		SpellAll,	
		SpellLock,		
		SpellUsed,
		StaminaAnyFull,
		StaminaCurrentFull,		
		StaminaCurrent,		
		StaminaAll,
		TaskComplete,
		TerrorEffect,				
		TerrorLocationFail,
		TrophyCurrent,
		TrophyAll,
		TrophyTarget,
		UniqueItemCurrent,
		UniqueItemAll,
		UniqueUsed,

		NextInvestigatorTurnStart,
		LocationPlayReady,

		DiceRollAnimationCompleted,
		ProgressCampaign,

		RandomInventoryAll,
		RandomInventoryCurrent,
		RandomInventoryCurrentRandomAmount,
		RandomStaminaCurrent,
		RandomSanityCurrent,
		DeepOneDoom,
		DeepOneStamina,

		InvestigatorLosesTurnCurrent,

		Supply,
		SupplyChanged,
		
		ProgressCampaign_Ithaqua_LeaveMuseum,
		ProgressCampaign_Ithaqua_ToCabin,
		ProgressCampaign_Ithaqua_ToMine,
		ProgressCampaign_Ithaqua_ToFieldOfBones,
		ProgressCampaign_Ithaqua_FinalBattle,
		ProgressCampaign_Ithaqua_PreMuseumCompleted,
		ProgressCampaign_Ithaqua_Battle1Completed,
		ProgressCampaign_Ithaqua_Battle2Completed,
		ProgressCampaign_Ithaqua_Battle3Completed,
		StormEffect,
		DiscardSpellOrDevoured,
		DiscardClueOrDevoured,
		DiscardCommonOrDevoured,
		SanityStaminaTo1,		
		RandomAddLocationTrophy,
		LoseStaminaEqualToGreenDieInvestigation,		
		DevourCurrentInvestigator,
		DevourRandomInvestigatorChance,

		CurrentInvestigatorStuck,
		AshlyDied,
		Ithaqua_Battle1Started,

		FormlessSpawnDoom,		
		MonsterFormlessSpawn,
		DoomFromLowSanity,		
		DoomFromYellowLock,
		SanityLossFromPriestManiac,
		BecomeLunatic,
		MonsterLunaticSpawn,

		ResetAdventures,	
		MummiesAppear,
		NyarNight2,
		AncientEgyptAppears,
		ProgressCampaign_DarkPharaoh_LeaveCairo,
		ProgressCampaign_DarkPharaoh_LeaveDesert,
		ProgressCampaign_DarkPharaoh_LeaveTomb,
		ProgressCampaign_DarkPharaoh_ToFinale,
		ProgressCampaign_DarkPharaoh_PreStage3BattleComplete,
		ProgressCampaign_DarkPharaoh_Finale1BattleComplete,
		ProgressCampaign_DarkPharaoh_Finale2BattleComplete,
		GlobalRemoveWithSource,

		ProgressCampaign_Cthulhu_ToOcean,
		
		CthulhuCampaign_InvestigationPool_Changed,
		EntryEffect,
		Amulet1,
		Amulet2,
		Amulet3,
		AmuletsChanged,

		RlyehActiveLocation,
		RlyehBecameInactive,
		DiePoolBank,
		DiePoolBankChanged,
		Cthulhu_RlyehAppears,
		DefeatAllMonsters,
		DieGreenRecover,

		SpellItemsUsable,
		ClueItemsUsable,
		UniqueItemsUsable,
		CommonItemsUsable,
		LingeringChanged,
		LingeringNoEffect,
		LingeringInventoryTypeLock,   
        LingeringInventoryTypeUnlock, 
		LingeringInventoryTypeOnly,
		LingeringInventoryTypeOnlyUndo,

		InvestigatorAbility_Gangster,
		InvestigatorAbility_PrivateEye,
		InvestigatorAbility_Professor,
		InvestigatorAbility_Photographer,
		InvestigatorAbility_Doctor,
		InvestigatorAbility_Psychologist,
		InvestigatorAbility_Researcher,
		InvestigatorAbility_Dilettante,
		InvestigatorAbility_Drifter,
		InvestigatorAbility_Handyman,
		InvestigatorAbility_Psychic,
		InvestigatorAbility_Urchin,
		InvestigatorAbility_MartialArtist,
		InvestigatorAbility_Dreamer,
		InvestigatorAbility_Entertainer,
		InvestigatorAbility_Actress,
		InvestigatorAbility_ActiveActivationAvailable,
		InvestigatorAbility_ActiveActivationUnavailable,
		InvestigatorAbility_PassiveActivation,
		Ally,
		Ally_Lost,
		Allies_Changed,
		AllyAbility_UpdateNotification,
		AllyAbility_ExpeditionLeader,
		AllyAbility_Priestess,	
		AllyAbility_MonsterHunter,
		AllyAbility_FortuneTeller,
		AllyAbility_Researcher,
		AllyAbility_Emissary,
		AllyAbility_PassiveActivation,

		NewInvestigator,
		DieStateChanged,
		InvestigatorSanityChanged,
		InvestigatorStaminaChanged,
		InvestigatorInventoryChanged,
		InvestigatorTrophyChanged,		
		AncientOneDoomChanged,		
		AncientOneElderSignChanged,
		DoomClockChanged,
		GlobalReleaseLocks,
		GlobalReestablishLocks,
		GlobalLockAllies,
		GlobalUnlockAllies,
		GlobalIgnoreLingeringMythos,
		GlobalReestablishLingeringMythos,

		GameLoadFinished
	}		
	protected GameNotificationType type;	
	/// <summary>
	/// Simple numeric payload read by the predicates below. The sign carries meaning there: a
	/// negative amount marks a loss or a cross-out.
	/// </summary>
	protected int data;
	
	//this should be simple numerical data e.g. amount of gain or loss, or index, or enum value	

	protected object source;
	protected object target;		

	/// <summary>
	/// Source and Target stay null until assigned, as PostNotification does.
	/// </summary>
	public GameNotification( GameNotificationType newID )
	{	
		type   = newID;
		// With no amount given, the payload defaults to 1 rather than 0, so a plain notification
		// reads as a single unit.
		data   = 1;
	}	
	
	public GameNotification( GameNotificationType newID , int newData )
	{	
		type   = newID;
		data   = newData;
	}
	
	/// <summary>
	/// Copies type, source and target but takes a new payload. It is used to re-issue the same
	/// notification with a different amount.
	/// </summary>
	public GameNotification( GameNotification toCopy , int newData )
	{	
		type   = toCopy.type;
		source = toCopy.source;
		target = toCopy.target;
		data = newData;
	}

	public GameNotificationType ID{
		get { return type; }		
	}

	public int Data{
		get { return data; }		
	}

	public object Source{
		get { return source; }
		set { source = value; }
	}

	public object Target{
		get { return target; }
		set { target = value; }
	}
	
	/* returns true when this string should not display the data part of the string with no positive or negative sign 
	* example is getting a new spell, where things like +1spell or -1 spell won't make sense
	*/
	public bool AlwaysHideData(){
		// None of these types appears in AlwaysShowData, so no type asks for both hiding and
		// showing its data.
		switch(type){
		case GameNotificationType.SpellItemsUsable:
		case GameNotificationType.ClueItemsUsable:
		case GameNotificationType.UniqueItemsUsable:
		case GameNotificationType.CommonItemsUsable:
		case GameNotificationType.LingeringNoEffect:
		case GameNotificationType.LingeringInventoryTypeLock:
        case GameNotificationType.LingeringInventoryTypeUnlock:
		case GameNotificationType.LingeringInventoryTypeOnly:
		case GameNotificationType.LingeringInventoryTypeOnlyUndo:
		case GameNotificationType.MonsterSpecific:
		case GameNotificationType.Ally:
			return true;
		}
		return false;		
	}
	
	/* returns true when the notification is a sanity or stamina or trophy notification
	* that reads as a state of something 
	* example is "Stamina Full: +1/1" , or "Sanity: 1/2" , or "Trophy: 1"
	*/
	public bool AlwaysShowData(){
		switch(type){
		case GameNotificationType.StaminaCurrentFull:
		case GameNotificationType.StaminaCurrent:
		case GameNotificationType.StaminaAll:
		case GameNotificationType.TrophyCurrent:
		case GameNotificationType.TrophyAll:
		case GameNotificationType.SanityCurrentFull:				
		case GameNotificationType.SanityCurrent:
		case GameNotificationType.SanityAll:
			return true;
		}
		return false;		
	}
	
	/* returns true when this is a team effect type of notification, which is included in team test dice calculations
	*/
	public bool IsTeamEffect(){		
		// Only the "All" variants count as team effects. The matching "Current" types affect one
		// investigator and never return true here.
		switch( type ){			
		case GameNotificationType.SanityAll:
		case GameNotificationType.StaminaAll:
		case GameNotificationType.TrophyAll:
		case GameNotificationType.RandomInventoryAll:
			return true;
		}
		return false;
	}
	
	/* return true when the source should be crossed out in the item log 
	*/
	public bool NeedsCrossOut(){
		switch( type ){
		case GameNotificationType.SpellItemsUsable:
		case GameNotificationType.ClueItemsUsable:
		case GameNotificationType.UniqueItemsUsable:
		case GameNotificationType.CommonItemsUsable:
			// For the usable-item types, only a negative amount crosses out the source. Zero or a
			// positive amount does not.
			if( data < 0 )
				return true;
			break;
		// These types cross out the source whatever the payload is.
		case GameNotificationType.AllyAbility_Priestess:
		case GameNotificationType.AllyAbility_MonsterHunter:
		case GameNotificationType.AllyAbility_Emissary:
		case GameNotificationType.GlobalReleaseLocks:
			return true;
			
		case GameNotificationType.LingeringInventoryTypeLock:
			// Any payload other than exactly 20 crosses out. A payload of 20 alone leaves the
			// source as it is.
			if( data != 20 ){
				return true;
			}
			break;
		}			
		return false;
	}
		
	/* returns true when this notification has negative impact for the investigator
	* for example this returns true when doom is increased on the doom track
	* as well as when the investigator loses spells, unique items, sanity only 
	* if the number of items moved is negative
	*/
	public bool IsNegativeEffect(){
		switch( type ){			
		case GameNotificationType.SanityCurrent:
		case GameNotificationType.SanityAll:
		case GameNotificationType.SpellCurrent:		
		case GameNotificationType.SpellAll:		
		case GameNotificationType.StaminaCurrent:
		case GameNotificationType.StaminaAll:		
		case GameNotificationType.TrophyCurrent:		
		case GameNotificationType.TrophyAll:		
		case GameNotificationType.UniqueItemCurrent:		
		case GameNotificationType.UniqueItemAll:	
		case GameNotificationType.CommonItemCurrent:
		case GameNotificationType.CommonItemAll:
		case GameNotificationType.RandomInventoryAll:
			// A loss only when the amount is below zero. For example, SanityCurrent with -2 is
			// negative, while +1 or 0 is not.
			if( data < 0)
				return true;		
			break;
		// Clock and doom advances count as negative regardless of the payload.
		case GameNotificationType.ClockAdvance:
		case GameNotificationType.Doom:
			return true;
		}
		return false;
	}
	
	
	
}
