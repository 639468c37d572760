/*
 * Builds the definitions of a group of board locations. Each static method fills the class's
 * static fields with one location: its localized name and flavour text, a trophy value,
 * strict-order and other-world flags, an ordered list of Task objects, reward and failure
 * GameNotification lists and, for some locations, a LocationEffect. Nothing is returned, so a
 * caller must read the fields after one method and before the next call overwrites them. Every
 * task's roll requirements are built in the one shared toAddTaskRoll list, cleared between tasks.
 * Several methods leave locationEffect and toAddLocationEvents unassigned, so those fields then
 * keep whatever they held before the call.
 */
using System.Collections.Generic;

public partial class LocationFactory {

	/// <summary>
	/// Fills the fields with a three-task location whose tasks must be taken in order. The first
	/// task carries an extra StaminaCurrent -1 notification. Rewards are three ClueCurrent entries
	/// and failure gives StaminaCurrent -1 plus Monster. Neither locationEffect nor
	/// toAddLocationEvents is assigned here.
	/// </summary>
	static void ForgottenOnes () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ForgottenOnes_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ForgottenOnes_Flavor);
		toAddTrophy = 2;
		// Strict order is true here and in only two other methods of this group,
		// ThroneOfThePharaoh and ThroughTheGates; the other eleven set it false.
		toAddStrictOrder = true;
		// Every method in this group sets the other-world flag to false.
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		// The roll list is created once per method and reused for every task through Clear and
		// Add, instead of a new list per task.
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		// Only this task uses the three-argument Task constructor, attaching a StaminaCurrent -1
		// notification list; the other two tasks here use the two-argument form.
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1) }));
		// Without this Clear, the list passed to the next Task would still hold the first task's
		// Terror entry, giving Terror, Peril, Terror instead of Peril, Terror.
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		// The same ClueCurrent type is added three times as three separate entries, so the reward
		// list has a count of three rather than one entry with a quantity.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// The failure list mixes a StaminaCurrent -1 change with a Monster notification, in that
		// order.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a two-task location, any order. The first task pairs Investigation 5
	/// with Terror and the second is two Terror rolls. Rewards are CommonItemCurrent and
	/// SpellCurrent, failure gives Doom then StaminaCurrent -1, and a midnight effect is attached.
	/// </summary>
	static void BecomeDeath () {
		toAddName = Localization.GetString (Localization.StringKey.Location_BecomeDeath_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_BecomeDeath_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		// The two-argument RollRequirement form is used only with Investigation in this group; the
		// other roll types are built from the type alone.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 5));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		// Two identical Terror entries are added, so this task's list holds two Terror
		// requirements.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Doom));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> ();
		// The Ally_Lost event list is kept in toAddLocationEvents and also handed to the
		// LocationEffect, so both refer to the same list instance.
		toAddLocationEvents.Add (new GameNotification (GameNotification.GameNotificationType.Ally_Lost));
		// Uses AtMidnight timing, the only effect in this group with that timing.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.AtMidnight, Localization.GetString (Localization.StringKey.LocationEffect_LoseAlly), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a two-task location, any order. The second task is a single
	/// Investigation 6 requirement with no other roll. Rewards are ElderSign and two
	/// CommonItemCurrent entries, failure is one SanityCurrent -1, and a Terror-timed effect is
	/// attached.
	/// </summary>
	static void HistoricDiscovery () {
		toAddName = Localization.GetString (Localization.StringKey.Location_HistoricDiscovery_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_HistoricDiscovery_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 4));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 6));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		// ElderSign comes first here, followed by two separate CommonItemCurrent entries, three
		// rewards in all.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.CommonItemCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> ();
		// The event is TerrorLocationFail, paired below with the FailLocation text key.
		toAddLocationEvents.Add (new GameNotification (GameNotification.GameNotificationType.TerrorLocationFail));
		// Terror timing is shared with LivingMummy and TempleOfNephrenKa; each attaches a
		// different event list.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Terror, Localization.GetString (Localization.StringKey.LocationEffect_FailLocation), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a two-task location worth one trophy, any order. The first task pairs
	/// Investigation 4 with Peril and the second is two Peril rolls. Rewards are UniqueItemCurrent
	/// and SpellCurrent and failure is two StaminaCurrent -1 entries. No effect is assigned.
	/// </summary>
	static void KhopeshOfTheAbyss () {
		toAddName = Localization.GetString (Localization.StringKey.Location_KhopeshOfTheAbyss_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_KhopeshOfTheAbyss_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 4));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		// With the list cleared just above, the second task holds exactly two Peril entries and
		// nothing from the first task.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Two separate StaminaCurrent -1 entries make a total change of -2, split over two list
		// items rather than one entry of -2.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a two-task location, any order. The first task needs Peril, Peril and
	/// Terror; the second pairs Investigation 2 with Lore. After failure gives Monster then Doom,
	/// the method assigns a Terror-timed effect built from an inline TrophyAll -1 list, without
	/// touching toAddLocationEvents.
	/// </summary>
	static void LivingMummy () {
		toAddName = Localization.GetString (Localization.StringKey.Location_LivingMummy_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_LivingMummy_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		// Three requirements go into the first task, two Peril then one Terror, which is the
		// largest roll list in this method.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Failure order here is Monster before Doom.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Doom));

		// ==========

		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Terror, Localization.GetString (Localization.StringKey.LocationEffect_AllLoseTrophy1), new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.TrophyAll, -1) });
	}
	/// <summary>
	/// Fills the fields with a two-task location worth three trophies, any order. The tasks are
	/// Investigation 2 with two Lore, then Investigation 2 with one Lore. Rewards include a Monster
	/// entry after two ClueCurrent entries. Failure is two SanityCurrent -1 entries, and
	/// toAddLocationEvents is set to an empty list with no locationEffect assigned.
	/// </summary>
	static void ParableOfTheFacelessOne () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ParableOfTheFacelessOne_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ParableOfTheFacelessOne_Flavor);
		toAddTrophy = 3;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		// Both tasks start with Investigation 2 and differ only in the count of Lore entries, two
		// here and one in the second task.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		// Monster appears in the reward list here, whereas most methods in this group put Monster
		// only in the failure list.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Two SanityCurrent -1 entries give a total change of -2 across two items.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> ();
	}
	/// <summary>
	/// Fills the fields with a two-task location, any order. The first task is a single Terror roll
	/// carrying StaminaCurrent -1; the second needs Peril, Terror and Investigation 1 and is built
	/// with MonsterStatus.Full. An immediate effect with a DieGreen -1 event is attached.
	/// </summary>
	static void RottingAway () {
		toAddName = Localization.GetString (Localization.StringKey.Location_RottingAway_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_RottingAway_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1) }));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 1));
		// MonsterStatus.Full is passed here instead of None; only three tasks in this group use
		// it, in RottingAway, ShadowsOfNephrenKa and ThroughTheGates.
		toAddTasks.Add (new Task (Task.MonsterStatus.Full, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Failure gives Monster then SanityCurrent -1.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.DieGreen, -1) };
		// Immediate timing with a DieGreen -1 event, paired with the LockGreen text;
		// ScreamingOfTheSpheres uses the same shape with DieYellow.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Immediate, Localization.GetString (Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a two-task location worth three trophies, any order. The first task is
	/// a single Lore roll carrying SanityCurrent -1; the second pairs Investigation 6 with Lore.
	/// Rewards are GateOpens and SpellCurrent, failure is Doom then SanityCurrent -1, and an
	/// immediate DieYellow -1 effect is attached.
	/// </summary>
	static void ScreamingOfTheSpheres () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ScreamingOfTheSpheres_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ScreamingOfTheSpheres_Flavor);
		toAddTrophy = 3;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1) }));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 6));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		// GateOpens is a reward here; ThroughTheGates is the only other method in this group that
		// rewards it.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.GateOpens));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Doom));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.DieYellow, -1) };
		// Immediate timing with the LockYellow text and the DieYellow -1 event list built just
		// above.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Immediate, Localization.GetString (Localization.StringKey.LocationEffect_LockYellow), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a three-task location, any order. The first task pairs Investigation 5
	/// with Lore, and the second and third are single rolls, Lore and then Investigation 3, each
	/// carrying SanityCurrent -1. Rewards are ElderSign and Monster; failure is two SanityCurrent
	/// -1 entries then Monster. No effect is assigned.
	/// </summary>
	static void SerpentCrown () {
		toAddName = Localization.GetString (Localization.StringKey.Location_SerpentCrown_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_SerpentCrown_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 5));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		// Each of the last two tasks gets its own new notification list, so they don't share one
		// list instance the way they share toAddTaskRoll.
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1) }));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 3));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1) }));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Failure totals SanityCurrent -2 over two entries, followed by a Monster entry.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a two-task location worth one trophy, any order. The first task pairs
	/// Lore with Terror; the second pairs Peril with Investigation 2 and is built with
	/// MonsterStatus.Full. Rewards are ClueCurrent and SpellCurrent and failure is a single Monster
	/// entry. No effect is assigned.
	/// </summary>
	static void ShadowsOfNephrenKa () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ShadowsOfNephrenKa_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ShadowsOfNephrenKa_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		// MonsterStatus.Full marks this second task, while the first keeps None.
		toAddTasks.Add (new Task (Task.MonsterStatus.Full, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a two-task location worth one trophy, any order. The first task needs
	/// two Lore and two Terror, four requirements in one list; the second pairs Investigation 3
	/// with Terror. Three rewards, three failure entries and an entry-timed clock-advance effect
	/// are set.
	/// </summary>
	static void SpeakerForTheDarkPharaoh () {
		toAddName = Localization.GetString (Localization.StringKey.Location_SpeakerForTheDarkPharaoh_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_SpeakerForTheDarkPharaoh_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		// Four entries make this the longest roll list in the group; Clear below empties all four
		// before the second task is built.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Two StaminaCurrent -1 entries, a total of -2, come before the Monster entry.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========

		toAddLocationEvents = new List<GameNotification> ();
		toAddLocationEvents.Add (new GameNotification (GameNotification.GameNotificationType.ClockAdvance));
		// Entry timing is used only here in this group, paired with the AdvanceClock text and the
		// ClockAdvance event.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Entry, Localization.GetString (Localization.StringKey.LocationEffect_AdvanceClock), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a two-task location worth three trophies, any order. Both tasks start
	/// with Investigation 3, followed by Lore in the first and Peril in the second. Rewards are two
	/// UniqueItemCurrent and two ClueCurrent entries, failure is SanityCurrent -1 then
	/// StaminaCurrent -1, and a Terror-timed Doom effect is attached.
	/// </summary>
	static void TempleOfNephrenKa () {
		toAddName = Localization.GetString (Localization.StringKey.Location_TempleOfNephrenKa_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_TempleOfNephrenKa_Flavor);
		toAddTrophy = 3;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		// Four reward entries, two of each type, the joint largest reward list in this group with
		// UndergroundRiver.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));

		// ==========

		toAddLocationEvents = new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.Doom) };
		// Terror timing with a single Doom event and the AddDoom1 text.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Terror, Localization.GetString (Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
	}
	/// <summary>
	/// Fills the fields with a two-task location taken in strict order. The first task is a single
	/// Investigation 7 requirement, the largest Investigation value in this group; the second pairs
	/// Investigation 2 with Lore. The single reward is ElderSign and the single failure is Doom. No
	/// effect is assigned.
	/// </summary>
	static void ThroneOfThePharaoh () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ThroneOfThePharaoh_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ThroneOfThePharaoh_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		// Investigation is the only requirement in this first task, so no other roll type is built
		// into it.
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 7));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ElderSign));

		// ==========

		toAddFails = new List<GameNotification> ();
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Doom));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a three-task location taken in strict order. The tasks are
	/// Investigation 2 with Lore, then Lore with Terror, then a lone Lore roll built with
	/// MonsterStatus.Full. The single reward is GateOpens; failure is Monster then StaminaCurrent
	/// -1. No effect is assigned.
	/// </summary>
	static void ThroughTheGates () {
		toAddName = Localization.GetString (Localization.StringKey.Location_ThroughTheGates_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ThroughTheGates_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Terror));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Lore));
		// Under strict order this MonsterStatus.Full task comes last, after the two None tasks.
		toAddTasks.Add (new Task (Task.MonsterStatus.Full, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.GateOpens));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Failure gives Monster first, then StaminaCurrent -1.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1));

		// ==========
	}
	/// <summary>
	/// Fills the fields with a three-task location, any order, and every task includes Peril. The
	/// first task is two Peril rolls, the second is a lone Peril roll carrying StaminaCurrent -1,
	/// and the third pairs Investigation 2 with Peril. Rewards are two CommonItemCurrent and two
	/// ClueCurrent entries and failure is one Monster entry. No effect is assigned.
	/// </summary>
	static void UndergroundRiver () {
		toAddName = Localization.GetString (Localization.StringKey.Location_UndergroundRiver_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_UndergroundRiver_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// ==========

		toAddTasks = new List<Task> ();
		toAddTaskRoll = new List<RollRequirement> ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		// The middle task alone carries the StaminaCurrent -1 notification list through the
		// three-argument constructor.
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification> { new GameNotification (GameNotification.GameNotificationType.StaminaCurrent, -1) }));
		toAddTaskRoll.Clear ();
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add (new RollRequirement (RollRequirement.RollType.Peril));
		toAddTasks.Add (new Task (Task.MonsterStatus.None, toAddTaskRoll));

		// ==========

		toAddRewards = new List<GameNotification> ();
		// Four separate reward entries, CommonItemCurrent twice then ClueCurrent twice.
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add (new GameNotification (GameNotification.GameNotificationType.ClueCurrent));

		// ==========

		toAddFails = new List<GameNotification> ();
		// Failure here is only the Monster entry, with no stamina or sanity change.
		toAddFails.Add (new GameNotification (GameNotification.GameNotificationType.Monster));

		// ==========
	}

}
