/*
 * Builds the data for fourteen locations, one private static method each, by writing into static
 * staging fields of the class instead of returning anything. Each method sets localized name and
 * flavor text, a trophy value, two flags, a list of tasks, lists of reward and fail notifications,
 * and an optional LocationEffect. A task is built from a MonsterStatus, a list of RollRequirement
 * entries and a list of result notifications. Every call overwrites the same fields, so whatever
 * consumes them has to read one location's values before another of these methods runs.
 */
using System.Collections.Generic;

public partial class LocationFactory {

  /// <summary>
  /// Fills the staging fields for one location with two monster-free tasks and a Terror-timed
  /// effect; toAddStrictOrder is true here, as in only two other methods of this file, CaptainsLog
  /// and SinisterRitual.
  /// </summary>
  private static void TheKeyToBeyond() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TheKeyToBeyond_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheKeyToBeyond_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = true;
    toAddIsOtherWorld = false;

    // A new task list is created on every call, so tasks from the previously built location never
    // carry over into this one.
    toAddTasks = new List<Task>();

    // Each task gets its own new roll list and result list rather than a cleared shared one; if
    // Task keeps the references it is given, reusing one list would change tasks already added.
    toAddTaskRoll = new List<RollRequirement>();
    // Investigation requirements always carry a second argument in this file, here 3; Lore, Peril
    // and Terror appear both with and without one.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    // The result list stays empty for every task in this file except the first task of
    // CaptainsLog.
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Each requirement is its own list entry, so this task holds three entries in the order Lore,
    // Peril, Investigation.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    // The reward list keeps duplicates and insertion order: two ClueCurrent entries surround one
    // GateOpens, so a consumer walking it sees three notifications.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

    // Effect events and display name are prepared first and then handed to LocationEffect together
    // with its timing.
    toAddLocationEvents = new List<GameNotification>();
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    // The effect's name comes from its own localization key, separate from the events, so key and
    // events are only paired by being set side by side here.
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1);
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a location with two tasks that both need Peril, a common item reward, a two-entry fail
  /// list and a Terror-timed effect; tasks are not flagged for strict order.
  /// </summary>
  private static void TheLoadingDock() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TheLoadingDock_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheLoadingDock_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // The second task repeats the first task's Peril requirement and adds Investigation 3.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    toAddFails = new List<GameNotification>();
    // The two fail notifications, SanityCurrent and StaminaCurrent, each carry -1 and are stored
    // as separate entries.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    toAddLocationEvents = new List<GameNotification>();
    // This DiscardTerrorDice event is built with no value argument, unlike the -1 events used
    // elsewhere.
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardTerrorDice));
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_DiscardTerrorDice);
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a location with two tasks, two ClueCurrent rewards, one StaminaCurrent fail and no
  /// location effect.
  /// </summary>
  private static void TheMissingRecords() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TheMissingRecords_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheMissingRecords_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    // The first task is a single Investigation requirement with 6.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    // With no effect only locationEffect is cleared; toAddLocationEvents and toAddEffectName keep
    // what the previous method put there, so reading code has to go by locationEffect being null.
    locationEffect = null;
  }

  /// <summary>
  /// Builds a location with three tasks, the first marked MonsterStatus.Full, and no location
  /// effect.
  /// </summary>
  private static void TheresSomethingInTheBasement() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TheresSomethingInTheBasement_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheresSomethingInTheBasement_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
    toAddTaskResults = new List<GameNotification>();
    // Only this first task uses MonsterStatus.Full; it is one of two Full tasks in the file that
    // also list roll requirements.
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Terror alone forms the third task.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    // Rewards pair a ClueCurrent with a UniqueItemCurrent.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    locationEffect = null;
  }

  /// <summary>
  /// Builds a trophy-2 location whose first task is only a monster status, with four rewards, a
  /// Doom fail and a Terror-timed effect.
  /// </summary>
  private static void TheWritingOnTheWall() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TheWritingOnTheWall_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheWritingOnTheWall_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    // An empty roll list with MonsterStatus.Full leaves the monster status as the task's only
    // setting; this pattern appears in six tasks in this file.
    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    // Investigation 5 follows Lore and Peril in the second task.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    // A Monster notification appears among the rewards here, after SpellCurrent, GateOpens and
    // CommonItemCurrent.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
    toAddFails = new List<GameNotification>();
    // Doom is built with no value argument here, unlike the Doom events with 1 used in location
    // effects.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

    toAddLocationEvents = new List<GameNotification>();
    // A TrophyCurrent event with -1 is paired with the LoseTrophy1 name key.
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, -1));
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseTrophy1);
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a trophy-2 location with two tasks, three rewards, a two-entry fail list and an effect
  /// timed AtMidnight.
  /// </summary>
  private static void TransportedByMagic() {
    toAddName = Localization.GetString(Localization.StringKey.Location_TransportedByMagic_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_TransportedByMagic_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    // Lore is listed twice, giving two separate entries rather than one entry with a count.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
    toAddFails = new List<GameNotification>();
    // Fails mix a Doom with no value and a SanityCurrent with -1.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

    toAddLocationEvents = new List<GameNotification>();
    // Doom here carries 1, unlike the bare Doom in the fail list above, and is paired with the
    // AddDoom1 key.
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1);
    // AtMidnight timing is used here and in YouBecomeThatWhichYouFearMost; most other effects in
    // the file use Terror.
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a location whose first task is only a monster status, with a SpellCurrent reward, a
  /// StaminaCurrent fail and a Terror-timed effect.
  /// </summary>
  private static void UnnaturalHabitat() {
    toAddName = Localization.GetString(Localization.StringKey.Location_UnnaturalHabitat_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_UnnaturalHabitat_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Two Peril entries come before Investigation 3.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    toAddLocationEvents = new List<GameNotification>();
    // Same effect setup as TheKeyToBeyond: one SanityCurrent -1 event under the LoseSanity1 key at
    // Terror timing.
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1);
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a trophy-2 location with three tasks that each need Investigation 3, the last also
  /// needing Peril, and no location effect.
  /// </summary>
  private static void VerminInThePipes() {
    toAddName = Localization.GetString(Localization.StringKey.Location_VerminInThePipes_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_VerminInThePipes_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Investigation is listed before Peril in this task, kept in the order written.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    // As in the other effect-free methods that do not reset it, toAddLocationEvents still holds
    // the previous method's list.
    locationEffect = null;
  }

  /// <summary>
  /// Builds a trophy-2 location with a monster-only first task, a four-requirement second task, two
  /// rewards, three fails and an Immediate effect.
  /// </summary>
  private static void WeNeedToFindHelp() {
    toAddName = Localization.GetString(Localization.StringKey.Location_WeNeedToFindHelp_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_WeNeedToFindHelp_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    // This is the only roll list in the file with four entries: two Peril, one Lore and
    // Investigation 3.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddFails = new List<GameNotification>();
    // Two SanityCurrent -1 entries and one StaminaCurrent -1 entry make up the fails, each as its
    // own notification.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    toAddLocationEvents = new List<GameNotification>();
    // A DieRed event with -1 is paired with the LockRed name key.
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LockRed);
    // Immediate timing appears only in this method.
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds a trophy-2 location with three tasks, three rewards including an ElderSign, four fails
  /// and no location effect.
  /// </summary>
  private static void WhenNightFalls() {
    toAddName = Localization.GetString(Localization.StringKey.Location_WhenNightFalls_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_WhenNightFalls_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    // Lore appears twice after Peril in the third task.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    // ElderSign is one of the rewards here, as in YouBecomeThatWhichYouFearMost and Yuggoth.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
    toAddFails = new List<GameNotification>();
    // With four entries, two SanityCurrent and two StaminaCurrent each at -1, this is the longest
    // fail list in the file.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    locationEffect = null;
  }

  /// <summary>
  /// Builds a trophy-2 location with a monster-only first task, a task of three Terror entries,
  /// four rewards and an AtMidnight effect.
  /// </summary>
  private static void YouBecomeThatWhichYouFearMost() {
    toAddName = Localization.GetString(Localization.StringKey.Location_YouBecomeThatWhichYouFearMost_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_YouBecomeThatWhichYouFearMost_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Three Terror entries, each stored separately.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    // Monster is the first reward and also the only event of this location's effect.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

    toAddLocationEvents = new List<GameNotification>();
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
    // The MonsterAppear1 key names the effect whose single event is Monster.
    toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1);
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
  }

  /// <summary>
  /// Builds the only location in this file with toAddIsOtherWorld set to true, with two tasks, four
  /// rewards and three fails.
  /// </summary>
  private static void Yuggoth() {
    toAddName = Localization.GetString(Localization.StringKey.Location_Yuggoth_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_Yuggoth_Flavor);
    toAddTrophy = 2;
    toAddStrictOrder = false;
    toAddIsOtherWorld = true;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    // Peril and Terror each carry an explicit 1 on this Full task, the second Full task in the
    // file that has roll requirements.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Investigation 8 is the largest value passed to any requirement in this file.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 8));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    // Two ElderSign rewards are listed as separate entries.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

    // Unlike the other effect-free methods that leave it alone, this one replaces
    // toAddLocationEvents with an empty list before clearing locationEffect.
    toAddLocationEvents = new List<GameNotification>();
    locationEffect = null;
  }

  /// <summary>
  /// Builds a strict-order location with three tasks, the last of them monster-only, three rewards,
  /// one fail and no location effect.
  /// </summary>
  private static void CaptainsLog() {
    toAddName = Localization.GetString(Localization.StringKey.Location_CaptainsLog_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_CaptainsLog_Flavor);
    toAddTrophy = 1;
    toAddStrictOrder = true;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    // Terror carries an explicit 1 here.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    toAddTaskResults = new List<GameNotification>();
    // This task's result list holds one SanityCurrent -1 notification, the only non-empty task
    // result list in the file.
    toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskResults = new List<GameNotification>();
    // The monster-only task comes last here, whereas the other methods with an empty Full task put
    // it first.
    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    // Monster is listed as a reward after two SpellCurrent entries.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
    toAddFails = new List<GameNotification>();
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

    // Events are reset to an empty list although no effect is built from them.
    toAddLocationEvents = new List<GameNotification>();
    locationEffect = null;
  }

  /// <summary>
  /// Builds the only trophy-3 location in this file, with strict order, two tasks, four rewards, a
  /// Doom fail and an Entry-timed effect.
  /// </summary>
  private static void SinisterRitual() {
    toAddName = Localization.GetString(Localization.StringKey.Location_SinisterRitual_Name);
    toAddFlavor = Localization.GetString(Localization.StringKey.Location_SinisterRitual_Flavor);
    toAddTrophy = 3;
    toAddStrictOrder = true;
    toAddIsOtherWorld = false;

    toAddTasks = new List<Task>();

    toAddTaskRoll = new List<RollRequirement>();
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddTaskRoll = new List<RollRequirement>();
    // Investigation 3 is followed by Lore and Peril, each with an explicit 1.
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    toAddTaskResults = new List<GameNotification>();
    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

    toAddRewards = new List<GameNotification>();
    // Two GateOpens entries open the reward list, followed by SpellCurrent and UniqueItemCurrent.
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    toAddFails = new List<GameNotification>();
    // Doom with no value argument, as in the other Doom fails.
    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

    toAddLocationEvents = new List<GameNotification>();
    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
    // The effect name is fetched inline, so toAddEffectName keeps its previous value; Entry timing
    // appears only in this method.
    locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
  }
}
