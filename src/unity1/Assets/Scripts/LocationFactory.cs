/*
 * Registers the Cairo set of location configuration methods under their LocationID keys and
 * defines the first of those methods. AddCairoLocations only stores method references in the
 * static factoryDelegates mapping, and nothing in this file invokes them. Each configuration
 * method returns nothing. Instead it overwrites shared static pending fields: localized name and
 * flavor, trophy count, order and other-world flags, a task list built from roll requirements, and
 * reward and failure notification lists, with some methods also setting location events and a
 * location effect. Because these fields are shared, any consumer must read them after one
 * configuration method finishes and before the next one runs, since the next call overwrites them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LocationFactory
{
    /// <summary>
    /// The constructor does no work. All setup here is static, so creating an instance neither
    /// registers delegates nor fills the pending fields.
    /// </summary>
    public LocationFactory()
    {
        
    }

    // Places all initialization methods into the mapping.
    private static void AddCairoLocations()
    {
        // Each entry pairs a LocationID with a parameterless static method. The method group
        // becomes a delegate and is stored, not called. Adding a location therefore needs an
        // existing enum member, a configuration method, and one registration line like these that
        // ties the two together.
        factoryDelegates.Add(Location.LocationID.ABygoneEra, ABygoneEra);
        factoryDelegates.Add(Location.LocationID.AGuidingSpirit, AGuidingSpirit);
        factoryDelegates.Add(Location.LocationID.APrivateParty,APrivateParty);
        factoryDelegates.Add(Location.LocationID.DarkHeartOfCairo,DarkHeartOfCairo);
        factoryDelegates.Add(Location.LocationID.EventideSurveillance,EventideSurveillance);
        factoryDelegates.Add(Location.LocationID.FactsNotTruth,FactsNotTruth);
        factoryDelegates.Add(Location.LocationID.HunterOfTheSign,HunterOfTheSign);
        factoryDelegates.Add(Location.LocationID.ALostHistory,ALostHistory);
        factoryDelegates.Add(Location.LocationID.MasterOfAmulets,MasterOfAmulets);
        factoryDelegates.Add(Location.LocationID.MenderOfFlesh,MenderOfFlesh);
        factoryDelegates.Add(Location.LocationID.MosqueOfIbnTulun,MosqueOfIbnTulun);
        factoryDelegates.Add(Location.LocationID.NightJob,NightJob);
        factoryDelegates.Add(Location.LocationID.OutOfTheWay,OutOfTheWay);
        factoryDelegates.Add(Location.LocationID.ScourTheEarth,ScourTheEarth);
        factoryDelegates.Add(Location.LocationID.ScryeTheFuture,ScryeTheFuture);
        factoryDelegates.Add(Location.LocationID.ShadowsOutOfTime,ShadowsOutOfTime);
        factoryDelegates.Add(Location.LocationID.ImageOfNephrenKa,ImageOfNephrenKa);
        factoryDelegates.Add(Location.LocationID.StreetProphet,StreetProphet);
        factoryDelegates.Add(Location.LocationID.TomeOfAlhazred,TomeOfAlhazred);
        factoryDelegates.Add(Location.LocationID.TreasuresOfThePast,TreasuresOfThePast);
        factoryDelegates.Add(Location.LocationID.BeyondTheGrave, BeyondTheGrave);
        factoryDelegates.Add(Location.LocationID.CaveIn, CaveIn);
        factoryDelegates.Add(Location.LocationID.Chakota, Chakota);
        factoryDelegates.Add(Location.LocationID.BedouinSpirit, BedouinSpirit);
        factoryDelegates.Add(Location.LocationID.CityOfThePillars, CityOfThePillars);
        factoryDelegates.Add(Location.LocationID.CurseOfThePharaohs, CurseOfThePharaohs);
        factoryDelegates.Add(Location.LocationID.DesertCaravan, DesertCaravan);
        factoryDelegates.Add(Location.LocationID.DigSite, DigSite);
        factoryDelegates.Add(Location.LocationID.EvilAwakens, EvilAwakens);
        factoryDelegates.Add(Location.LocationID.HorrorsOfThePast, HorrorsOfThePast);
        factoryDelegates.Add(Location.LocationID.MetaphysicalForces, MetaphysicalForces);
        factoryDelegates.Add(Location.LocationID.SandStorm, SandStorm);
        factoryDelegates.Add(Location.LocationID.BurrowerBeneath, BurrowerBeneath);
        factoryDelegates.Add(Location.LocationID.SkinWeed, SkinWeed);
        factoryDelegates.Add(Location.LocationID.TheSpiritOfMania, TheSpiritOfMania);
        factoryDelegates.Add(Location.LocationID.WhispererInDarkness, WhispererInDarkness);
        factoryDelegates.Add(Location.LocationID.TheHieroglyphist, TheHieroglyphist);
        factoryDelegates.Add(Location.LocationID.ThePunishingSun, ThePunishingSun);
        factoryDelegates.Add(Location.LocationID.TheVoiceOfThoth, TheVoiceOfThoth);
        factoryDelegates.Add(Location.LocationID.WelcomeToEgypt, WelcomeToEgypt);
        factoryDelegates.Add(Location.LocationID.TheTatteredQueen, TheTatteredQueen);
        factoryDelegates.Add(Location.LocationID.BeyondTheDoorsOfSleep, BeyondTheDoorsOfSleep);
        factoryDelegates.Add(Location.LocationID.CylindersOfKadatheron, CylindersOfKadatheron);
        factoryDelegates.Add(Location.LocationID.WhereAreWe, WhereAreWe);
        factoryDelegates.Add(Location.LocationID.ForgottenOnes, ForgottenOnes);
        factoryDelegates.Add(Location.LocationID.BecomeDeath, BecomeDeath);
        factoryDelegates.Add(Location.LocationID.HistoricDiscovery, HistoricDiscovery);
        factoryDelegates.Add(Location.LocationID.KhopeshOfTheAbyss, KhopeshOfTheAbyss);
        factoryDelegates.Add(Location.LocationID.LivingMummy, LivingMummy);
        factoryDelegates.Add(Location.LocationID.ParableOfTheFacelessOne, ParableOfTheFacelessOne);
        factoryDelegates.Add(Location.LocationID.RottingAway, RottingAway);
        factoryDelegates.Add(Location.LocationID.ScreamingOfTheSpheres, ScreamingOfTheSpheres);
        factoryDelegates.Add(Location.LocationID.SerpentCrown, SerpentCrown);
        factoryDelegates.Add(Location.LocationID.ShadowsOfNephrenKa, ShadowsOfNephrenKa);
        factoryDelegates.Add(Location.LocationID.SpeakerForTheDarkPharaoh, SpeakerForTheDarkPharaoh);
        // The key is spelled TempleOfTheNeprehnKa while the method is TempleOfNephrenKa. Lookup
        // depends only on this pairing, so the two names do not have to match.
        factoryDelegates.Add(Location.LocationID.TempleOfTheNeprehnKa, TempleOfNephrenKa);
        factoryDelegates.Add(Location.LocationID.ThroneOfThePharaoh, ThroneOfThePharaoh);
        factoryDelegates.Add(Location.LocationID.ThroughTheGates, ThroughTheGates);
        factoryDelegates.Add(Location.LocationID.UndergroundRiver, UndergroundRiver);
        factoryDelegates.Add(Location.LocationID.HoldThemOff, HoldThemOff);
        factoryDelegates.Add(Location.LocationID.CharnelVaults, CharnelVaults);
        factoryDelegates.Add(Location.LocationID.HallOfTheGods, HallOfTheGods);
        factoryDelegates.Add(Location.LocationID.TheDarkPharaohBoss, TheDarkPharaohBoss);
        factoryDelegates.Add(Location.LocationID.GodOfTheBloodyTongue, GodOfTheBloodyTongue);
        factoryDelegates.Add(Location.LocationID.DwellerInDarkness, DwellerInDarkness);
        factoryDelegates.Add(Location.LocationID.TheCrawlingChaos, TheCrawlingChaos);
        // The TheBlackDemon key is served by the HaunterOfTheDark method, so changes to that
        // location's setup belong in HaunterOfTheDark.
        factoryDelegates.Add(Location.LocationID.TheBlackDemon, HaunterOfTheDark);
    }

    #region Location configuration methods

    // All methods defining the pending values of a location.
    private static void ABygoneEra()
    {
        // Name and flavor are fetched from Localization each time this method runs, not when it is
        // registered.
        toAddName = Localization.GetString(Localization.StringKey.Location_ABygoneEra_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ABygoneEra_Flavor);
        // Trophy values in this file run from 1 (DarkHeartOfCairo, MasterOfAmulets,
        // MosqueOfIbnTulun) to 4 (APrivateParty). This location uses 2.
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        // A fresh task list is allocated on every call, so tasks left in the field by a previously
        // configured location are not carried into this one.
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        // Listing Terror twice puts two separate RollRequirement entries in Task 1, not one entry
        // with a count.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll = new List<RollRequirement>();
        // Investigation requirements take a second integer argument. In this file, Terror, Lore
        // and Peril are always built without one. The only Investigation built without one is
        // NightJob's third task.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        // The reward list is rebuilt per call. Each GameNotification is one entry, and some types,
        // such as Ally here, carry an integer argument.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 5));
        // Two StaminaCurrent entries with -1 are kept as two separate notifications rather than
        // merged into one.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // The event list is still empty when it is handed to the effect. The effect uses GainAlly
        // timing and this location's own SpecialEffect text key.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly,
            Localization.GetString(Localization.StringKey.Location_ABygoneEra_SpecialEffect), toAddLocationEvents);
    }

    /// <summary>
    /// Same shape as ABygoneEra: two tasks, one Ally reward and a GainAlly effect with an empty
    /// event list, differing only in requirement types, values and notifications.
    /// </summary>
    private static void AGuidingSpirit()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_AGuidingSpirit_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_AGuidingSpirit_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        // Task 1 needs two Lore requirements. Task 2 needs a single Investigation requirement with
        // argument 3.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // The reward is an Ally notification with argument 2.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 2));
        toAddFails = new List<GameNotification>();
        // Failure costs one SanityCurrent notification with -1, rather than the stamina losses
        // used by ABygoneEra.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly,
            Localization.GetString(Localization.StringKey.Location_AGuidingSpirit_SpecialEffect), toAddLocationEvents);
    }

    /// <summary>
    /// Two tasks of one requirement each. Success yields two clue notifications, and failure pairs
    /// a stamina loss with a Monster notification.
    /// </summary>
    private static void APrivateParty()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_APrivateParty_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_APrivateParty_Flavor);
        // A trophy of 4 is the highest value set in this file.
        toAddTrophy = 4;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        // Task 1 is a lone Investigation with argument 5. Task 2 is a lone Lore.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // ClueCurrent is listed twice, giving two separate reward entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The Monster notification is built without an integer argument, unlike the StaminaCurrent
        // entry before it.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents = new List<GameNotification>();
    }

    /// <summary>
    /// Both tasks begin with a Peril requirement, followed by Investigation 2 in Task 1 and Lore in
    /// Task 2.
    /// </summary>
    private static void DarkHeartOfCairo()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_DarkHeartOfCairo_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_DarkHeartOfCairo_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // Success yields two UniqueItemCurrent notifications.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddFails = new List<GameNotification>();
        // Failure is a single StaminaCurrent -1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// The only location in this file whose effect is timed AtMidnight and carries notifications in
    /// its event list.
    /// </summary>
    private static void EventideSurveillance()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_EventideSurveillance_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_EventideSurveillance_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        // Task 1 pairs Investigation 3 with Peril. Task 2 repeats Investigation 3 on its own.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // Success gives one CommonItemCurrent.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        // Failure is a Doom notification with no integer argument.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddLocationEvents = new List<GameNotification>();
        // Events are added before the list is passed to LocationEffect. Both SanityAll and
        // StaminaAll carry -1, which lines up with the Lose1SanityAnd1Stamina text key used below.
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityAll, -1));
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));
        // The text key is a generic LocationEffect key, not a key named after this location like
        // the SpecialEffect keys used by the GainAlly effects.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight,
            Localization.GetString(Localization.StringKey.LocationEffect_Lose1SanityAnd1Stamina), toAddLocationEvents);
    }

    /// <summary>
    /// Task 1 needs Investigation 6 plus Peril, and Task 2 needs Investigation 3. The only failure
    /// outcome is a Monster notification.
    /// </summary>
    private static void FactsNotTruth()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_FactsNotTruth_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_FactsNotTruth_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // The reward is an Ally notification with argument 6, the largest Ally argument in this
        // file.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 6));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents = new List<GameNotification>();
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly,
            Localization.GetString(Localization.StringKey.Location_FactsNotTruth_SpecialEffect), toAddLocationEvents);
    }

    /// <summary>
    /// Both tasks open with Peril. Task 1 needs two Peril requirements, and Task 2 needs Peril plus
    /// Investigation 2.
    /// </summary>
    private static void HunterOfTheSign()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_HunterOfTheSign_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_HunterOfTheSign_Flavor);
        toAddTrophy = 2;
        // HunterOfTheSign and NightJob are the only locations in this file that set
        // toAddStrictOrder to true.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // The reward is an Ally notification with argument 3. The effect below is GainAlly with
        // this location's own text.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 3));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // Failure pairs a stamina loss with a Monster notification, as in APrivateParty.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        toAddLocationEvents = new List<GameNotification>();
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly,
            Localization.GetString(Localization.StringKey.Location_HunterOfTheSign_SpecialEffect), toAddLocationEvents);
    }

    /// <summary>
    /// Task 1 holds three requirements (two Lore and Investigation 2), the most in any single task
    /// in this file. Task 2 is a lone Lore.
    /// </summary>
    private static void ALostHistory()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_ALostHistory_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_ALostHistory_Flavor);
        toAddTrophy = 3;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        // GateOpens appears among the rewards only here, after two ClueCurrent entries.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
        toAddFails = new List<GameNotification>();
        // Failure is a single SanityCurrent -1.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Three tasks, each with a different MonsterStatus: None, then Partial, then Full.
    /// </summary>
    private static void MasterOfAmulets()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_MasterOfAmulets_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_MasterOfAmulets_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        // Task 2 is built through local aliases and the three-argument Task constructor. This
        // attaches its own outcome list, making it the only task in this file with one. Its status
        // is Partial, its requirement is Peril, and its outcome is SanityCurrent -1.
        List<Task> toAdd = toAddTasks; Task.MonsterStatus status = Task.MonsterStatus.Partial; List<RollRequirement> rolls = toAddTaskRoll; List<GameNotification> outcome = new List<GameNotification>();
        outcome.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
                // toAdd refers to the same list object as toAddTasks, so this call appends Task 2
                // to the location's task list.
                toAdd.Add(new Task(status, rolls, outcome));
        // - Task 3 - //
        toAddTaskRoll.Clear();
        // Task 3 has status Full and holds no roll requirements at the moment it is constructed.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        // Rewards combine one common item and one spell.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        // Failure costs both sanity and stamina, one notification each.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Two tasks: Lore plus Investigation 3, then a lone Terror. Success yields an Ally
    /// notification with argument 1, and the location carries a GainAlly effect.
    /// </summary>
    private static void MenderOfFlesh()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_MenderOfFlesh_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_MenderOfFlesh_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        // Terror appears alone in Task 2.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // An Ally argument of 1 is the smallest Ally argument in this file.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Ally, 1));
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddLocationEvents = new List<GameNotification>();
        // As in the other GainAlly locations, the event list passed here is empty.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.GainAlly,
            Localization.GetString(Localization.StringKey.Location_MenderOfFlesh_SpecialEffect), toAddLocationEvents);
    }

    /// <summary>
    /// Three tasks: two single Lore requirements, then Investigation 5.
    /// </summary>
    private static void MosqueOfIbnTulun()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_MosqueOfIbnTulun_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_MosqueOfIbnTulun_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 3 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        toAddRewards = new List<GameNotification>();
        // Success yields a spell and two common items, three reward entries in all.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddFails = new List<GameNotification>();
        // Failure is a Doom notification, as in EventideSurveillance.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
    }

    /// <summary>
    /// Three tasks that must respect the strict order flag: Peril, then two Peril, then an
    /// Investigation.
    /// </summary>
    private static void NightJob()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_NightJob_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_NightJob_Flavor);
        toAddTrophy = 2;
        // This is the second of the two locations here with toAddStrictOrder true.
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        toAddTasks = new List<Task>();
        // - Task 1 - //
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 2 - //
        toAddTaskRoll.Clear();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));
        // - Task 3 - //
        toAddTaskRoll.Clear();
        // This Investigation requirement is the only one in this file built without an integer
        // argument.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll));

        // Four reward entries, two unique and two common items, the most of any location here.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        // Three failure entries, two stamina losses and one sanity loss, the most of any location
        // in this file.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    #endregion // Location configuration methods
}
