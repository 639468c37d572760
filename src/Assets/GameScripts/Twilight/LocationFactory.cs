/*
 * Builds the definitions of a set of game locations, one static method per location. The methods
 * return nothing; each writes its result into static fields of LocationFactory. A method sets the
 * localized name and flavor, a trophy value, two flags, and a list of Task objects. Each task is
 * built from its own list of RollRequirement entries and its own list of GameNotification results.
 * Reward and fail notification lists follow, and most methods then wrap a notification list in a
 * LocationEffect stored in locationEffect. The fields are shared, so a caller has to read them
 * before calling another of these methods, which overwrites them.
 */
using System.Collections.Generic;

/// <summary>
/// Defines the locations used by the game.
/// </summary>
public partial class LocationFactory
{
    /// <summary>
    /// Two tasks: an Investigation count of 3 with a Lore roll, then two Terror rolls, and neither
    /// task has result notifications of its own. Success gives a Monster, a common item and two
    /// ClueCurrent notifications. Failure applies a single StaminaCurrent of -1.
    /// </summary>
    static void MurderInTheNight()
    {
        // Localization.GetString is called while the method runs, so the stored name and flavor
        // are plain strings in whatever language was active at that moment.
        toAddName = Localization.GetString(Localization.StringKey.Location_MurderInTheNight_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_MurderInTheNight_Flavor);
        // Trophy value of this location; across the methods in this class it ranges from 1 to 4.
        toAddTrophy = 2;
        // The strict-order flag is false here; in this class only TheRoadNotTaken and
        // ThroughTheIce set it to true.
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        // toAddTasks is assigned a new list rather than cleared, so a list handed out by an
        // earlier call is left untouched.
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        // Investigation is the only roll type given a count in these definitions; every other roll
        // type uses the one-argument constructor.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        // The Task takes the current roll and result lists. The next task block assigns fresh
        // lists to toAddTaskRoll and toAddTaskResults, so no list object ends up handed to two
        // tasks.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // Two identical Terror entries are added separately, giving this task two Terror
        // requirements; duplicates are not merged.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Reward notifications carry no amount argument. Repeated types, such as the two
        // ClueCurrent entries, stay as separate notifications.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        // The second argument is a signed amount. The fail lists here use -1 for stamina and
        // sanity, while Doom in other locations is given +1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // This list has to be complete before the LocationEffect constructor below receives it.
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));

        // AtMidnight timing. The effect description comes from its own localization key, separate
        // from the location flavor. This effect uses StaminaAll, whereas the fail list above uses
        // StaminaCurrent.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString( Localization.StringKey.LocationEffect_AllLoseStamina1), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks that differ only in their Investigation count, 1 and then 2, each paired with a
    /// Peril roll. Success gives a Monster, a unique item and a spell. Failure costs -1
    /// StaminaCurrent and -1 SanityCurrent.
    /// </summary>
    static void PoisonedLand()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_PoisonedLand_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_PoisonedLand_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Unlike MurderInTheNight's effect, this one targets StaminaCurrent instead of StaminaAll.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // Terror timing, where MurderInTheNight used AtMidnight.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString( Localization.StringKey.LocationEffect_LoseStamina1), toAddLocationEvents);
    }

    /// <summary>
    /// Trophy 3, and its first task asks for an Investigation count of 6, the highest count in this
    /// class, shared with NativeWarning's second task. Success gives two clues and a GateOpens
    /// notification. Failure adds Doom +1 and costs -1 SanityCurrent.
    /// </summary>
    static void StrangeReadings()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_StrangeReadings_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_StrangeReadings_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // This single requirement list mixes two Lore entries with one Terror entry.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent, -999));

        // Entry timing, in contrast to the AtMidnight and Terror effects defined above.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString( Localization.StringKey.LocationEffect_LoseAllClueTokens), toAddLocationEvents);
    }

    /// <summary>
    /// Both tasks open with a Peril roll, followed by Lore in the first and Terror in the second.
    /// Rewards include an ElderSign. The fail list holds two separate StaminaCurrent -1
    /// notifications rather than a single -2 entry.
    /// </summary>
    static void TheHunterOfMen()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheHunterOfMen_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheHunterOfMen_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardClueOrDevoured, -1));

        // Terror-timed effect built from a single DiscardClueOrDevoured notification with amount
        // -1.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString( Localization.StringKey.LocationEffect_DiscardClueOrDevoured), toAddLocationEvents);
    }

    /// <summary>
    /// Trophy 1. The first task is a lone Investigation count of 2; the second combines
    /// Investigation 1, Peril and Lore. Success gives an ElderSign and two clues, and failure is
    /// two separate -1 SanityCurrent notifications.
    /// </summary>
    static void BlackObelisk()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_BlackObelisk_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BlackObelisk_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Two ClockAdvance notifications of 1 each are listed instead of one of 2, and the effect
        // text key below names a two-step advance.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance, 1));
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance, 1));

        // AtMidnight timing, as in MurderInTheNight.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString( Localization.StringKey.LocationEffect_AdvanceClock2), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks: Investigation 3 with Terror, then Investigation 6 with Lore. Success gives a
    /// spell and a GateOpens notification. Failure costs -1 SanityCurrent and adds Doom +1, the
    /// same pair StrangeReadings uses but listed in the opposite order.
    /// </summary>
    static void NativeWarning()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_NativeWarning_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_NativeWarning_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

        toAddLocationEvents = new List<GameNotification>();
        // Entry-timed effect holding a single SpellCurrent notification; its amount is written as
        // -999, the same amount StrangeReadings passes for ClueCurrent.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent, -999));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString( Localization.StringKey.LocationEffect_LoseAllSpellItems), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks: Investigation 1, then Investigation 2, then two Lore rolls, with no Peril or
    /// Terror requirement. Success gives a clue and a GateOpens notification. Failure costs -1
    /// SanityCurrent and -1 StaminaCurrent.
    /// </summary>
    static void TheRoadNotTaken()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheRoadNotTaken_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheRoadNotTaken_Flavor);
        toAddTrophy = 1;
        // Strict order is on, so the order of the toAddTasks.Add calls below is part of the
        // definition; moving a task block changes the location.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Two tasks: Peril with Lore, then a lone Lore roll that carries its own result. Failure is
    /// three notifications: -1 SanityCurrent and two separate -1 StaminaCurrent entries.
    /// </summary>
    static void TheStorm()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheStorm_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheStorm_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        // A task-level result attached to this Task only, kept apart from toAddFails, which
        // belongs to the location as a whole.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The Terror effect holds two notifications, StaminaCurrent -1 and Supply -1, matching the
        // combined text key below.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Supply, -1));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseSupply1LoseStamina1), toAddLocationEvents);
    }

    /// <summary>
    /// Four rewards, the most in this class alongside MurderInTheNight: a Monster, two unique items
    /// and an ElderSign. Failure is one StaminaCurrent of -1.
    /// </summary>
    static void ForceOfNature()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_ForceOfNature_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ForceOfNature_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        // A single StaminaCurrent result of -2 on this task, whereas TheHunterOfMen's fail list
        // expresses a two-point loss as two -1 entries.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        // Terror-timed effect built from a DiscardCommonOrDevoured notification with amount -1,
        // the common-item counterpart of the notification used by TheHunterOfMen.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardCommonOrDevoured, -1));

        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString( Localization.StringKey.LocationEffect_DiscardCommonOrDevoured), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks in strict order: Investigation 3 with a -2 StaminaCurrent result, then a task
    /// with no rolls, then two Peril rolls. Success gives a common item and a clue, and failure is
    /// two separate -1 StaminaCurrent entries.
    /// </summary>
    static void ThroughTheIce()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_ThroughTheIce_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ThroughTheIce_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // This task's roll list stays empty, and its MonsterStatus is Full instead of None, the
        // only such task in this class.
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Highest trophy value in this class, 4, and the only location here whose rewards are two
    /// ElderSign notifications.
    /// </summary>
    static void Trapped()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_Trapped_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_Trapped_Flavor);
        toAddTrophy = 4;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        // The Terror task has its own result of -2 SanityCurrent, in addition to the
        // location-level fails below.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));

        // Immediate timing with a DieGreen notification of -1; the effect text key names locking
        // the green die.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks: Investigation 3 with Lore, a lone Peril roll, and a lone Terror roll whose task
    /// result is -1 SanityCurrent. Success gives an ElderSign and a spell, and failure costs -1
    /// SanityCurrent and -1 StaminaCurrent.
    /// </summary>
    static void WhiteOut()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_WhiteOut_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_WhiteOut_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Three single-Peril tasks, each built with the longer Task constructor that also takes an
    /// image ID and a localized task flavor. It grants no rewards, and its fail list starts with
    /// AshlyDied followed by three -1 StaminaCurrent entries. Besides the Success-timed
    /// locationEffect, it appends an OnActive effect to additionalLocationEffects.
    /// </summary>
    static void Ithaqua_Battle1()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_IthaquaCave1_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_IthaquaCave1_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        // In this class, only the Ithaqua tasks supply a Task.ImageID and a per-task flavor
        // string.
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua1Task1, Localization.GetString(Localization.StringKey.Location_IthaquaCave1_Task1Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua1Task2, Localization.GetString(Localization.StringKey.Location_IthaquaCave1_Task2Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.ImageID.Ithaqua1Task3, Localization.GetString(Localization.StringKey.Location_IthaquaCave1_Task3Flavor), Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // The reward list is created but left empty. The campaign progress notification sits in
        // the Success effect below instead.
        toAddRewards = new List<GameNotification>();

        toAddFails = new List<GameNotification>();
        // AshlyDied uses the one-argument constructor with no amount and comes first in the fail
        // list.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.AshlyDied));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_Battle1Completed));

        // Success timing with string.Empty as its text, so this effect carries no localized
        // description.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, toAddLocationEvents);

        // A new list is assigned before the second effect, so the notification added next does not
        // land in the list already passed to the Success effect.
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Ithaqua_Battle1Started));

        // additionalLocationEffects is appended to here, not replaced, so it keeps any entries it
        // already held before this call.
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.OnActive, string.Empty, toAddLocationEvents));
    }
}
