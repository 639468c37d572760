/*
 * Each method loads one location's data into a set of static fields shared by this partial class.
 * That data is a localized name and flavor text, a trophy value, two flags, a task list, reward,
 * failure and location-event notification lists, and a LocationEffect or null. Every method
 * assigns every one of these fields in the same order, so the method called last wholly determines
 * their contents. Because the fields are shared, a caller must read them before calling another of
 * these methods, which overwrites them all. Every list is newly allocated, never cleared, so
 * objects built from an earlier list keep that list object.
 */
using System.Collections.Generic;

public partial class LocationFactory {
	/// <summary>
	/// Builds two tasks, four rewards, two fails and a midnight doom effect. It is the only method
	/// here that uses the LocationEffect constructor taking an EffectConditional in addition to
	/// timing, text and events.
	/// </summary>
	static void SlitheringShadows() {
		// Name and flavor are looked up by key, so the text shown is whatever the localization
		// table holds for these keys. Renaming a location means changing the table, not this
		// method.
		toAddName = Localization.GetString(Localization.StringKey.Location_SlitheringShadows_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_SlitheringShadows_Flavor);
		// Trophy values in this file are 1, 2 or 3. StrangeRobberies alone uses 3, and
		// CrazedWritings and PrizedDisplay use 1.
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Add tasks.
		// Slithering Shadows
		toAddTasks = new List<Task>();
		// The first task needs one Investigation requirement carrying the value 5. The
		// two-argument RollRequirement form passes a number, while the one-argument form used in
		// later methods leaves the number to RollRequirement itself.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
		toAddTaskResults = new List<GameNotification>();
		// The empty result list means this task adds no notifications of its own. Effects come
		// only from the reward, fail and event lists below.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		// A fresh list is allocated instead of clearing the old one, so the Adds that follow never
		// touch the list object already handed to the first Task. The same pattern repeats before
		// every task in this file.
		toAddTaskRoll = new List<RollRequirement>();
		// Three separate Peril entries of 1 each give this task's roll list a count of three. That
		// is distinct from one requirement carrying the value 3, and the two forms must not be
		// merged when editing.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
 		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
 		toAddTaskResults = new List<GameNotification>();
 		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

 		// Add rewards.
		// Slithering Shadows
		toAddRewards = new List<GameNotification>();
		// Rewards are kept as four separate notifications in the order added: common item, unique
		// item, spell, then monster.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		// Add fails.
		// Slithering Shadows
		toAddFails = new List<GameNotification> ();
		// Each lost point is its own notification with amount -1. Two entries here give one sanity
		// and one stamina loss.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Add location events.
		// Slithering Shadows
		toAddLocationEvents = new List<GameNotification> ();
		// The event list holds a single Doom notification with amount 3. The effect below pairs it
		// with AtMidnight timing and the MonsterInPlay condition.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 3));
		// The localized text and the event list are passed separately. Changing the 3 above does
		// not update the displayed effect text, so the string key and the numbers must be kept in
		// step by hand.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, LocationEffect.EffectConditional.MonsterInPlay, Localization.GetString(Localization.StringKey.LocationEffect_IfMonstersAddDoom3), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two tasks, three rewards and an effect timed on Terror that adds one monster. Both
	/// requirements of the first task use the one-argument RollRequirement constructor.
	/// </summary>
	static void InTheStacks() {
		toAddName = Localization.GetString(Localization.StringKey.Location_InTheStacks_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_InTheStacks_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// Peril and Terror are two entries of one task, so both sit in the same roll list passed
		// to the first Task.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
		toAddTaskResults = new List<GameNotification>();
		// Unlike the first task, the second one carries its own result: a stamina loss of 1
		// attached to this Task, separate from the location-wide fails.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		// CommonItemCurrent is added twice, and List keeps duplicates, so two common-item
		// notifications are produced in addition to the unique item.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification> ();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// The Monster notification here carries an explicit amount of 1. The Monster rewards
		// elsewhere in this file use the one-argument form.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 1));
		// The three-argument LocationEffect has no condition, so only the Terror timing governs
		// it. Compare the conditional form in SlitheringShadows.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two tasks of Peril and Terror requirements with no numbers given, a clue-and-items
	/// reward set, three fails and a Terror-timed stamina loss.
	/// </summary>
	static void MidnightVisitor() {
		toAddName = Localization.GetString(Localization.StringKey.Location_MidnightVisitor_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_MidnightVisitor_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// Only the second task carries a result, a stamina loss of 1. The first task's result list
		// is left empty.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification> ();
		// Doom is built here with the one-argument constructor, unlike StrangeRobberies, which
		// passes 1 explicitly. The amount this form carries is left to GameNotification.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
		// Two separate stamina entries of -1 each, so this failure list has three entries in all.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// The location event repeats a stamina loss of 1, timed on Terror below. It is independent
		// of the identical entry in the second task's results.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two Peril-only tasks, an elder sign reward with two common items, and an immediate
	/// effect using the DieGreen notification.
	/// </summary>
	static void TheNightWatchman() {
		toAddName = Localization.GetString(Localization.StringKey.Location_TheNightWatchman_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheNightWatchman_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		// The single-Peril second task carries a stamina loss of 1 as its own result.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

		toAddFails = new List<GameNotification> ();
		// With one Doom and three stamina entries, this failure list has four entries, the longest
		// in this file.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// DieGreen carries -1 and is paired with the LocationEffect_LockGreen text key.
		// TheGreatCalling and BlottingOutTheStars build the same event and effect.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
		// Immediate timing, with no condition attached.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two Lore-based tasks, a spell reward with two unique items, and an immediate effect
	/// whose event list holds two die notifications.
	/// </summary>
	static void VisitingAntiquarian() {
		toAddName = Localization.GetString(Localization.StringKey.Location_VisitingAntiquarian_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_VisitingAntiquarian_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		// The second task, requiring only Lore, carries a stamina loss of 1 as its result.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		// UniqueItemCurrent appears twice, so two unique-item notifications follow the spell.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		// Two sanity entries and one stamina entry of -1 each make up the three failure
		// notifications.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// The red and yellow entries are separate notifications in one list. Both share the single
		// effect text key LocationEffect_LockRedAndYellow.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRedAndYellow), toAddLocationEvents);
	}

	/// <summary>
	/// Builds three tasks with trophy value 1, a single elder sign reward and a single sanity fail,
	/// and sets no location effect.
	/// </summary>
	static void CrazedWritings() {
		toAddName = Localization.GetString(Localization.StringKey.Location_CrazedWritings_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_CrazedWritings_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
		toAddTaskResults = new List<GameNotification>();
		// The first task is built with MonsterStatus.Full, while the other two here use None. That
		// value travels with the Task and is not read in this method.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// The reward list has one entry, an elder sign.
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// The event list is reset to an empty list, and the effect is set to null below. Neither
		// value from a previously built location is left in the shared fields.
		toAddLocationEvents = new List<GameNotification> ();
		// Assigning null explicitly is what clears the effect. Omitting this line would leave the
		// LocationEffect from whichever method ran before.
		locationEffect = null;
	}

	/// <summary>
	/// Builds three tasks, the last of which uses MonsterStatus.Full, with rewards of an elder
	/// sign, a clue and a spell, and no location effect.
	/// </summary>
	static void FragmentsOfKnowledge() {
		toAddName = Localization.GetString(Localization.StringKey.Location_FragmentsOfKnowledge_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_FragmentsOfKnowledge_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// Investigation 6 is the largest Investigation value in this file. The others range down
		// to 1 in SeekingLeads.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		// Two Lore entries in one list form a single task needing both, and this task is flagged
		// Full.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		// Two sanity losses of 1 each are the only failure notifications.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// Event list and effect are cleared as in CrazedWritings, so nothing from the previous
		// location carries over.
		toAddLocationEvents = new List<GameNotification> ();
		locationEffect = null;
	}

	/// <summary>
	/// Builds two tasks with the highest trophy value here, 3, a single Doom fail with an explicit
	/// amount, and an effect timed on Entry.
	/// </summary>
	static void StrangeRobberies() {
		toAddName = Localization.GetString(Localization.StringKey.Location_StrangeRobberies_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_StrangeRobberies_Flavor);
		toAddTrophy = 3;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// Peril, Lore and Peril form one task of three requirements. Their order in the list is
		// the order added.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

		toAddFails = new List<GameNotification>();
		// Doom carries an explicit amount of 1, in contrast to the one-argument Doom in
		// MidnightVisitor, TheNightWatchman and BlottingOutTheStars.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

		toAddLocationEvents = new List<GameNotification> ();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		// Entry timing is used only here among these methods. Its two-entry event list pairs with
		// the key LocationEffect_Lose1SanityAnd1Stamina.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_Lose1SanityAnd1Stamina), toAddLocationEvents);
	}

	/// <summary>
	/// Builds three tasks with toAddStrictOrder set to true, a clue-and-spell reward, two stamina
	/// fails, and no location effect.
	/// </summary>
	static void SeekingLeads() {
		toAddName = Localization.GetString(Localization.StringKey.Location_SeekingLeads_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_SeekingLeads_Flavor);
		toAddTrophy = 2;
		// True here and in TwilightRitual only. For those two locations, reordering the Add calls
		// below also reorders toAddTasks.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// Investigation with the value 1 is the smallest in this file, and this first task is
		// flagged Full.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// The third task combines Lore and Peril in one roll list.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// The effect is cleared to null so no earlier LocationEffect remains in the shared field.
		locationEffect = null;
	}

	/// <summary>
	/// Builds three single-requirement tasks with trophy value 1, a monster-and-unique-item reward,
	/// one stamina fail, and no effect.
	/// </summary>
	static void PrizedDisplay() {
		toAddName = Localization.GetString(Localization.StringKey.Location_PrizedDisplay_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_PrizedDisplay_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// The first task needs one Terror entry and is the one marked Full. The Peril and Lore
		// tasks after it use None.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		// Monster is listed as a reward here, as in SlitheringShadows and TwilightRitual, using
		// the one-argument form.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// The effect is cleared to null and the event list above is left empty.
		locationEffect = null;
	}

	/// <summary>
	/// Builds two tasks using Investigation values 4 and 3, a clue-and-unique-item reward, and the
	/// same immediate DieGreen effect as TheNightWatchman.
	/// </summary>
	static void TheGreatCalling() {
		toAddName = Localization.GetString(Localization.StringKey.Location_TheGreatCalling_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheGreatCalling_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
		toAddTaskResults = new List<GameNotification>();
		// The first task, needing only Investigation 4, carries its own sanity loss of 1 as a
		// result.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		// The second task pairs Investigation 3 with a Lore entry in one roll list.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
		// The effect is built identically to TheNightWatchman's and BlottingOutTheStars'. Changing
		// one does not change the others, since each method constructs its own objects.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two two-requirement tasks, a common-and-unique item reward, a single Doom fail, and
	/// the immediate DieGreen effect shared in form with TheGreatCalling.
	/// </summary>
	static void BlottingOutTheStars() {
		toAddName = Localization.GetString(Localization.StringKey.Location_BlottingOutTheStars_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BlottingOutTheStars_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// The first task, Peril plus Terror, carries a sanity loss of 1 as its result. The second
		// task carries none.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		toAddFails = new List<GameNotification>();
		// The only failure notification is a Doom in its one-argument form.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		toAddLocationEvents = new List<GameNotification>();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
	}

	/// <summary>
	/// Builds two tasks with toAddStrictOrder true, three clue rewards plus a monster, three fails,
	/// and a midnight doom effect with no condition.
	/// </summary>
	static void TwilightRitual() {
		toAddName = Localization.GetString(Localization.StringKey.Location_TwilightRitual_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_TwilightRitual_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// The first task needs Investigation 5 and two Lore entries, three requirements in a
		// single roll list.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		// The roll list for the second task is left empty, making it the only task in this file
		// with no roll requirements. It is still a new list, not a null, and it is marked Full.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		// ClueCurrent is added three times, giving three separate clue notifications ahead of the
		// monster.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		// Two stamina losses and one sanity loss of 1 each make up the three failure
		// notifications.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// Doom 2 fires AtMidnight with no condition. SlitheringShadows instead gates its Doom 3 on
		// MonsterInPlay.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 2));
		// The text key LocationEffect_AddDoom2 must match the amount 2 above by hand, since the
		// two are passed separately.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom2), toAddLocationEvents);
	}
}
