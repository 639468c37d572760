/*
 * Seventeen private static setup methods each describe one location by assigning the same shared
 * static fields of LocationFactory. These fields hold a localized name and flavor text, a trophy
 * number, two flags, a list of tasks built from roll requirements, reward and failure notification
 * lists, and, in some methods, an events list wrapped in a LocationEffect. The methods return
 * nothing, so their whole result is left in those fields, and each call overwrites whatever the
 * previous setup stored there. Tasks are assembled through one roll list per method in a fixed
 * order: add the task's rolls, construct the Task from that list, then Clear it before the next
 * task's rolls.
 */
using System.Collections.Generic;

public partial class LocationFactory {

    /// <summary>
    /// Builds two tasks with no monster status and a trophy value of 3, which only
    /// CurseOfThePharaohs matches in this file. The location effect has Terror timing.
    /// </summary>
    private static void OutOfTheWay() {
        // Name and flavor are fetched through Localization.GetString when the method runs, so the
        // stored strings are whatever it returns at that moment.
        toAddName = Localization.GetString(Localization.StringKey.Location_OutOfTheWay_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_OutOfTheWay_Flavor);
        toAddTrophy = 3;
        // ShadowsOutOfTime is the only method in this file that sets this flag to true, and every
        // method here sets toAddIsOtherWorld to false.
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        // A new task list is assigned on each call, so tasks from an earlier setup never end up in
        // this location's list.
        toAddTasks = new List<Task>();
        // Every method assigns a fresh roll list before its first task, so rolls left in the list
        // after another method's last task are not carried into this one.
        toAddTaskRoll = new List<RollRequirement>();
        // The two-argument RollRequirement passes a number along with the roll type, while the
        // single-argument calls below leave that number out.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        // The Task is constructed after its rolls are added and before Clear, so at construction
        // time the list holds exactly this task's requirements.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // Clear empties the same list instance rather than allocating a new one. The next task's
        // requirements are then added into it.
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // This second task holds two requirements, Peril then Terror, in one roll list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        // StaminaCurrent with -1 is added twice, giving two separate entries in the failure list
        // rather than one entry with a combined value.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // The events list is built first because LocationEffect takes it as its third argument,
        // next to the timing and the localized description.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The description string and the events list are passed separately, so editing the
        // localized text does not change the notifications, and the reverse holds too.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks, a trophy value of 1, and rewards of one unique and one common item, with a single
    /// StaminaCurrent -1 failure. Neither toAddLocationEvents nor locationEffect is assigned here.
    /// </summary>
    private static void ScourTheEarth() {
        toAddName = Localization.GetString(Localization.StringKey.Location_ScourTheEarth_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ScourTheEarth_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // The second task combines an Investigation requirement carrying the number 2 with a Lore
        // requirement given no number.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }   

    /// <summary>
    /// Three tasks, each built from a single requirement: Lore, Lore again, then Investigation with
    /// the number 2.
    /// </summary>
    private static void ScryeTheFuture() {
        toAddName = Localization.GetString(Localization.StringKey.Location_ScryeTheFuture_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ScryeTheFuture_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // After Clear, Lore is added again, so the second task's list holds one Lore entry, the
        // same as the first task's.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        // The Ally reward is the only one here that passes a second argument, 4, alongside its
        // type.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 4));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // The events list stays empty, so this LocationEffect pairs GainAlly timing and a
        // localized description with no notifications of its own.
        toAddLocationEvents = new List<GameNotification>();     
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly, Localization.GetString(Localization.StringKey.Location_ScryeTheFuture_SpecialEffect), toAddLocationEvents);
    }   

    /// <summary>
    /// This is the only setup in this file with strict order set to true. Its three tasks are
    /// Investigation 2, Investigation 2 and Lore, and the last one has its own failure list.
    /// </summary>
    private static void ShadowsOutOfTime() {
        toAddName = Localization.GetString(Localization.StringKey.Location_ShadowsOutOfTime_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ShadowsOutOfTime_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // The third task's failure list is a fresh local list, separate from both toAddTaskRoll
        // and toAddFails.
        List<GameNotification> fail = new List<GameNotification>();
        fail.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // The three-argument Task constructor receives that local list, so this task's
        // SanityCurrent -1 failure is kept apart from the location-wide failures assigned below.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, fail));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        // The location-wide failure list holds two SanityCurrent -1 entries, in addition to the
        // third task's own entry.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
    }

    /// <summary>
    /// Two tasks that each pair a roll with Terror. The second uses MonsterStatus.Full where every
    /// other task in this method uses None.
    /// </summary>
    private static void ImageOfNephrenKa() {
        toAddName = Localization.GetString(Localization.StringKey.Location_ImageOfNephrenKa_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ImageOfNephrenKa_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // This task is built from Lore and Terror with Full monster status, while the first task
        // used None.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddFails = new List<GameNotification>();
        // Failure adds a Monster notification ahead of SanityCurrent -1, and this list keeps that
        // order.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Two tasks, common-item and clue rewards, and an AtMidnight location effect that wraps a
    /// single Doom notification.
    /// </summary>
    private static void StreetProphet() {
        toAddName = Localization.GetString(Localization.StringKey.Location_StreetProphet_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_StreetProphet_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // Investigation here uses the single-argument form, while the first task passes the number
        // 3.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // Doom is given no second argument, unlike the StaminaCurrent and SanityCurrent entries.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks pairing Investigation or Terror with Lore. There are three rewards: SpellCurrent
    /// twice, then GateOpens.
    /// </summary>
    private static void TomeOfAlhazred() {
        toAddName = Localization.GetString(Localization.StringKey.Location_TomeOfAlhazred_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TomeOfAlhazred_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        // SpellCurrent is added twice, giving two reward entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // The Terror-timed effect wraps one SanityCurrent -1 notification, built the same way as
        // the Stamina effect in OutOfTheWay.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks and three rewards: two unique items and a spell. A Terror-timed effect wraps a
    /// Monster notification.
    /// </summary>
    private static void TreasuresOfThePast() {
        toAddName = Localization.GetString(Localization.StringKey.Location_TreasuresOfThePast_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TreasuresOfThePast_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // The Investigation requirement here passes the number 1 explicitly, whereas other single
        // Investigation rolls in this file, such as in StreetProphet, omit the number.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // Clear leaves the roll list empty and nothing is added before this Task, so the third
        // task has no roll requirements and only Full monster status. EvilAwakens ends the same
        // way.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddFails = new List<GameNotification>();
        // Failure here holds just one Doom notification.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1), toAddLocationEvents);
    }

    /// <summary>
    /// Tasks use only Terror and Peril rolls, with a single clue reward and a single Monster
    /// failure. No location effect is assigned.
    /// </summary>
    private static void BeyondTheGrave() {
        toAddName = Localization.GetString(Localization.StringKey.Location_BeyondTheGrave_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BeyondTheGrave_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // The second task repeats Terror and adds Peril, so it requires one more roll than the
        // first.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
    }

    /// <summary>
    /// Two tasks, each ending in a Peril requirement, with two common-item rewards and one
    /// StaminaCurrent -1 failure.
    /// </summary>
    private static void CaveIn() {
        toAddName = Localization.GetString(Localization.StringKey.Location_CaveIn_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_CaveIn_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // toAddLocationEvents is replaced by an empty list, but no LocationEffect is constructed
        // from it in this method. BedouinSpirit and CurseOfThePharaohs do the same.
        toAddLocationEvents = new List<GameNotification>();      
    }

    /// <summary>
    /// The first task needs two Peril rolls and a Terror roll. The second needs a single Peril roll
    /// and carries its own failure list. There is also an AtMidnight Doom effect.
    /// </summary>
    private static void Chakota() {
        toAddName = Localization.GetString(Localization.StringKey.Location_Chakota_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Chakota_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // Peril is added twice, so this task's list holds two separate Peril entries followed by
        // Terror.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // This local fail list belongs to this method alone. It shares only its name with the one
        // in ShadowsOutOfTime.
        List<GameNotification> fail = new List<GameNotification>();
        fail.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, fail));

        toAddRewards = new List<GameNotification>();
        // A Monster notification is listed among the rewards here, while other methods place
        // Monster among failures or events.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        // The effect is built exactly as in StreetProphet: AtMidnight timing, the AddDoom1
        // description and a one-entry Doom events list.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks: Terror with Lore, Terror alone, then Investigation 2. The rewards are a spell
    /// and a clue, and the only failure is SanityCurrent -1.
    /// </summary>
    private static void BedouinSpirit() {
        toAddName = Localization.GetString(Localization.StringKey.Location_BedouinSpirit_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BedouinSpirit_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // After Clear, only Terror is added, so this task is the single-requirement version of the
        // first.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();      
    }

    /// <summary>
    /// Three tasks ending in an Investigation requirement with the number 4, the largest number
    /// given to Investigation in this file apart from OutOfTheWay. The single reward is an
    /// ElderSign.
    /// </summary>
    private static void CityOfThePillars() {
        toAddName = Localization.GetString(Localization.StringKey.Location_CityOfThePillars_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_CityOfThePillars_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // Failure combines StaminaCurrent -1 with a Doom notification.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
    }

    /// <summary>
    /// Three tasks, Lore with Terror, Lore, then Investigation 2, at a trophy value of 3. Rewards
    /// are a clue and GateOpens, and failure holds two StaminaCurrent -1 entries.
    /// </summary>
    private static void CurseOfThePharaohs() {
        toAddName = Localization.GetString(Localization.StringKey.Location_CurseOfThePharaohs_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_CurseOfThePharaohs_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The repeated StaminaCurrent -1 adds a second, separate failure entry.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();     
    }

    /// <summary>
    /// Two tasks, Investigation 3 with Lore, then a single Peril. Rewards are a unique and a common
    /// item, and the one failure is SanityCurrent -1.
    /// </summary>
    private static void DesertCaravan() {
        toAddName = Localization.GetString(Localization.StringKey.Location_DesertCaravan_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DesertCaravan_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Two tasks. The second needs Investigation, Lore and Peril, all in single-argument form.
    /// Rewards are an ElderSign and a unique item.
    /// </summary>
    private static void DigSite() {
        toAddName = Localization.GetString(Localization.StringKey.Location_DigSite_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DigSite_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // This Investigation passes no number, unlike the Investigation 2 in the first task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Three tasks. The first needs Peril and two Terror rolls, the second a Terror roll under Full
    /// monster status, and the third has Full status and no rolls at all.
    /// </summary>
    private static void EvilAwakens() {
        toAddName = Localization.GetString(Localization.StringKey.Location_EvilAwakens_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_EvilAwakens_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // Terror is added twice, so the first task holds two separate Terror entries after Peril.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));
        toAddTaskRoll.Clear();
        // The list was just cleared and nothing was added, so this third task is built from an
        // empty roll list with Full monster status.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        // Failure lists Monster before StaminaCurrent -1, the same order ImageOfNephrenKa uses
        // with SanityCurrent.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }
}
