/*
 * Builds Monster objects from a Monster.MonsterID by running a per-ID builder method that fills a
 * set of static staging fields, then passing those fields to the Monster constructor. Create fills
 * a dictionary from ID to builder on first use, resets the staging fields to their defaults,
 * invokes the builder, and reads the fields back. Each builder sets a localized name and flavor
 * text, may override the trophy value, and appends roll requirements, task results and global
 * location effects. Because every builder writes the same static fields, each build must run
 * reset, builder and constructor in that order, and one build must finish before the next Create
 * begins.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterFactory
{
    /// <summary>
    /// Staging field for the localized title. Every builder overwrites it, and the reset returns it
    /// to an empty string before each build.
    /// </summary>
    private static string toAddName = string.Empty;
    /// <summary>
    /// Staging field for the localized flavor text. Each builder writes it, and Create reads it
    /// once when constructing the Monster.
    /// </summary>
    private static string toAddText = string.Empty;
    /// <summary>
    /// Trophy value handed to the Monster. The reset puts it at 1, so a builder that never assigns
    /// it, such as CULTIST or GHOUL, yields a monster with trophy 1. Builders that set 0, 2 or 3
    /// override that default.
    /// </summary>
    private static int toAddTrophy = 1;
    /// <summary>
    /// Roll requirements in the order builders add them. Repeated entries stay separate, so
    /// DARK_PHARAOH ends with three Lore entries. A builder that adds none, like HAUNTER_DARK,
    /// leaves an empty list rather than null.
    /// </summary>
    private static List<RollRequirement> monsterRequirements = new List<RollRequirement>();
    /// <summary>
    /// Notifications used as task results, kept in insertion order. Builders may add several of the
    /// same type; HAUNTER_DARK adds three ClockAdvance entries.
    /// </summary>
    private static List<GameNotification> monsterTaskResults = new List<GameNotification>();
    /// <summary>
    /// Location effects the finished monster carries. This list, not toAddGlobalEffect, is what
    /// reaches the Monster constructor.
    /// </summary>
    private static List<LocationEffect> monsterGlobalEffects = new List<LocationEffect>();
    /// <summary>
    /// Scratch slot for the effect currently being assembled. It is never passed to Monster itself.
    /// Builders that add their effect inline, such as KING_IN_YELLOW, leave it null after the
    /// reset.
    /// </summary>
    private static LocationEffect toAddGlobalEffect = null;
    /// <summary>
    /// Scratch list of notifications for the effect being assembled. Builders assign a new list
    /// before each effect, so a monster with two effects, such as PRIESTOFDAGON, does not hand the
    /// same list object to both.
    /// </summary>
    private static List<GameNotification> toAddGlobalEffectNotifications = new List<GameNotification>();

    /// <summary>
    /// Builders take no arguments and return nothing. They pass their output back only by writing
    /// the static staging fields above.
    /// </summary>
    private delegate void MonsterFactoryDelegate();
    /// <summary>
    /// Maps each supported ID to its builder. It stays null until the first Create call, and
    /// CreateDelegateDictionary fills it.
    /// </summary>
    private static Dictionary<Monster.MonsterID, MonsterFactoryDelegate> dictMonsterInitDelegates;

    /// <summary>
    /// Returns a new Monster for the given ID, or null when no builder is registered for it, so
    /// callers must handle null. The steps run in a fixed order: ensure the lookup table, reset the
    /// staging fields, let the builder write into them, then construct the Monster from them.
    /// Swapping the reset and the builder call would wipe the builder's output.
    /// </summary>
    public static Monster Create(Monster.MonsterID toCreateID)
    {
        // The table is rebuilt both on first use and whenever the ID is absent. An unregistered ID
        // therefore causes a full rebuild on every call, and then the second check rejects it.
        if(dictMonsterInitDelegates == null || !dictMonsterInitDelegates.ContainsKey(toCreateID))
        {
            //Do the init.
            CreateDelegateDictionary();
        }
        //Check again
        if(!dictMonsterInitDelegates.ContainsKey(toCreateID))
        {
            // This runs only when the ID is still missing after the rebuild. The message goes to
            // the Unity console, and nothing is reset or built, so the staging fields keep
            // whatever the previous build wrote.
            Debug.Log("MonsterFactory.Create - Unable to create monster for ID: " + toCreateID.ToString());
            return null;
        }

        //Reset every possible thing.
        ResetInitializationVariables();

        //Run the stored delegate.
        dictMonsterInitDelegates[toCreateID]();


        // The constructor receives the staging values as the builder left them. The next reset
        // allocates new lists instead of clearing these, so the lists passed here are never
        // appended to or emptied by a later build.
        return new Monster(toCreateID, toAddName, toAddText, toAddTrophy, monsterRequirements, monsterTaskResults, monsterGlobalEffects);
    }

    /// <summary>
    /// Registers one builder per supported ID. Most keys match their method names, but two pairs
    /// differ in spelling: DP_BLOATEDWOMAN with DP_BLOATED_WOMAN, and SPAWN_OF_SEBACK with
    /// SPAWN_OF_SEBAK. Searches must use both forms.
    /// </summary>
    private static void CreateDelegateDictionary()
    {
        // The dictionary is allocated only on first use. Later rebuilds reuse the same dictionary
        // object.
        if (dictMonsterInitDelegates == null)
            dictMonsterInitDelegates = new Dictionary<Monster.MonsterID, MonsterFactoryDelegate>();

        // Clearing first is required because Create also calls this when the dictionary already
        // exists. Dictionary.Add throws on a key that is already present, so without Clear the
        // second rebuild would fail on the first entry.
        dictMonsterInitDelegates.Clear();
        // Each Add turns a method group into a MonsterFactoryDelegate. Listing the same ID twice
        // in this method would throw an ArgumentException during the rebuild.
        dictMonsterInitDelegates.Add(Monster.MonsterID.BLACK_MAN, BLACK_MAN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.BLOATED_WOMAN, BLOATED_WOMAN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.BLOODY_TONGUE, BLOODY_TONGUE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.BYAKHEE, BYAKHEE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.CHTHONIAN, CHTHONIAN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.CULTIST, CULTIST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DARK_PHARAOH, DARK_PHARAOH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DARK_YOUNG, DARK_YOUNG);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DIMENSIONAL_SHAMBLER, DIMENSIONAL_SHAMBLER);
        dictMonsterInitDelegates.Add(Monster.MonsterID.ELDER_THING, ELDER_THING);
        dictMonsterInitDelegates.Add(Monster.MonsterID.FIRE_VAMPIRE, FIRE_VAMPIRE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.FLYING_POLYP, FLYING_POLYP);
        dictMonsterInitDelegates.Add(Monster.MonsterID.GHOUL, GHOUL);
        dictMonsterInitDelegates.Add(Monster.MonsterID.GHOST, GHOST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.HAUNTER_DARK, HAUNTER_DARK);
        dictMonsterInitDelegates.Add(Monster.MonsterID.HIGH_PRIEST, HIGH_PRIEST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.HOUND_TINDALOS, HOUND_TINDALOS);
        dictMonsterInitDelegates.Add(Monster.MonsterID.MANIAC, MANIAC);
        dictMonsterInitDelegates.Add(Monster.MonsterID.MIGO, MIGO);
        dictMonsterInitDelegates.Add(Monster.MonsterID.SHOGGOTH, SHOGGOTH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.VAMPIRE, VAMPIRE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.WARLOCK, WARLOCK);
        dictMonsterInitDelegates.Add(Monster.MonsterID.WITCH, WITCH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.ZOMBIE, ZOMBIE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DEEPONE_HYBRID, DEEPONE_HYBRID);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DEEPONE, DEEPONE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DEEPONE_WARRIOR, DEEPONE_WARRIOR);
        dictMonsterInitDelegates.Add(Monster.MonsterID.PRIESTOFDAGON, PRIESTOFDAGON);
        dictMonsterInitDelegates.Add(Monster.MonsterID.MARSHDESCENDANT, MARSHDESCENDANT);
        dictMonsterInitDelegates.Add(Monster.MonsterID.FEEDINGFRENZY, FEEDINGFRENZY);
        dictMonsterInitDelegates.Add(Monster.MonsterID.WRAITH, WRAITH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.SKELETON, SKELETON);
        dictMonsterInitDelegates.Add(Monster.MonsterID.PROTO_SHOGGOTH, PROTO_SHOGGOTH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.TCHO_TCHO, TCHO_TCHO);
        dictMonsterInitDelegates.Add(Monster.MonsterID.TCHO_TCHO_PRIEST, TCHO_TCHO_PRIEST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.STARSPAWN, STARSPAWN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.YIGCULTIST, YIGCULTIST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.SERPENTPERSON, SERPENTPERSON);
        dictMonsterInitDelegates.Add(Monster.MonsterID.SERPENTWARRIOR, SERPENTWARRIOR);
        dictMonsterInitDelegates.Add(Monster.MonsterID.COBRA, COBRA);
        dictMonsterInitDelegates.Add(Monster.MonsterID.YIGPRIESTESS, YIGPRIESTESS);
        dictMonsterInitDelegates.Add(Monster.MonsterID.FORMLESS_SPAWN, FORMLESS_SPAWN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.HUNTING_HORROR, HUNTING_HORROR);
        dictMonsterInitDelegates.Add(Monster.MonsterID.AKHLUT, AKHLUT);
        dictMonsterInitDelegates.Add(Monster.MonsterID.ALBINO_BYAKHEE, ALBINO_BYAKHEE);
        dictMonsterInitDelegates.Add(Monster.MonsterID.ANCIENT_YETI, ANCIENT_YETI);
        dictMonsterInitDelegates.Add(Monster.MonsterID.ITHAQUACULTIST, ITHAQUACULTIST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DARKDRUID, DARKDRUID);
        dictMonsterInitDelegates.Add(Monster.MonsterID.GNOPHKEH, GNOPHKEH);
        dictMonsterInitDelegates.Add(Monster.MonsterID.GRIZZLY, GRIZZLY);
        dictMonsterInitDelegates.Add(Monster.MonsterID.STORMCROW, STORMCROW);
        dictMonsterInitDelegates.Add(Monster.MonsterID.WOLF_PACK, WOLF_PACK);
        dictMonsterInitDelegates.Add(Monster.MonsterID.YETI, YETI);
        dictMonsterInitDelegates.Add(Monster.MonsterID.RIOT_MONSTER, RIOT_MONSTER);
        dictMonsterInitDelegates.Add(Monster.MonsterID.LUNATIC, LUNATIC);
        dictMonsterInitDelegates.Add(Monster.MonsterID.KING_IN_YELLOW, KING_IN_YELLOW);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DP_CULTIST, DP_CULTIST);
        dictMonsterInitDelegates.Add(Monster.MonsterID.DARK_ATTENDANTS, DARK_ATTENDANTS);
        dictMonsterInitDelegates.Add(Monster.MonsterID.LIVING_MUMMY, LIVING_MUMMY);
        // The key DP_BLOATEDWOMAN points at the builder DP_BLOATED_WOMAN. That builder is separate
        // from BLOATED_WOMAN, which is registered earlier under its own key.
        dictMonsterInitDelegates.Add(Monster.MonsterID.DP_BLOATEDWOMAN, DP_BLOATED_WOMAN);
        dictMonsterInitDelegates.Add(Monster.MonsterID.SHUGERON, SHUGERON);
        // The key is spelled SPAWN_OF_SEBACK, while the builder it points at is SPAWN_OF_SEBAK.
        dictMonsterInitDelegates.Add(Monster.MonsterID.SPAWN_OF_SEBACK, SPAWN_OF_SEBAK);
        dictMonsterInitDelegates.Add(Monster.MonsterID.TELLER_OF_TALES, TELLER_OF_TALES);
        dictMonsterInitDelegates.Add(Monster.MonsterID.FATHER_OF_BATS, FATHER_OF_BATS);
        // Any MonsterID not added in this method makes Create log a message and return null.
        dictMonsterInitDelegates.Add(Monster.MonsterID.SKINLESS_ONE, SKINLESS_ONE);
    }

    /// <summary>
    /// Restores every staging field to its default before a builder runs. New list instances are
    /// created rather than cleared, so lists already handed to an earlier Monster keep their
    /// contents. A builder that leaves a field alone inherits the default: empty text, trophy 1,
    /// empty lists and a null scratch effect.
    /// </summary>
    private static void ResetInitializationVariables()
    {
        toAddName = string.Empty;
        toAddText = string.Empty;
        toAddTrophy = 1;
        monsterRequirements = new List<RollRequirement>();
        monsterTaskResults = new List<GameNotification>();
        monsterGlobalEffects = new List<LocationEffect>();
        // Nulling the scratch effect keeps a reference from the previous build out of this slot
        // when the next builder adds its effect inline or adds none.
        toAddGlobalEffect = null;
        toAddGlobalEffectNotifications = new List<GameNotification>();
    }

    /// <summary>
    /// Yields trophy 0, one Investigation requirement with value 9, and a single ClockAdvance
    /// result. The result passes an explicit amount of 1, whereas the other builders here use the
    /// one-argument ClockAdvance form.
    /// </summary>
    private static void BLACK_MAN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_BlackMan_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_BlackMan_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 9));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance, 1));
    }

    /// <summary>
    /// Adds one Terror requirement, no task results, and one Immediate effect under the LockGreen
    /// text. That effect's notification list holds two DieGreen entries of -1 each, so it carries
    /// two green notifications, where HUNTING_HORROR has one.
    /// </summary>
    private static void BLOATED_WOMAN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_BloatedWoman_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_BloatedWoman_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        // A new list is assigned here, so the effect built below gets a list object of its own,
        // not the one the reset created.
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
        // Both DieGreen entries are added before the effect is constructed from the list. The
        // finished effect is then appended to monsterGlobalEffects, which is what Monster
        // receives.
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// One Terror requirement and two task results, SanityCurrent -2 followed by StaminaCurrent -2,
    /// kept in that order. The trophy is forced to 0 instead of the default 1.
    /// </summary>
    private static void BLOODY_TONGUE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_BloodyTongue_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_BloodyTongue_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -2));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
    }

    /// <summary>
    /// Only a Lore requirement and trophy 2. The task results and global effects stay as the empty
    /// lists from the reset. The localization keys use the spelling Byhakee.
    /// </summary>
    private static void BYAKHEE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Byhakee_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Byhakee_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    }

    /// <summary>
    /// An Investigation 7 requirement and trophy 2. Two results follow: a ClockAdvance built
    /// without an amount, then StaminaCurrent -1.
    /// </summary>
    private static void CHTHONIAN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Chthonian_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Chthonian_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Does not assign toAddTrophy, so the monster keeps the reset value of 1. Only one Peril
    /// requirement of 1 is added.
    /// </summary>
    private static void CULTIST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Cultist_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Cultist_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    }

    /// <summary>
    /// Three identical Lore 1 requirements are stored as three separate list entries, not as one
    /// combined value. The trophy is 0 and no results or effects are added.
    /// </summary>
    private static void DARK_PHARAOH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DarkPharoah_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DarkPharoah_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    }

    /// <summary>
    /// Two requirements, Lore then Terror, and one SanityCurrent -1 result, with trophy 2. SHOGGOTH
    /// builds the same data under different text.
    /// </summary>
    private static void DARK_YOUNG()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DarkYoung_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DarkYoung_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// The trophy stays at the default of 1. Adds a Terror requirement and a ClockAdvance result
    /// built without an amount.
    /// </summary>
    private static void DIMENSIONAL_SHAMBLER()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DimensionalShambler_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DimensionalShambler_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
    }

    /// <summary>
    /// Mixes an Investigation 7 requirement with a Lore 1 requirement, in that order, and adds one
    /// ClockAdvance result. The trophy is left at 1.
    /// </summary>
    private static void ELDER_THING()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_ElderThing_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_ElderThing_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
    }

    /// <summary>
    /// A Lore requirement with no task results, plus one Immediate effect under the LockYellow text
    /// carrying a single DieYellow -1. The trophy is the default 1.
    /// </summary>
    private static void FIRE_VAMPIRE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_FireVampire_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_FireVampire_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Trophy 3 and an Investigation 2 requirement. The results are SanityCurrent -1, then
    /// StaminaCurrent -1.
    /// </summary>
    private static void FLYING_POLYP()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_FlyingPolyp_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_FlyingPolyp_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Combines a task result, SanityCurrent -1, with an Immediate LockYellow effect holding
    /// DieYellow -1. The requirement is Investigation 4, and the trophy stays at 1.
    /// </summary>
    private static void GHOST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Ghost_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Ghost_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// The smallest builder: one Investigation 2 requirement and the default trophy of 1. Every
    /// other staging field keeps its reset value.
    /// </summary>
    private static void GHOUL()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Ghoul_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Ghoul_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
    }

    /// <summary>
    /// Adds no requirements, so the requirement list reaches Monster empty. It adds three separate
    /// ClockAdvance results rather than one entry with an amount, and the trophy stays 1.
    /// </summary>
    private static void HAUNTER_DARK()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_HaunterDark_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_HaunterDark_Flavor);
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
    }

    /// <summary>
    /// Terror then Peril requirements, plus one Immediate effect built from a DieRed -1
    /// notification with the LockRed text. The trophy is the default 1.
    /// </summary>
    private static void HIGH_PRIEST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_HighPriest_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_HighPriest_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Trophy 2, a Lore requirement and a ClockAdvance result. It also adds an Immediate LockYellow
    /// effect holding DieYellow -1.
    /// </summary>
    private static void HOUND_TINDALOS()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_HoundTindalos_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_HoundTindalos_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Same shape as CULTIST: one Peril 1 requirement and the default trophy of 1.
    /// </summary>
    private static void MANIAC()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Maniac_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Maniac_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    }

    /// <summary>
    /// Lore then Investigation 2 requirements and trophy 0. The single UniqueItemCurrent result is
    /// built without an amount.
    /// </summary>
    private static void MIGO()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_MiGo_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_MiGo_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
    }

    /// <summary>
    /// Builds the same data as DARK_YOUNG: Lore and Terror requirements, SanityCurrent -1 and
    /// trophy 2.
    /// </summary>
    private static void SHOGGOTH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Shoggoth_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Shoggoth_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Three requirements in the order Lore, Terror, Lore, with trophy 2. The list keeps that
    /// order, so the second Lore entry comes after the Terror one.
    /// </summary>
    private static void VAMPIRE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Vampire_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Vampire_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
    }

    /// <summary>
    /// The results are two separate ClueCurrent entries of +1 each rather than one entry of +2. It
    /// also adds Peril and Terror requirements, trophy 0, and an Immediate LockRed effect with
    /// DieRed -1.
    /// </summary>
    private static void WARLOCK()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Warlock_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Warlock_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Two Peril 1 requirements as separate entries, with the default trophy of 1.
    /// </summary>
    private static void WITCH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Witch_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Witch_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    }

    /// <summary>
    /// One Terror 1 requirement and the default trophy of 1, the same shape as SKELETON.
    /// </summary>
    private static void ZOMBIE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Zombie_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Zombie_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    }

    /// <summary>
    /// A Peril requirement and a SanityCurrent -1 result, with the trophy left at 1.
    /// </summary>
    private static void DEEPONE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DeepOne_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DeepOne_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Holds the same data as DEEPONE plus a Terror requirement placed after the Peril one. The
    /// trophy stays 1.
    /// </summary>
    private static void DEEPONE_HYBRID()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DeepOneHybrid_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DeepOneHybrid_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Two Peril requirements, a SanityCurrent -1 result and trophy 2.
    /// </summary>
    private static void DEEPONE_WARRIOR()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DeepOneWarrior_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DeepOneWarrior_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Builds two global effects in turn. The first is an Immediate LockRed effect with DieRed -1;
    /// the second is an AtMidnight effect with a Monster notification. They are appended in that
    /// order, so the Immediate effect sits at index 0 and the AtMidnight one at index 1.
    /// </summary>
    private static void PRIESTOFDAGON()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DagonPriest_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DagonPriest_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        // This list belongs to the first effect only. It is replaced before the second effect is
        // assembled, so the first effect's list keeps just the DieRed entry.
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
        //Next Global Effect
        toAddGlobalEffectNotifications = new List<GameNotification>();
        // A fresh list was assigned just above. Without it, this Monster notification would go
        // into the same list object that was passed to the LockRed effect.
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        // This effect uses AtMidnight timing, unlike the Immediate first effect, and the
        // MonsterAppear1 text.
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// A Terror requirement and a SpellCurrent result built without an amount. The trophy stays at
    /// the default 1.
    /// </summary>
    private static void MARSHDESCENDANT()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_MarshDescendant_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_MarshDescendant_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
    }

    /// <summary>
    /// Two Peril requirements and one StaminaCurrent -2 result, with trophy 2.
    /// </summary>
    private static void FEEDINGFRENZY()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_FeedingFrenzy_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_FeedingFrenzy_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
    }

    /// <summary>
    /// One Immediate effect carries two notifications, DieYellow -1 then DieRed -1, under the
    /// single LockRedAndYellow text, rather than two separate effects. It also adds an
    /// Investigation 4 requirement and trophy 2.
    /// </summary>
    private static void WRAITH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Wraith_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Wraith_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRedAndYellow), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// One Terror 1 requirement with the default trophy of 1.
    /// </summary>
    private static void SKELETON()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Skeleton_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Skeleton_Flavor);
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    }

    /// <summary>
    /// Two Terror requirements and trophy 2, with no results and no effects.
    /// </summary>
    private static void PROTO_SHOGGOTH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_ProtoShoggoth_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_ProtoShoggoth_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    }

    /// <summary>
    /// Trophy 0 and one Peril requirement. The results are StaminaCurrent -1 followed by a
    /// CommonItemCurrent entry with no amount.
    /// </summary>
    private static void TCHO_TCHO()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_TchoTcho_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_TchoTcho_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
    }

    /// <summary>
    /// Follows the same two-effect pattern as PRIESTOFDAGON. First comes an Immediate LockRed
    /// effect with DieRed -1, then an AtMidnight effect under AddDoom1. It also adds a Peril
    /// requirement, a SanityCurrent -1 result and trophy 2.
    /// </summary>
    private static void TCHO_TCHO_PRIEST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_TchoTchoPriest_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_TchoTchoPriest_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
        //Next Global Effect
        toAddGlobalEffectNotifications = new List<GameNotification>();
        // This Doom notification uses the form without an amount, while YIGCULTIST, SERPENTPERSON
        // and DARKDRUID pass Doom with an explicit 1.
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Trophy 3 with three different requirements, Peril, Lore and Terror, in that order. No
    /// results or effects are added.
    /// </summary>
    private static void STARSPAWN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_StarSpawn_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_StarSpawn_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
    }

    /// <summary>
    /// Sets toAddTrophy to 1 explicitly, which equals the reset value. Adds one Peril requirement
    /// and a Doom +1 task result.
    /// </summary>
    private static void YIGCULTIST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_YigCultist_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_YigCultist_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
    }

    /// <summary>
    /// Two Peril requirements, a StaminaCurrent -1 result and trophy 2. AKHLUT and RIOT_MONSTER
    /// build the same data.
    /// </summary>
    private static void COBRA()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Cobra_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Cobra_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// An Investigation requirement of 1, trophy 0 and a Doom +1 result.
    /// </summary>
    private static void SERPENTPERSON()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_SerpentPerson_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_SerpentPerson_Flavor);
        toAddTrophy = 0;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
    }

    /// <summary>
    /// One Peril requirement, a StaminaCurrent -2 result and trophy 2.
    /// </summary>
    private static void SERPENTWARRIOR()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_SerpentWarrior_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_SerpentWarrior_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
    }

    /// <summary>
    /// Peril and Lore requirements and no results. Adds an Immediate LockRed effect with DieRed -1,
    /// and the trophy is 2.
    /// </summary>
    private static void YIGPRIESTESS()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_YigPriestess_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_YigPriestess_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Uses the one-argument RollRequirement constructor for Terror. The requirement's value is
    /// therefore whatever RollRequirement assigns by default, not the explicit 1 passed in ZOMBIE.
    /// </summary>
    private static void FORMLESS_SPAWN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_FormlessSpawn_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_FormlessSpawn_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Trophy 3, a one-argument Terror requirement, and an Immediate LockGreen effect with a single
    /// DieGreen -1.
    /// </summary>
    private static void HUNTING_HORROR()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_HuntingHorror_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_HuntingHorror_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Two Peril requirements, a StaminaCurrent -1 result and trophy 2, the same data as COBRA and
    /// RIOT_MONSTER.
    /// </summary>
    private static void AKHLUT()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Akhlut_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Akhlut_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Compared with BYAKHEE, the trophy is 1 instead of 2, and a SanityCurrent -1 result is added
    /// next to the Lore requirement.
    /// </summary>
    private static void ALBINO_BYAKHEE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_AlbinoByakhee_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_AlbinoByakhee_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Trophy 3, two Peril requirements and a SanityCurrent -2 result.
    /// </summary>
    private static void ANCIENT_YETI()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_AncientYeti_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_AncientYeti_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -2));
    }

    /// <summary>
    /// Sets the trophy to 1 explicitly. Adds one Peril requirement and a StaminaCurrent -1 result.
    /// </summary>
    private static void ITHAQUACULTIST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_IthaquaCultist_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_IthaquaCultist_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Two Lore requirements, a Doom +1 result and trophy 3.
    /// </summary>
    private static void DARKDRUID()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DarkDruid_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DarkDruid_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
    }

    /// <summary>
    /// Peril then Terror requirements, a StaminaCurrent -1 result and trophy 2.
    /// </summary>
    private static void GNOPHKEH()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_GnophKeh_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_GnophKeh_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// Three Peril 1 requirements as separate entries and trophy 2, with no results.
    /// </summary>
    private static void GRIZZLY()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Grizzly_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Grizzly_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
    }

    /// <summary>
    /// Three requirements in the order Peril, Lore, Terror, and trophy 3. The AtMidnight effect
    /// carries a StaminaAll -1 notification, the only StaminaAll entry among these builders.
    /// </summary>
    private static void STORMCROW()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_StormCrow_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_StormCrow_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAll, -1));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AllLoseStamina1), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// Two Peril requirements and trophy 1. The AtMidnight effect, under the SpawnWolf text,
    /// carries a MonsterSpecific notification whose amount argument is 52, passed through
    /// unchanged.
    /// </summary>
    private static void WOLF_PACK()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_WolfPack_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_WolfPack_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.MonsterSpecific, 52));
        toAddGlobalEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_SpawnWolf), toAddGlobalEffectNotifications);
        monsterGlobalEffects.Add(toAddGlobalEffect);
    }

    /// <summary>
    /// One Peril requirement, a StaminaCurrent -2 result and trophy 2.
    /// </summary>
    private static void YETI()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Yeti_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Yeti_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -2));
    }

    /// <summary>
    /// Two Peril requirements, a StaminaCurrent -1 result and trophy 2.
    /// </summary>
    private static void RIOT_MONSTER()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_RiotMonster_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_RiotMonster_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril, 1));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
    }

    /// <summary>
    /// A one-argument Terror requirement, a SanityCurrent -1 result, and a trophy set explicitly to
    /// 1.
    /// </summary>
    private static void LUNATIC()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Lunatic_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Lunatic_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
    }

    /// <summary>
    /// Adds its Immediate LockYellow effect inline without storing it in toAddGlobalEffect, so that
    /// field stays null from the reset. The notification list, holding DieYellow -1, still goes
    /// through toAddGlobalEffectNotifications. The requirement is Investigation 4 and the trophy 3.
    /// </summary>
    private static void KING_IN_YELLOW()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_KingInYellow_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_KingInYellow_Flavor);
        toAddTrophy = 3;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// An Investigation 2 requirement and trophy 1, with no results and no effects.
    /// </summary>
    private static void DP_CULTIST()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DPCultist_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DPCultist_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
    }

    /// <summary>
    /// A single Peril requirement from the one-argument constructor, and trophy 1.
    /// </summary>
    private static void DARK_ATTENDANTS()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DarkAttendants_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DarkAttendants_Flavor);
        toAddTrophy = 1;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril));
    }

    /// <summary>
    /// Two requirements from the one-argument constructor, Investigation then Peril, and trophy 2.
    /// </summary>
    private static void LIVING_MUMMY()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_LivingMummy_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_LivingMummy_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Investigation));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril));
    }

    /// <summary>
    /// Registered under DP_BLOATEDWOMAN. Unlike BLOATED_WOMAN, it adds Peril and Terror
    /// requirements, a SanityCurrent -1 result, and an inline AtMidnight effect with a Monster
    /// notification instead of a green lock.
    /// </summary>
    private static void DP_BLOATED_WOMAN()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_DPBloatedWoman_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_DPBloatedWoman_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// The StaminaCurrent -3 result is the most negative StaminaCurrent amount among these
    /// builders. It sits beside a one-argument Lore requirement and an inline Immediate LockRed
    /// effect with DieRed -1.
    /// </summary>
    private static void SHUGERON()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_Shugeron_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_Shugeron_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -3));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, -1));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockRed), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// Registered under SPAWN_OF_SEBACK. Adds Peril and Terror requirements and an inline Immediate
    /// LockGreen effect with one DieGreen -1, with no task results.
    /// </summary>
    private static void SPAWN_OF_SEBAK()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_SpawnOfSebak_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_SpawnOfSebak_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// Two Lore requirements and an AtMidnight effect holding a ClockAdvance notification. Here the
    /// clock entry sits inside a global effect rather than in the task results.
    /// </summary>
    private static void TELLER_OF_TALES()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_TellerOfTales_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_TellerOfTales_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Lore));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AdvanceClock), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// The task results are SanityCurrent -2, then ClockAdvance. The AtMidnight effect carries
    /// TrophyAll -1, the only TrophyAll entry among these builders.
    /// </summary>
    private static void FATHER_OF_BATS()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_FatherOfBats_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_FatherOfBats_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -2));
        monsterTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.TrophyAll, -1));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AllLoseTrophy1), toAddGlobalEffectNotifications));
    }

    /// <summary>
    /// Peril and Terror requirements plus an inline Immediate LockYellow effect with DieYellow -1,
    /// and trophy 2.
    /// </summary>
    private static void SKINLESS_ONE()
    {
        toAddName = Localization.GetString(Localization.StringKey.Monster_SkinlessOne_Title);
        toAddText = Localization.GetString(Localization.StringKey.Monster_SkinlessOne_Flavor);
        toAddTrophy = 2;
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Peril));
        monsterRequirements.Add(new RollRequirement(RollRequirement.RollType.Terror));
        toAddGlobalEffectNotifications = new List<GameNotification>();
        toAddGlobalEffectNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
        monsterGlobalEffects.Add(new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddGlobalEffectNotifications));
    }


}
