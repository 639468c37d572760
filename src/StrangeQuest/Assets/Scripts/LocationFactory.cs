/*
 * Builds location cards: each static method loads one location into static fields of
 * LocationFactory that every builder shares. A method sets the location's localized name and
 * flavor, its trophy value, ordering flag and other-world flag, its tasks, its reward and fail
 * notifications, and an optional LocationEffect. Each task is a Task made from a MonsterStatus, a
 * new list of RollRequirement entries and a list of GameNotification results. All builders write
 * the same fields, so one call's values last only until the next builder runs, and anything
 * reading them must do so between calls. A field that a builder does not assign keeps the value an
 * earlier builder left in it.
 */
using System.Collections.Generic;

public partial class LocationFactory
{
    #region "Build Locations"
    /// <summary>
    /// Loads an other-world location with two unordered tasks and no location effect.
    /// toAddLocationEvents and toAddEffectName are not assigned here, so they still hold whatever
    /// the previous builder wrote.
    /// </summary>
    static void Rlyeh()
    {
        // The name and flavor are fetched through Localization by key each time the builder runs,
        // not stored as literal text.
        toAddName = Localization.GetString(Localization.StringKey.Location_Rlyeh_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Rlyeh_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        // Rlyeh is one of three builders here that set toAddIsOtherWorld to true; TheAbyss and
        // TheDreamlands are the others.
        toAddIsOtherWorld = true;
        // A new task list is made for each builder, so tasks are never appended to the list built
        // for the previous location.
        toAddTasks = new List<Task>();

        // A new roll list is made before each task, so adding entries for the next task never
        // changes a list already passed to a Task constructor.
        toAddTaskRoll = new List<RollRequirement>();
        // Two separate Investigation entries, each with the number 1, are added instead of one
        // entry with 2. The task's requirement list therefore has two items.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskResults = new List<GameNotification>();
        // This task is built with MonsterStatus.Full and the second with None. In every builder
        // here, Full appears only on a location's first task.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // All four entries go into one list, so two Lore, one Peril and one Terror requirement
        // make up a single task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards are a unique item and three ElderSign entries, each entry its own notification
        // rather than one entry with a count.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        // Each loss is a separate -1 entry. Summing the amounts gives -2 sanity and -2 stamina,
        // spread over four notifications.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // Setting null here means no location effect. Without this step, an effect built by an
        // earlier builder such as TheHedgeMaze would still be in the field when this location is
        // read.
        locationEffect = null;
    }

    /// <summary>
    /// Loads a three-task location with toAddStrictOrder set to true. Each task is a single
    /// Investigation requirement, with numbers 2, 3 and 6 in that order, and none has a monster.
    /// </summary>
    static void SecurityOffice()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_SecurityOffice_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_SecurityOffice_Flavor);
        // The trophy value is 1 here, against 2 for Rlyeh; every builder in this partial uses
        // either 1 or 2.
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // The last task has the largest number of the three (6, after 2 and 3). With strict order
        // set, the list order 2, 3, 6 is the order the tasks are stored in.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards are two CommonItemCurrent entries and fails are two SanityCurrent -1 entries, so
        // each outcome has two notifications.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads a location whose reward list starts with a Monster notification and which carries a
    /// location effect with Terror timing.
    /// </summary>
    static void SomethingHasBrokenFree()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_SomethingHasBrokenFree_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_SomethingHasBrokenFree_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // The first task needs a single Peril requirement and is built with MonsterStatus.Full;
        // the second needs two Terror entries and no monster.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Four rewards, one each of Monster, ClueCurrent, SpellCurrent and UniqueItemCurrent, kept
        // in the order they are added.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // The effect's events list must be filled before the LocationEffect constructor runs,
        // because the list and the localized effect name are passed into it.
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TerrorLocationFail));

        toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_FailLocation);
        // EffectTiming.Terror pairs this effect with a TerrorLocationFail notification. The same
        // timing is used by TheGraveyard with a different event.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
    }
    /// <summary>
    /// Loads a two-task location with no effect. toAddLocationEvents is reset to an empty list, but
    /// locationEffect is null, so that list is not attached to anything built here.
    /// </summary>
    static void StayAwayFromTheWindows()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_StayAwayFromTheWindows_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_StayAwayFromTheWindows_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // The number 8 on this Investigation entry is the largest Investigation number in any
        // builder here.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 8));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The second task is two Peril entries in one list, so both belong to the same task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        // Fails hold four notifications in this order: two StaminaCurrent -1, a Doom entry with no
        // amount, then SanityCurrent -1.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // Doom is built with the one-argument constructor, unlike the SanityCurrent and
        // StaminaCurrent entries around it, which pass -1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }
    /// <summary>
    /// Loads a strictly ordered three-task location. Each Task gets a new empty results list inline
    /// instead of toAddTaskResults, so toAddTaskResults keeps whatever the previous builder stored.
    /// </summary>
    static void StorageCloset()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_StorageCloset_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_StorageCloset_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        // The first task is MonsterStatus.Full with an Investigation requirement of 3. The second
        // has the same requirement but no monster.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>()));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // The third task needs two Lore entries in one list.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        // Rewards include a GateOpens notification between the clue and the unique item.
        // TheGraveyard has the same three rewards in the same order.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        // Fails are a sanity loss of 1 followed by a Doom entry with no amount.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

        toAddLocationEvents = new List<GameNotification>();

        // locationEffect is reset to null even though toAddLocationEvents was just cleared. The
        // empty list alone does not replace an effect left by an earlier builder.
        locationEffect = null;
    }
    /// <summary>
    /// Loads a strictly ordered location with three tasks. Like StorageCloset, it passes an inline
    /// empty results list to each Task and leaves toAddTaskResults untouched.
    /// </summary>
    static void TempestInATeapot()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TempestInATeapot_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TempestInATeapot_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        // The first task pairs MonsterStatus.Full with an Investigation number of 4. The later
        // tasks are a lone Terror entry, then Peril and Lore together.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>()));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

        // Rewards are one ClueCurrent, one CommonItemCurrent and one ElderSign.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        // Fails combine sanity -1, stamina -1 and a Doom entry, so a failure yields three
        // notifications.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }
    /// <summary>
    /// Loads an other-world location with two unordered tasks. The first is Peril plus Terror with
    /// MonsterStatus.Full; the second is two Lore and one Peril.
    /// </summary>
    static void TheAbyss()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheAbyss_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheAbyss_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards are two ElderSign entries plus a spell and a unique item, four notifications in
        // all.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        // Fails are two SanityCurrent -1 entries and one StaminaCurrent -1, summing to -2 sanity
        // and -1 stamina.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // No effect is built, and toAddLocationEvents is not assigned, so it keeps the previous
        // builder's list.
        locationEffect = null;
    }
    /// <summary>
    /// Loads an other-world location with a single task, the only one-task location in this
    /// partial. Its strict-order flag is false, which has no second task to order.
    /// </summary>
    static void TheDreamlands()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheDreamlands_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheDreamlands_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // Peril, Lore and an Investigation entry of 3 share one list, so all three are
        // requirements of the one task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Rewards are two ClueCurrent entries and one ElderSign; fails are a single sanity loss.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads a strictly ordered three-task location. It is the only builder here whose tasks carry
    /// result notifications, not empty result lists.
    /// </summary>
    static void TheElderSign()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheElderSign_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheElderSign_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        // The first Lore task's results hold a SanityCurrent -1 entry, and the second Lore task's
        // results hold a StaminaCurrent -1 entry. A new results list is made for each task, so
        // these entries stay with their own task.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // The third task's results list is left empty; its requirements are an Investigation entry
        // of 2 plus Lore.
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        // This reward is a Doom entry built with -1. The fail lists of other builders build Doom
        // with no amount.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Doom, -1));
        // Rewards total four entries: two clues, the Doom -1 entry and an ElderSign.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads a strictly ordered two-task location with a trophy value of 1. The first task has
    /// MonsterStatus.Full and an Investigation requirement of 3; the second needs Lore plus
    /// Investigation 3.
    /// </summary>
    static void TheGiftShop()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheGiftShop_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheGiftShop_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // A single UniqueItemCurrent is the only reward, and a single sanity loss is the only
        // fail.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads an unordered three-task location with an effect on Terror timing. The tasks are a lone
    /// Peril, a lone Terror and an Investigation entry of 7, none with a monster.
    /// </summary>
    static void TheGraveyard()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheGraveyard_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheGraveyard_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards match StorageCloset's list exactly: clue, GateOpens and unique item.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The effect's only event is DiscardTerrorDice.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardTerrorDice));

        toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_DiscardTerrorDice);
        // The localized name comes from the LocationEffect_DiscardTerrorDice key and is built with
        // Terror timing, the same timing SomethingHasBrokenFree uses for a different event.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
    }
    /// <summary>
    /// Loads a strictly ordered three-task location. The tasks are Investigation 2, Investigation 4
    /// and a lone Lore, none with a monster.
    /// </summary>
    static void TheGuidedTour()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheGuidedTour_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheGuidedTour_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards hold two ClueCurrent entries with a CommonItemCurrent between them. Each is
        // added as its own entry in the order written.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        // Fails are one sanity and one stamina loss of 1 each.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads an unordered three-task location. The first task is a lone Lore requirement with
    /// MonsterStatus.Full, followed by two Peril entries, then Investigation 5.
    /// </summary>
    static void TheHallOfTheDead()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheHallOfTheDead_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheHallOfTheDead_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Rewards are one clue, one common item and one unique item; the only fail is a stamina
        // loss of 1.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        locationEffect = null;
    }
    /// <summary>
    /// Loads an unordered two-task location whose effect uses AtMidnight timing. It is the only
    /// builder here that uses AtMidnight rather than Terror timing.
    /// </summary>
    static void TheHedgeMaze()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheHedgeMaze_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheHedgeMaze_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // The first task combines Investigation 2 with a Peril entry; the second is two Peril
        // entries.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Rewards open with a Monster notification, as in SomethingHasBrokenFree, followed by a
        // unique item, a common item and an ElderSign.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The effect's event is StaminaAll with -1. The localized name key,
        // LocationEffect_AllLoseStamina1, is read next and passed to the constructor with this
        // list.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));

        toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AllLoseStamina1);
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
    }
    #endregion
}
