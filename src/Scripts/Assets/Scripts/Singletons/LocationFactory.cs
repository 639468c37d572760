/*
 * Holds the static state of a partial factory class: a table from location IDs to helper
 * delegates, and fields for a location's name, tasks, rolls, notifications and effects.
 */
using System.Collections.Generic;

public partial class LocationFactory
{
	/// <summary>
	/// A dictionary key is unique, so each location ID maps to at most one helper delegate.
	/// </summary>
	static Dictionary<Location.LocationID, LocationFactory.LocationFactoryHelperDelegate> factoryDelegates;
	static string toAddName;
	static string toAddFlavor;
	static string toAddEffectName;
	static int toAddTrophy;
	static bool toAddStrictOrder;
	static bool toAddIsOtherWorld;
	static bool toAddAcceptsMonsters;
	static List<Task> toAddTasks;
	static List<RollRequirement> toAddTaskRoll;
	static List<GameNotification> toAddTaskResults;
	static List<GameNotification> toAddRewards;
	static List<GameNotification> toAddFails;
	static List<GameNotification> toAddLocationEvents;
	static LocationEffect locationEffect;
	static List<LocationEffect> additionalLocationEffects;
}
