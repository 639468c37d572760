/*
 * Builds the basic locations, which are never other-world locations. Each private static method
 * overwrites the same set of static toAdd fields with one location's name, flavor text, trophy
 * value, tasks, rewards, failure penalties and, for some, a location effect. No method returns
 * anything: its result is whatever those shared fields hold when it finishes. A caller must
 * therefore read the fields after one builder runs and before calling the next, because the next
 * builder replaces them. Inside a method the order is fixed: a task's roll list and result list
 * are filled before a new Task is built from them, and the event list is filled before a
 * LocationEffect is built from it.
 */
using System.Collections.Generic;

public partial class LocationFactory
{
    #region Basic
    /// <summary>
    /// Basic Investigation Location. No Monster. 2 tasks
    /// </summary>
    private static void TheBoilerRoom()
    {
        // toAddName and toAddFlavor get the value Localization.GetString returns when this builder
        // runs, not the key.
        toAddName = Localization.GetString(Localization.StringKey.Location_BoilerRoom_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BoilerRoom_Flavor);
        // toAddTrophy is a plain integer. Across the builders in this region it takes only the
        // values 1, 2 or 4.
        toAddTrophy = 2;
        // Only WalkingTheLedge, RepugnantTome and RiteOfPassage set toAddStrictOrder to true in
        // this region. Every other builder here sets it to false, as this one does.
        toAddStrictOrder = false;
        // Every builder in this region sets toAddIsOtherWorld to false.
        toAddIsOtherWorld = false;
        // A new task list is assigned instead of clearing the old one, so the list left by the
        // previous builder is not changed by the Add calls below.
        toAddTasks = new List<Task>();

        // This task needs an Investigation requirement with the number 4 and a Terror requirement
        // built without a number. In this region, Investigation is always built with the
        // two-argument constructor.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // An empty result list is still created and passed in, so a task with no extra result gets
        // an empty list, not null.
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // A new roll list is created before the second task. The Add calls below therefore never
        // touch the list already passed to the first Task.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        // Each reward is its own GameNotification. Two elder signs appear as two separate entries,
        // not as one entry with a count of 2.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        // Penalties carry a signed amount: one StaminaCurrent entry of -1 and one SanityCurrent
        // entry of -1, giving two fail entries.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // The event list stays empty and this builder does not assign locationEffect. Only the
        // builders that pair events with a LocationEffect assign that field.
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Three tasks, each made only of Peril requirements; the last task lists Peril twice. This
    /// builder also sets strict order and has no location effect.
    /// </summary>
    private static void WalkingTheLedge()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_WalkingTheLedge_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_WalkingTheLedge_Flavor);
        toAddTrophy = 2;
        // Strict order is true here. The tasks are added to toAddTasks in the order written, so
        // the first Peril task is at index 0.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // The same RollType is added twice. This gives one task a list of two Peril requirements,
        // not two tasks of one requirement each.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        // The two CommonItemCurrent rewards are two list entries, so this reward list has four
        // entries in all.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        // Stamina is reduced by two separate -1 entries, not by one -2 entry. With the
        // SanityCurrent -1 below, the fail list has three entries.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// A single task with one Lore requirement. A Monster appears in both the reward list and the
    /// event list of the Entry-timed effect.
    /// </summary>
    private static void MysteriousPuzzleBox()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_MysteriousPuzzleBox_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_MysteriousPuzzleBox_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        // A Monster notification sits in the reward list itself, next to the elder sign, so this
        // reward list has two entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // Two StaminaCurrent -1 entries, so this fail list holds two entries of the same type.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The event list is filled before the LocationEffect constructor below receives it.
        // toAddLocationEvents still refers to that same list object afterwards.
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        // The effect uses EffectTiming.Entry with the LocationEffect_MonsterAppear2 text and two
        // Monster events. TheDoorIsAjar builds exactly the same effect.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear2), toAddLocationEvents);        
    }

    /// <summary>
    /// Three single-requirement tasks: one Peril, then Investigation 2, then Investigation 7. Each
    /// task gets an empty result list of its own.
    /// </summary>
    private static void TheDoorIsAjar()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheDoorIsAjar_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheDoorIsAjar_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // Investigation numbers in this region range from 2 here up to 7 in the next task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // GateOpens and Monster sit in the reward list next to ElderSign, so this reward list has
        // three entries of three different types.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddFails = new List<GameNotification>();
        // The only failure penalty here is one SanityCurrent entry of -1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // Same two Monster events and Entry timing as MysteriousPuzzleBox. This list is still a
        // new object, not shared with that builder.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear2), toAddLocationEvents);
    }

    /// <summary>
    /// One task with three requirements and one result. A Terror-timed effect takes 3 from random
    /// stamina.
    /// </summary>
    private static void ItsGotMe()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_ItsGotMe_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ItsGotMe_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        // Peril and Terror get an explicit 1 here. Elsewhere in this region these two types use
        // the one-argument constructor.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        toAddTaskResults = new List<GameNotification>();
        // This StaminaCurrent -1 goes into the task's own result list. It is separate from the
        // location-wide fail list below, which holds another StaminaCurrent -1.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
        
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // RandomStaminaCurrent carries -3. Every other event amount in this region is -1 or
        // omitted.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomStaminaCurrent, -3));
        // The effect is timed on Terror, while the monster effects above use Entry. The event list
        // was filled before this call.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseRandomStamina3), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks, each with its own SanityCurrent -1 result. The failure penalty is a single Doom
    /// entry, and there is no location effect.
    /// </summary>
    private static void TheTrueHistory()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheTrueHistory_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheTrueHistory_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        // Investigation 3 and a Lore requirement without a number are in the same task, so both
        // belong to one requirement list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        // A new result list is made for the second task even though it holds the same
        // SanityCurrent -1 entry. The two tasks therefore never share one list object.
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Four rewards: one elder sign, two ClueCurrent entries and one SpellCurrent.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddFails = new List<GameNotification>();
        // Doom is added here without an amount. RiteOfPassage, UnderConstruction and TooQuiet pass
        // an explicit 1 for Doom in their fail lists.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Three tasks: one with two Peril requirements, one with two Lore requirements and one with a
    /// single Terror requirement. The reward list ends with a Monster entry.
    /// </summary>
    private static void BloodyFootprints()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_BloodyFootprints_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_BloodyFootprints_Flavor);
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
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        // The Monster entry is part of the rewards, after the elder sign and the two clues, giving
        // four reward entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddFails = new List<GameNotification>();
        // Two separate SanityCurrent -1 entries make up the whole fail list.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Two Lore-only tasks in strict order: the first needs Lore twice, the second once. A
    /// Terror-timed effect gives a DiscardSpellOrDevoured event.
    /// </summary>
    private static void RepugnantTome()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_RepugnantTome_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_RepugnantTome_Flavor);
        toAddTrophy = 2;
        // Strict order is true, so the two-Lore task added first stays at index 0, ahead of the
        // single-Lore task.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        // GateOpens and Monster follow ElderSign in the rewards, as in TheDoorIsAjar but in a
        // different order.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // DiscardSpellOrDevoured is built with -1. It is the only event in this list and is passed
        // to the Terror-timed effect below.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardSpellOrDevoured, -1));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_DiscardSpellOrDevoured), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks in strict order. The first two each carry one result (SanityCurrent -1, then
    /// StaminaCurrent -1); the third has an empty result list.
    /// </summary>
    private static void RiteOfPassage()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_RiteOfPassage_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_RiteOfPassage_Flavor);
        toAddTrophy = 2;
        // Strict order is true here, like WalkingTheLedge and RepugnantTome.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // The third task combines Investigation 3 with an unnumbered Terror requirement in one
        // list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Four rewards of four different types: a common item, a spell, a clue and an elder sign.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddFails = new List<GameNotification>();
        // Doom carries an explicit 1 here and is followed by two StaminaCurrent -1 entries, giving
        // three fail entries.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Trophy value 1 and three tasks. A Monster-status task comes first, and an Immediate effect
    /// has a DieGreen -1 event.
    /// </summary>
    private static void VitalInformation()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_VitalInformation_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_VitalInformation_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        // MonsterStatus.Full is used here. Every other task in this region is built with
        // MonsterStatus.None.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        // The Lore and Investigation tasks that follow each get their own SanityCurrent -1 result
        // list.
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // The reward list is three ClueCurrent entries and nothing else.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // DieGreen carries -1 and goes with the LockGreen text under Immediate timing. It is the
        // only Immediate effect in this region.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
    }

    /// <summary>
    /// Trophy value 4, the highest in this region. Two tasks, four rewards and a Terror-timed
    /// effect.
    /// </summary>
    private static void LingeringCurse()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_LingeringCurse_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_LingeringCurse_Flavor);
        toAddTrophy = 4;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // One task holds two Lore requirements and one Peril requirement, three entries in one
        // list.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        // Two UniqueItemCurrent rewards are two separate entries, followed by a spell and an elder
        // sign.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // SanityStaminaTo1 is built without an amount, unlike the signed -1 and -3 events in other
        // builders.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityStaminaTo1));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_ReduceStaminaSanityTo1), toAddLocationEvents);
    }

    /// <summary>
    /// Trophy value 1. One Peril task and one double-Lore task, and a Terror-timed StaminaCurrent
    /// -1 event.
    /// </summary>
    private static void UnderConstruction()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_UnderConstruction_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_UnderConstruction_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        // Doom 1 and SanityCurrent -1 form the two fail entries.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // The event is a plain StaminaCurrent -1, the same kind used in fail lists. Here it is
        // delivered through the Terror-timed effect instead.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1), toAddLocationEvents);

    }

    /// <summary>
    /// Two tasks built from Lore and Terror requirements. An AtMidnight effect adds Doom and a
    /// Monster.
    /// </summary>
    private static void TooQuiet()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TooQuiet_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TooQuiet_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddTaskRoll = new List<RollRequirement>();
        // This task lists Terror twice, so its requirement list has two Terror entries.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddFails = new List<GameNotification>();
        // The fail list uses Doom with an explicit 1, while the event list below adds Doom without
        // an amount.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // The Doom event here has no amount and is followed by a Monster event. Both are passed to
        // the effect below.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        // AtMidnight timing appears only in this builder within the region, with the
        // AddDoom1Monster1 text.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1Monster1), toAddLocationEvents);
    }
    #endregion
}
