/*
 * Models one ally card: data fixed at construction (identity, cost, starting location, effect
 * texts and a list of game notifications) plus mutable play state, which is a card state and an
 * ability cool-down flag. UseAbility first asks CanUseAbility, which reads the GameModel singleton
 * for the game phase, the active investigator and the active location. If the ability is allowed,
 * UseAbility posts each stored notification through GameNotificationProcessor and, unless the
 * reset timing is Anytime, sets the cool-down. NotifyAlly, Load and ResetAbility change the
 * cool-down from outside, and static helpers map inventory IDs to costs and states to image names.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ally {
    /// <summary>
    /// Values 1 to 8 and 20 are set explicitly; Nyarlathotep has no initializer, so it takes the
    /// next value after 20, which is 21.
    /// </summary>
    public enum AllyID : int {NONE = 0, HEALER = 1, PRIESTESS = 2, MONSTER_HUNTER = 3,
        FORTUNE_TELLER = 4, HISTORIAN = 5, RESEARCHER = 6, EGYPTOLOGY_CONSULTANT = 7,
        EMISSARY = 8,
        EXPEDITION_LEADER = 20,
        Nyarlathotep,
    };
    public enum AllyState : int {NORMAL = 0, LOCKED = 1, DEAD = 2, INSANE = 3};
    /// <summary>
    /// Image names returned by GetStatusImageName for dead, insane and normal cards.
    /// </summary>
    const string kAnimDead = "Bloody";
    const string kAnimInsane = "Shatter";
    const string kAnimNormal = "Normal";
    AllyID _id;
    string _name;
    string _title;
    int _cost;
    Location.LocationID _startingLocation;
    string _gameEffectText;
    string _gameEffectTitle;
    /// <summary>
    /// Readonly fixes only the reference; the GameEffects property returns this same list, so
    /// callers can still add or remove entries.
    /// </summary>
    readonly List<GameNotification> _gameEffects;
    AllyState _currentState;
    /// <summary>
    /// Set by UseAbility, NotifyAlly or Load, and cleared by ResetAbility or Load; while it is
    /// true, CanUseAbility returns false for every ally.
    /// </summary>
    bool _abilityOnCooldown;
    Investigator.InvestigatorAbilityResetTiming _timing;

    /// <summary>
    /// Wraps the notification type in a new GameNotification and chains to the single-effect
    /// constructor, so an ally built this way starts with exactly one effect.
    /// </summary>
    public Ally(AllyID id, string name, string title, int cost, Location.LocationID startingLocation,
        string gameEffectText, string gameEffectTitle, GameNotification.GameNotificationType effect, Investigator.InvestigatorAbilityResetTiming timing)
        : this(id, name, title, cost, startingLocation, gameEffectText, gameEffectTitle, new GameNotification(effect), timing)
    {

    }

    /// <summary>
    /// Every ally starts in NORMAL state with its ability ready, and the effect list is created
    /// here, so it is never null.
    /// </summary>
    public Ally(AllyID id, string name, string title, int cost, Location.LocationID startingLocation,
        string gameEffectText, string gameEffectTitle, GameNotification effect, Investigator.InvestigatorAbilityResetTiming timing)
    {
        _id = id;
        _name = name;
        _title = title;
        _cost = cost;
        _startingLocation = startingLocation;
        _gameEffectText = gameEffectText;
        _gameEffectTitle = gameEffectTitle;
        _gameEffects = new List<GameNotification>();
        _gameEffects.Add(effect);
        _currentState = AllyState.NORMAL;
        _abilityOnCooldown = false;
        _timing = timing;
    }

    /// <summary>
    /// AddRange copies the entries into a fresh list, so later changes to the caller's list do not
    /// reach this ally, though the GameNotification objects themselves are shared; a null list
    /// throws ArgumentNullException.
    /// </summary>
    public Ally(AllyID id, string name, string title, int cost, Location.LocationID startingLocation,
        string gameEffectText, string gameEffectTitle, List<GameNotification> effects, Investigator.InvestigatorAbilityResetTiming timing)
    {
        _id = id;
        _name = name;
        _title = title;
        _cost = cost;
        _startingLocation = startingLocation;
        _gameEffectText = gameEffectText;
        _gameEffectTitle = gameEffectTitle;
        _gameEffects = new List<GameNotification>();
        _gameEffects.AddRange(effects);
        _currentState = AllyState.NORMAL;
        _abilityOnCooldown = false;
        _timing = timing;
    }

    #region Properties
    public AllyID Id { get { return _id; }}
    public string Name { get { return _name; } }
    public string Title { get { return _title; } }
    public int Cost { get { return _cost; } }
    public Location.LocationID StartingLocation { get { return _startingLocation; } }
    public string GameEffectText { get { return _gameEffectText; } }
    public string GameEffectTitle { get { return _gameEffectTitle; } }
    public List<GameNotification> GameEffects { get { return _gameEffects; } }
    public AllyState CurrentState { get { return _currentState; } set { _currentState = value; } }
    /// <summary>
    /// An empty slot (NONE) or a dead or insane ally may be replaced; NORMAL and LOCKED allies may
    /// not.
    /// </summary>
    public bool IsReplaceable { get { return (Id == AllyID.NONE || _currentState == AllyState.DEAD || _currentState == AllyState.INSANE); } }
    public bool IsAbilityOnCooldown { get { return _abilityOnCooldown; } }
    #endregion

    /// <summary>
    /// Loads game play associated states, such as the X-Card state or use-ability cool down.  
    /// Call only when loading or when adding to the location (to set initial card state).
    /// Should load using the AllyManager since invalid replacements would cause an issue here.
    /// </summary>
    /// <param name="state">State.  Normal/Dead/Insane.</param>
    /// <param name="abilityOnCooldown">Ability on cool down.  Usually set to false.</param>
    public void Load(AllyState state, bool abilityOnCooldown)
    {
        _currentState = state;
        _abilityOnCooldown = abilityOnCooldown;
    }

    /// <summary>
    /// Sets the cool-down only when the notification names this ally's own ability. For example,
    /// AllyAbility_Researcher cools a RESEARCHER but leaves a FORTUNE_TELLER unchanged, and any
    /// notification type not listed in the switch changes nothing.
    /// </summary>
    public void NotifyAlly(GameNotification.GameNotificationType notificationId)
    {
        switch(notificationId)
        {
            case GameNotification.GameNotificationType.AllyAbility_FortuneTeller:
                if (Id == AllyID.FORTUNE_TELLER)
                    _abilityOnCooldown = true;
                break;
            case GameNotification.GameNotificationType.AllyAbility_MonsterHunter:
                if (Id == AllyID.MONSTER_HUNTER)                
                    _abilityOnCooldown = true;
                break;
            case GameNotification.GameNotificationType.AllyAbility_Researcher:
                if (Id == AllyID.RESEARCHER)
                    _abilityOnCooldown = true;
                break;
            case GameNotification.GameNotificationType.AllyAbility_Emissary:
                if (Id == AllyID.EMISSARY)
                    _abilityOnCooldown = true;
                break;
            case GameNotification.GameNotificationType.AllyAbility_Priestess:
                if (Id == AllyID.PRIESTESS)
                    _abilityOnCooldown = true;
                break;
        }
    }

    /// <summary>
    /// Uses the ability and sets the cool down flag (if applicable)
    /// </summary>
    public void UseAbility()
    {
        // The check runs first, so a blocked ability posts nothing and leaves the cool-down as it
        // was. An allowed ability posts every stored effect in list order, with this ally as the
        // source. With Anytime timing the flag is not set here, so the ability can be used again
        // as long as CanUseAbility allows it.
        if (CanUseAbility())
        {
            //Notify properly.
            foreach (GameNotification gn in GameEffects)
                GameNotificationProcessor.Instance.PostNotification(gn, this);

            //Cool down if necessary
            if(_timing != Investigator.InvestigatorAbilityResetTiming.Anytime)
                _abilityOnCooldown = true;
        }
    }

    /// <summary>
    /// Resets the ability to active state.
    /// </summary>
    public void ResetAbility() { _abilityOnCooldown = false; }

    /// <summary>
    /// Can the investigator use the ally's ability?  Logic based partly on where the investigators are.
    /// </summary>
    /// <returns><c>true</c>, if use ability was caned, <c>false</c> otherwise.</returns>
    public bool CanUseAbility()
    {
        // These general checks run before any per-ally rule: an empty slot, an active cool-down,
        // the Midnight phase or any state other than NORMAL blocks use.
        if (Id == AllyID.NONE || _abilityOnCooldown || GameModel.Instance.State == GameModel.GameState.Midnight || CurrentState != AllyState.NORMAL)
            return false;

        // Compares the cost with the active investigator's trophies; for example, a cost of 2 with
        // 1 trophy returns false. Nothing is deducted here.
        if (GameModel.Instance.ActiveInvestigator.Trophies < Cost)
            return false;

        // The location may be null; only the MONSTER_HUNTER and EMISSARY branches read it, and
        // both test it for null first.
        Location l = GameModel.Instance.ActiveLocation;
        GameModel.GameState state = GameModel.Instance.State;
        switch (Id)
        {
            case AllyID.HISTORIAN:
            case AllyID.EGYPTOLOGY_CONSULTANT:
                // Every effect must have an impact, and then the game must be in one of four
                // phases: Move, a pre-roll phase or StudentPostComplete.
                foreach (GameNotification effect in _gameEffects)
                {//Every effect needs to have an impact for this to be usable
                    if (!GameModel.Instance.EffectHasImpact(effect))
                    {
                        return false;
                    }
                }
                return (state == GameModel.GameState.Move || state == GameModel.GameState.LocationResolve_PreRoll ||
                    state == GameModel.GameState.LocationResolve_PreFirstRoll || state == GameModel.GameState.LocationResolve_StudentPostComplete);
            case AllyID.HEALER:
                Investigator investigator = GameModel.Instance.ActiveInvestigator;
                // Usable when sanity or stamina differs from its maximum; for example, sanity 3 of
                // 5 with full stamina returns true, while both at maximum return false.
                return (investigator.CurrentSanity != investigator.MaxSanity || investigator.CurrentStamina != investigator.MaxStamina);
            case AllyID.MONSTER_HUNTER:
                // Needs a post-roll or StudentPostComplete phase and at least one monster task at
                // the active location.
                return ((state == GameModel.GameState.LocationResolve_PostRoll ||
                    state == GameModel.GameState.LocationResolve_StudentPostComplete) && l != null && l.GetNumberMonsterTasks() != 0);
            case AllyID.PRIESTESS:
                // Outside a CampaignNyarlathotep campaign the cast gives null and the ability is
                // refused; inside it, there must be a current lingering effect other than
                // NoEffect.
                CampaignNyarlathotep c = GameModel.Instance.Campaign as CampaignNyarlathotep;
                if (c == null)
                    return false;
                else
                    return (c.CurrentLingeringEffect.Id != LingeringEffect.LingeringEffectId.NoEffect);
            case AllyID.EMISSARY:
                // One effect with an impact is enough; if none has one, the result falls back to
                // whether the active location has a terror effect.
                foreach (GameNotification effect in _gameEffects)
                {//Only one of effect need to work/have impact for this to be true.
                    if (GameModel.Instance.EffectHasImpact(effect))
                    {
                        return true;
                    }
                }
                {
                    return (l != null && GameModel.Instance.LocationHasTerrorEffect(l));
                }
            case AllyID.FORTUNE_TELLER:
                // Allowed in the pre-roll, post-roll and StudentPostComplete phases.
                return (state == GameModel.GameState.LocationResolve_PreRoll ||
                    state == GameModel.GameState.LocationResolve_PostRoll || state == GameModel.GameState.LocationResolve_StudentPostComplete);
            case AllyID.RESEARCHER:
                // Allowed only after a roll or in StudentPostComplete.
                return (state == GameModel.GameState.LocationResolve_PostRoll || state == GameModel.GameState.LocationResolve_StudentPostComplete);
            
        }

        // Reached only by IDs with no case above, such as EXPEDITION_LEADER or Nyarlathotep; NONE
        // has already been rejected by the first check.
        Debug.LogWarning("Ally.CanUseAbility(): Unknown Ally ID");
        return false;
    }

    /// <summary>
    /// Gets the cost to use the ally.  
    /// Note that this should not check if the ally can be used and only make use of the InventoryItem Ally_XXXX item IDs.
    /// </summary>
    /// <returns>The use ability cost.</returns>
    /// <param name="id">Identifier.</param>
    public static int GetAbilityCost(InventoryItem.InventoryID id)
    {
        // Keyed by inventory item IDs, not by AllyID, and never reads an Ally's Cost field. The
        // three listed items cost 2, and every other item, including other Ally_ items, returns 0.
        switch(id)
        {
            case InventoryItem.InventoryID.Ally_Researcher:
            case InventoryItem.InventoryID.Ally_MonsterHunter:
            case InventoryItem.InventoryID.Ally_FortuneTeller:
                return 2;
            default:
                return 0;
        }
    }

    /// <summary>
    /// LOCKED and any unlisted state fall to the default and get the normal image name.
    /// </summary>
    public static string GetStatusImageName(AllyState status)
    {
        switch (status)
        {
            case AllyState.DEAD:
                return Ally.kAnimDead;
            case AllyState.INSANE:
                return Ally.kAnimInsane;
            case AllyState.NORMAL:
            default:
                return Ally.kAnimNormal;
        }
    }

    public override string ToString()
    {
        // GameEffects is formatted with List's own ToString, so the output shows the list's type
        // name rather than its entries.
        return string.Format("[Ally: Id={0}, Name={1}, Title={2}, Cost={3}, StartingLocation={4}, GameEffectText={5}, GameEffectTitle={6}, GameEffects={7}, CurrentState={8}, IsReplaceable={9}]", Id, Name, Title, Cost, StartingLocation, GameEffectText, GameEffectTitle, GameEffects, CurrentState, IsReplaceable);
    }

    public static void LogUnknownAlly(Ally.AllyID id)
    {
        Debug.LogWarning(string.Format("Ally ID:{0} Unknown", id.ToString()));
    }
        
}
