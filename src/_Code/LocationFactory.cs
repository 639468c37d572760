/*
 * Defines locations as static builder methods that return nothing and instead write one location's
 * data into shared static staging fields. Each method sets the name and flavor through
 * Localization, a trophy value, the order and other-world flags, and a list of Task objects built
 * from RollRequirement lists and per-task GameNotification results. It then fills the reward and
 * fail notification lists and sets locationEffect, either to null or to a LocationEffect that
 * wraps the location events list. Every method overwrites the same fields, so a caller has to read
 * them after one method returns and before it calls the next.
 */
using System.Collections.Generic;

public partial class LocationFactory
{
    /// <summary>
    /// Builds three single-roll tasks, and only the last one is MonsterStatus.Full. This is one of
    /// two builders here that turn strict order on, and the trophy value is 2.
    /// </summary>
    static void ForgottenIsle()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_ForgottenIsle_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ForgottenIsle_Flavor);
        toAddTrophy = 2;
        // The toAddTasks.Add calls below run in the order they are written, so index 0 holds Task
        // 1, index 1 holds Task 2 and index 2 holds Task 3.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        // Creating a new task list here keeps tasks left over from a previously built location out
        // of this one, because the field is shared.
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The result list is left empty, so this task gets no notification of its own.
        toAddTaskResults = new List<GameNotification>();
        // This is the three-argument Task overload: the monster status, then the requirement list
        // and result list just built.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        // Notification amounts are signed. StaminaCurrent with -1 carries a negative amount, and
        // entries built with the one-argument constructor supply no amount at all.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        
        toAddLocationEvents = new List<GameNotification>();

        // This is set to null explicitly because locationEffect is shared. Without it, the effect
        // of the previously built location would stay in the field for this one.
        locationEffect = null;
    }

    /// <summary>
    /// Builds three unordered tasks with trophy 1. Task 1 attaches its own StaminaCurrent -1
    /// result, and Task 3 has no roll requirement.
    /// </summary>
    static void DangerousWaters()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_DangerousWaters_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DangerousWaters_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // Investigation is the only roll type given a second integer argument in this file. Peril,
        // Lore and Terror always use the single-argument constructor.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // This list holds two different roll types. Under the AND logic noted on the list, both
        // belong to the same task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // Nothing is added to toAddTaskRoll, so this Task receives an empty requirement list
        // together with MonsterStatus.Full.
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// Builds only two tasks, and neither is Full. The Task 2 result and the location's fail list
    /// both use SanityCurrent -1.
    /// </summary>
    static void TheTabletOfRlyeh()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheTabletOfRlyeh_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheTabletOfRlyeh_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // SpellCurrent is added twice, and the list keeps both entries as two separate reward
        // notifications.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// Builds three unordered tasks with no Full status. The last task combines Peril and Terror,
    /// and the rewards are two ClueCurrent entries.
    /// </summary>
    static void OminousTemple()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_OminousTemple_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_OminousTemple_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// Tasks 2 and 3 have identical Lore requirements but are built as separate Task objects. A
    /// common item and a clue are the rewards, and the fail list uses Sanity.
    /// </summary>
    static void SeasideCircle()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_SeasideCircle_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_SeasideCircle_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // This repeats Task 2, yet a new list is created, so the two Task objects never share one
        // list instance.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// Task 1 carries a StaminaCurrent -1 result, Task 2 needs Peril twice, and Task 3 is Full with
    /// no roll requirement.
    /// </summary>
    static void GhoulInfestedIsle()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_GhoulInfestedIsle_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_GhoulInfestedIsle_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        
        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // Peril is added twice, and the list keeps duplicates, so this task holds two Peril
        // requirements rather than one.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// Task 3 pairs MonsterStatus.Full with a Lore requirement, and Task 1 attaches StaminaCurrent
    /// -1. Both rewards are CommonItemCurrent, and the fail list holds SanityCurrent -1.
    /// </summary>
    static void Stowaway()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Stowaway_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Stowaway_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        
        toAddLocationEvents = new List<GameNotification>();

        locationEffect = null;
    }

    /// <summary>
    /// This is the only builder here that sets toAddIsOtherWorld to true. It also turns on strict
    /// order, sets toAddAcceptsMonsters to false, and builds every task with the longer Task
    /// overload.
    /// </summary>
    static void RlyehCthulhu()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Rlyeh_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Rlyeh_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = true;
        // Only this method in the file assigns toAddAcceptsMonsters. The other builders here leave
        // that shared field holding whatever value it already had.
        toAddAcceptsMonsters = false;

        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // Each of the three tasks needs one roll type twice: Lore here, then Terror, then Peril.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();

        // This is the five-argument Task overload: an ImageID and a localized task flavor come
        // before the monster status, requirement list and result list used by the shorter
        // overload.
        toAddTasks.Add(new Task(Task.ImageID.RlyehObsidianDoors, Localization.GetString(Localization.StringKey.Location_CthulhuRlyeh_Task1_Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();

        toAddTasks.Add(new Task(Task.ImageID.RlyehHydra, Localization.GetString(Localization.StringKey.Location_CthulhuRlyeh_Task2_Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();

        toAddTasks.Add(new Task(Task.ImageID.RlyehDagon, Localization.GetString(Localization.StringKey.Location_CthulhuRlyeh_Task3_Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Four ElderSign rewards and four SanityCurrent -1 fails are added as separate entries
        // rather than as one entry with a larger amount.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The events list is filled here before it is passed to the LocationEffect below, which
        // receives it as that effect's events.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RlyehActiveLocation));
    
        // OnActive timing with localized text. This is the effect the method leaves in the shared
        // locationEffect field.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.OnActive, Localization.GetString(Localization.StringKey.LocationEffect_AmuletUsuable), toAddLocationEvents);
    }
    
    /// <summary>
    /// Builds three tasks with trophy 2, ending with a Full task that needs Investigation 4.
    /// ElderSign appears among the rewards, and the single fail entry is a Monster notification
    /// rather than a stat change.
    /// </summary>
    static void HiddenThreat()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HiddenThreat_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HiddenThread_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        // The Monster type uses the one-argument constructor, so no amount goes with it.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

        toAddLocationEvents = new List<GameNotification>();
        
        locationEffect = null;
    }

    /// <summary>
    /// Builds only two tasks, and here the Full status is on Task 1. Task 2 needs Investigation 6,
    /// the largest value in this file, and attaches StaminaCurrent -1.
    /// </summary>
    static void Drugged()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Drugged_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Drugged_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        // The two StaminaCurrent -1 entries are kept as separate notifications.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // StaminaAll is used here, not StaminaCurrent, and this is the only effect in the file
        // with AtMidnight timing.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));
        // The effect is built last so the events list it receives already holds its entry.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AllLoseStamina1), toAddLocationEvents);
    }

    /// <summary>
    /// Builds the highest trophy value in this file (4). Task 1 stacks four Peril requirements, and
    /// Task 2 is Full with no roll requirement.
    /// </summary>
    static void AssassinationAttempt()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_AssassinationAttempt_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_AssassinationAttempt_Flavor);
        toAddTrophy = 4;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        // These are four identical Peril entries, and under the AND logic all four belong to the
        // one task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        // Three separate StaminaCurrent -1 entries make up the fail list.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Doom takes a positive amount (1), unlike the -1 stat entries. The Terror-timed effect
        // below receives this list as its events.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
    }

    /// <summary>
    /// Both later tasks are Full, and each mixes an Investigation value with a second roll type.
    /// The Investigation values rise 2, 3, 4 from Task 1 to Task 3.
    /// </summary>
    static void BecomingOther()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_BecomingOther_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BecomingOther_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        //Task 3
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        // The fail list mixes a Doom entry of +1 with StaminaCurrent -1, in that order.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // This Sanity -1 event uses Terror timing, the same timing AssassinationAttempt uses for
        // its Doom event.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // As in the other builders that have an effect, the events list is filled before the
        // LocationEffect is constructed from it.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1), toAddLocationEvents);
    }
    
    /// <summary>
    /// Builds a single-task location using the image-and-flavor Task overload. Its one task
    /// requires Investigation 2, Peril and Lore together.
    /// </summary>
    static void Ithaqua_Start()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Ithaqua0_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Ithaqua0_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua0Task1, Localization.GetString(Localization.StringKey.Location_Ithaqua0_Task1Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Supply with an amount of 1 is the only reward.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Supply, 1));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The campaign-progress notification sits in the events of a Success-timed effect. The
        // effect's text argument is string.Empty, so no localized text is looked up for it.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_PreMuseumCompleted));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, toAddLocationEvents);
    }

    /// <summary>
    /// Builds two unordered tasks: Investigation 2 with Peril, then Peril twice. There is a single
    /// UniqueItemCurrent reward and a single StaminaCurrent -1 fail.
    /// </summary>
    static void TheDirectorsSafe()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_DirectorsSafe_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DirectorsSafe_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        //Task 1
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        //Task 2
        toAddTaskRoll = new List<RollRequirement>();    //This is a list to allow multiple roll requirements (AND logic)
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // The value 3 is passed as this notification's amount. The toAddTrophy set above stays 2,
        // and this list becomes the events of the Success-timed effect.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomAddLocationTrophy, 3));

        // The effect is built last, after the events list is filled, as in the other builders that
        // have an effect.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Success, Localization.GetString(Localization.StringKey.LocationEffect_TrophyRandom2to5), toAddLocationEvents);
    }
}
