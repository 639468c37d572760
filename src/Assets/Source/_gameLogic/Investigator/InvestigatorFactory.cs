/*
 * Builds Investigator objects from an InvestigatorID by looking up a builder method for that ID in
 * a static dictionary that is filled on first use. Create resets a set of static staging fields,
 * runs the builder, which fills them with localized strings, maximum sanity and stamina and a list
 * of starting inventory types, then passes the staged values to the Investigator constructor. Each
 * build works only if the reset runs first and the builder finishes before the constructor call
 * reads the fields, because all staging state is static and shared between calls. An ID with no
 * registered builder yields null after a log message.
 */
using UnityEngine;

using System.Text;
using System.Collections.Generic;

/// <summary>
/// Various settings for generating each type of Investigator
/// </summary>
public class InvestigatorFactory {
    /// <summary>
    /// Staging fields are written by one builder method and read once by Create when it constructs
    /// the Investigator. They keep their last values between calls until the next reset.
    /// </summary>
    private static string toAddName = string.Empty;
    private static string toAddTitle = string.Empty;
    /// <summary>
    /// The effect title and text stay empty for a builder that never sets them, as ITHAQUA_ASHLEY
    /// shows, because Create resets them to string.Empty first.
    /// </summary>
    private static string toAddGameEffectTitle = string.Empty;
    private static string toAddGameEffectText = string.Empty;

    /// <summary>
    /// Maximum sanity and stamina start at 0 after the reset and are overwritten by every builder.
    /// In most builders the pair sums to 10; NUN, for example, gives 7 and 3.
    /// </summary>
    private static int toAddMaxSanity = 0;
    private static int toAddMaxStamina = 0;

    /// <summary>
    /// Holds the starting inventory types in the order they were added. A type added twice, as with
    /// MAGICIAN's two Spell entries, appears twice. The reset swaps in a new instance, so later
    /// builds do not write into a list already handed to an Investigator.
    /// </summary>
    private static List<InventoryItem.InventoryType> startingItems = new List<InventoryItem.InventoryType>();

    /// <summary>
    /// Define delegate that points to methods on how to create new Investigators
    /// </summary>
    private delegate void InvestigatorFactoryDelegate();
    /// <summary>
    /// Maps each ID to its builder. It is null until the first Create, which fills it through
    /// CreateFactoryDictionary.
    /// </summary>
    private static Dictionary<Investigator.InvestigatorID, InvestigatorFactoryDelegate> dictInvestigatorDelegates;

    /// <summary>
    /// Creates and returns new Investigator object of type passed in
    /// </summary>
    public static Investigator Create(Investigator.InvestigatorID toCreateID) {
        // Builds the map on first use. It is also rebuilt whenever the ID is missing, so a call
        // with an unregistered ID clears and refills the whole map every time before failing at
        // the next check.
        if (dictInvestigatorDelegates == null || !dictInvestigatorDelegates.ContainsKey(toCreateID)) {
            CreateFactoryDictionary();
        }

        // If the ID is still missing after the rebuild, it has no builder at all; the call logs
        // and returns null, so callers must handle a null Investigator.
        if (!dictInvestigatorDelegates.ContainsKey(toCreateID)) {
            Debug.Log("LocationFactory.Create - Unable to find factory delegate for ID() {" + toCreateID);
            return null;
        }

        // The reset must come before the builder. Builders assign only the fields they set and Add
        // to startingItems, so without it a builder like ITHAQUA_ASHLEY would inherit the previous
        // investigator's title, effect text and items, and the list would keep growing across
        // calls.
        ResetInitializationVariables();
        // Runs the builder, which writes into the static staging fields instead of returning a
        // value.
        dictInvestigatorDelegates[toCreateID]();
        // Reads the staging fields straight after the builder, so anything that changed them in
        // between would alter the result. For NUN the constructor receives sanity 7, stamina 3 and
        // the items CommonItem, UniqueItem, Spell.
        return new Investigator(toCreateID, toAddName, toAddTitle, toAddGameEffectTitle, toAddGameEffectText, toAddMaxSanity, toAddMaxStamina, startingItems);
    }

    /// <summary>
    /// Creates a dictionary linking Investigator.InvestigatorID to the method that creates the Investigator.
    /// </summary>
    private static void CreateFactoryDictionary() {
        // Creates the map only once; later rebuilds reuse the same instance.
        if (dictInvestigatorDelegates == null) {
            dictInvestigatorDelegates = new Dictionary<Investigator.InvestigatorID, InvestigatorFactoryDelegate>();
        }
        // Clearing first keeps a rebuild from throwing, because Dictionary.Add raises
        // ArgumentException for a key that is already present.
        dictInvestigatorDelegates.Clear();

        // Base set
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.NUN, NUN);
        // Registration ties each ID to its builder by method group. An ID left out here makes
        // Create log and return null, and an ID listed twice makes Add throw during the first
        // Create.
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.PROFESSOR, PROFESSOR);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.AUTHOR, AUTHOR);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.DILETTANTE, DILETTANTE);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.PRIVATE_EYE, PRIVATE_EYE);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.MAGICIAN, MAGICIAN);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.PSYCHOLOGIST, PSYCHOLOGIST);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.PHOTOGRAPHER, PHOTOGRAPHER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.SALESMAN, SALESMAN);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.STUDENT, STUDENT);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.DOCTOR, DOCTOR);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.RESEARCHER, RESEARCHER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.SCIENTIST, SCIENTIST);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.DRIFTER, DRIFTER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.GANGSTER, GANGSTER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.ARCHAEOLOGIST, ARCHAEOLOGIST);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.ATHLETE, ATHLETE);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.ENTERTAINER, ENTERTAINER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.SOLDIER, SOLDIER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.HANDYMAN, HANDYMAN);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.REDEEMEDCULTIST, REDEEMEDCULTIST);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.EXPEDITIONLEADER, EXPEDITIONLEADER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.PSYCHIC, PSYCHIC);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.MUSICIAN, MUSICIAN);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.ACTRESS, ACTRESS);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.BOUNTY_HUNTER, BOUNTY_HUNTER);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.URCHIN, URCHIN);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.ITHAQUA_ASHLEY, ITHAQUA_ASHLEY);

        // The mixed-case builders below use the same mechanism and share the map with the entries
        // above, so their keys must differ from all of those.
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.POLITICIAN, Politician);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.LIBRARIAN, Librarian);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.REPORTER, Reporter);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.MARTIALARTIST, MartialArtist);
        dictInvestigatorDelegates.Add(Investigator.InvestigatorID.DREAMER, Dreamer);
    }

    /// <summary>
    /// Reset local variables related to Investigator initialization to default values
    /// Useful to call before (re)initialization of Investigator object to ensure no leftover / unintended values are used
    /// </summary>
    private static void ResetInitializationVariables() {
        // Empty strings, not null, are the defaults the constructor receives for any text a
        // builder leaves unset.
        toAddName = string.Empty;
        toAddTitle = string.Empty;
        toAddGameEffectTitle = string.Empty;
        toAddGameEffectText = string.Empty;

        // Zero is the default for a builder that does not set a stat, although every builder here
        // sets both.
        toAddMaxSanity = 0;
        toAddMaxStamina = 0;

        // A fresh list is used rather than Clear, so the list already passed to the previous
        // Investigator is not emptied by the factory.
        startingItems = new List<InventoryItem.InventoryType>();
    }

    // Base Investigators
    private static void NUN() {
        // Every builder has this shape: four Localization lookups keyed by StringKey, then the two
        // stats, then Adds to startingItems. Most builders only Add and rely on Create's reset to
        // start from an empty list.
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Nun_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Nun_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Nun_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Nun_GameEffect_Text);
        // Sanity 7 against stamina 3, which sums to 10 like most builders here.
        toAddMaxSanity = 7;
        toAddMaxStamina = 3;

        // The order of the Add calls is the order of the list passed to the constructor:
        // CommonItem, UniqueItem, Spell.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void PROFESSOR() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Professor_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Professor_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Professor_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Professor_GameEffect_Text);
        toAddMaxSanity = 7;
        toAddMaxStamina = 3;

        // Spell then UniqueItem is SCIENTIST's list in reverse order, paired with NUN's 7 and 3
        // split.
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void AUTHOR() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Author_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Author_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Author_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Author_GameEffect_Text);
        // Sanity 6, stamina 4 and two entries. AUTHOR and DILETTANTE set identical stats and items
        // and differ only in their localized strings.
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void DILETTANTE() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Dilettante_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Dilettante_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Dilettante_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Dilettante_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void PRIVATE_EYE() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_PrivateEye_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_PrivateEye_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_PrivateEye_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_PrivateEye_GameEffect_Text);
        // Sanity 4 and stamina 6, the reverse of AUTHOR's split, still totaling 10.
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        startingItems.Clear();
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void MAGICIAN() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Magician_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Magician_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Magician_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Magician_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        startingItems.Clear();
        // Spell is added twice, so the list holds three entries and two of them are Spell.
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void ARCHAEOLOGIST() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Archaeologist_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Archaeologist_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Archaeologist_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Archaeologist_GameEffect_Text);
        // Sanity 3 against stamina 7 still totals 10, and UniqueItem appears twice in the list.
        toAddMaxSanity = 3;
        toAddMaxStamina = 7;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void RESEARCHER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Researcher_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Researcher_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Researcher_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Researcher_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void SCIENTIST() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Scientist_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Scientist_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Scientist_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Scientist_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        // UniqueItem then Spell, the same list MUSICIAN builds; both also use sanity 6 and stamina
        // 4.
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void PHOTOGRAPHER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Photographer_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Photographer_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Photographer_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Photographer_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void GANGSTER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Gangster_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Gangster_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Gangster_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Gangster_GameEffect_Text);
        toAddMaxSanity = 3;
        toAddMaxStamina = 7;

        // Two CommonItem entries and no other types. HANDYMAN and Politician build the same list
        // with different stats.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
    }

    private static void STUDENT() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Student_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Student_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Student_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Student_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // An even 5 and 5 split with CommonItem then UniqueItem. PHOTOGRAPHER, PSYCHOLOGIST and
        // SOLDIER add the same two types in the same order.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void DRIFTER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Drifter_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Drifter_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Drifter_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Drifter_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        // The same three entries in the same order as NUN, but with sanity 4 and stamina 6.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void SALESMAN() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Salesman_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Salesman_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Salesman_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Salesman_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        // Three entries with CommonItem twice. ATHLETE sets the same stats, 4 and 6, and builds
        // the same list.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void PSYCHOLOGIST() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Psychologist_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Psychologist_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Psychologist_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Psychologist_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void DOCTOR() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Doctor_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Doctor_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Doctor_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Doctor_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // CommonItem then Spell, as in AUTHOR and DILETTANTE, but with an even 5 and 5 split.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void ENTERTAINER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Entertainer_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Entertainer_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Entertainer_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Entertainer_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        // Three different types, starting with Clue; the list order follows the Add calls.
        startingItems.Add(InventoryItem.InventoryType.Clue);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void SOLDIER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Soldier_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Soldier_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Soldier_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Soldier_GameEffect_Text);
        toAddMaxSanity = 3;
        toAddMaxStamina = 7;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void HANDYMAN() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Handyman_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Handyman_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Handyman_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Handyman_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
    }

    private static void REDEEMEDCULTIST() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_RedeemedCultist_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_RedeemedCultist_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_RedeemedCultist_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_RedeemedCultist_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        // Four entries, three of them Spell, which is the longest starting list of any builder
        // here.
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void EXPEDITIONLEADER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_ExpeditionLeader_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_ExpeditionLeader_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_ExpeditionLeader_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_ExpeditionLeader_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // The same three entries as BOUNTY_HUNTER, which differs only in its 3 and 7 stats and its
        // strings.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void ATHLETE() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Athlete_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Athlete_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Athlete_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Athlete_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
    }

    private static void PSYCHIC() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Psychic_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Psychic_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Psychic_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Psychic_GameEffect_Text);
        toAddMaxSanity = 7;
        toAddMaxStamina = 3;

        // One each of UniqueItem, Spell and Clue, in that order.
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void MUSICIAN() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Musician_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Musician_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Musician_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Musician_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Spell);
    }

    private static void ACTRESS() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Actress_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Actress_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Actress_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Actress_GameEffect_Text);
        toAddMaxSanity = 6;
        toAddMaxStamina = 4;

        // The same two types as MartialArtist and Dreamer, but with Clue first.
        startingItems.Add(InventoryItem.InventoryType.Clue);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
    }

    private static void URCHIN() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Urchin_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Urchin_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Urchin_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Urchin_GameEffect_Text);
        // Sanity 3 and stamina 3 total 6, below the 10 most builders give, and the list holds a
        // single Clue.
        toAddMaxSanity = 3;
        toAddMaxStamina = 3;

        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void BOUNTY_HUNTER() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_BountyHunter_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_BountyHunter_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_BountyHunter_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_BountyHunter_GameEffect_Text);
        toAddMaxSanity = 3;
        toAddMaxStamina = 7;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    /// <summary>
    /// Sets only the name and stats of 1 and 1. The title and effect strings stay empty from the
    /// reset, and startingItems stays the empty list the reset created, so the constructor gets an
    /// empty list rather than null.
    /// </summary>
    private static void ITHAQUA_ASHLEY() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_IthaquaAshley_Name);
        toAddMaxSanity = 1;
        toAddMaxStamina = 1;
    }

    private static void Politician() {
        // Builders from here on are registered in the second group of CreateFactoryDictionary and
        // follow the same pattern as the ones above.
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Politician_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Politician_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Politician_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Politician_GameEffect_Text);
        toAddMaxSanity = 4;
        toAddMaxStamina = 6;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
    }

    private static void Librarian() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Librarian_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Librarian_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Librarian_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Librarian_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // Two Spell entries followed by one Clue, with an even 5 and 5 split.
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Spell);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void Reporter() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Reporter_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Reporter_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Reporter_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Reporter_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // A UniqueItem followed by Clue twice, so the list has three entries.
        startingItems.Add(InventoryItem.InventoryType.UniqueItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void MartialArtist() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_MartialArtist_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_MartialArtist_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Text);
        toAddMaxSanity = 5;
        toAddMaxStamina = 5;

        // An even 5 and 5 split with CommonItem then Clue; RESEARCHER builds identical stats and
        // the same list.
        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }

    private static void Dreamer() {
        toAddName = Localization.GetString(Localization.StringKey.Investigator_Dreamer_Name);
        toAddTitle = Localization.GetString(Localization.StringKey.Investigator_Dreamer_Title);
        toAddGameEffectTitle = Localization.GetString(Localization.StringKey.Investigator_Dreamer_GameEffect_Title);
        toAddGameEffectText = Localization.GetString(Localization.StringKey.Investigator_Dreamer_GameEffect_Text);
        // Sanity 7 and stamina 3, the same split as NUN, PROFESSOR and PSYCHIC.
        toAddMaxSanity = 7;
        toAddMaxStamina = 3;

        startingItems.Add(InventoryItem.InventoryType.CommonItem);
        startingItems.Add(InventoryItem.InventoryType.Clue);
    }
}
