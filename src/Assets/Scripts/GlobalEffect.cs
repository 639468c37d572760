/*
 * Holds one global rule change and pushes it onto every location that GameModel currently reports
 * as available. The constructor applies it immediately, and RemoveEffect reverses it. Only the
 * terror-dice and investigation-requirement types change locations; the other types only toggle
 * IsApplied. Neither method checks IsApplied, so each ApplyEffect must be matched by exactly one
 * RemoveEffect over the same set of locations.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalEffect {
	
	public enum GlobalEffectType
	{
		AllLocationsDiscardTerrorDice,
		AllLocationsAllTasksAnyOrder,
		AllInvestigationRequirementsPlus1,
		AllSanityStaminaIncreasedBy1,
		AllMonsterHaveExtraTerror
	}
	private GlobalEffectType type;
	private object sourceObject;
	private bool isApplied = true;
	
	/// <summary>
	/// One LocationEffect shared by all instances, so RemoveEffect passes each location the same
	/// object that ApplyEffect added.
	/// </summary>
	protected static LocationEffect discardTerrorEffect = null;
	
	public GlobalEffect( GlobalEffectType newType, object newSource){
		type = newType;
		sourceObject = newSource;			
		ApplyEffect();
	}			

	/// <summary>
	/// Built on first use with Terror timing and a single DiscardTerrorDice notification carrying
	/// the default data of 1.
	/// </summary>
	protected static LocationEffect DiscardTerrorDice(){
		if( discardTerrorEffect == null ){
			GameNotification n1 = new GameNotification( GameNotification.GameNotificationType.DiscardTerrorDice );
			List<GameNotification> notifications = new List<GameNotification>();
			notifications.Add( n1 );				
			discardTerrorEffect = new LocationEffect( LocationEffect.EffectTiming.Terror,
				Localization.GetString(Localization.StringKey.LocationEffect_DiscardTerrorDice), notifications );
		}		
		return discardTerrorEffect;
	}
		
	public GlobalEffectType Type{
		get { return type; }		
	}
	
	public bool IsApplied{
		get { return isApplied; }		
	}
	
	public object Source{
		get { return sourceObject; }		
	}
	
	/* 
	 * returns true when this is a negative effect that originated from a mythos effect
	 */
	public bool IsEffectNegativeAndMythosOriginated(){
		// Only mythos-sourced effects count, and AllLocationsAllTasksAnyOrder and
		// AllMonsterHaveExtraTerror never do.
		if( sourceObject is MythosEffect ){
			switch( type ){				
			case GlobalEffectType.AllSanityStaminaIncreasedBy1:
			case GlobalEffectType.AllLocationsDiscardTerrorDice:
			case GlobalEffectType.AllInvestigationRequirementsPlus1:
				return true;
			}
		}
		return false;
	}
	
	
	public void ApplyEffect(){
		if( type == GlobalEffectType.AllLocationsDiscardTerrorDice){
			List<Location> l = GameModel.Instance.GetAvailableLocations();
			foreach( Location newLocation in l ){
				newLocation.LocationEffectAdd( DiscardTerrorDice() );
			}
		}else if( type == GlobalEffectType.AllInvestigationRequirementsPlus1){
			List<Location> l = GameModel.Instance.GetAvailableLocations();
			foreach( Location newLocation in l ){
				List<Task> tasks = newLocation.Tasks;
				foreach(Task t in tasks)
				{
					List<RollRequirement> roles = t.RequiredItems;
					foreach(RollRequirement r in roles)
					{
						if(r.roll == RollRequirement.RollType.Investigation)
						{
							// Every Investigation requirement of every task rises by one; a
							// requirement of 2 becomes 3, and RemoveEffect brings it back to 2.
							r.qty += 1;
						}
					}
				}
			}
		}
		
		isApplied = true;		
	}
	
	public void RemoveEffect(){
		if( type == GlobalEffectType.AllLocationsDiscardTerrorDice){
			List<Location> l = GameModel.Instance.GetAvailableLocations();
			foreach( Location newLocation in l ){
				newLocation.LocationEffectRemove( discardTerrorEffect );
			}
		}else if( type == GlobalEffectType.AllInvestigationRequirementsPlus1){
			List<Location> l = GameModel.Instance.GetAvailableLocations();
			foreach( Location newLocation in l ){
				List<Task> tasks = newLocation.Tasks;
				foreach(Task t in tasks)
				{
					List<RollRequirement> roles = t.RequiredItems;
					foreach(RollRequirement r in roles)
					{
						if(r.roll == RollRequirement.RollType.Investigation)
						{
							r.qty -= 1;
						}
					}
				}
			}
		}
		// Cleared for every type, including types whose removal changes nothing.
		isApplied = false;
	}	
}
