/*
 * Models one inventory card: its ID, category, when it may be played, display text, a list of
 * effect notifications and a count of remaining uses. UseItem spends a use and sends each effect,
 * then a category-specific "used" notice, to the GameNotificationProcessor singleton. A static
 * lookup maps card IDs to categories, and GetClueToken builds a clue card through ModelFactory.
 * Reset puts the use count back to one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class InventoryItem
{
    /// <summary>
    /// Invalid is 0, so a default InventoryID names no card; ConvertIDToInventoryType has no case
    /// for Invalid or any Investigator_ ID, so those take its error path.
    /// </summary>
    public enum InventoryID
    {
        Invalid = 0,

        //Case Cards
        Clue,

        //Investigator Cards
        Investigator_Professor,
        Investigator_Gangster,
        Investigator_Photographer,
        Investigator_Researcher,
        Investigator_Dilettante,
        Investigator_Doctor,
        Investigator_PrivateEye,
        Investigator_Psychologist,
        Investigator_Handyman,
        Investigator_Drifter,
        Investigator_Entertainer,
        Investigator_Psychic,
        Investigator_Actress,
        Investigator_Urchin,
        Investigator_MartialArtist,
        Investigator_Dreamer,

        //Ally Cards
        Ally_Researcher,
        Ally_MonsterHunter,
        Ally_FortuneTeller,

        //Common Item Cards
        Common_38Revolver,
        Common_45Automatic,
        Common_Axe,
        Common_Dynamite,
        Common_Food,
        Common_OldJournal,
        Common_Knife,
        Common_Lantern,
        Common_LuckyCigarette,
        Common_Shotgun,
        Common_TommyGun,
        Common_Whiskey,

        //Spell Cards
        Spell_BindMonster,
        Spell_CloudMemory,
        Spell_DreadCurseOfAzathoth,
        Spell_EnchantWeapon,
        Spell_FindGate,
        Spell_FleshWard,
        Spell_Heal,
        Spell_MistsOfReleh,
        Spell_RedSignOfShuddeMell,
        Spell_Shrivelling,
        Spell_VoiceOfRa,
        Spell_Wither,

        //Unique Item Cards
        Unique_AlienStatue,
        Unique_BlueWatcherOfThePyramid,
        Unique_BookOfDzyan,
        Unique_CultesDesGoules,
        Unique_FluteOfTheOuterGods,
        Unique_HealingStone,
        Unique_LampOfAlhazred,
        Unique_NamelessCults,
        Unique_Necronomicon,
        Unique_RubyOfRlyeh,
        Unique_SwordOfGlory,
        Unique_TheKingInYellow,

        //Relic
        Relic_LightningGun,
        Relic_CabalaOfSaboth
    }

    /// <summary>
    /// Focus, InvestigatorAbility and Any are never returned by ConvertIDToInventoryType, so they
    /// come only from a type passed to a constructor.
    /// </summary>
    public enum InventoryType
    {
        CommonItem = 0,
        Focus,
        InvestigatorAbility,
        UniqueItem,
        Spell,
        Ally,
        Clue,
        Relic,
        Any
    }

    public enum InventoryTiming
    {
        Anytime = 0,
        Move,
        PostRoll,
        PreRoll,
        PreAndPostRollAfterInitialRoll
    }

    private InventoryID id;
    private InventoryType type;
    private string name;
    private string gameText;
    /// <summary>
    /// The constructors keep the caller's list itself, not a copy. A null list makes Effects,
    /// UseItem and RegisterEventSource throw when they enumerate it.
    /// </summary>
    private List<GameNotification> effects;
    private int numUses;
    /// <summary>
    /// Only the first constructor leaves this PreRoll default in place; the other two overwrite it
    /// with their timing argument.
    /// </summary>
    private InventoryTiming timing = InventoryTiming.PreRoll;

    /// <summary>
    /// Timing stays PreRoll and the item starts with one use.
    /// </summary>
    public InventoryItem(InventoryID newID, InventoryType inventoryType, string inventoryName, string inventoryGameText, List<GameNotification> inventoryEffects)
    {
        id = newID;
        type = inventoryType;
        name = inventoryName;
        gameText = inventoryGameText;
        effects = inventoryEffects;
        numUses = 1;
    }
                             
    public InventoryItem(InventoryID newID, InventoryType newType, InventoryTiming newTiming, string newName, string newGameText, List<GameNotification> newEffects)
    {
        id = newID;
        type = newType;
        timing = newTiming;
        name = newName;
        gameText = newGameText;
        effects = newEffects;
        numUses = 1;
    }

    /// <summary>
    /// The only constructor that sets the use count; the value is stored unchecked, so zero or a
    /// negative count is accepted.
    /// </summary>
    public InventoryItem(InventoryID newID, InventoryType newType, InventoryTiming newTiming, string newName, string newGameText, int newUses, List<GameNotification> newEffects)
    {
        id = newID;
        type = newType;
        timing = newTiming;
        name = newName;
        gameText = newGameText;
        effects = newEffects;
        numUses = newUses;
    }

    #region Public Access
    public InventoryID ID
    {
        get { return id; }
    }
    public InventoryType Type
    {
        get { return type; }
    }

    public InventoryTiming Timing
    {
        get { return timing; }
    }

    public string Name
    {
        get { return name; }
    }
    public string GameText
    {
        get { return gameText; }
    }

    /// <summary>
    /// ToArray builds a new array on every read, so changing the returned array leaves the stored
    /// list as it was.
    /// </summary>
    public GameNotification[] Effects
    {
        get { return effects.ToArray(); }
    }

    public int NumberUses
    {
        get { return numUses; }
        // The setter stores any value without a range check.
        set { numUses = value; }
    }

    public static InventoryItem GetClueToken()
    {
        return ModelFactory.CreateInventoryItem(InventoryID.Clue);
    }

    /// <summary>
    /// Always sets one use, whatever count the item was built with: an item built with 3 uses reads
    /// 1 after Reset.
    /// </summary>
    public void Reset()
    {
        numUses = 1;
    }

    public override string ToString()
    {
        return String.Format("[InventoryItem: ID={0}, Type={1}, Timing={2}, Name={3}, GameText={4}]", ID, Type, Timing, Name, GameText);
    }

    /// <summary>
    /// The count is not checked first: at 0 uses it drops to -1 and the effects are still posted.
    /// </summary>
    public void UseItem()
    {
        numUses--;
        GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
        foreach (GameNotification gameNote in effects)
        {
            // An effect whose Source is set, for example by RegisterEventSource, is posted with
            // that source as sender. An effect with no source is posted with this item as sender.
            if (gameNote.Source != null)
            {
                notificationProcessor.PostNotification(gameNote, gameNote.Source);
            }
            else
            {
                notificationProcessor.PostNotification(gameNote, this);
            }
        }

        // This runs after all effects are posted, so listeners see the effects before the usage
        // notice. Ally, Relic, Focus, InvestigatorAbility and Any items post no usage notice.
        switch (type)
        {
            case InventoryType.Spell:
                notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.SpellUsed), this);
                break;
            case InventoryType.Clue:
                notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.ClueUsed), this);
                break;
            case InventoryType.CommonItem:
                notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.CommonUsed), this);
                break;
            case InventoryType.UniqueItem:
                notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.UniqueUsed), this);
                break;
        }
    }

    /// <summary>
    /// Maps an ID to its category by its group of cases: for example Spell_Heal gives Spell and
    /// Ally_Researcher gives Ally.
    /// </summary>
    public static InventoryType ConvertIDToInventoryType(InventoryID toConvert)
    {

        switch (toConvert)
        {
            case InventoryID.Common_38Revolver:
            case InventoryID.Common_45Automatic:
            case InventoryID.Common_Axe:
            case InventoryID.Common_Dynamite:
            case InventoryID.Common_Food:
            case InventoryID.Common_OldJournal:
            case InventoryID.Common_Knife:
            case InventoryID.Common_Lantern:
            case InventoryID.Common_LuckyCigarette:
            case InventoryID.Common_Shotgun:
            case InventoryID.Common_TommyGun:
            case InventoryID.Common_Whiskey:
                return InventoryType.CommonItem;

            case InventoryID.Spell_BindMonster:
            case InventoryID.Spell_CloudMemory:
            case InventoryID.Spell_DreadCurseOfAzathoth:
            case InventoryID.Spell_EnchantWeapon:
            case InventoryID.Spell_FindGate:
            case InventoryID.Spell_FleshWard:
            case InventoryID.Spell_Heal:
            case InventoryID.Spell_MistsOfReleh:
            case InventoryID.Spell_RedSignOfShuddeMell:
            case InventoryID.Spell_Shrivelling:
            case InventoryID.Spell_VoiceOfRa:
            case InventoryID.Spell_Wither:
                return InventoryType.Spell;

            case InventoryID.Unique_AlienStatue:
            case InventoryID.Unique_BlueWatcherOfThePyramid:
            case InventoryID.Unique_BookOfDzyan:
            case InventoryID.Unique_CultesDesGoules:
            case InventoryID.Unique_FluteOfTheOuterGods:
            case InventoryID.Unique_HealingStone:
            case InventoryID.Unique_LampOfAlhazred:
            case InventoryID.Unique_NamelessCults:
            case InventoryID.Unique_Necronomicon:
            case InventoryID.Unique_RubyOfRlyeh:
            case InventoryID.Unique_SwordOfGlory:
            case InventoryID.Unique_TheKingInYellow:
                return InventoryType.UniqueItem;

            case InventoryID.Clue:
                return InventoryType.Clue;

            case InventoryID.Ally_Researcher:
            case InventoryID.Ally_MonsterHunter:
            case InventoryID.Ally_FortuneTeller:
                return InventoryType.Ally;

            case InventoryID.Relic_LightningGun:
            case InventoryID.Relic_CabalaOfSaboth:
                return InventoryType.Relic;
        }
        // IDs with no case, such as Invalid or Investigator_Doctor, are logged as errors and then
        // return Clue. A caller cannot tell this fallback from a real clue without reading the
        // log.
        UnityEngine.Debug.LogError("InventoryItem.ConvertIDToInventoryType - Unable to convert ID: " + toConvert + " to type");
        return InventoryType.Clue;
    }

    #endregion

    /// <summary>
    /// Sets this item as the Source of every effect, so UseItem posts each one through its source
    /// branch with this item as sender. It is protected and no code in this class calls it.
    /// </summary>
    protected void RegisterEventSource()
    {
        foreach (GameNotification gameNote in effects)
        {
            gameNote.Source = this;
        }
    }
}
