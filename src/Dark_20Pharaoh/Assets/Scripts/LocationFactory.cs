/*
 * Builds the Location objects for one group of cards by staging each card's data in shared static
 * fields and then handing those fields to the Location constructor. Each private builder method
 * sets a name and flavor text, a trophy value, the strict-order and other-world flags, the task
 * list, and the reward and fail notifications. Some builders also set a main location effect or
 * append extra effects. Create finds the builder for an ID in factoryDelegates, calls
 * ResetInitializationVariables, runs the builder, and at once reads every staged field into a new
 * Location. Because all builders share the same static fields, two Create calls must not overlap.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LocationFactory
{
    /// <summary>
    /// Stages a card with three tasks, all marked MonsterStatus.Full and not in strict order. The
    /// first task needs Investigation 2 plus Peril, the second Peril, and the third Terror. Success
    /// gives two CommonItemCurrent notifications. Failure costs 2 sanity and 2 stamina, each point
    /// as its own -1 notification, so a handler applies four single-point losses. The main effect
    /// has Immediate timing and carries one DieRed -1 notification under the LockRed text.
    /// </summary>
    private static void HoldThemOff()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HoldThemOff_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HoldThemOff_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        // One list instance holds the dice for every task here. It is cleared and refilled before
        // each following Task is built, so each task's requirements are exactly what was added
        // since the last Clear.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        // Clearing first keeps the Investigation and Peril entries of the first task out of the
        // second task's requirement list.
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // The event list is built first and passed in, so the effect owns a list that holds just
        // the one red-die notification.
        toAddLocationEvents = new List<GameNotification>{new GameNotification(GameNotification.GameNotificationType.DieRed, -1)};
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddLocationEvents);
    }

    /// <summary>
    /// Stages a card whose tasks are flagged for strict order, unlike HoldThemOff. It runs a Terror
    /// task with no monster, then Investigation 3 plus Peril with no monster, then Investigation 2
    /// marked Full. Success gives one ElderSign and failure loses an ally. No main location effect
    /// is set, so the Location gets whatever value locationEffect holds after the reset in Create.
    /// </summary>
    private static void CharnelVaults()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_CharnelVaults_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_CharnelVaults_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        // The same list is reused for all three tasks and is cleared between them, as in the other
        // builders.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Ally_Lost));
    }

    /// <summary>
    /// Stages a trophy-3 card with two tasks, each built with the three-argument Task constructor.
    /// The third argument is a list of one sanity -1 and one stamina -1 notification tied to that
    /// task alone, apart from the card-wide fails. Success pays four notifications: an ElderSign, a
    /// unique item and two spells. Failure adds one Doom. No main effect is assigned here.
    /// </summary>
    private static void HallOfTheGods()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HallOfTheGods_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HallOfTheGods_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation,2));
        // Each task gets its own new notification list, so the two tasks never share the same
        // penalty list.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>{
            new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1),
            new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1)}
            ));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>{
            new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1),
            new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1)}
            ));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
    }

    /// <summary>
    /// Stages the first finale fight. It has three tasks, each with an explicit ImageID and
    /// localized text, needing two Terror, two Lore and two Peril in turn, all with no monster. No
    /// toAddRewards is assigned, so rewards keep the value left by the reset. Failure costs 2
    /// stamina and 2 sanity. The main effect has Terror timing and adds one Doom. An extra
    /// Success-timed effect with empty text sends
    /// ProgressCampaign_DarkPharaoh_Finale1BattleComplete. Create later attaches it through
    /// LocationEffectAdd.
    /// </summary>
    private static void TheDarkPharaohBoss()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheDarkPharaohBoss_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheDarkPharaohBoss_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // This Task overload takes an image ID and localized text ahead of the monster status and
        // dice. The other builders' shorter calls pass neither.
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDarkPharaoh1, Localization.GetString(Localization.StringKey.Task_DP_FinaleDarkPharaoh1), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDarkPharaoh2, Localization.GetString(Localization.StringKey.Task_DP_FinaleDarkPharaoh2), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDarkPharaoh3, Localization.GetString(Localization.StringKey.Task_DP_FinaleDarkPharaoh3), Task.MonsterStatus.None, toAddTaskRoll));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        // The Doom notification has no amount argument, unlike the -1 stat losses, so the amount
        // used is the constructor's default.
        toAddLocationEvents = new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.Doom) };
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);

        // Campaign 
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete) }));
    }

    /// <summary>
    /// Stages a trophy-0 finale card with two tasks: three Terror dice, then three Peril dice.
    /// Success gives an ElderSign. Failure costs 2 stamina and adds a Doom. The main effect has
    /// Terror timing and loses an ally. Its extra Success-timed effect sends the Finale2 campaign
    /// progress notification, not Finale1 as the Dark Pharaoh card does.
    /// </summary>
    private static void GodOfTheBloodyTongue()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_GodOfTheBloodyTongue_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_GodOfTheBloodyTongue_Flavor);
        toAddTrophy = 0;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // Three separate Terror entries mean all three Terror results are required, not a single
        // one.
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleBloodyTongue1, Localization.GetString(Localization.StringKey.Task_DP_FinaleBloodyTongue1), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleBloodyTongue2, Localization.GetString(Localization.StringKey.Task_DP_FinaleBloodyTongue2), Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

        // toAddLocationEvents is replaced, not added to, so this effect holds only the ally loss
        // and none of the earlier events.
        toAddLocationEvents = new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.Ally_Lost) };
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseAlly), toAddLocationEvents);
        // Campaign 
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete) }));
    }

    /// <summary>
    /// Stages a strict-order finale card with three tasks: two Terror, then two Lore, then
    /// Investigation 3 plus Peril. Success gives an ElderSign and failure costs 4 sanity as four -1
    /// notifications. No main effect is set, so only the Finale2 Success effect appended below adds
    /// behavior beyond tasks, rewards and fails.
    /// </summary>
    private static void DwellerInDarkness()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_DwellerInDarkness_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DwellerInDarkness_Flavor);
        toAddTrophy = 0;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDwellerInDarkness1, Localization.GetString(Localization.StringKey.Task_DP_FinaleDwellerInDarkness1), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDwellerInDarkness2, Localization.GetString(Localization.StringKey.Task_DP_FinaleDwellerInDarkness2), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        // The second argument raises the Investigation requirement to 3. Entries built without it
        // use the default from the RollRequirement constructor.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation,3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleDwellerInDarkness3, Localization.GetString(Localization.StringKey.Task_DP_FinaleDwellerInDarkness3), Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

        // Campaign 
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete) }));
    }

    /// <summary>
    /// Stages a trophy-0 finale card with two three-die tasks: Peril, Peril and Terror, then
    /// Investigation 3, Lore and Terror. Success gives an ElderSign and failure costs 4 stamina. No
    /// main effect is set. The appended Success effect sends the same Finale2 progress notification
    /// as the other Finale2 cards.
    /// </summary>
    private static void TheCrawlingChaos()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheCrawlingChaos_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheCrawlingChaos_Flavor);
        toAddTrophy = 0;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        // Both tasks contain a Terror die, so each task mixes its main dice with a Terror result.
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleCrawlingChaos1, Localization.GetString(Localization.StringKey.Task_DP_FinaleCrawlingChaos1), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation,3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleCrawlingChaos2, Localization.GetString(Localization.StringKey.Task_DP_FinaleCrawlingChaos2), Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

        // Campaign 
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete) }));
    }

    /// <summary>
    /// Stages a trophy-0 finale card whose name and flavor come from the TheBlackDemon keys, while
    /// its task texts use the HaunterOfTheDark keys. Task one needs two Lore and Investigation 2,
    /// and task two needs Peril and two Terror. Success gives an ElderSign. Failure costs 2 sanity
    /// and adds a Doom. Two extra effects are appended: the Finale2 Success progress, then a
    /// Terror-timed effect that fails the location.
    /// </summary>
    private static void HaunterOfTheDark()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_TheBlackDemon_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheBlackDemon_Flavor);
        toAddTrophy = 0;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;

        toAddTasks = new List<Task>();

        // The image IDs below use the TheBlackDemon names, and the text keys use the
        // HaunterOfTheDark names.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation,2));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleTheBlackDemon1, Localization.GetString(Localization.StringKey.Task_DP_FinaleHaunterOfTheDark1), Task.MonsterStatus.None, toAddTaskRoll));

        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.ImageID.DPFinaleTheBlackDemon2, Localization.GetString(Localization.StringKey.Task_DP_FinaleHaunterOfTheDark2), Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

        // Campaign 
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Success, string.Empty, new List<GameNotification> { new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale2BattleComplete) }));
        // Appended after the Success effect, so Create attaches the two effects in that order. It
        // sends TerrorLocationFail with value 1 under the FailLocation text.
        additionalLocationEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_FailLocation),
            new List<GameNotification> {
            new GameNotification(GameNotification.GameNotificationType.TerrorLocationFail, 1)
            }));
    }

    // run through the functions and create all of the setup dictionaries
    public static Location Create(Location.LocationID toCreateID)
    {
        // Rebuilds the delegate table when it has never been built or lacks the ID. For example,
        // on the first call the table is null, so CreateFactoryDictionary runs before the lookup.
        // An ID that is already present skips the rebuild.
        if(factoryDelegates == null || !factoryDelegates.ContainsKey(toCreateID))
        {
            CreateFactoryDictionary();
        }

        // Checked again after the rebuild because the ID may still have no builder. In that case
        // the call logs and returns null, so callers must handle a null Location.
        if(!factoryDelegates.ContainsKey(toCreateID))
        {
            Debug.Log("LocationFactory.Create - Unable to find factory delegate for ID:" + toCreateID);
            return null;
        }

        // Must run before the builder so fields a builder leaves unset, such as
        // toAddAcceptsMonsters here or toAddRewards in TheDarkPharaohBoss, hold reset values
        // rather than the previous card's data.
        ResetInitializationVariables();
        // The builder returns nothing. Its only output is the static fields, which the next line
        // reads.
        factoryDelegates[toCreateID]();
        // Reads the staged fields in constructor order. toAddAcceptsMonsters is passed along even
        // though none of the builders above assign it.
        Location toReturn = new Location(toCreateID, toAddName, toAddFlavor, toAddTrophy, toAddStrictOrder, toAddIsOtherWorld, toAddAcceptsMonsters, toAddTasks, toAddRewards, toAddFails, locationEffect);
        // If there are any additional location effects, add them to the Location
        for (int i = 0; i < additionalLocationEffects.Count; i++)
        {
            // Builders append to additionalLocationEffects rather than assigning it, and every
            // entry in the list is attached here. For example, HaunterOfTheDark leaves two
            // entries, so the loop runs for i = 0 and 1, adding the Success effect and then the
            // Terror effect.
            toReturn.LocationEffectAdd(additionalLocationEffects[i]);
        }
        return toReturn;
    }
}
