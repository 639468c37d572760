/*
 * Models location effects and monster tasks, both of which act by posting GameNotification objects
 * to GameNotificationProcessor.Instance. A LocationEffect holds a timing and a notification list;
 * its lifecycle methods post that list only when the timing matches the hook being called, and
 * LeftPlay posts a GlobalRemoveWithSource notification naming the effect. Monster extends Task
 * with an ID, name, trophy value and a list of LocationEffects. On activation it posts the
 * notifications of its Immediate effects with itself as source, and on deactivation or Reset it
 * posts GlobalRemoveWithSource with itself as source.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocationEffect
{
    /// <summary>
    /// Selects which lifecycle hook posts the effect's notifications: Immediate for EnteredPlay,
    /// OnActive, OnInactive and Success for the matching methods. The other values are read by the
    /// qualifier text or by callers.
    /// </summary>
    public enum EffectTiming
    {
        Immediate,
        Terror,
        Entry,
        StormEffect,
        Success,
        AtMidnight,
        OnActive,
        OnInactive,
        GainAlly,
        ActionRequired
    }

    /// <summary>
    /// Stored and exposed through Condition, but no method shown here reads it when firing.
    /// </summary>
    public enum EffectConditional
    {
        None,
        MonsterInPlay
    }

    private EffectTiming myTiming;
    private EffectConditional myCondition;
    public string effectDescription;
    /// <summary>
    /// Never set by the constructors; it stays null until a caller assigns OriginObject.
    /// </summary>
    private System.Object originObject;
    /// <summary>
    /// Defaults to true. Of the firing methods, only FireNotifications, and EnteredPlay through it,
    /// checks this flag.
    /// </summary>
    private bool isActive = true;
    private List<GameNotification> effects = new List<GameNotification>();

    /// <summary>
    /// Keeps the caller's list itself, not a copy, and stamps this effect as Source on each
    /// notification in it. A null list throws in the foreach.
    /// </summary>
    public LocationEffect(EffectTiming whenToFire, string description, List<GameNotification> whatToFire)
    {
        this.myTiming = whenToFire;
        this.effectDescription = description;
        this.effects = whatToFire;
        
        foreach (GameNotification note in effects)
            note.Source = this;
    }

    /// <summary>
    /// Runs the three-argument constructor first and then sets the condition; the other constructor
    /// leaves it at None, the enum's zero value.
    /// </summary>
    public LocationEffect(EffectTiming whenToFire, EffectConditional underWhatCondition, string description, List<GameNotification> whatToFire)
        : this(whenToFire, description, whatToFire)
    {
        this.myCondition = underWhatCondition;
    }


    public EffectTiming Timing
    {
        get { return myTiming; }
    }

    public EffectConditional Condition
    {
        get { return myCondition; }
        set { myCondition = value; }
    }

    public bool IsActive
    {
        get { return isActive; }
        set { isActive = value; }
    }

    public List<GameNotification> Effects
    {
        // Returns a new list each time, so callers cannot add or remove entries, though they share
        // the notification objects.
        get { return new List<GameNotification>(effects); }
    }

    public string EffectDescription
    {
        get { return effectDescription; }
    }

    public object OriginObject
    {
        get { return originObject; }
        set { originObject = value; }
    }

    /// <summary>
    /// Does this location effect have an effect for a storm?
    /// </summary>
    public bool IsStormEffect()
    {
        // Checks the notifications' IDs, not myTiming, so an effect with StormEffect timing but no
        // StormEffect notification returns false.
        foreach (GameNotification effect in effects)
        {
            if (effect.ID == GameNotification.GameNotificationType.StormEffect)
                return true;
        }

        return false;
    }


    /// <summary>
    /// Gets the effect description with the timing qualifier included if weather, terror, at midnight, etc.
    /// </summary>
    public string EffectDescriptionWithQualifier
    {
        get
        {
            string description = string.Empty;

            // Only AtMidnight, Terror, Entry, StormEffect and GainAlly get a prefix. Every other
            // timing leaves description empty, so the plain effectDescription is returned.
            switch (myTiming)
            {
                case LocationEffect.EffectTiming.AtMidnight:
                    description = Localization.GetString(Localization.StringKey.LocationEffect_Midnight_Starter);
                    break;
                case LocationEffect.EffectTiming.Terror:
                    description = Localization.GetString(Localization.StringKey.LocationEffect_Terror_Starter);
                    break;
                case LocationEffect.EffectTiming.Entry:
                    description = Localization.GetString(Localization.StringKey.LocationEffect_Entry_Starter);
                    break;
                case LocationEffect.EffectTiming.StormEffect:
                    description = Localization.GetString(Localization.StringKey.LocationEffect_Storm_Description);
                    break;
                case LocationEffect.EffectTiming.GainAlly:
                    description = Localization.GetString(Localization.StringKey.LocationEffect_GainAlly_Starter);
                    break;
            }

            // Plain concatenation, so any spacing between prefix and text must come from the
            // localized strings.
            description += this.effectDescription;

            return description;
        }
    }

    public void BecameActive()
    {
        // Posts every notification with this effect as source, regardless of IsActive.
        if (myTiming == EffectTiming.OnActive)
        {
            foreach (GameNotification notification in effects)
                GameNotificationProcessor.Instance.PostNotification(notification, this);
        }
    }
    
    public void BecameInactive()
    {
        if (myTiming == EffectTiming.OnInactive)
        {
            foreach (GameNotification notification in effects)
                GameNotificationProcessor.Instance.PostNotification(notification, this);
        }
    }

    public void EnteredPlay()
    {
        // The null argument is unused, since FireNotifications ignores its parameter; this path
        // does respect IsActive.
        if (myTiming == EffectTiming.Immediate)
            FireNotifications(null);
    }

    public void LeftPlay()
    {
        // Posted whatever the timing, so every effect leaving play sends one
        // GlobalRemoveWithSource notification naming itself.
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalRemoveWithSource), this);
    }

    public void CompletedSuccessfully()
    {
        if (myTiming == EffectTiming.Success)
        {
            foreach (GameNotification notification in effects)
                GameNotificationProcessor.Instance.PostNotification(notification, this);
        }
    }

    public void FireNotifications(GameNotification note)
    {
        // An inactive effect posts nothing through this path.
        if (!this.isActive)
            return;

        GameNotificationProcessor processor = GameNotificationProcessor.Instance;
        foreach (GameNotification notification in effects)
            processor.PostNotification(notification, this);
    }
}

public class Monster : Task
{
    /// <summary>
    /// Values are sequential from INVALID = 0, and IDs are cast to int elsewhere, e.g. in
    /// MonsterSpecific notifications, so inserting or reordering entries shifts those numbers.
    /// </summary>
    public enum MonsterID
    {
        INVALID = 0,
        BLACK_MAN,
        BLOATED_WOMAN,
        BLOODY_TONGUE,
        BYAKHEE,
        CHTHONIAN,
        CULTIST,
        DARK_PHARAOH,
        DARK_YOUNG,
        DIMENSIONAL_SHAMBLER,
        ELDER_THING,
        FIRE_VAMPIRE,
        FLYING_POLYP,
        GHOUL,
        GHOST,
        HAUNTER_DARK,
        HIGH_PRIEST,
        HOUND_TINDALOS,
        MANIAC,
        MIGO,
        SHOGGOTH,
        VAMPIRE,
        WARLOCK,
        WITCH,
        ZOMBIE,
        DEEPONE_HYBRID,
        DEEPONE,
        DEEPONE_WARRIOR,
        PRIESTOFDAGON,
        MARSHDESCENDANT,
        FEEDINGFRENZY,
        WRAITH,
        SKELETON,
        PROTO_SHOGGOTH,
        TCHO_TCHO,
        TCHO_TCHO_PRIEST,
        STARSPAWN,
        YIGCULTIST,
        SERPENTPERSON,
        SERPENTWARRIOR,
        COBRA,
        YIGPRIESTESS,
        FORMLESS_SPAWN,
        HUNTING_HORROR,
        AKHLUT,
        ALBINO_BYAKHEE,
        ANCIENT_YETI,
        ITHAQUACULTIST,
        DARKDRUID,
        GNOPHKEH,
        GRIZZLY,
        STORMCROW,
        WOLF_PACK,
        YETI,
        RIOT_MONSTER,
        LUNATIC,
        KING_IN_YELLOW,
        DP_CULTIST,
        DARK_ATTENDANTS,
        LIVING_MUMMY,
        DP_BLOATEDWOMAN,
        SHUGERON,
        SPAWN_OF_SEBACK,
        TELLER_OF_TALES,
        FATHER_OF_BATS,
        SKINLESS_ONE,
        /// <summary>
        /// Follows SKINLESS_ONE, so its value is one more than the last real monster ID.
        /// </summary>
        NUM_MONSTERS
    }

    private MonsterID monsterID;
    private string name;
    private int trophyValue;
    private Task coveredTask;
    /// <summary>
    /// Public and mutable, so callers can change it directly, unlike the copy returned by Effects.
    /// </summary>
    public List<LocationEffect> effects = new List<LocationEffect>();

    public Monster(MonsterID newID, string newName, string newFlavor, int newTrophyValue, List<RollRequirement> newRequiredRoll, List<GameNotification> newResults, List<LocationEffect> newEffects)
        : base(MonsterStatus.None, newRequiredRoll, newResults)
    {
        monsterID = newID;
        name = newName;
        // flavorText is an inherited field, set here after the base Task constructor has run.
        flavorText = newFlavor;
        trophyValue = newTrophyValue;
        // The list was just created by the field initializer, so Clear has nothing to remove;
        // newEffects entries are then copied in, and null simply leaves it empty.
        effects.Clear();
        if (newEffects != null)
            effects.AddRange(newEffects);
    }

    public MonsterID MonsterTaskID
    {
        get { return monsterID; }
    }

    public string Name
    {
        get { return name; }
    }

    public int Trophy
    {
        get { return trophyValue; }
    }

    public Task CoveredTask
    {
        get { return coveredTask; }
        set { coveredTask = value; }
    }

    public List<LocationEffect> Effects
    {
        // Returns a fresh copy; mutate the public effects field to change the monster's own list.
        get { return new List<LocationEffect>(effects); }
    }

    public void MonsterBecameActive()
    {
        GameNotificationProcessor processor = GameNotificationProcessor.Instance;
        foreach (LocationEffect effect in effects)
        {
            // Only Immediate effects fire on activation. Notifications are posted with the
            // monster, not the LocationEffect, as source, and the LocationEffect's IsActive flag
            // is not consulted.
            if (effect.Timing == LocationEffect.EffectTiming.Immediate)
                foreach (GameNotification notification in effect.Effects)
                    processor.PostNotification(notification, this);
        }
    }

    public void MonsterBecameInactive()
    {
        GameNotificationProcessor processor = GameNotificationProcessor.Instance;
        // Posts a GlobalRemoveWithSource notification that names the monster as its source.
        processor.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalRemoveWithSource), this);
    }

    /// <summary>
    /// Add temporary roll requirements.
    /// </summary>
    public void AddTemporaryRollRequirements(List<RollRequirement> toAdd)
    {
        // The same entries go into both inherited lists; calling twice with one list adds
        // duplicates to each, and a null list throws from AddRange.
        tempItems.AddRange(toAdd);
        requiredItems.AddRange(toAdd);
    }

    public static bool IsMonsterDeepOne(MonsterID idToCheck)
    {
        // Exactly three IDs count as Deep Ones: DEEPONE, DEEPONE_HYBRID and DEEPONE_WARRIOR.
        if (idToCheck == MonsterID.DEEPONE || idToCheck == MonsterID.DEEPONE_HYBRID || idToCheck == MonsterID.DEEPONE_WARRIOR)
            return true;

        return false;
    }

    public static bool IsMonsterFormlessSpawn(MonsterID idToCheck)
    {
        return (idToCheck == Monster.MonsterID.FORMLESS_SPAWN);
    }

    public override void Reset()
    {
        base.Reset();

        // Runs after base.Reset and before coveredTask is cleared, so the GlobalRemoveWithSource
        // notification is posted by every Reset, even when the monster was never activated.
        MonsterBecameInactive();

        coveredTask = null;
    }

    public override string ToString()
    {
        // isPendingComplete is inherited from Task.
        return string.Format("[Monster: Type={0}, Name={1}, PendingComplete={2}]", monsterID, Name, isPendingComplete);
    }
}
