/*
 * Builds location definitions for the game by name. A dictionary maps each Location.LocationID to
 * a no-argument static method. When one of those methods is invoked, it writes a location's name,
 * flavor text, trophy value, flags, tasks, rewards, failure penalties and optional effect into
 * shared static staging fields (the toAdd... fields and locationEffect).
 * ResetInitializationVariables must run before each location method, because several methods
 * append to the staging lists instead of replacing them. CreateFactoryDictionary can run more than
 * once, since it empties the dictionary before filling it again.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Static Factory class for creating objects of Location.
/// </summary>
public partial class LocationFactory
{
    /// <summary>
    /// Creates a dictionary of delegates that correspond to each individual location creation delegate,
    /// then binds the dictionary to the factory delegate.
    /// </summary>
    static void CreateFactoryDictionary()
    {
        // The dictionary is created lazily on the first call; later calls reuse the same instance.
        if (factoryDelegates == null)
        {
            // Keyed by location ID so that a location's builder method can be looked up directly
            // from its enum value.
            factoryDelegates = new Dictionary<Location.LocationID, LocationFactoryHelperDelegate>();
        }
        // Dictionary.Add throws ArgumentException on a duplicate key, so without this Clear a
        // second call would fail on the first ID already present. The same rule holds across this
        // whole method: each ID, including any added later by AddCairoLocations, may be registered
        // only once.
        factoryDelegates.Clear();   // In case we're recreating the factory.
        #region AddLocationsToDictionary
        // Base Game
        factoryDelegates.Add(Location.LocationID.Empty, EmptyLocation);
        // Each entry passes a method group that is converted to LocationFactoryHelperDelegate, so
        // every registered method must be static, take no parameters and return void, like those
        // below. The order of the Add calls has no effect on looking up an entry by ID.
        factoryDelegates.Add(Location.LocationID.Archives, Archives);
        factoryDelegates.Add(Location.LocationID.AncientRelics, AncientRelics);
        factoryDelegates.Add(Location.LocationID.APeculiarSpecimen, APeculiarSpecimen);
        factoryDelegates.Add(Location.LocationID.ASecretGathering, ASecretGathering);
        factoryDelegates.Add(Location.LocationID.ATerribleDiscovery, ATerribleDiscovery);
        factoryDelegates.Add(Location.LocationID.AdministrationOffice, AdministrationOffice);
        factoryDelegates.Add(Location.LocationID.BloodOnTheFloor, BloodOnTheFloor);
        factoryDelegates.Add(Location.LocationID.Curator, Curator);
        factoryDelegates.Add(Location.LocationID.DidYouHearThat, DidYouHearThat);
        factoryDelegates.Add(Location.LocationID.DontFallAsleep, DontFallAsleep);
        factoryDelegates.Add(Location.LocationID.ForgottenKnowledge, ForgottenKnowledge);
        factoryDelegates.Add(Location.LocationID.GalaInTheGreatHall, GalaInTheGreatHall);
        factoryDelegates.Add(Location.LocationID.GateToElsewhere, GateToElsewhere);
        factoryDelegates.Add(Location.LocationID.HallwayOnFire, HallwayOnFire);
        factoryDelegates.Add(Location.LocationID.HauntedByAShadowyFigure, HauntedByAShadowyFigure);
        factoryDelegates.Add(Location.LocationID.HiddenPassage, HiddenPassage);
        factoryDelegates.Add(Location.LocationID.HorribleVisions, HorribleVisions);
        factoryDelegates.Add(Location.LocationID.KoiPond, KoiPond);
        factoryDelegates.Add(Location.LocationID.LateNightBreakIn, LateNightBreakIn);
        factoryDelegates.Add(Location.LocationID.LightsOut, LightsOut);
        factoryDelegates.Add(Location.LocationID.MedusaExhibit, MedusaExhibit);
        factoryDelegates.Add(Location.LocationID.MysteriousTome, MysteriousTome);
        factoryDelegates.Add(Location.LocationID.PleaseDoNotTouchTheExhibits, PleaseDoNotTouchTheExhibits);
        factoryDelegates.Add(Location.LocationID.PublicLavatory, PublicLavatory);
        factoryDelegates.Add(Location.LocationID.RemainsOfTheHighPriest, RemainsOfTheHighPriest);
        factoryDelegates.Add(Location.LocationID.RiotInTheStreets, RiotInTheStreets);
        factoryDelegates.Add(Location.LocationID.SecurityOffice, SecurityOffice);
        factoryDelegates.Add(Location.LocationID.SomethingHasBrokenFree, SomethingHasBrokenFree);
        factoryDelegates.Add(Location.LocationID.StayAwayFromTheWindows, StayAwayFromTheWindows);
        factoryDelegates.Add(Location.LocationID.StorageCloset, StorageCloset);
        factoryDelegates.Add(Location.LocationID.TempestInATeapot, TempestInATeapot);
        factoryDelegates.Add(Location.LocationID.TheElderSign, TheElderSign);
        factoryDelegates.Add(Location.LocationID.TheGiftShop, TheGiftShop);
        factoryDelegates.Add(Location.LocationID.TheGuidedTour, TheGuidedTour);
        factoryDelegates.Add(Location.LocationID.TheGraveyard, TheGraveyard);
        factoryDelegates.Add(Location.LocationID.TheHallOfTheDead, TheHallOfTheDead);
        factoryDelegates.Add(Location.LocationID.TheHedgeMaze, TheHedgeMaze);
        factoryDelegates.Add(Location.LocationID.TheKeyToBeyond, TheKeyToBeyond);
        factoryDelegates.Add(Location.LocationID.TheLoadingDock, TheLoadingDock);
        factoryDelegates.Add(Location.LocationID.TheMissingRecords, TheMissingRecords);
        factoryDelegates.Add(Location.LocationID.TheWritingOnTheWall, TheWritingOnTheWall);
        factoryDelegates.Add(Location.LocationID.TheresSomethingInTheBasement, TheresSomethingInTheBasement);
        factoryDelegates.Add(Location.LocationID.TransportedByMagic, TransportedByMagic);
        factoryDelegates.Add(Location.LocationID.UnnaturalHabitat, UnnaturalHabitat);
        factoryDelegates.Add(Location.LocationID.VerminInThePipes, VerminInThePipes);
        factoryDelegates.Add(Location.LocationID.WeNeedToFindHelp, WeNeedToFindHelp);
        factoryDelegates.Add(Location.LocationID.WhenNightFalls, WhenNightFalls);
        factoryDelegates.Add(Location.LocationID.YouBecomeThatWhichYouFearMost, YouBecomeThatWhichYouFearMost);
        factoryDelegates.Add(Location.LocationID.CaptainsLog, CaptainsLog);
        factoryDelegates.Add(Location.LocationID.SinisterRitual, SinisterRitual);
        factoryDelegates.Add(Location.LocationID.SlitheringShadows, SlitheringShadows);
        factoryDelegates.Add(Location.LocationID.InTheStacks, InTheStacks);
        factoryDelegates.Add(Location.LocationID.MidnightVisitor, MidnightVisitor);
        factoryDelegates.Add(Location.LocationID.TheNightWatchman, TheNightWatchman);
        factoryDelegates.Add(Location.LocationID.VisitingAntiquarian, VisitingAntiquarian);
        factoryDelegates.Add(Location.LocationID.CrazedWritings, CrazedWritings);
        factoryDelegates.Add(Location.LocationID.FragmentsOfKnowledge, FragmentsOfKnowledge);
        factoryDelegates.Add(Location.LocationID.StrangeRobberies, StrangeRobberies);
        factoryDelegates.Add(Location.LocationID.SeekingLeads, SeekingLeads);
        factoryDelegates.Add(Location.LocationID.PrizedDisplay, PrizedDisplay);
        factoryDelegates.Add(Location.LocationID.HiddenThreat, HiddenThreat);
        factoryDelegates.Add(Location.LocationID.Drugged, Drugged);
        factoryDelegates.Add(Location.LocationID.AssassinationAttempt, AssassinationAttempt);
        factoryDelegates.Add(Location.LocationID.BecomingOther, BecomingOther);
        factoryDelegates.Add(Location.LocationID.Malaise, Malaise);
        factoryDelegates.Add(Location.LocationID.Sloth, Sloth);
        factoryDelegates.Add(Location.LocationID.InkyBlackness, InkyBlackness);
        factoryDelegates.Add(Location.LocationID.FormlessNightmares, FormlessNightmares);
        factoryDelegates.Add(Location.LocationID.TheDirectorsSafe, TheDirectorsSafe);
        factoryDelegates.Add(Location.LocationID.TheBoilerRoom, TheBoilerRoom);
        factoryDelegates.Add(Location.LocationID.WalkingTheLedge, WalkingTheLedge);
        factoryDelegates.Add(Location.LocationID.MysteriousPuzzleBox, MysteriousPuzzleBox);
        factoryDelegates.Add(Location.LocationID.TheDoorIsAjar, TheDoorIsAjar);
        factoryDelegates.Add(Location.LocationID.ItsGotMe, ItsGotMe);
        factoryDelegates.Add(Location.LocationID.TheTrueHistory, TheTrueHistory);
        factoryDelegates.Add(Location.LocationID.BloodyFootprints, BloodyFootprints);
        factoryDelegates.Add(Location.LocationID.RepugnantTome, RepugnantTome);
        factoryDelegates.Add(Location.LocationID.RiteOfPassage, RiteOfPassage);
        factoryDelegates.Add(Location.LocationID.VitalInformation, VitalInformation);
        factoryDelegates.Add(Location.LocationID.LingeringCurse, LingeringCurse);
        factoryDelegates.Add(Location.LocationID.UnderConstruction, UnderConstruction);
        factoryDelegates.Add(Location.LocationID.TooQuiet, TooQuiet);
        factoryDelegates.Add(Location.LocationID.BreakOnThrough, BreakOnThrough);
        factoryDelegates.Add(Location.LocationID.HarbingerOfInsanity, HarbingerOfInsanity);
        factoryDelegates.Add(Location.LocationID.CarvingTheYellowSign, CarvingTheYellowSign);
        factoryDelegates.Add(Location.LocationID.HeraldOfTheKing, HeraldOfTheKing);
        factoryDelegates.Add(Location.LocationID.TheKingInYellow, TheKingInYellow);
        factoryDelegates.Add(Location.LocationID.Yuggoth, Yuggoth);
        factoryDelegates.Add(Location.LocationID.Rlyeh, Rlyeh);
        factoryDelegates.Add(Location.LocationID.TheAbyss, TheAbyss);
        factoryDelegates.Add(Location.LocationID.TheDreamlands, TheDreamlands);
        factoryDelegates.Add(Location.LocationID.CityOfTheGreatRace, CityOfTheGreatRace);
        factoryDelegates.Add(Location.LocationID.GreatHallOfCeleano, GreatHallOfCeleano);
        factoryDelegates.Add(Location.LocationID.PlateauOfLeng, PlateauOfLeng);
        factoryDelegates.Add(Location.LocationID.AnotherDimension, AnotherDimension);
        factoryDelegates.Add(Location.LocationID.Vhoorl, Vhoorl);
        factoryDelegates.Add(Location.LocationID.LostCarcosa, LostCarcosa);
        factoryDelegates.Add(Location.LocationID.VortexOfTime, VortexOfTime);
        factoryDelegates.Add(Location.LocationID.TheGreatCalling, TheGreatCalling);
        factoryDelegates.Add(Location.LocationID.BlottingOutTheStars, BlottingOutTheStars);
        factoryDelegates.Add(Location.LocationID.TwilightRitual, TwilightRitual);
        factoryDelegates.Add(Location.LocationID.RagingStorm, RagingStorm);
        factoryDelegates.Add(Location.LocationID.Monsoon, Monsoon);
        factoryDelegates.Add(Location.LocationID.ThingsOfTheDeep, ThingsOfTheDeep);
        factoryDelegates.Add(Location.LocationID.MeasurelessToMan, MeasurelessToMan);
        factoryDelegates.Add(Location.LocationID.AltarOfMadness, AltarOfMadness);
        factoryDelegates.Add(Location.LocationID.MistyWaters, MistyWaters);
        factoryDelegates.Add(Location.LocationID.VisionsOfCthulhu, VisionsOfCthulhu);
        factoryDelegates.Add(Location.LocationID.OceanicAbomination, OceanicAbomination);
        factoryDelegates.Add(Location.LocationID.SmokeOnTheWater, SmokeOnTheWater);
        factoryDelegates.Add(Location.LocationID.SailorsDoom, SailorsDoom);
        factoryDelegates.Add(Location.LocationID.AquaticAttack, AquaticAttack);
        factoryDelegates.Add(Location.LocationID.CoastalCave, CoastalCave);
        factoryDelegates.Add(Location.LocationID.ObsceneStatue, ObsceneStatue);
        factoryDelegates.Add(Location.LocationID.ShadowedReef, ShadowedReef);
        factoryDelegates.Add(Location.LocationID.ForgottenIsle, ForgottenIsle);
        factoryDelegates.Add(Location.LocationID.DangerousWaters, DangerousWaters);
        factoryDelegates.Add(Location.LocationID.TheTabletOfRlyeh, TheTabletOfRlyeh);
        factoryDelegates.Add(Location.LocationID.OminousTemple, OminousTemple);
        factoryDelegates.Add(Location.LocationID.SeasideCircle, SeasideCircle);
        factoryDelegates.Add(Location.LocationID.GhoulInfestedIsle, GhoulInfestedIsle);
        factoryDelegates.Add(Location.LocationID.Stowaway, Stowaway);
        factoryDelegates.Add(Location.LocationID.Avalanche, Avalanche);
        factoryDelegates.Add(Location.LocationID.BlackOut, BlackOut);
        factoryDelegates.Add(Location.LocationID.BloodInTheSnow, BloodInTheSnow);
        factoryDelegates.Add(Location.LocationID.BoneCarver, BoneCarver);
        factoryDelegates.Add(Location.LocationID.CabinFever, CabinFever);
        factoryDelegates.Add(Location.LocationID.CallNorthernLights, CallNorthernLights);
        factoryDelegates.Add(Location.LocationID.CorruptedTrapper, CorruptedTrapper);
        factoryDelegates.Add(Location.LocationID.FindingTheTrail, FindingTheTrail);
        factoryDelegates.Add(Location.LocationID.HuntingParty, HuntingParty);
        factoryDelegates.Add(Location.LocationID.MountainPass, MountainPass);
        factoryDelegates.Add(Location.LocationID.IntoTheWild, IntoTheWild);
        factoryDelegates.Add(Location.LocationID.TheMidnightSun, TheMidnightSun);
        factoryDelegates.Add(Location.LocationID.ImpossibleCavern, ImpossibleCavern);
        factoryDelegates.Add(Location.LocationID.MurderInTheNight, MurderInTheNight);
        factoryDelegates.Add(Location.LocationID.PoisonedLand, PoisonedLand);
        factoryDelegates.Add(Location.LocationID.StrangeReadings, StrangeReadings);
        factoryDelegates.Add(Location.LocationID.TheHunterOfMen, TheHunterOfMen);
        factoryDelegates.Add(Location.LocationID.BlackObelisk, BlackObelisk);
        factoryDelegates.Add(Location.LocationID.NativeWarning, NativeWarning);
        factoryDelegates.Add(Location.LocationID.TheRoadNotTaken, TheRoadNotTaken);
        factoryDelegates.Add(Location.LocationID.TheStorm, TheStorm);
        factoryDelegates.Add(Location.LocationID.ForceOfNature, ForceOfNature);
        factoryDelegates.Add(Location.LocationID.ThroughTheIce, ThroughTheIce);
        factoryDelegates.Add(Location.LocationID.Trapped, Trapped);
        factoryDelegates.Add(Location.LocationID.WhiteOut, WhiteOut);
        factoryDelegates.Add(Location.LocationID.RlyehCthulhu, RlyehCthulhu);
        factoryDelegates.Add(Location.LocationID.Ithaqua_Start, Ithaqua_Start);
        factoryDelegates.Add(Location.LocationID.Ithaqua_Battle1, Ithaqua_Battle1);
        factoryDelegates.Add(Location.LocationID.Ithaqua_Battle2, Ithaqua_Battle2);
        // The four Ithaqua entries are separate IDs with separate builder methods, so each one
        // needs its own registration here. After this region the Curse of the Dark Pharaoh
        // locations are added by a separate call into the same dictionary.
        factoryDelegates.Add(Location.LocationID.Ithaqua_Battle3, Ithaqua_Battle3);
        #endregion
        // Curse of the Dark Pharaoh
        AddCairoLocations();
    }

    /// <summary>
    /// Resets the initialization variables. Needs to be run at the beginning of each location.
    /// </summary>
    static void ResetInitializationVariables()
    {
        // Name, flavor and effect name start as empty strings, so a location method that sets none
        // of them leaves the location unnamed rather than carrying over the previous location's
        // text.
        toAddName = String.Empty;
        toAddFlavor = String.Empty;
        toAddEffectName = String.Empty;
        // These are the defaults a location keeps unless its method overrides them: trophy 1,
        // tasks in any order, not an other-world location, and monsters accepted. EmptyLocation
        // overrides none of them.
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        toAddAcceptsMonsters = true;
        // Fresh lists are needed here because methods such as AdministrationOffice call
        // toAddTasks.Add and toAddRewards.Add without creating a new list. Without this reset, the
        // previous location's tasks and rewards would pile up on the next one.
        toAddTasks = new List<Task>();
        // The roll list is set to null, not to an empty list, so each location method must assign
        // a new list before its first toAddTaskRoll.Add, or that call throws a
        // NullReferenceException.
        toAddTaskRoll = null;
        toAddTaskResults = new List<GameNotification>();
        toAddRewards = new List<GameNotification>();
        toAddFails = new List<GameNotification>();
        toAddLocationEvents = new List<GameNotification>();
        // A null effect means the location has no effect; additional effects start as an empty
        // list, and none of the methods shown add to it.
        locationEffect = null;
        additionalLocationEffects = new List<LocationEffect>();
    }

    /// <summary>
    /// Empty location, the default placeholder when there's not a location present on a given space
    /// </summary>
    static void EmptyLocation()
    {
        // Unlike the other locations, these are literal strings rather than Localization lookups,
        // so they stay the same in every language.
        toAddName = "Empty";
        toAddFlavor = "Empty";
        // A single task needs one Investigation roll with a count of 1; its results list is
        // replaced with a new empty list just before the task is built.
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskResults = new List<GameNotification>();
        // The task's results list is the fresh, empty toAddTaskResults, so completing this task
        // produces no notifications of its own.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));
        // Failing this location costs 1 current stamina. Success grants one Relic notification,
        // created without a value argument.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        locationEffect = null;
    }

    /// <summary>
    /// Defines a three-task location that must be completed in order (toAddStrictOrder is true) and
    /// is worth a trophy value of 2. Its tasks are 3 Investigation, then 6 Investigation, then 1
    /// Peril, each with an empty results list. Success yields a Monster and an Elder Sign; failure
    /// costs 1 sanity and 1 clue. The rewards and fails are appended to the lists created by
    /// ResetInitializationVariables, so that reset must have run first.
    /// </summary>
    static void AdministrationOffice()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_AdministrationOffice_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_AdministrationOffice_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = true;
        toAddIsOtherWorld = false;
        //Tasks
        toAddTaskRoll = new List<RollRequirement>();
        // A new roll list is assigned before each task, so no two tasks share the same list
        // instance.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        // Each task also gets its own new empty results list instead of reusing toAddTaskResults.
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
        toAddTaskRoll = new List<RollRequirement>();
        // The third task requires a single Peril roll, so under strict order it can only be
        // attempted after the two Investigation tasks.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
        //Rewards.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        // Two separate reward entries are added, so one success queues both a Monster and an Elder
        // Sign notification.
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent, -1));
        locationEffect = null;
    }

    /// <summary>
    /// Defines a location with two identical Lore plus 3 Investigation tasks that differ only in
    /// their monster status: the first is marked Full, the second None. Tasks may be done in any
    /// order and the trophy value is 1. Unlike AdministrationOffice, it replaces the rewards, fails
    /// and event lists with new ones before filling them, so those three lists do not depend on the
    /// reset. The tasks list, however, is still appended to.
    /// </summary>
    static void AncientRelics()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_AncientRelics_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_AncientRelics_Flavor);
        toAddTrophy = 1;
        toAddStrictOrder = false;
        toAddIsOtherWorld = false;
        //Tasks
        toAddTaskRoll = new List<RollRequirement>();
        // The Lore requirement is built without a count argument, while Investigation is given a
        // count of 3.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        // The monster status is the only thing that differs between this task and the next one.
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>()));
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));
        //Rewards.
        toAddRewards = new List<GameNotification>();
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        // The fail list is rebuilt the same way, leaving a single penalty of -1 current sanity.
        toAddFails = new List<GameNotification>();
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        //Location effect.
        toAddLocationEvents = new List<GameNotification>();
        toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1);
        // The effect bundles the localized "lose 1 sanity" label with the event list and uses
        // Terror timing. This is the only location here whose locationEffect is not null.
        locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
    }

    /// <summary>
    /// Defines an other-world location (toAddIsOtherWorld is true) with a trophy value of 2 and two
    /// tasks in any order. The first task needs Lore plus 1 Investigation and is marked Full; the
    /// second needs Terror and Peril and is marked None. Success gives a spell, a common item and
    /// an Elder Sign. Failure costs 1 sanity and 2 stamina, and the location has no effect.
    /// </summary>
    static void AnotherDimension()
    {
        toAddName = Localization.GetString(Localization.StringKey.Location_AnotherDimension_Name);
        toAddFlavor = Localization.GetString(Localization.StringKey.Location_AnotherDimension_Flavor);
        toAddTrophy = 2;
        toAddStrictOrder = false;
        toAddIsOtherWorld = true;
        //Tasks.
        toAddTasks = new List<Task>();
        toAddTaskRoll = new List<RollRequirement>();
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
        toAddTaskRoll = new List<RollRequirement>();
        // Both requirements in this task are built without a count argument.
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
        toAddTaskResults = new List<GameNotification>();
        toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
        //Rewards
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
        toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
        //Fails
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        // The stamina loss is staged as two separate -1 entries rather than one -2 entry, so if
        // each entry is applied in turn, a failure costs 2 stamina in total.
        toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        //Effect
        locationEffect = null;
    }
}
