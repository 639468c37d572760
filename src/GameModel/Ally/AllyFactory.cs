/*
 * Builds Ally instances from an AllyID through a lazily filled static table of construction
 * methods, one for each supported ID. The first call to Create fills the table, and Create then
 * calls the matching method, which returns a new Ally with names and texts fetched from
 * Localization at that moment. IDs missing from the table are logged through Ally.LogUnknownAlly
 * and give null, so callers must check the result.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ally factory.
/// </summary>
public class AllyFactory
{
    /// <summary>
    /// Each method returns a new Ally, so two Create calls never share an instance or its cool-down
    /// state.
    /// </summary>
    delegate Ally AllyConstructionDelegate();
    /// <summary>
    /// Null until the first Create call, then shared by every later call.
    /// </summary>
    static Dictionary<Ally.AllyID, AllyConstructionDelegate> dictAllies;

    /// <summary>
    /// Initializes the dictionary if needed.
    /// </summary>
    static void InitializeDictionary()
    {
        // Dictionary.Add throws on a duplicate key, so each ID can be registered only once.
        dictAllies = new Dictionary<Ally.AllyID, AllyConstructionDelegate>();

        // NONE is registered so that an empty ally slot can be created the same way as a real
        // ally.
        dictAllies.Add(Ally.AllyID.NONE, NONE);

        dictAllies.Add(Ally.AllyID.HEALER, HEALER);
        dictAllies.Add(Ally.AllyID.PRIESTESS, PRIESTESS);
        dictAllies.Add(Ally.AllyID.MONSTER_HUNTER, MONSTER_HUNTER);
        dictAllies.Add(Ally.AllyID.FORTUNE_TELLER, FORTUNE_TELLER);
        dictAllies.Add(Ally.AllyID.HISTORIAN, HISTORIAN);
        dictAllies.Add(Ally.AllyID.RESEARCHER, RESEARCHER);
        dictAllies.Add(Ally.AllyID.EGYPTOLOGY_CONSULTANT, EGYPTOLOGY_CONSULTANT);
        // EXPEDITION_LEADER and Nyarlathotep are not registered, so Create logs them and returns
        // null.
        dictAllies.Add(Ally.AllyID.EMISSARY, EMISSARY);

    }

    /// <summary>
    /// Creates the specified ally by ID.
    /// </summary>
    /// <param name="id">ID.</param>
    public static Ally Create(Ally.AllyID id)
    {
        // The table is built on first use only; it is not rebuilt later.
        if (dictAllies == null)
            InitializeDictionary();

        // An unknown ID is logged and gives null instead of throwing KeyNotFoundException.
        if (!dictAllies.ContainsKey(id))
        {
            Ally.LogUnknownAlly(id);
            return null;
        }
        else
        return dictAllies[id]();
    }

    #region Constructors
    static Ally NONE()
    {
        // The empty placeholder has cost -1, empty texts, an Invalid notification and Anytime
        // timing; CanUseAbility rejects NONE before cost or timing are checked.
        return new Ally(Ally.AllyID.NONE, string.Empty, string.Empty, -1,
                        Location.LocationID.NyarlathotepStart, string.Empty, string.Empty, 
                        GameNotification.GameNotificationType.Invalid, Investigator.InvestigatorAbilityResetTiming.Anytime);
    }

    /// <summary>
    /// Healer constructor.  Gives 2 sanity and 2 stamina to any investigator.
    /// </summary>
    /// <returns>The Healer.</returns>
    static Ally HEALER()
    {
        Ally.AllyID id = Ally.AllyID.HEALER;
        // Localized strings are read when the ally is built and stored, so an existing ally keeps
        // the language that was active at creation.
        string name = Localization.GetString(Localization.StringKey.Ally_Healer_Name);
        string title = Localization.GetString(Localization.StringKey.Ally_Healer_Title);
        int cost = 2;
        Location.LocationID starting = Location.LocationID.ArchaicGlyphsPlateau;
        string gameFXText = Localization.GetString(Localization.StringKey.Ally_Healer_GameEffect_Text);
        string gameFXTitle = Localization.GetString(Localization.StringKey.Ally_Healer_Title);
        List<GameNotification> gameFX = new List<GameNotification>();
        // Two effects, each carrying a value of 2, one for stamina and one for sanity; UseAbility
        // posts them in this order.
        gameFX.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, 2));
        gameFX.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, 2));

        // Anytime timing means UseAbility never sets the cool-down for the Healer; its use is
        // limited by cost, phase, state and the sanity or stamina check in CanUseAbility.
        return new Ally(id, name, title, cost, starting, gameFXText, gameFXTitle, gameFX, Investigator.InvestigatorAbilityResetTiming.Anytime);
    }

    static Ally PRIESTESS()
    {
        // Cost 2 with PerTurn timing, so one use sets the cool-down until ResetAbility;
        // AllyAbility_Priestess is also a type that NotifyAlly recognises for this ally.
        return new Ally(Ally.AllyID.PRIESTESS, Localization.GetString(Localization.StringKey.Ally_Priestess_Name), Localization.GetString(Localization.StringKey.Ally_Priestess_Title), 2, Location.LocationID.NyarlathotepStart,
            Localization.GetString(Localization.StringKey.Ally_Priestess_GameEffect_Text),
            Localization.GetString(Localization.StringKey.Ally_Priestess_GameEffect_Title),
            GameNotification.GameNotificationType.AllyAbility_Priestess, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally MONSTER_HUNTER()
    {
        // Its AllyAbility_MonsterHunter effect also lets NotifyAlly cool this ally from outside.
        return new Ally(Ally.AllyID.MONSTER_HUNTER, Localization.GetString(Localization.StringKey.Ally_MonsterHunter_Name), Localization.GetString(Localization.StringKey.Ally_MonsterHunter_Title), 2, Location.LocationID.NyarlathotepStart,
            Localization.GetString(Localization.StringKey.Ally_MonsterHunter_GameEffect_Text),
            Localization.GetString(Localization.StringKey.Ally_MonsterHunter_GameEffect_Title),
            GameNotification.GameNotificationType.AllyAbility_MonsterHunter, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally FORTUNE_TELLER()
    {
        return new Ally(Ally.AllyID.FORTUNE_TELLER, Localization.GetString(Localization.StringKey.Ally_FortuneTeller_Name), Localization.GetString(Localization.StringKey.Ally_FortuneTeller_Title), 2, Location.LocationID.NyarlathotepStart,
            Localization.GetString(Localization.StringKey.Ally_FortuneTeller_GameEffect_Text),
            Localization.GetString(Localization.StringKey.Ally_FortuneTeller_GameEffect_Title),
            GameNotification.GameNotificationType.AllyAbility_FortuneTeller, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally HISTORIAN()
    {
        // Posts DieYellow rather than an ally-ability type, so NotifyAlly never cools it;
        // CanUseAbility requires this effect to have an impact.
        return new Ally(Ally.AllyID.HISTORIAN, Localization.GetString(Localization.StringKey.Ally_Historian_Name), Localization.GetString(Localization.StringKey.Ally_Historian_Title), 2, Location.LocationID.NyarlathotepStart,
            Localization.GetString(Localization.StringKey.Ally_Historian_GameEffect_Text),
            Localization.GetString(Localization.StringKey.Ally_Historian_GameEffect_Title),
            GameNotification.GameNotificationType.DieYellow, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally RESEARCHER()
    {
        // PerTurn timing, so after one use the Researcher stays unusable until ResetAbility or
        // Load clears the flag.
        return new Ally(Ally.AllyID.RESEARCHER, Localization.GetString(Localization.StringKey.Ally_Researcher_Name), Localization.GetString(Localization.StringKey.Ally_Researcher_Title), 2, Location.LocationID.NyarlathotepStart,
            Localization.GetString(Localization.StringKey.Ally_Researcher_GameEffect_Text),
            Localization.GetString(Localization.StringKey.Ally_Researcher_GameEffect_Title),
            GameNotification.GameNotificationType.AllyAbility_Researcher, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally EGYPTOLOGY_CONSULTANT() {
        // Posts DieRed and shares the Historian's branch in CanUseAbility.
        return new Ally(Ally.AllyID.EGYPTOLOGY_CONSULTANT, Localization.GetString(Localization.StringKey.Ally_EgyptologyConsultant_Name), Localization.GetString(Localization.StringKey.Ally_EgyptologyConsultant_Title), 2, Location.LocationID.NyarlathotepStart,
			Localization.GetString(Localization.StringKey.Ally_EgyptologyConsultant_GameEffect_Text),
			Localization.GetString(Localization.StringKey.Ally_EgyptologyConsultant_GameEffect_Title), 
            GameNotification.GameNotificationType.DieRed, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }

    static Ally EMISSARY()
    {
        Ally.AllyID id = Ally.AllyID.EMISSARY;
        string name = Localization.GetString(Localization.StringKey.Ally_Emissary_Name);
        string title = Localization.GetString(Localization.StringKey.Ally_Emissary_Title);
        int cost = 2;
        // Shares the Healer's starting location, while the other allies use NyarlathotepStart.
        Location.LocationID starting = Location.LocationID.ArchaicGlyphsPlateau;
        string gameFXText = Localization.GetString(Localization.StringKey.Ally_Emissary_GameEffect_Text);
        string gameFXTitle = Localization.GetString(Localization.StringKey.Ally_Emissary_GameEffect_Title);
        // Two effects, GlobalReleaseLocks and AllyAbility_Emissary; CanUseAbility passes if either
        // has an impact, and UseAbility posts both.
        List<GameNotification> gameFX = new List<GameNotification>();
        gameFX.Add(new GameNotification(GameNotification.GameNotificationType.GlobalReleaseLocks));
        gameFX.Add(new GameNotification(GameNotification.GameNotificationType.AllyAbility_Emissary));

        return new Ally(id, name, title, cost, starting, gameFXText, gameFXTitle, gameFX, Investigator.InvestigatorAbilityResetTiming.PerTurn);
    }
    #endregion

}
