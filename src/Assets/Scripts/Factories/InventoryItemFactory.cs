/*
 * Turns an InventoryID into a ready InventoryItem by looking up a per-ID setup method in a static
 * table and letting that method fill a set of shared static fields. Create makes sure the table
 * holds the ID, resets the shared fields to defaults, runs the setup method, and passes the filled
 * fields to the InventoryItem constructor. Each setup method reads its name and game text from
 * Localization, sets the item type, sometimes sets the timing, and appends GameNotification
 * effects. Because every item is built through the same static fields, the reset, the delegate
 * call and the constructor call must run in that order inside one Create call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member that does work is static, so items are made through InventoryItemFactory.Create and
/// no instance state is involved.
/// </summary>
public class InventoryItemFactory
{
    /// <summary>
    /// Takes nothing and returns nothing, so a setup method reports its result only by writing the
    /// toAdd fields. Its output is meaningful only right after ResetInitializationVariables has
    /// run.
    /// </summary>
    private delegate void InventoryItemDelegate();
    /// <summary>
    /// Maps each supported InventoryID to its setup method. It starts null and is filled by
    /// CreateFactoryDictionary on the first Create call, and filled again whenever a requested ID
    /// is not found.
    /// </summary>
    private static Dictionary<InventoryItem.InventoryID, InventoryItemDelegate> dictInventoryItemDelegates;

    //Information used for initializing the new item
    private static string toAddName;
    private static string toAddGameText;
    /// <summary>
    /// Left at PreRoll by the reset unless a setup method overrides it, so items such as the
    /// revolver, the red-die uniques and Cabala of Saboth all end up with PreRoll timing.
    /// </summary>
    private static InventoryItem.InventoryTiming toAddTiming;
    private static InventoryItem.InventoryType toAddType;
    /// <summary>
    /// Replaced by a new list on every reset, so effects appended for one item never land in the
    /// list built for an earlier Create call. The list instance itself is what gets passed to the
    /// InventoryItem constructor.
    /// </summary>
    private static List<GameNotification> toAddEffects;

    /// <summary>
    /// Has no body because the class keeps no per-instance state.
    /// </summary>
    public InventoryItemFactory() { }

    /// <summary>
    /// Returns a new InventoryItem for the ID, or null when no setup method is registered for it.
    /// Example: Create(Common_Food) resets the fields, runs Common_Food, and builds an item of type
    /// CommonItem with Anytime timing and one StaminaCurrent notification built with 1.
    /// </summary>
    public static InventoryItem Create(InventoryItem.InventoryID toCreateID)
    {
        // The table is rebuilt both on first use and whenever the ID is missing. For an ID that is
        // never registered, every such call clears and refills all 39 entries before reaching the
        // null return below.
        if (dictInventoryItemDelegates == null || !dictInventoryItemDelegates.ContainsKey(toCreateID))
            CreateFactoryDictionary();



        // This second check decides the outcome after the rebuild. Without it, the indexer below
        // would throw KeyNotFoundException for an unregistered ID; instead the method logs and
        // returns null.
        if (!dictInventoryItemDelegates.ContainsKey(toCreateID))
        {
            Debug.Log("LocationFactory.Create - Unable to find factory delegate for ID() {" + toCreateID);
            return null;
        }

        // Must run before the delegate. It restores the default type and timing and creates the
        // effect list that every setup method calls Add on. Skipping it would make the very first
        // call hit a null list and later calls inherit the previous item's name, timing and
        // effects.
        ResetInitializationVariables();
        dictInventoryItemDelegates[toCreateID].Invoke();

        // Reads the fields just written by the setup method. The arguments go in the order type,
        // timing, name, text, effects, which has to match the InventoryItem constructor.
        return new InventoryItem(toCreateID, toAddType, toAddTiming, toAddName, toAddGameText, toAddEffects);
    }

    /// <summary>
    /// Registers one setup method per supported ID: 1 clue, 12 common items, 12 spells, 12 unique
    /// items and 2 relics. Only Create calls it.
    /// </summary>
    private static void CreateFactoryDictionary()
    {
        // The dictionary is allocated once, and later rebuilds reuse the same instance.
        if (dictInventoryItemDelegates == null)
            dictInventoryItemDelegates = new Dictionary<InventoryItem.InventoryID, InventoryItemDelegate>();

        // Clearing first is required because Dictionary.Add throws ArgumentException on a key that
        // is already present, which would happen on every rebuild triggered by a missing ID. For
        // the same reason, each ID may be added only once in the list below.
        dictInventoryItemDelegates.Clear();

        //Clue
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Clue, Clue);

        //Items
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_38Revolver, Common_38Revolver);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_45Automatic, Common_45Automatic);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Axe, Common_Axe);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Dynamite, Common_Dynamite);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Food, Common_Food);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_OldJournal, Common_OldJournal);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Knife, Common_Knife);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Lantern, Common_Lantern);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_LuckyCigarette, Common_LuckyCigarette);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Shotgun, Common_Shotgun);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_TommyGun, Common_TommyGun);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Common_Whiskey, Common_Whiskey);

        //Spells
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_BindMonster, Spell_BindMonster);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_CloudMemory, Spell_CloudMemory);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_DreadCurseOfAzathoth, Spell_DreadCurseOfAzathoth);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_EnchantWeapon, Spell_EnchantWeapon);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_FindGate, Spell_FindGate);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_FleshWard, Spell_FleshWard);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_Heal, Spell_Heal);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_MistsOfReleh, Spell_MistsOfReleh);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_RedSignOfShuddeMell, Spell_RedSignOfShuddeMell);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_Shrivelling, Spell_Shrivelling);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_VoiceOfRa, Spell_VoiceOfRa);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Spell_Wither, Spell_Wither);


        //Unique Items
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_AlienStatue, Unique_AlienStatue);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_BlueWatcherOfThePyramid, Unique_BlueWatcherOfThePyramid);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_BookOfDzyan, Unique_BookOfDzyan);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_CultesDesGoules, Unique_CultesDesGoules);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_FluteOfTheOuterGods, Unique_FluteOfTheOuterGods);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_HealingStone, Unique_HealingStone);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_LampOfAlhazred, Unique_LampOfAlhazred);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_NamelessCults, Unique_NamelessCults);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_Necronomicon, Unique_Necronomicon);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_RubyOfRlyeh, Unique_RubyOfRlyeh);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_SwordOfGlory, Unique_SwordOfGlory);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Unique_TheKingInYellow, Unique_TheKingInYellow);
        

        //Relic Items
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Relic_LightningGun, Relic_LightningGun);
        dictInventoryItemDelegates.Add(InventoryItem.InventoryID.Relic_CabalaOfSaboth, Relic_CabalaOfSaboth);
    }

    #region Init Variables
    /// <summary>
    /// Sets the values a setup method inherits for any field it leaves untouched: empty name and
    /// text, PreRoll timing, Clue type and a new empty effect list.
    /// </summary>
    private static void ResetInitializationVariables()
    {
        toAddName = string.Empty;
        toAddGameText = string.Empty;
        toAddTiming = InventoryItem.InventoryTiming.PreRoll;
        // Clue is only a fallback, because every setup method below assigns its own type. This
        // default matters only for a setup method that omits the type.
        toAddType = InventoryItem.InventoryType.Clue;
        toAddEffects = new List<GameNotification>();
    }

    /// <summary>
    /// The one entry with type Clue. It is used PostRoll and carries a single ClueReroll
    /// notification built without an amount argument.
    /// </summary>
    private static void Clue()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Clue_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Clue_Text);
        toAddType = InventoryItem.InventoryType.Clue;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.ClueReroll));
    }

    /// <summary>
    /// Plain yellow-die items like this one keep the default PreRoll timing and share
    /// ItemEffect_AddYellow_Text. Each adds one DieYellow notification built with 1, so they differ
    /// only in their title key.
    /// </summary>
    private static void Common_38Revolver()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_38Revolver_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
        toAddType = InventoryItem.InventoryType.CommonItem;
    }

    private static void Common_45Automatic()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_45Automatic_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
        toAddType = InventoryItem.InventoryType.CommonItem;
    }

    private static void Common_Axe()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Axe_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
        toAddType = InventoryItem.InventoryType.CommonItem;
    }

    /// <summary>
    /// The red-die counterpart of the yellow items: shared ItemEffect_AddRed_Text, one DieRed built
    /// with 1, and the default PreRoll timing.
    /// </summary>
    private static void Common_Dynamite()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Dynamite_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// Usable Anytime, with one StaminaCurrent notification built with 1. Common_Whiskey follows
    /// the same pattern for sanity.
    /// </summary>
    private static void Common_Food()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Food_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Common_Food_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddTiming = InventoryItem.InventoryTiming.Anytime;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, 1));
    }
    
    private static void Common_Knife()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Knife_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
    }

    private static void Common_Lantern()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Lantern_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
    }

    private static void Common_LuckyCigarette()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_CigaretteCase_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
    }

    private static void Common_OldJournal()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_OldJournal_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddYellow_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
    }

    /// <summary>
    /// Differs from the other weapons by its PostRoll timing and its ResultToPeril notification
    /// built with 1, and it uses its own text key rather than a shared effect string.
    /// </summary>
    private static void Common_Shotgun()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Shotgun_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Common_Shotgun_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.ResultToPeril, 1));
    }

    /// <summary>
    /// Appends two notifications, yellow then red, to match the shared AddRedYellow text. The list
    /// keeps this append order, while Unique_SwordOfGlory appends the same pair red first.
    /// </summary>
    private static void Common_TommyGun()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_TommyGun_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRedYellow_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// The sanity counterpart of Common_Food: Anytime timing and one SanityCurrent notification
    /// built with 1.
    /// </summary>
    private static void Common_Whiskey()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Common_Whiskey_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Common_Whiskey_Text);
        toAddType = InventoryItem.InventoryType.CommonItem;
        toAddTiming = InventoryItem.InventoryTiming.Anytime;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, 1));
    }

    /// <summary>
    /// A PostRoll spell with one DefeatMonster notification built with 1. This is the same effect
    /// and timing as Unique_FluteOfTheOuterGods, differing only in its type and strings.
    /// </summary>
    private static void Spell_BindMonster()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_BindMonster_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Spell_BindMonster_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DefeatMonster, 1));
    }

    /// <summary>
    /// Usable Anytime, with a SanityAnyFull notification built with 1. Spell_Heal mirrors it with
    /// StaminaAnyFull.
    /// </summary>
    private static void Spell_CloudMemory()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_CloudMemory_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Spell_CloudMemory_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.Anytime;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SanityAnyFull, 1));
    }

    /// <summary>
    /// The only spell whose SpellLock notification is built with 2, and its text is the SpellLock2
    /// variant. The other lock spells pair 1 with ItemEffect_SpellLock1_Text, so the amount and the
    /// text key should be changed together.
    /// </summary>
    private static void Spell_DreadCurseOfAzathoth()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_DreadCurse_Title);
        toAddGameText =Localization.GetString(Localization.StringKey.ItemEffect_SpellLock2_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 2));
    }

    /// <summary>
    /// One of six SpellLock spells, together with FleshWard, MistsOfReleh, RedSignOfShuddeMell,
    /// Shrivelling and Wither, that share PreAndPostRollAfterInitialRoll timing, SpellLock1 text
    /// and one SpellLock built with 1. They differ only in their title key.
    /// </summary>
    private static void Spell_EnchantWeapon()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_EnchantWeapon_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    /// <summary>
    /// Uses Move timing with one GateOpens notification built with 1. Relic_LightningGun is the
    /// only other entry timed for Move.
    /// </summary>
    private static void Spell_FindGate()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_FindGate_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Spell_FindGate_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.Move;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens, 1));
    }

    private static void Spell_FleshWard()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_FleshWard_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    /// <summary>
    /// The stamina counterpart of Spell_CloudMemory: Anytime timing and one StaminaAnyFull
    /// notification built with 1.
    /// </summary>
    private static void Spell_Heal()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_Heal_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Spell_Heal_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.Anytime;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.StaminaAnyFull, 1));
    }

    private static void Spell_MistsOfReleh()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_MistsOfReleh_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    private static void Spell_RedSignOfShuddeMell()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_RedSignOfShuddeMell_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    private static void Spell_Shrivelling()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_Shrivelling_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    /// <summary>
    /// A PostRoll spell with one ResultToAny notification built with 1, shown with its own text
    /// key.
    /// </summary>
    private static void Spell_VoiceOfRa()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_VoiceOfRa_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Spell_VoiceOfRa_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.ResultToAny, 1));
    }

    private static void Spell_Wither()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Spell_Whither_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_SpellLock1_Text);
        toAddType = InventoryItem.InventoryType.Spell;
        toAddTiming = InventoryItem.InventoryTiming.PreAndPostRollAfterInitialRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SpellLock, 1));
    }

    /// <summary>
    /// One of seven unique items, together with BookOfDzyan, CultesDesGoules, LampOfAlhazred,
    /// NamelessCults, RubyOfRlyeh and TheKingInYellow, that add one DieRed built with 1 under the
    /// shared AddRed text and keep the default PreRoll timing.
    /// </summary>
    private static void Unique_AlienStatue()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_AlienStatue_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// A PostRoll unique item whose ResultToLore notification is built without an amount argument.
    /// </summary>
    private static void Unique_BlueWatcherOfThePyramid()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_BlueWatcher_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Unique_BlueWatcher_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.ResultToLore));
    }

    private static void Unique_BookOfDzyan()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_BookOfDzyan_Title);
        toAddGameText =Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    private static void Unique_CultesDesGoules()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_CultesDesGoules_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// Shares the DefeatMonster effect and PostRoll timing of Spell_BindMonster, but is typed
    /// UniqueItem.
    /// </summary>
    private static void Unique_FluteOfTheOuterGods()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_FluteOfTheOuterGods_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Unique_FluteOfTheOuterGods_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddTiming = InventoryItem.InventoryTiming.PostRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DefeatMonster, 1));
    }

    /// <summary>
    /// Sets PreRoll explicitly, which equals the reset default. It then appends two notifications
    /// built without an amount, sanity-full first and stamina-full second, in that list order.
    /// </summary>
    private static void Unique_HealingStone()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_HealingStone_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Unique_HealingStone_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddTiming = InventoryItem.InventoryTiming.PreRoll;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrentFull));
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrentFull));
    }

    private static void Unique_LampOfAlhazred()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_LampOfAlhazred_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    private static void Unique_NamelessCults()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_NamelessCults_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);       
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// Pairs a DieRed built with 1 with a ClueCurrent notification built without an amount, and
    /// uses its own text key instead of the shared AddRed string.
    /// </summary>
    private static void Unique_Necronomicon()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_Necronomicon_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Unique_Necronomicon_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
    }

    private static void Unique_RubyOfRlyeh()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_RubyOfRlyeh_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// Appends red before yellow under the AddRedYellow text, the reverse of the order used in
    /// Common_TommyGun.
    /// </summary>
    private static void Unique_SwordOfGlory()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_SwordofGlory_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRedYellow_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
    }

    private static void Unique_TheKingInYellow()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Unique_TheKingInYellow_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.ItemEffect_AddRed_Text);
        toAddType = InventoryItem.InventoryType.UniqueItem;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
    }

    /// <summary>
    /// A relic that keeps the default PreRoll timing. Its DieGreenRecover notification is the only
    /// one in this factory built with 3.
    /// </summary>
    private static void Relic_CabalaOfSaboth()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Relic_CabalaOfSaboth_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Relic_CabalaOfSaboth_Text);
        toAddType = InventoryItem.InventoryType.Relic;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DieGreenRecover, 3));
    }

    /// <summary>
    /// Move-timed relic with a single DefeatAllMonsters notification built without an amount
    /// argument.
    /// </summary>
    private static void Relic_LightningGun()
    {
        toAddName = Localization.GetString(Localization.StringKey.Item_Relic_LightningGun_Title);
        toAddGameText = Localization.GetString(Localization.StringKey.Item_Relic_LightningGun_Text);
        toAddType = InventoryItem.InventoryType.Relic;
        toAddTiming = InventoryItem.InventoryTiming.Move;
        toAddEffects.Add(new GameNotification(GameNotification.GameNotificationType.DefeatAllMonsters));
    }
    #endregion
}
