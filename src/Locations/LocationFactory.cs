/*
 * Fills a set of shared static staging fields with the definition of one location card. Each
 * private method covers one card and sets its localized name and flavor, trophy value,
 * strict-order and other-world flags, a list of tasks, reward and fail notifications, and an
 * optional timed LocationEffect. Each task is built from a list of RollRequirement values, a
 * MonsterStatus and its own list of result notifications. The methods read nothing back and return
 * nothing, so the caller must use the staged fields after one method runs and before the next one
 * overwrites them. Some methods append to toAddTasks, toAddRewards and toAddFails without
 * replacing them first, so for those the caller must supply lists that hold only what should stay.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class LocationFactory
{
	// A Peculiar Specimen has a strict order, a Monster reward and an Elder Sign reward.
	private static void APeculiarSpecimen()
	{
		// Name and flavor text come from Localization by string key, so wording changes belong in
		// the localization data, not in this method.
		toAddName = Localization.GetString(Localization.StringKey.Location_APeculiarSpecimen_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_APeculiarSpecimen_Flavor);
		toAddTrophy = 2;
		// With strict order set, the order of the Add calls below is the order of the tasks:
		// Investigation 3, then Investigation 6, then Peril.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;
		
		// toAddTasks, toAddRewards and toAddFails are appended to here, never reassigned. Anything
		// already in them when this method starts ends up on this card as well.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		// The results list is created inline and left empty, so this task carries no notifications
		// of its own. Everything this card hands out comes from the rewards and fails lists.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddTaskRoll = new List<RollRequirement>();
		// Peril gets an explicit second argument of 1 here, while the other Peril requirements in
		// this file pass none.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		// Rewards go in the list in this order: Monster first, then ElderSign.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		// The only fail entry is one StaminaCurrent notification with a value of -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// locationEffect is shared across all these methods and must be cleared explicitly.
		// Without this line the effect staged by the previous method would stay attached.
		locationEffect = null;
	}
	
	
	// Archives rewards Unique Items; its first task holds a monster.
	private static void Archives()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_Archives_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_Archives_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		// Every task gets a new roll list and a new results list, so no two Task objects are
		// handed the same list instance.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		// Only the first task uses MonsterStatus.Full. The two later tasks use None.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// One task can combine several requirements. This one needs a Lore roll plus Investigation
		// 3.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		// Like the first two tasks, this one starts with Lore, here paired with a Peril
		// requirement that has no count.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		// Two identical UniqueItemCurrent entries are added. List keeps duplicates, so the reward
		// list ends with two entries, not one.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		
		// A failure here costs Sanity (SanityCurrent -1), where the previous card cost Stamina.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// No effect is staged, so locationEffect is reset to null for the same reason as in the
		// first method.
		locationEffect = null;
	}
	
	
	// A Secret Gathering has a Monster reward and a Terror effect that costs 1 Sanity.
	private static void ASecretGathering()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_ASecretGathering_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_ASecretGathering_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		// This method also appends to toAddTasks, toAddRewards and toAddFails without resetting
		// them.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		toAddTaskRoll = new List<RollRequirement>();
		// The two Lore rolls are added as two separate requirements rather than one requirement
		// with a count.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		// The four rewards are staged in order: Monster, ClueCurrent, GateOpens, ElderSign.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		// The Stamina cost is written as two separate -1 entries rather than one -2 entry.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// The events list is rebuilt before use, so the Sanity loss added next is the only event
		// in this effect.
		toAddLocationEvents = new List<GameNotification>();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		// toAddEffectName holds the localized display text for the effect and is passed to the
		// LocationEffect constructor.
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1);
		// The constructor takes timing, display name and event list. This card's effect uses
		// Terror timing and is the first non-null effect in the file.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}
	
	
	// A Terrible Discovery rewards Clues and an Elder Sign and has no effect.
	private static void ATerribleDiscovery()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_ATerribleDiscovery_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_ATerribleDiscovery_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		// Unlike the methods above, this one replaces toAddTasks with a new list. toAddRewards and
		// toAddFails are still appended to.
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// The first task has its own result, SanityCurrent -1, which is kept separate from the
		// card-level fails below.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The second task gets its own new results list holding the same SanityCurrent -1 result,
		// so the two tasks do not share one list object.
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		// Two ClueCurrent entries followed by one ElderSign, in that order.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		// Two separate SanityCurrent -1 fail entries.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		locationEffect = null;
	}
	
	
	// Blood On The Floor has 2 trophy and a strict order.
	private static void BloodOnTheFloor()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_BloodOnTheFloor_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BloodOnTheFloor_Flavor);
		toAddTrophy = 2;
		// Strict order again: Investigation 2, then Investigation 3, then a task needing both
		// Terror and Peril.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;
		
		// None of toAddTasks, toAddRewards or toAddFails is reset in this method, so it relies on
		// the caller for empty lists.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		// The three rewards are one each of ClueCurrent, CommonItemCurrent and ElderSign.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		// The fails mix the two costs: one Stamina -1 and one Sanity -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		locationEffect = null;
	}
	
	
	// City of the Great Race is an Other World location with Unique Item rewards.
	private static void CityOfTheGreatRace()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_CityOfTheGreatRace_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_CityOfTheGreatRace_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		// This card and GreatHallOfCeleano are the only two in this file that set
		// toAddIsOtherWorld to true.
		toAddIsOtherWorld = true;
		
		// From this method on, every list used is replaced with a new one before any Add, so the
		// result no longer depends on what the lists held before the call.
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		// The first task is the one marked MonsterStatus.Full.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The second task needs three different requirement types, none of them with a count.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		// Three UniqueItemCurrent entries precede the ElderSign.
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		// The fails are one Sanity -1 followed by two separate Stamina -1 entries.
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// With no effect, only locationEffect is cleared. toAddLocationEvents and toAddEffectName
		// keep the previous method's values but go unused here.
		locationEffect = null;
	}
	
	
	// The Curator makes everyone lose 2 trophy at Midnight.
	private static void Curator()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_Curator_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_Curator_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// Three separate Lore requirements make up the first task.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The second task pairs Lore with Investigation 3.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		toAddFails = new List<GameNotification>();
		// The Sanity cost is written as two entries of -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// TrophyAll with -2 is the event. The existing comment reads it as every player losing 2
		// trophy.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TrophyAll, -2));
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AllLoseTrophy2);
		// AtMidnight timing, unlike the Terror timing on the earlier effects.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
	}
	
	
	// Did You Hear That? is a Peril location that immediately locks a green die.
	private static void DidYouHearThat()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_DidYouHearThat_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_DidYouHearThat_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// The Full monster sits on a task made of one Peril requirement.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// The second task needs two separate Peril requirements.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		// The Monster reward comes last here, after ClueCurrent and SpellCurrent.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// The single event is DieGreen with -1, which the localized effect name labels as locking
		// green.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LockGreen);
		// Immediate timing is used for this effect, a third timing besides Terror and AtMidnight.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, toAddEffectName, toAddLocationEvents);
	}
	
	
	// Don't Fall Asleep! makes everyone lose 1 Sanity at Midnight.
	private static void DontFallAsleep()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_DontFallAsleep_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_DontFallAsleep_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// Both tasks on this card are built only from Terror requirements: one on the first task,
		// two on the second.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		toAddFails = new List<GameNotification>();
		// The only fail entry is a single SanityCurrent -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// SanityAll is used here rather than SanityCurrent, which matches the effect name's
		// everyone-loses wording.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityAll, -1));
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AllLoseSanity1);
		// This is the second card in this file to use AtMidnight timing.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
	}
	
	
	// Empty is just the blank location all over.
	private static void Empty()
	{
		// Only name, flavor, trophy and toAddAcceptsMonsters are set. The tasks, rewards, fails,
		// both flags and locationEffect keep whatever values they held before the call.
		toAddName = string.Empty;
		toAddFlavor = string.Empty;
		toAddTrophy = 0;
		// Only this method and Entrance assign toAddAcceptsMonsters. Every other method leaves it
		// at its current value.
		toAddAcceptsMonsters = false;
	}
	
	
	// Entrance is the default starting location.
	private static void Entrance()
	{
		// The name is localized, but the flavor is a plain empty string with no localization
		// lookup.
		toAddName = Localization.GetString(Localization.StringKey.Location_Entrance_Name);
		toAddFlavor = string.Empty;
		// Trophy 0, the same as Empty. Like Empty, it leaves the task, reward, fail and effect
		// fields untouched.
		toAddTrophy = 0;
		toAddAcceptsMonsters = false;
	}
	
	
	// Forgotten Knowledge rewards Spells and a Unique Item.
	private static void ForgottenKnowledge()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_ForgottenKnowledge_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_ForgottenKnowledge_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The single Lore task is given an inline empty results list.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		// Investigation 8 is the largest Investigation count in this file; the others are 2, 3 or
		// 6.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 8));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
		
		toAddRewards = new List<GameNotification>();
		// The rewards alternate: SpellCurrent, UniqueItemCurrent, then a second SpellCurrent.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		
		toAddFails = new List<GameNotification>();
		// The only fail entry is a single SanityCurrent -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		locationEffect = null;
	}
	
	
	// Gala In The Great Hall has a Doom fail and immediately locks a yellow die.
	private static void GalaInTheGreatHall()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_GalaInTheGreatHall_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_GalaInTheGreatHall_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The first task needs three requirement types: Investigation 2, Lore and Peril.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		// The second task, Investigation 3, carries its own SanityCurrent -1 result.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		// Two ClueCurrent entries come first, then SpellCurrent and ElderSign.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		toAddFails = new List<GameNotification>();
		// The fail is a Doom notification built without a value argument.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		toAddLocationEvents = new List<GameNotification>();
		// The event is DieYellow with -1, matching the localized effect name about locking yellow.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LockYellow);
		// Immediate timing, the same as DidYouHearThat.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, toAddEffectName, toAddLocationEvents);
	}
	
	
	// Gate To Elsewhere has 2 trophy, a monster on its first task, a Gate reward and a Doom fail.
	private static void GateToElsewhere()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_GateToElsewhere_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_GateToElsewhere_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		// The Full monster is on the first task, a single Lore requirement.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The second task needs two separate Lore requirements.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		// GateOpens is staged between the two ClueCurrent entries.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

		toAddFails = new List<GameNotification>();
		// Like GalaInTheGreatHall, the only fail entry is a Doom notification with no value
		// argument.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		locationEffect = null;
	}
	
	
	// Great Hall Of Celeano is always in the other world.
	private static void GreatHallOfCeleano()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_GreatHallOfCeleano_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_GreatHallOfCeleano_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = true;
		
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// Of the three tasks, the first is marked MonsterStatus.Full and consists of a single
		// Terror requirement.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		// The last task is Investigation 6.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		// Doom appears here as a reward with an explicit -1, while the Doom fails elsewhere pass
		// no value.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Doom, -1));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		
		toAddFails = new List<GameNotification>();
		// The only fail entry is a single SanityCurrent -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// The events list is reset to empty, but no LocationEffect is built from it because
		// locationEffect is set to null.
		toAddLocationEvents = new List<GameNotification>();
		locationEffect = null;
	}
	
	
	// Hallway On Fire has a strict order, Stamina losses on its tasks and a Terror effect that costs 1 Stamina.
	private static void HallwayOnFire()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_HallwayOnFire_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_HallwayOnFire_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;
		// The strict-order flag applies to two tasks, each a single Peril requirement.
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		// Each Peril task has its own StaminaCurrent -1 result in a separate list.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		
		toAddRewards = new List<GameNotification>();
		// The rewards are two identical UniqueItemCurrent entries, as in Archives.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification>();
		// The fails are two separate Stamina -1 entries.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// The Terror effect uses StaminaCurrent -1, not an All variant, unlike the Midnight
		// effects that use SanityAll and TrophyAll.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1);
		// Terror timing, the same as ASecretGathering, with a Stamina event in place of a Sanity
		// one.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}
}
