/*
 * Builds location definitions, one static parameterless method per location, each writing into
 * shared static staging fields instead of returning a value. Each builder sets the localized name
 * and flavor, the trophy value and the strict-order and other-world flags. It then builds a task
 * list, giving each task its own new roll-requirement list and result list, and fills the reward,
 * failure and location-event notification lists. All but the last two builders also wrap their
 * events in a LocationEffect with a timing and a text key. Because every call overwrites the same
 * fields, a caller has to read them after one builder runs and before the next is called.
 */
using System.Collections.Generic;
using System.Text;

public partial class LocationFactory
{
    /// <summary>
    /// Parameterless void delegate type; every location builder in this file has exactly this shape
    /// (static, no arguments, no return value).
    /// </summary>
    private delegate void LocationFactoryHelperDelegate();

    /// <summary>
    /// This location can only be drawn by succeeding on the "Ithaqua" quest, if that quest specifically says to draw this location.
    /// "Ithaqua" will have you draw this location after succeeding on Battle 1.
    /// </summary>
    static void Ithaqua_Battle2()
    {
        // Name and flavor are looked up through Localization by a key specific to this cave, not
        // written inline.
        toAddName = Localization.GetString(Localization.StringKey.Location_IthaquaCave2_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_IthaquaCave2_Flavor);
  
        // Trophy is 3 here and 4 in Ithaqua_Battle3; both caves set StrictOrder true and
        // IsOtherWorld false.
        toAddTrophy = 3;
        toAddIsOtherWorld = false;
        toAddStrictOrder = true;

        // toAddTasks is replaced with a new list at the start of every builder, so tasks from the
        // previously built location are not carried into this one.
        toAddTasks = new List<Task>();

        // Each task gets its own new roll list and result list, so no two Task constructors
        // receive the same list instance; the same pattern repeats for every task in the file.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The result list is left empty, so no per-task notification is attached to this task.
        toAddTaskResults = new List<GameNotification>();
        // This longer Task overload also takes an image ID and per-task localized flavor text;
        // outside the two Ithaqua builders every task uses the shorter overload, which takes
        // neither.
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua2Task1, Localization.GetString(Localization.StringKey.Location_IthaquaCave2_Task1Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua2Task2, Localization.GetString(Localization.StringKey.Location_IthaquaCave2_Task2Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The third task lists two Peril requirements, one more than each of the first two tasks.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua2Task3, Localization.GetString(Localization.StringKey.Location_IthaquaCave2_Task3Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // No rewards are listed for this cave; what it contributes on success is the
        // campaign-progress notification placed in the location effect below.
        toAddRewards = new List<GameNotification>();
        
        toAddFails = new List<GameNotification>();
        // The failure list starts with AshlyDied and then has three separate StaminaCurrent
        // entries of -1 each, so three unit losses are listed one by one rather than as a single
        // -3 entry.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.AshlyDied));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The only location event is the Battle2 campaign-progress notification, and
        // EffectTiming.Success ties it to success rather than to an immediate, midnight or Terror
        // trigger.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle2Completed));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, toAddLocationEvents);
    }

    /// <summary>
    /// This location can only be drawn by succeeding on the "Ithaqua" quest, if that quest specifically says to draw this location.
    /// "Ithaqua" will have you draw this location after succeeding on Battle 2.
    /// </summary>
    static void Ithaqua_Battle3()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_IthaquaCave3_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_IthaquaCave3_Flavor);
   
        // Trophy rises to 4, one more than Battle2; the flags, the empty reward list and the
        // failure list below match Battle2.
        toAddTrophy = 4;
        toAddIsOtherWorld = false;
        toAddStrictOrder = true;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // Investigation requirements carry a second argument, here 3; most other requirement types
        // in this file are built without one.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua3Task1, Localization.GetString(Localization.StringKey.Location_IthaquaCave3_Task1Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // Tasks two and three each list two Peril requirements, giving this cave five requirements
        // in all against Battle2's four.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua3Task2, Localization.GetString(Localization.StringKey.Location_IthaquaCave3_Task2Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua3Task3, Localization.GetString(Localization.StringKey.Location_IthaquaCave3_Task3Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.AshlyDied));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Same shape as Battle2's effect, but it queues the Battle3 progress notification.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle3Completed));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, toAddLocationEvents);
    }

    /// <summary>
    /// Malaise: unordered location with trophy 2 and two tasks; the rewards are an ElderSign and a
    /// common item, and a failure adds Doom 1.
    /// </summary>
    static void Malaise()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Malaise_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Malaise_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // Peril is given an explicit 1 here, unlike the bare Peril requirements used elsewhere in
        // the file.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));

        toAddTaskResults = new List<GameNotification>();
        // Only this first task carries a result notification, SanityCurrent -1; the second task's
        // result list stays empty.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // Two Lore requirements in one task; Sloth, Formless Nightmares, The King in Yellow and
        // Vortex of Time each have a task built the same way.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        // Doom is given an explicit value of 1 here; CarvingTheYellowSign and VortexOfTime build
        // Doom without a value argument.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));

        // Immediate timing with a single DieGreen -1 event under the LockGreen text key; Sloth
        // builds exactly the same effect.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
    }

    /// <summary>
    /// Sloth: same two task shapes as Malaise in reverse order (two Lore first, then one Peril),
    /// but strict order, trophy 3, and a unique item instead of a common one as reward.
    /// </summary>
    static void Sloth()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Sloth_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Sloth_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        // The Peril task's result list carries StaminaCurrent -1, where Malaise's Peril task
        // carries SanityCurrent -1.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        // Failure adds Doom 1, the same failure list as Malaise.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
    }

    /// <summary>
    /// Inky Blackness: unordered, trophy 3, two tasks built around Terror; it has the largest
    /// reward list of the non-Ithaqua locations here apart from Lost Carcosa.
    /// </summary>
    static void InkyBlackness()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_InkyBlackness_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_InkyBlackness_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // Investigation 4 is paired with a Terror requirement in the same task, so this task mixes
        // two requirement types.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Four rewards: two separate ElderSign entries, one clue and one common item.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        // Failure lists two SanityCurrent -1 entries and one StaminaCurrent -1 entry, i.e. two
        // sanity and one stamina unit listed separately.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // MonsterFormlessSpawn carries the value 2, and the effect text key below is
        // FormlessSpawnAppear2, so the number and the text have to be changed together.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.MonsterFormlessSpawn, 2));
        // AtMidnight timing, unlike the Immediate effects of the die-locking locations.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_FormlessSpawnAppear2), toAddLocationEvents);
    }

    /// <summary>
    /// Formless Nightmares: strict order, trophy 3, two tasks (two Peril, then two Lore) and a
    /// midnight effect tied to Formless Spawn.
    /// </summary>
    static void FormlessNightmares()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_FormlessNightmares_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_FormlessNightmares_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // No ElderSign among the rewards; they are a clue, a common item and a spell.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // FormlessSpawnDoom takes no value argument, unlike Inky Blackness's MonsterFormlessSpawn
        // 2; it is paired with the DoomPerFormlessSpawn text key.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.FormlessSpawnDoom));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_DoomPerFormlessSpawn), toAddLocationEvents);
    }

    /// <summary>
    /// Harbinger of Insanity: unordered, with the lowest trophy in the file (1); its rewards
    /// include a GateOpens notification next to a unique item.
    /// </summary>
    static void HarbingerOfInsanity()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HarbingerOfInsanity_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HarbingerOfInsanity_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // The first task mixes one Lore with two Peril requirements, three in one list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        // Only the second task carries a result, SanityCurrent -1.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        // GateOpens is listed among the rewards, not the failures, so succeeding here queues it
        // together with the unique item.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // SanityAll rather than SanityCurrent, paired with the AllLoseSanity1 text key, at
        // midnight.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityAll, -1));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AllLoseSanity1), toAddLocationEvents);
    }

    /// <summary>
    /// Carving the Yellow Sign: unordered, trophy 3, three single-Peril tasks; the rewards are two
    /// common items.
    /// </summary>
    static void CarvingTheYellowSign()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_CarvingTheYellowSign_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_CarvingTheYellowSign_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        // The first two tasks each attach StaminaCurrent -1, while the third task's result list is
        // empty, so two of the three Peril tasks carry a stamina result.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        // Doom is built here without a value argument, unlike the Doom 1 entries in Malaise and
        // Sloth; the second failure entry is StaminaCurrent -1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // DieYellow -1 under the LockYellow key, the yellow counterpart of the green lock used by
        // Malaise and Sloth; HeraldOfTheKing builds the same effect.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddLocationEvents);
    }

    /// <summary>
    /// Herald of the King: strict order, trophy 2, three tasks made only of Investigation
    /// requirements (3, 3, then 4).
    /// </summary>
    static void HeraldOfTheKing()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HeraldOfTheKing_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HeraldOfTheKing_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));

        toAddTaskResults = new List<GameNotification>();
        // The first two tasks each attach SanityCurrent -1; the third, with the higher
        // Investigation 4, has no result.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));

        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Rewards are a spell and a clue; failure costs a single SanityCurrent -1.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));

        // Same Immediate yellow-lock effect as CarvingTheYellowSign.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddLocationEvents);
    }

    

    /// <summary>
    /// The King in Yellow: strict order, trophy 3, three tasks (one Lore, two Lore, then one
    /// Terror) and an effect with Terror timing.
    /// </summary>
    static void TheKingInYellow()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheKingInYellow_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheKingInYellow_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        // Only the first task carries a result, SanityCurrent -1.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        // Failure lists SanityCurrent -1 twice as separate entries.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));


        toAddLocationEvents = new List<GameNotification>();
        // The location event is one SanityCurrent entry of -2, where the failure list above spells
        // two units out as two -1 entries; the LoseSanity2 text key goes with it.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -2));
        // EffectTiming.Terror is used only here in this file; the other effects are Success,
        // Immediate or AtMidnight.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity2), toAddLocationEvents);
    }

    /// <summary>
    /// Vortex of Time: the first location in this file with IsOtherWorld true; unordered, trophy 2,
    /// two tasks and no ElderSign reward.
    /// </summary>
    static void VortexOfTime()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_VortexOfTime_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_VortexOfTime_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The second task pairs one Peril with one Terror requirement.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));

        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        // Rewards are a unique item plus two separate ClueCurrent entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Doom is built here without a value argument and queued AtMidnight under the AddDoom1
        // text key.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
    }

    //---------------------------------------------------------------------------------------------------------

    static void Vhoorl()
    {
        // Vhoorl: other-world, unordered, trophy 2; the only reward is a single ElderSign and a
        // failure queues Doom without a value.
        toAddName = Localization.GetString(Localization.StringKey.Location_Vhoorl_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Vhoorl_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // Investigation 2 appears both as its own task and again inside the second task, next to a
        // Peril and a Terror requirement.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        
        // The location-event list is created but left empty, and this builder does not assign
        // locationEffect.
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Lost Carcosa: other-world, unordered, trophy 2, two tasks; it carries the largest
    /// Investigation value in the file (5).
    /// </summary>
    static void LostCarcosa()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_LostCarcosa_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_LostCarcosa_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // The first task is three Terror requirements in one list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Rewards list two ElderSign entries, a clue and a spell.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        // Failure lists three separate SanityCurrent -1 entries, three sanity units in all.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        // As in Vhoorl, the location-event list is created empty and locationEffect is not
        // assigned in this builder.
        toAddLocationEvents = new List<GameNotification>();
    }

}
