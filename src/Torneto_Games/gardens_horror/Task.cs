/*
 * Models one prophecy task: a set of dice roll requirements, an optional list of result
 * notifications, monster-slot flags, and an image ID with its localized flavor text. The dice
 * methods each copy the caller's pool and walk the requirements in order. Each RollRequirement
 * claims dice through CanCompleteWithDice, and those dice leave the pool before the next
 * requirement looks, so earlier requirements get first pick. GetUpdatedRollRequirementsWithDice
 * adds a second pass that spends leftover dice one at a time on unmet requirements. The random
 * image generators pick an unexcluded ImageID from a contiguous enum range, store it on the
 * instance and look up its text in a static dictionary, shared by all instances, that is built
 * from Localization when first needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Represents a single Task needed for a monster to complete a Prophecy.
/// </summary>
public class Task
{
    /// <summary>
    /// Constructors that take no ImageID leave this at Museum01 until one of the random generators
    /// assigns another value.
    /// </summary>
    protected ImageID taskImageID = ImageID.Museum01;
    /// <summary>
    /// Set by the constructors (empty string when no image is given) and replaced by
    /// GetRandomTaskImageFlavor with the text looked up for the chosen image.
    /// </summary>
    protected string flavorText;

    /// <summary>
    /// Exposed as MonsterType; IsEmptyMonsterTask treats only the Full value as an open monster
    /// slot.
    /// </summary>
    protected MonsterStatus taskMonsterSlot;
    /// <summary>
    /// Settable from outside; Reset sets it back to false.
    /// </summary>
    protected bool isCoveredByMonster;

    /// <summary>
    /// Only changed through IsPendingComplete and by Reset, which clears it.
    /// </summary>
    protected bool isPendingComplete;

    //holds which dice (and the amount of such) that this Task requires for completion.
    protected List<RollRequirement> requiredItems = new List<RollRequirement>();
    /// <summary>
    /// Filled only by the constructors, when a results list is passed; HasNegativeResults scans it
    /// through the copying Results accessor.
    /// </summary>
    protected List<GameNotification> taskResults = new List<GameNotification>();

    //holds which dice (and the amount of such) that has been temporarily added to this Task
    protected List<RollRequirement> tempItems = new List<RollRequirement>();

    /// <summary>
    /// Static, so one table is shared by all Task instances; it stays null until
    /// GetFlavorTextForTaskImageID first needs it.
    /// </summary>
    protected static Dictionary<ImageID, string> dictFlavorText;

    /// <summary>
    /// Members after Invalid take implicit consecutive values in declaration order: Museum01 to
    /// Museum33 are 1 to 33, Ocean01 to Ocean38 are 34 to 71, OtherWorld01 to OtherWorld29 are 72
    /// to 100, Tundra01 to Tundra31 are 101 to 131, and Cairo01 is 145. The random generators loop
    /// over these integers, so each group must stay contiguous, and inserting a member shifts the
    /// value of every member after it.
    /// </summary>
    public enum ImageID
    {
        Invalid = 0,

        Museum01,
        Museum02,
        Museum03,
        Museum04,
        Museum05,
        Museum06,
        Museum07,
        Museum08,
        Museum09,
        Museum10,
        Museum11,
        Museum12,
        Museum13,
        Museum14,
        Museum15,
        Museum16,
        Museum17,
        Museum18,
        Museum19,
        Museum20,
        Museum21,
        Museum22,
        Museum23,
        Museum24,
        Museum25,
        Museum26,
        Museum27,
        Museum28,
        Museum29,
        Museum30,
        Museum31,
        Museum32,
        Museum33,
        Ocean01,
        Ocean02,
        Ocean03,
        Ocean04,
        Ocean05,
        Ocean06,
        Ocean07,
        Ocean08,
        Ocean09,
        Ocean10,
        Ocean11,
        Ocean12,
        Ocean13,
        Ocean14,
        Ocean15,
        Ocean16,
        Ocean17,
        Ocean18,
        Ocean19,
        Ocean20,
        Ocean21,
        Ocean22,
        Ocean23,
        Ocean24,
        Ocean25,
        Ocean26,
        Ocean27,
        Ocean28,
        Ocean29,
        Ocean30,
        Ocean31,
        Ocean32,
        Ocean33,
        Ocean34,
        Ocean35,
        Ocean36,
        Ocean37,
        Ocean38,
        OtherWorld01,
        OtherWorld02,
        OtherWorld03,
        OtherWorld04,
        OtherWorld05,
        OtherWorld06,
        OtherWorld07,
        OtherWorld08,
        OtherWorld09,
        OtherWorld10,
        OtherWorld11,
        OtherWorld12,
        OtherWorld13,
        OtherWorld14,
        OtherWorld15,
        OtherWorld16,
        OtherWorld17,
        OtherWorld18,
        OtherWorld19,
        OtherWorld20,
        OtherWorld21,
        OtherWorld22,
        OtherWorld23,
        OtherWorld24,
        OtherWorld25,
        OtherWorld26,
        OtherWorld27,
        OtherWorld28,
        OtherWorld29,
        Tundra01,
        Tundra02,
        Tundra03,
        Tundra04,
        Tundra05,
        Tundra06,
        Tundra07,
        Tundra08,
        Tundra09,
        Tundra10,
        Tundra11,
        Tundra12,
        Tundra13,
        Tundra14,
        Tundra15,
        Tundra16,
        Tundra17,
        Tundra18,
        Tundra19,
        Tundra20,
        Tundra21,
        Tundra22,
        Tundra23,
        Tundra24,
        Tundra25,
        Tundra26,
        Tundra27,
        Tundra28,
        Tundra29,
        Tundra30,
        Tundra31,
        RlyehObsidianDoors,
        RlyehHydra,
        RlyehDagon,
        Ithaqua0Task1,
        Ithaqua1Task1,

        Ithaqua1Task2, 
        Ithaqua1Task3,
        Ithaqua2Task1,
        Ithaqua2Task2, 
        Ithaqua2Task3,
        Ithaqua3Task1, 
        Ithaqua3Task2, 
        Ithaqua3Task3,


        Cairo01,
        Cairo02,
        Cairo03,
        Cairo04,
        Cairo05,
        Cairo06,
        Cairo07,
        Cairo08,
        Cairo09,
        Cairo10,
        Cairo11,
        Cairo12,
        Cairo13,
        Cairo14,
        Cairo15,
        Cairo16,
        Cairo17,
        Cairo18,
        Cairo19,
        Cairo20,
        Cairo21,
        Cairo22,
        Cairo23,
        Cairo24,
        Cairo25,
        Cairo26,
        Cairo27,
        Cairo28,
        Cairo29,
        Cairo30,
        Cairo31,
        Cairo32,
        Cairo33,
        Cairo34,
        Cairo35,
        Cairo36,
        Cairo37,
        Cairo38,
        Cairo39,
        Cairo40,
        Cairo41,
        Cairo42,
        Cairo43,
        Cairo44,
        Cairo45,

        DPFinaleDarkPharaoh1,
        DPFinaleDarkPharaoh2, 
        DPFinaleDarkPharaoh3, 
        DPFinaleBloodyTongue1, 
        DPFinaleBloodyTongue2, 
        DPFinaleDwellerInDarkness1, 
        DPFinaleDwellerInDarkness2, 
        DPFinaleDwellerInDarkness3, 
        DPFinaleCrawlingChaos1, 
        DPFinaleCrawlingChaos2, 
        DPFinaleTheBlackDemon1, 
        DPFinaleTheBlackDemon2 

    }

    public enum MonsterStatus
    {
        None,
        Full,
        Partial,
    }

    #region Accessors

    public ImageID TaskImageID { get { return taskImageID; } }
    public string Flavor { get { return flavorText; } }
    public MonsterStatus MonsterType { get { return taskMonsterSlot; } }

    public bool IsCoveredByMonster { get { return isCoveredByMonster; } set { isCoveredByMonster = value; } }

    public bool IsPendingComplete { get { return isPendingComplete; } set { isPendingComplete = value; } }

    /// <summary>
    /// True only for a task with no requirements at all, a Full monster slot and no monster on it
    /// yet; a task with any requirement, or one already covered, never counts as empty.
    /// </summary>
    public bool IsEmptyMonsterTask { get { return requiredItems.Count == 0 && taskMonsterSlot == MonsterStatus.Full && !isCoveredByMonster; } }

    /// <summary>
    /// Returns a new list on each access, so callers can add or remove entries without touching the
    /// task. The RollRequirement objects are shared, so changing one's qty does change the task.
    /// </summary>
    public List<RollRequirement> RequiredItems { get { List<RollRequirement> rolls = new List<RollRequirement>(requiredItems); return rolls; } }
    /// <summary>
    /// Also a fresh copy per access, so adding to or removing from it leaves taskResults unchanged.
    /// </summary>
    public List<GameNotification> Results { get { return new List<GameNotification>(taskResults); } }

    #endregion

    #region Constructors

    /// <summary>
    /// Delegates with a null results list, which the next constructor treats as having no results.
    /// </summary>
    public Task(ImageID newImageID, string newFlavorText, MonsterStatus newMonsterStatus, List<RollRequirement> newRoll)
        : this(newImageID, newFlavorText, newMonsterStatus, newRoll, null)
    {
    }

    /// <summary>
    /// Requirements and results are copied into the task's own lists, so later changes to the
    /// caller's lists don't reach the task. newRoll must not be null, because List.AddRange throws
    /// ArgumentNullException on null.
    /// </summary>
    public Task(ImageID newImageID, string newFlavorText, MonsterStatus newMonsterStatus, List<RollRequirement> newRoll, List<GameNotification> newResults)
    {
        this.taskImageID = newImageID;
        this.flavorText = newFlavorText;
        this.taskMonsterSlot = newMonsterStatus;
        requiredItems.AddRange(newRoll);

        if (newResults != null)
        {
            taskResults.AddRange(newResults);
        }
    }

    /// <summary>
    /// Without an image argument, taskImageID keeps its Museum01 default and the flavor text stays
    /// empty until a random generator is called.
    /// </summary>
    public Task(MonsterStatus newMonsterStatus, List<RollRequirement> newRoll, List<GameNotification> newResults)
    {
        this.flavorText = string.Empty;
        this.taskMonsterSlot = newMonsterStatus;
        requiredItems.AddRange(newRoll);

        if (newResults != null)
        {
            taskResults.AddRange(newResults);
        }
    }

    /// <summary>
    /// Same as the constructor above, with no results.
    /// </summary>
    public Task(MonsterStatus newMonsterStatus, List<RollRequirement> newRoll)
        : this(newMonsterStatus, newRoll, null)
    {
    }

    #endregion

    #region Public functions

    /// <summary>
    /// Gets all requirements that are to be added to a monster's task.
    /// </summary>
    /// <returns>The roll requirements added to monster.</returns>
    public List<RollRequirement> GetRollRequirementsAddedToMonster()
    {
        // Keeps only the requirements whose own IsCoveredByMonster flag is false, in stored order;
        // the list is empty when there are no requirements or none qualifies.
        List<RollRequirement> rolls = new List<RollRequirement>();
        foreach (RollRequirement requirement in RequiredItems)
        {
            if (!requirement.IsCoveredByMonster)
            {
                rolls.Add(requirement);
            }
        }

        return rolls;
    }

    /// <summary>
    /// Returns one fresh RollRequirement per stored requirement, in the same order, whose qty is
    /// what is still needed after spending diceToApply; the task's own requirements and the
    /// caller's list stay unchanged. In the first pass each requirement in turn asks
    /// CanCompleteWithDice for dice that fully satisfy it. If it gets them, its copy drops to qty 0
    /// and those dice leave the pool. Requirements that cannot be completed keep their full qty and
    /// go to the second pass.
    /// </summary>
    public List<RollRequirement> GetUpdatedRollRequirementsWithDice(List<Die> diceToApply)
    {
        List<RollRequirement> rolls = new List<RollRequirement>();

        List<Die> diceUsedByRoll = null;

        // Working copy; the removals below must not affect the caller's list.
        List<Die> pooledDice = new List<Die>(diceToApply);

        List<RollRequirement> leftOverRequirements = new List<RollRequirement>();

        foreach (RollRequirement requirement in this.RequiredItems)
        {
            diceUsedByRoll = requirement.CanCompleteWithDice(pooledDice);
            // RollRequirement is a reference type, so this one object sits both in rolls and, when
            // unmet, in leftOverRequirements; lowering its qty in the second pass changes the
            // returned entry too.
            RollRequirement newRequirement = new RollRequirement(requirement.roll, requirement.qty);
            rolls.Add(newRequirement);
            // A null from CanCompleteWithDice means the remaining pool cannot fully meet this
            // requirement, so it keeps its full qty for partial filling below.
            if (diceUsedByRoll == null)
            {
                leftOverRequirements.Add(newRequirement);
                continue;
            }

            // Set after the Add above; this works because the list holds the same object.
            newRequirement.qty = 0;

            // Removing the claimed dice before the next requirement is checked gives earlier
            // requirements first pick. For example, if the first requirement claims d1 and d2 from
            // a pool of d1, d2 and d3, the second requirement only sees d3.
            foreach (Die die in diceUsedByRoll)
            {
                pooledDice.Remove(die);
            }
        }

        //This is for "AnyAssigned" - any dice can be assigned, regardless of value.
        foreach (RollRequirement requirement in leftOverRequirements)
        {
            // Loops over a snapshot because pooledDice changes inside the loop, and changing a
            // List while a foreach enumerates it throws InvalidOperationException.
            foreach (Die die in new List<Die>(pooledDice))
            {
                // Stops taking dice once this requirement needs no more, leaving the rest of the
                // pool for the next leftover requirement.
                if (requirement.qty <= 0)
                {
                    break;
                }
                // DieMatchesRollRequirement returns how much of the requirement this die's result
                // covers; a result of zero or less leaves the die in the pool. For example, a
                // requirement at qty 3 and a die covering 1 drop to qty 2, and the die is
                // consumed.
                int qtySatisfiedRequirement = requirement.DieMatchesRollRequirement(die.Result);
                if (qtySatisfiedRequirement > 0)
                {
                    requirement.qty -= qtySatisfiedRequirement;
                    pooledDice.Remove(die);
                }
            }
        }

        return rolls;
    }

    /// <summary>
    /// Checks if a die ca be used towards completing this task, WITHOUT going over the required quantity.
    /// </summary>
    /// <returns><c>true</c>, if be used towards task completion was caned, <c>false</c> otherwise.</returns>
    /// <param name="diceUsedSoFar">Dice used so far.</param>
    /// <param name="toAdd">To add.</param>
    public bool CanUseDieTowardsCompletingTask(List<Die> diceUsedSoFar, Die toAdd)
    {
        // First finds which requirements the chosen dice already complete, consuming dice per
        // requirement in order as CanBeCompletedWithDice does. Then it asks only the still-open
        // requirements whether toAdd can count toward them. A die is therefore refused once the
        // dice so far complete every requirement it could serve, which keeps the selection from
        // exceeding the required quantity. A task with no requirements returns false.
        List<Die> dice = new List<Die>(diceUsedSoFar);
        List<RollRequirement> reqsSatisfied = new List<RollRequirement>();
        List<Die> diceToRemove = null;
        // RequiredItems builds a new list on each access; this method reads it twice, but both
        // copies hold the same objects in the same order.
        foreach (RollRequirement roll in RequiredItems)
        {
            diceToRemove = roll.CanCompleteWithDice(dice);
            if (diceToRemove == null)
            {
                continue;
            }
            reqsSatisfied.Add(roll);
            foreach (Die removedDie in diceToRemove)
            {
                dice.Remove(removedDie);
            }
        }
        //Get the difference between the RequiredItems List and the reqsSatisfied List!
        List<RollRequirement> leftoverReqs = new List<RollRequirement>(RequiredItems);
        // Remove matches the same requirement objects collected above, so leftoverReqs ends up
        // holding only requirements the used dice could not complete.
        foreach (RollRequirement roll in reqsSatisfied)
        {
            leftoverReqs.Remove(roll);
        }
        //Now loop through leftOverReqs and check the toAdd die.
        foreach (RollRequirement roll in leftoverReqs)
        {
            // Returns at the first open requirement that accepts the die; which requirement
            // accepted it is not recorded.
            if (roll.CanDieBeUsedTowardRequirement(toAdd))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Greedy check in requirement order: each requirement takes the dice CanCompleteWithDice picks
    /// from the shrinking pool, and the first requirement that cannot be met ends the check with
    /// false. No other assignment of dice is tried, so the answer depends on which dice earlier
    /// requirements claim. A task with no requirements returns true.
    /// </summary>
    public bool CanBeCompletedWithDice(List<Die> dicePool)
    {
        // Copied so that the removals below leave the caller's pool unaltered.
        List<Die> pool = new List<Die>(dicePool);
        List<Die> diceRemoved;

        foreach (RollRequirement roll in requiredItems)
        {
            diceRemoved = roll.CanCompleteWithDice(pool);
            if (diceRemoved == null)
            {
                return false;
            }
            foreach (Die die in diceRemoved)
            {
                pool.Remove(die);
            }
        }
        return true;
    }

    /// <summary>
    /// Executes the consequence of this Task in the current game state. Called when a Target Prophecy has succeeded its related Prophecy.
    /// </summary>
    public virtual void FireTaskResults()
    {
    }

    /// <summary>
    /// Returns true as soon as any result notification reports a negative effect; a task with no
    /// results returns false. It is virtual, so derived types can replace the rule.
    /// </summary>
    public virtual bool HasNegativeResults()
    {
        foreach (GameNotification notification in Results)
        {
            if (notification.IsNegativeEffect())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resets this instance to default values.
    /// </summary>
    public virtual void Reset()
    {
        // Both flags return to false, so the task reads as uncovered and not pending after a
        // reset.
        this.isCoveredByMonster = false;
        this.isPendingComplete = false;

        // Each requirement recorded in tempItems is taken back out of requiredItems, so temporary
        // additions do not outlive a reset. List.Remove drops only the first equal entry per call
        // and ignores entries that are missing.
        foreach (RollRequirement requirement in tempItems)
        {
            requiredItems.Remove(requirement);
        }

        // Clearing afterwards keeps a second Reset from trying to remove the same requirements
        // again.
        tempItems.Clear();
    }

    /// <summary>
    /// Same greedy walk as CanBeCompletedWithDice, but returns the dice each requirement claimed,
    /// joined in requirement order, or null as soon as one requirement cannot be met. A task with
    /// no requirements returns an empty list rather than null, so callers must test for null, not
    /// for emptiness, to detect failure.
    /// </summary>
    public List<Die> GetDiceUsedToCompleteTask(List<Die> dicePool)
    {
        List<Die> pool = new List<Die>(dicePool);
        List<Die> diceRemoved;
        List<Die> diceUsed = new List<Die>();

        foreach (RollRequirement roll in RequiredItems)
        {
            diceRemoved = roll.CanCompleteWithDice(pool);
            if (diceRemoved == null)
            {
                return null;
            }

            foreach (Die die in diceRemoved)
            {
                pool.Remove(die);
            }

            diceUsed.AddRange(diceRemoved);
        }

        return diceUsed;
    }

    public override string ToString()
    {
        // For example, a Full, uncovered task with two requirements yields "[Task:
        // MonsterType=Full, IsCoveredByMonster=False, TaskCount=2]Requires: " followed by each
        // requirement's text and ", ", so the string ends with a comma and a space.
        string retval = string.Format("[Task: MonsterType={0}, IsCoveredByMonster={1}, TaskCount={2}]", this.MonsterType, this.IsCoveredByMonster, requiredItems.Count);

        retval += "Requires: ";
        foreach (RollRequirement rollRequirement in requiredItems)
        {
            retval += rollRequirement.ToString() + ", ";
        }

        return retval;
    }
        
    /// <summary>
    /// Museum01 to Museum33 are enum values 1 to 33, so this draws from 33 IDs minus any in
    /// excludingIDs. Like the other generators, it also overwrites this task's image ID and flavor
    /// text.
    /// </summary>
    public ImageID GenerateRandomMuseumTaskImageFlavor (HashSet<ImageID> excludingIDs)
    {
        return GetRandomTaskImageFlavor (ImageID.Museum01, ImageID.Museum33, excludingIDs);
    }

    /// <summary>
    /// Draws from OtherWorld01 to OtherWorld29, values 72 to 100, which gives 29 candidates before
    /// exclusions.
    /// </summary>
    public ImageID GenerateRandomOtherWorldTaskImageFlavor (HashSet<ImageID> excludingIDs)
    {
        return GetRandomTaskImageFlavor (ImageID.OtherWorld01, ImageID.OtherWorld29, excludingIDs);
    }

    /// <summary>
    /// Draws from Ocean01 to Ocean38, values 34 to 71, which gives 38 candidates before exclusions.
    /// </summary>
    public ImageID GenerateRandomOceanTaskImageFlavor (HashSet<ImageID> excludingIDs)
    {
        return GetRandomTaskImageFlavor (ImageID.Ocean01, ImageID.Ocean38, excludingIDs);
    }

    /// <summary>
    /// Draws from Tundra01 to Tundra31, values 101 to 131, which gives 31 candidates before
    /// exclusions.
    /// </summary>
    public ImageID GenerateRandomTundraTaskImageFlavor(HashSet<ImageID> excludingIDs)
    {
        return GetRandomTaskImageFlavor (ImageID.Tundra01, ImageID.Tundra31, excludingIDs);
    }

    /// <summary>
    /// Draws from Cairo01 to Cairo31 only, values 145 to 175; the Cairo members declared after
    /// Cairo31 fall outside this range.
    /// </summary>
    public ImageID GenerateRandomDarkPharaohTaskImageFlavor(HashSet<ImageID> excludingIDs)
    {
        return GetRandomTaskImageFlavor (ImageID.Cairo01, ImageID.Cairo31, excludingIDs);
    }

    /// <summary>
    /// Generates a Random TaskImageID and FlavorText, returning the TaskImageID value.
    /// </summary>
    /// <returns>The ImageID of the resulting Random Task</returns>
    private ImageID GetRandomTaskImageFlavor (ImageID startImage, ImageID endImage, HashSet<ImageID> excludingIDs)
    {
        // Both ends are inclusive and compared as integers, which relies on the group being
        // contiguous in the enum. excludingIDs must be non-null and must leave at least one ID in
        // the range; if every ID is excluded, the list is empty and indexing it throws.
        List<ImageID> imageList = new List<ImageID> ();

        for (int count = (int)startImage; count <= (int)endImage; ++count)
        {
            if (excludingIDs.Contains ((ImageID)(count))) 
            {
                continue;
            }
            imageList.Add ((ImageID)(count));
        }

        // Random.Range with int arguments excludes the maximum, so the index spans 0 to Count - 1.
        // For example, the museum range with Museum01 and Museum02 excluded leaves 31 candidates,
        // and the index falls in 0 to 30. The exclusion set is only read here, so a caller that
        // wants distinct images must add the returned ID itself.
        taskImageID = imageList [UnityEngine.Random.Range (0, imageList.Count)];
        // The text is fetched in the same step, so the image ID and the flavor text stay paired on
        // this instance.
        flavorText = GetFlavorTextForTaskImageID (taskImageID);

        return taskImageID;
    }

    protected string GetFlavorTextForTaskImageID(ImageID idToConvert)
    {
        // Builds the table when it does not exist yet, and also rebuilds it whenever the requested
        // ID is missing. IDs the table never holds, such as Invalid, the Rlyeh, Ithaqua and
        // DPFinale members and Cairo32 onward, cause a full rebuild on each lookup before reaching
        // the log below.
        if (null == dictFlavorText || !(dictFlavorText.ContainsKey(idToConvert)))
        {
            CreateFlavorTextDictionary ();
        }

        // After a rebuild the key can still be absent; the caller then gets an empty string rather
        // than an exception.
        if (!(dictFlavorText.ContainsKey(idToConvert)))
        {
            Debug.Log("Unable to find task flavor for task image: " + idToConvert.ToString());
            return string.Empty;
        }

        return dictFlavorText[idToConvert];
    }

    protected void CreateFlavorTextDictionary()
    {
        // The dictionary object is created once and then reused; clearing it before refilling
        // means each rebuild replaces all entries with freshly fetched strings.
        if (null == dictFlavorText)
        {
            dictFlavorText = new Dictionary<ImageID, string>();
        }

        dictFlavorText.Clear ();

        // Indexer assignment adds or overwrites, so refilling never throws on an existing key.
        // Each string is taken from Localization at build time and stored, so later lookups return
        // the stored text until the next rebuild.
        dictFlavorText[ImageID.Museum01] = Localization.GetString (Localization.StringKey.Task_Museum_01);
        dictFlavorText[ImageID.Museum02] = Localization.GetString (Localization.StringKey.Task_Museum_02);
        dictFlavorText[ImageID.Museum03] = Localization.GetString (Localization.StringKey.Task_Museum_03);
        dictFlavorText[ImageID.Museum04] = Localization.GetString (Localization.StringKey.Task_Museum_04);
        dictFlavorText[ImageID.Museum05] = Localization.GetString (Localization.StringKey.Task_Museum_05);
        dictFlavorText[ImageID.Museum06] = Localization.GetString (Localization.StringKey.Task_Museum_06);
        dictFlavorText[ImageID.Museum07] = Localization.GetString (Localization.StringKey.Task_Museum_07);
        dictFlavorText[ImageID.Museum08] = Localization.GetString (Localization.StringKey.Task_Museum_08);
        dictFlavorText[ImageID.Museum09] = Localization.GetString (Localization.StringKey.Task_Museum_09);
        dictFlavorText[ImageID.Museum10] = Localization.GetString (Localization.StringKey.Task_Museum_10);
        dictFlavorText[ImageID.Museum11] = Localization.GetString (Localization.StringKey.Task_Museum_11);
        dictFlavorText[ImageID.Museum12] = Localization.GetString (Localization.StringKey.Task_Museum_12);
        dictFlavorText[ImageID.Museum13] = Localization.GetString (Localization.StringKey.Task_Museum_13);
        dictFlavorText[ImageID.Museum14] = Localization.GetString (Localization.StringKey.Task_Museum_14);
        dictFlavorText[ImageID.Museum15] = Localization.GetString (Localization.StringKey.Task_Museum_15);
        dictFlavorText[ImageID.Museum16] = Localization.GetString (Localization.StringKey.Task_Museum_16);
        dictFlavorText[ImageID.Museum17] = Localization.GetString (Localization.StringKey.Task_Museum_17);
        dictFlavorText[ImageID.Museum18] = Localization.GetString (Localization.StringKey.Task_Museum_18);
        dictFlavorText[ImageID.Museum19] = Localization.GetString (Localization.StringKey.Task_Museum_19);
        dictFlavorText[ImageID.Museum20] = Localization.GetString (Localization.StringKey.Task_Museum_20);
        dictFlavorText[ImageID.Museum21] = Localization.GetString (Localization.StringKey.Task_Museum_21);
        dictFlavorText[ImageID.Museum22] = Localization.GetString (Localization.StringKey.Task_Museum_22);
        dictFlavorText[ImageID.Museum23] = Localization.GetString (Localization.StringKey.Task_Museum_23);
        dictFlavorText[ImageID.Museum24] = Localization.GetString (Localization.StringKey.Task_Museum_24);
        dictFlavorText[ImageID.Museum25] = Localization.GetString (Localization.StringKey.Task_Museum_25);
        dictFlavorText[ImageID.Museum26] = Localization.GetString (Localization.StringKey.Task_Museum_26);
        dictFlavorText[ImageID.Museum27] = Localization.GetString (Localization.StringKey.Task_Museum_27);
        dictFlavorText[ImageID.Museum28] = Localization.GetString (Localization.StringKey.Task_Museum_28);
        dictFlavorText[ImageID.Museum29] = Localization.GetString (Localization.StringKey.Task_Museum_29);
        dictFlavorText[ImageID.Museum30] = Localization.GetString (Localization.StringKey.Task_Museum_30);
        dictFlavorText[ImageID.Museum31] = Localization.GetString (Localization.StringKey.Task_Museum_31);
        dictFlavorText[ImageID.Museum32] = Localization.GetString (Localization.StringKey.Task_Museum_32);
        dictFlavorText[ImageID.Museum33] = Localization.GetString (Localization.StringKey.Task_Museum_33);


        dictFlavorText[ImageID.Ocean01] = Localization.GetString (Localization.StringKey.Task_Ocean_01);
        dictFlavorText[ImageID.Ocean02] = Localization.GetString (Localization.StringKey.Task_Ocean_02);
        dictFlavorText[ImageID.Ocean03] = Localization.GetString (Localization.StringKey.Task_Ocean_03);
        dictFlavorText[ImageID.Ocean04] = Localization.GetString (Localization.StringKey.Task_Ocean_04);
        dictFlavorText[ImageID.Ocean05] = Localization.GetString (Localization.StringKey.Task_Ocean_05);
        dictFlavorText[ImageID.Ocean06] = Localization.GetString (Localization.StringKey.Task_Ocean_06);
        dictFlavorText[ImageID.Ocean07] = Localization.GetString (Localization.StringKey.Task_Ocean_07);
        dictFlavorText[ImageID.Ocean08] = Localization.GetString (Localization.StringKey.Task_Ocean_08);
        dictFlavorText[ImageID.Ocean09] = Localization.GetString (Localization.StringKey.Task_Ocean_09);
        dictFlavorText[ImageID.Ocean10] = Localization.GetString (Localization.StringKey.Task_Ocean_10);
        dictFlavorText[ImageID.Ocean11] = Localization.GetString (Localization.StringKey.Task_Ocean_11);
        dictFlavorText[ImageID.Ocean12] = Localization.GetString (Localization.StringKey.Task_Ocean_12);
        dictFlavorText[ImageID.Ocean13] = Localization.GetString (Localization.StringKey.Task_Ocean_13);
        dictFlavorText[ImageID.Ocean14] = Localization.GetString (Localization.StringKey.Task_Ocean_14);
        dictFlavorText[ImageID.Ocean15] = Localization.GetString (Localization.StringKey.Task_Ocean_15);
        dictFlavorText[ImageID.Ocean16] = Localization.GetString (Localization.StringKey.Task_Ocean_16);
        dictFlavorText[ImageID.Ocean17] = Localization.GetString (Localization.StringKey.Task_Ocean_17);
        dictFlavorText[ImageID.Ocean18] = Localization.GetString (Localization.StringKey.Task_Ocean_18);
        dictFlavorText[ImageID.Ocean19] = Localization.GetString (Localization.StringKey.Task_Ocean_19);
        dictFlavorText[ImageID.Ocean20] = Localization.GetString (Localization.StringKey.Task_Ocean_20);
        dictFlavorText[ImageID.Ocean21] = Localization.GetString (Localization.StringKey.Task_Ocean_21);
        dictFlavorText[ImageID.Ocean22] = Localization.GetString (Localization.StringKey.Task_Ocean_22);
        dictFlavorText[ImageID.Ocean23] = Localization.GetString (Localization.StringKey.Task_Ocean_23);
        dictFlavorText[ImageID.Ocean24] = Localization.GetString (Localization.StringKey.Task_Ocean_24);
        dictFlavorText[ImageID.Ocean25] = Localization.GetString (Localization.StringKey.Task_Ocean_25);
        dictFlavorText[ImageID.Ocean26] = Localization.GetString (Localization.StringKey.Task_Ocean_26);
        dictFlavorText[ImageID.Ocean27] = Localization.GetString (Localization.StringKey.Task_Ocean_27);
        dictFlavorText[ImageID.Ocean28] = Localization.GetString (Localization.StringKey.Task_Ocean_28);
        dictFlavorText[ImageID.Ocean29] = Localization.GetString (Localization.StringKey.Task_Ocean_29);
        dictFlavorText[ImageID.Ocean30] = Localization.GetString (Localization.StringKey.Task_Ocean_30);
        dictFlavorText[ImageID.Ocean31] = Localization.GetString (Localization.StringKey.Task_Ocean_31);
        dictFlavorText[ImageID.Ocean32] = Localization.GetString (Localization.StringKey.Task_Ocean_32);
        dictFlavorText[ImageID.Ocean33] = Localization.GetString (Localization.StringKey.Task_Ocean_33);
        dictFlavorText[ImageID.Ocean34] = Localization.GetString (Localization.StringKey.Task_Ocean_34);
        dictFlavorText[ImageID.Ocean35] = Localization.GetString (Localization.StringKey.Task_Ocean_35);
        dictFlavorText[ImageID.Ocean36] = Localization.GetString (Localization.StringKey.Task_Ocean_36);
        dictFlavorText[ImageID.Ocean37] = Localization.GetString (Localization.StringKey.Task_Ocean_37);
        dictFlavorText[ImageID.Ocean38] = Localization.GetString (Localization.StringKey.Task_Ocean_38);


        dictFlavorText[ImageID.OtherWorld01] = Localization.GetString (Localization.StringKey.Task_OtherWorld_01);
        dictFlavorText[ImageID.OtherWorld02] = Localization.GetString (Localization.StringKey.Task_OtherWorld_02);
        dictFlavorText[ImageID.OtherWorld03] = Localization.GetString (Localization.StringKey.Task_OtherWorld_03);
        dictFlavorText[ImageID.OtherWorld04] = Localization.GetString (Localization.StringKey.Task_OtherWorld_04);
        dictFlavorText[ImageID.OtherWorld05] = Localization.GetString (Localization.StringKey.Task_OtherWorld_05);
        dictFlavorText[ImageID.OtherWorld06] = Localization.GetString (Localization.StringKey.Task_OtherWorld_06);
        dictFlavorText[ImageID.OtherWorld07] = Localization.GetString (Localization.StringKey.Task_OtherWorld_07);
        dictFlavorText[ImageID.OtherWorld08] = Localization.GetString (Localization.StringKey.Task_OtherWorld_08);
        dictFlavorText[ImageID.OtherWorld09] = Localization.GetString (Localization.StringKey.Task_OtherWorld_09);
        dictFlavorText[ImageID.OtherWorld10] = Localization.GetString (Localization.StringKey.Task_OtherWorld_10);
        dictFlavorText[ImageID.OtherWorld11] = Localization.GetString (Localization.StringKey.Task_OtherWorld_11);
        dictFlavorText[ImageID.OtherWorld12] = Localization.GetString (Localization.StringKey.Task_OtherWorld_12);
        dictFlavorText[ImageID.OtherWorld13] = Localization.GetString (Localization.StringKey.Task_OtherWorld_13);
        dictFlavorText[ImageID.OtherWorld14] = Localization.GetString (Localization.StringKey.Task_OtherWorld_14);
        dictFlavorText[ImageID.OtherWorld15] = Localization.GetString (Localization.StringKey.Task_OtherWorld_15);
        dictFlavorText[ImageID.OtherWorld16] = Localization.GetString (Localization.StringKey.Task_OtherWorld_16);
        dictFlavorText[ImageID.OtherWorld17] = Localization.GetString (Localization.StringKey.Task_OtherWorld_17);
        dictFlavorText[ImageID.OtherWorld18] = Localization.GetString (Localization.StringKey.Task_OtherWorld_18);
        dictFlavorText[ImageID.OtherWorld19] = Localization.GetString (Localization.StringKey.Task_OtherWorld_19);
        dictFlavorText[ImageID.OtherWorld20] = Localization.GetString (Localization.StringKey.Task_OtherWorld_20);
        dictFlavorText[ImageID.OtherWorld21] = Localization.GetString (Localization.StringKey.Task_OtherWorld_21);
        dictFlavorText[ImageID.OtherWorld22] = Localization.GetString (Localization.StringKey.Task_OtherWorld_22);
        dictFlavorText[ImageID.OtherWorld23] = Localization.GetString (Localization.StringKey.Task_OtherWorld_23);
        dictFlavorText[ImageID.OtherWorld24] = Localization.GetString (Localization.StringKey.Task_OtherWorld_24);
        dictFlavorText[ImageID.OtherWorld25] = Localization.GetString (Localization.StringKey.Task_OtherWorld_25);
        dictFlavorText[ImageID.OtherWorld26] = Localization.GetString (Localization.StringKey.Task_OtherWorld_26);
        dictFlavorText[ImageID.OtherWorld27] = Localization.GetString (Localization.StringKey.Task_OtherWorld_27);
        dictFlavorText[ImageID.OtherWorld28] = Localization.GetString (Localization.StringKey.Task_OtherWorld_28);
        dictFlavorText[ImageID.OtherWorld29] = Localization.GetString (Localization.StringKey.Task_OtherWorld_29);


        dictFlavorText[ImageID.Tundra01] = Localization.GetString (Localization.StringKey.Task_Tundra_01);
        dictFlavorText[ImageID.Tundra02] = Localization.GetString (Localization.StringKey.Task_Tundra_02);
        dictFlavorText[ImageID.Tundra03] = Localization.GetString (Localization.StringKey.Task_Tundra_03);
        dictFlavorText[ImageID.Tundra04] = Localization.GetString (Localization.StringKey.Task_Tundra_04);
        dictFlavorText[ImageID.Tundra05] = Localization.GetString (Localization.StringKey.Task_Tundra_05);
        dictFlavorText[ImageID.Tundra06] = Localization.GetString (Localization.StringKey.Task_Tundra_06);
        dictFlavorText[ImageID.Tundra07] = Localization.GetString (Localization.StringKey.Task_Tundra_07);
        dictFlavorText[ImageID.Tundra08] = Localization.GetString (Localization.StringKey.Task_Tundra_08);
        dictFlavorText[ImageID.Tundra09] = Localization.GetString (Localization.StringKey.Task_Tundra_09);
        dictFlavorText[ImageID.Tundra10] = Localization.GetString (Localization.StringKey.Task_Tundra_10);
        dictFlavorText[ImageID.Tundra11] = Localization.GetString (Localization.StringKey.Task_Tundra_11);
        dictFlavorText[ImageID.Tundra12] = Localization.GetString (Localization.StringKey.Task_Tundra_12);
        dictFlavorText[ImageID.Tundra13] = Localization.GetString (Localization.StringKey.Task_Tundra_13);
        dictFlavorText[ImageID.Tundra14] = Localization.GetString (Localization.StringKey.Task_Tundra_14);
        dictFlavorText[ImageID.Tundra15] = Localization.GetString (Localization.StringKey.Task_Tundra_15);
        dictFlavorText[ImageID.Tundra16] = Localization.GetString (Localization.StringKey.Task_Tundra_16);
        dictFlavorText[ImageID.Tundra17] = Localization.GetString (Localization.StringKey.Task_Tundra_17);
        dictFlavorText[ImageID.Tundra18] = Localization.GetString (Localization.StringKey.Task_Tundra_18);
        dictFlavorText[ImageID.Tundra19] = Localization.GetString (Localization.StringKey.Task_Tundra_19);
        dictFlavorText[ImageID.Tundra20] = Localization.GetString (Localization.StringKey.Task_Tundra_20);
        dictFlavorText[ImageID.Tundra21] = Localization.GetString (Localization.StringKey.Task_Tundra_21);
        dictFlavorText[ImageID.Tundra22] = Localization.GetString (Localization.StringKey.Task_Tundra_22);
        dictFlavorText[ImageID.Tundra23] = Localization.GetString (Localization.StringKey.Task_Tundra_23);
        dictFlavorText[ImageID.Tundra24] = Localization.GetString (Localization.StringKey.Task_Tundra_24);
        dictFlavorText[ImageID.Tundra25] = Localization.GetString (Localization.StringKey.Task_Tundra_25);
        dictFlavorText[ImageID.Tundra26] = Localization.GetString (Localization.StringKey.Task_Tundra_26);
        dictFlavorText[ImageID.Tundra27] = Localization.GetString (Localization.StringKey.Task_Tundra_27);
        dictFlavorText[ImageID.Tundra28] = Localization.GetString (Localization.StringKey.Task_Tundra_28);
        dictFlavorText[ImageID.Tundra29] = Localization.GetString (Localization.StringKey.Task_Tundra_29);
        dictFlavorText[ImageID.Tundra30] = Localization.GetString (Localization.StringKey.Task_Tundra_30);
        dictFlavorText[ImageID.Tundra31] = Localization.GetString (Localization.StringKey.Task_Tundra_31);


        // Cairo entries stop at Cairo31, matching the range
        // GenerateRandomDarkPharaohTaskImageFlavor draws from. Together with the museum, ocean,
        // other-world and tundra blocks, each ID a random generator can return has an entry here,
        // so widening a generator's range needs matching entries.
        dictFlavorText[ImageID.Cairo01] = Localization.GetString (Localization.StringKey.Task_Cairo_01);
        dictFlavorText[ImageID.Cairo02] = Localization.GetString (Localization.StringKey.Task_Cairo_02);
        dictFlavorText[ImageID.Cairo03] = Localization.GetString (Localization.StringKey.Task_Cairo_03);
        dictFlavorText[ImageID.Cairo04] = Localization.GetString (Localization.StringKey.Task_Cairo_04);
        dictFlavorText[ImageID.Cairo05] = Localization.GetString (Localization.StringKey.Task_Cairo_05);
        dictFlavorText[ImageID.Cairo06] = Localization.GetString (Localization.StringKey.Task_Cairo_06);
        dictFlavorText[ImageID.Cairo07] = Localization.GetString (Localization.StringKey.Task_Cairo_07);
        dictFlavorText[ImageID.Cairo08] = Localization.GetString (Localization.StringKey.Task_Cairo_08);
        dictFlavorText[ImageID.Cairo09] = Localization.GetString (Localization.StringKey.Task_Cairo_09);
        dictFlavorText[ImageID.Cairo10] = Localization.GetString (Localization.StringKey.Task_Cairo_10);
        dictFlavorText[ImageID.Cairo11] = Localization.GetString (Localization.StringKey.Task_Cairo_11);
        dictFlavorText[ImageID.Cairo12] = Localization.GetString (Localization.StringKey.Task_Cairo_12);
        dictFlavorText[ImageID.Cairo13] = Localization.GetString (Localization.StringKey.Task_Cairo_13);
        dictFlavorText[ImageID.Cairo14] = Localization.GetString (Localization.StringKey.Task_Cairo_14);
        dictFlavorText[ImageID.Cairo15] = Localization.GetString (Localization.StringKey.Task_Cairo_15);
        dictFlavorText[ImageID.Cairo16] = Localization.GetString (Localization.StringKey.Task_Cairo_16);
        dictFlavorText[ImageID.Cairo17] = Localization.GetString (Localization.StringKey.Task_Cairo_17);
        dictFlavorText[ImageID.Cairo18] = Localization.GetString (Localization.StringKey.Task_Cairo_18);
        dictFlavorText[ImageID.Cairo19] = Localization.GetString (Localization.StringKey.Task_Cairo_19);
        dictFlavorText[ImageID.Cairo20] = Localization.GetString (Localization.StringKey.Task_Cairo_20);
        dictFlavorText[ImageID.Cairo21] = Localization.GetString (Localization.StringKey.Task_Cairo_21);
        dictFlavorText[ImageID.Cairo22] = Localization.GetString (Localization.StringKey.Task_Cairo_22);
        dictFlavorText[ImageID.Cairo23] = Localization.GetString (Localization.StringKey.Task_Cairo_23);
        dictFlavorText[ImageID.Cairo24] = Localization.GetString (Localization.StringKey.Task_Cairo_24);
        dictFlavorText[ImageID.Cairo25] = Localization.GetString (Localization.StringKey.Task_Cairo_25);
        dictFlavorText[ImageID.Cairo26] = Localization.GetString (Localization.StringKey.Task_Cairo_26);
        dictFlavorText[ImageID.Cairo27] = Localization.GetString (Localization.StringKey.Task_Cairo_27);
        dictFlavorText[ImageID.Cairo28] = Localization.GetString (Localization.StringKey.Task_Cairo_28);
        dictFlavorText[ImageID.Cairo29] = Localization.GetString (Localization.StringKey.Task_Cairo_29);
        dictFlavorText[ImageID.Cairo30] = Localization.GetString (Localization.StringKey.Task_Cairo_30);
        dictFlavorText[ImageID.Cairo31] = Localization.GetString (Localization.StringKey.Task_Cairo_31);
    }
    #endregion
}
