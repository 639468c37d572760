/*
 * Holds a fixed pool of dice and moves each die between states as the game rolls, focuses, spends,
 * locks and adds them. The constructor builds six green dice, one yellow and one red, and
 * registers listeners on the shared notification processor. A negative die notification creates a
 * lock request that takes a die of that type out of play. A positive yellow or red notification
 * adds that die for as long as any requesting source remains. Lock requests stay in lockRequests
 * even while they hold no die, so later release, reestablish, return and load steps can reattach
 * them. The query methods only filter the pool by state.
 */
using UnityEngine;
using System.Collections.Generic;

public class DicePoolManager
{
    /// <summary>
    /// One lock held for one source. lockedDie is null while the request waits for a free die of
    /// dieTypeToLock or while locks are disabled; source is matched by reference when the request
    /// is removed or listed.
    /// </summary>
    public class DieLockRequest
    {
        public Die.DieType dieTypeToLock;
        public Die lockedDie;
        public object source;

        public DieLockRequest(Die.DieType newTypeToLock, Die newLockedDie, object newSource)
        {
            dieTypeToLock = newTypeToLock;
            lockedDie = newLockedDie;
            source = newSource;
        }
    }

    /// <summary>
    /// Set between GlobalReleaseLocks and GlobalReestablishLocks; while true, new lock requests are
    /// stored without a die and ReestablishLocks does nothing.
    /// </summary>
    private bool locksDisabled = false;
    /// <summary>
    /// Cleared by RollDice and NewActiveLocation; otherwise only changed through
    /// TaskCompletedThisRoll.
    /// </summary>
    private bool taskWasCompletedThisRoll = false;

    /// <summary>
    /// The last constructed manager; a new one uses it to unregister the previous listeners so only
    /// one manager reacts to each notification.
    /// </summary>
    private static DicePoolManager myInstance = null;

    #region Save Keys

    /// <summary>
    /// Save keys are built as prefix + "_Die" + index + field suffix, for example prefix "P" and
    /// die 2 give "P_Die2_State"; the count goes under prefix + "_NumDice".
    /// </summary>
    private const string kKeyDiePrefix = "_Die";
    private const string kKeyNumDice = "_NumDice";

    private const string kKeyTypePrefix = "_Type";
    private const string kKeyStatePrefix = "_State";
    private const string kKeyResultPrefix = "_Result";

    #endregion

    private List<Die> allDice = new List<Die>();
    private List<DieLockRequest> lockRequests = new List<DieLockRequest>();
    /// <summary>
    /// Maps an added die to every source that asked for it; the die leaves play only when its list
    /// becomes empty in DieReturnToPoolFromSource.
    /// </summary>
    private Dictionary<Die, List<object>> addRequests = new Dictionary<Die, List<object>>();
    /// <summary>
    /// Results queued for DebugRoll, consumed in order as dice accept them.
    /// </summary>
    private List<Die.DieResult> _debugResults = new List<Die.DieResult>();

    #region Ctors

    public DicePoolManager()
    {
        GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;

        // Unhooks the previous manager before hooking this one, so an old pool no longer reacts
        // once a new pool exists.
        if (myInstance != null)
        {
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DieRed, myInstance.RedDieListener);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DieYellow, myInstance.YellowDieListener);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DieGreen, myInstance.GreenDieListener);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DieGreenRecover, myInstance.ListenerRecoverGreenDie);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, myInstance.DieLockRequestRemove);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DieReturnWithSource, myInstance.DieReturnToPoolFromSource);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.GlobalReleaseLocks, myInstance.RelinquishLocksListener);
            notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.GlobalReestablishLocks, myInstance.ReestablishLocksListener);
        }
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DieRed, RedDieListener);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DieYellow, YellowDieListener);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DieGreen, GreenDieListener);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DieGreenRecover, ListenerRecoverGreenDie);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, DieLockRequestRemove);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DieReturnWithSource, DieReturnToPoolFromSource);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.GlobalReleaseLocks, RelinquishLocksListener);
        notificationProcessor.AddEventListener(GameNotification.GameNotificationType.GlobalReestablishLocks, ReestablishLocksListener);

        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Green));
        allDice.Add(new Die(Die.DieType.Yellow));
        allDice.Add(new Die(Die.DieType.Red));

        myInstance = this;
    }

    #endregion

    #region Properties

    public bool TaskCompletedThisRoll
    {
        get { return taskWasCompletedThisRoll; }
        set { taskWasCompletedThisRoll = value; }
    }

    #endregion

    /// <summary>
    /// Returns a new list holding the same Die objects, so callers can't resize the pool but can
    /// still change the dice in it.
    /// </summary>
    public List<Die> GetAllDice()
    {
        return new List<Die>(allDice);
    }

    /// <summary>
    /// Only dice that are Rolling and show TERROR become Used; focused or locked TERROR dice are
    /// kept.
    /// </summary>
    public void DiscardTerrorDice(GameNotification theEvent)
    {
        foreach (Die aDie in allDice)
        {
            if ((aDie.State == Die.DieState.Rolling) && (aDie.Result == Die.DieResult.TERROR))
            {
                aDie.State = Die.DieState.Used;
            }
        }
    }

    public bool RollingDicePoolHasTerror()
    {
        foreach (Die aDie in allDice)
        {
            if ((aDie.Result == Die.DieResult.TERROR) && (aDie.State == Die.DieState.Rolling))
            {
                return true;
            }
        }

        return false;
    }

    public List<Die> GetAvailableDice()
    {
        List<Die> availableDice = new List<Die>();
        foreach (Die aDie in allDice)
        {
            if (aDie.State == Die.DieState.Available)
            {
                availableDice.Add(aDie);
            }
        }

        return availableDice; //may be empty list
    }

    public List<Die> GetHeldDice()
    {
        List<Die> heldDice = new List<Die>();

        foreach (Die aDie in allDice)
        {
            if (aDie.State == Die.DieState.Focused)
            {
                heldDice.Add(aDie);
            }
        }

        return heldDice;
    }

    /// <summary>
    /// Includes Added dice as well as Rolling ones, so dice that are in play but not yet rolled are
    /// counted.
    /// </summary>
    public List<Die> GetRollingDicePool()
    {
        List<Die> ret = new List<Die>();

        foreach (Die aDie in allDice)
        {
            if ((aDie.State == Die.DieState.Rolling) || (aDie.State == Die.DieState.Added))
            {
                ret.Add(aDie);
            }
        }

        return ret;
    }

    public List<Die> GetRollingTerrorDice()
    {
        List<Die> ret = new List<Die>();

        foreach (Die aDie in allDice)
        {
            if ((aDie.State == Die.DieState.Rolling) && (aDie.Result == Die.DieResult.TERROR))
            {
                ret.Add(aDie);
            }
        }

        return ret;
    }

    /// <summary>
    /// Rolling plus Focused dice are the ones that can be spent on a task; Added dice with no
    /// result are left out.
    /// </summary>
    public List<Die> GetUsableDice()
    {
        List<Die> ret = new List<Die>();

        foreach (Die aDie in allDice)
        {
            if ((aDie.State == Die.DieState.Rolling) || (aDie.State == Die.DieState.Focused))
            {
                ret.Add(aDie);
            }
        }

        return ret;
    }

    public void HoldDice(List<Die> diceToHold)
    {
        foreach (Die aDie in diceToHold)
        {
            aDie.State = Die.DieState.Focused;
        }
    }

    public void NewActiveLocation()
    {
        taskWasCompletedThisRoll = false;
    }

    /// <summary>
    /// Prepares the next roll: green dice return to Added and the others to Available, but Locked
    /// dice keep their state. Every die, locked or not, has its result cleared to EMPTY, and
    /// pending add requests are dropped.
    /// </summary>
    public void ResetDicePool()
    {
        addRequests.Clear();
        foreach(Die aDie in allDice)
        {
            if (aDie.Type == Die.DieType.Green)
            {
                if (aDie.State != Die.DieState.Locked)
                {
                    aDie.State = Die.DieState.Added;
                }
            }
            else
            {
                if (aDie.State != Die.DieState.Locked)
                {
                    aDie.State = Die.DieState.Available;
                }
            }
            aDie.Result = Die.DieResult.EMPTY;
        }
    }

    /// <summary>
    /// Frees the dice first and then drops the requests, so no request is left to lock them again.
    /// </summary>
    public void RemoveAllDiceLocks()
    {
        RelinquishLocksTemporarily();
        lockRequests.Clear();
    }

    public void RemoveDieFromPool(Die toRemove)
    {
        toRemove.State = Die.DieState.Lost;
    }

    /// <summary>
    /// Die.Roll only acts on Rolling or Added dice, so Focused, Locked, Used and Lost dice keep
    /// their current result.
    /// </summary>
    public void RollDice()
    {
        foreach (Die aDie in allDice)
        {
            aDie.Roll();
        }

        taskWasCompletedThisRoll = false;
    }

    /// <summary>
    /// Walks the pool rather than toRoll, so dice not in this pool are ignored; the same Rolling or
    /// Added filter applies in Die.Roll.
    /// </summary>
    public void ReRollDice(List<Die> toRoll)
    {
        foreach (Die aDie in allDice)
        {
            if (toRoll.Contains(aDie))
            {
                aDie.Roll();
            }
        }
    }

    public override string ToString()
    {
        string ret = "DicePool: ";

        foreach (Die aDie in allDice)
        {
            ret += "\n" + aDie.ToString();
        }

        return ret;
    }

    public void UseDice(List<Die> diceToUse) //use these dice to perform a task
    {
        foreach (Die aDie in diceToUse)
        {
            aDie.State = Die.DieState.Used;
        }
    }

    /// <summary>
    /// One entry per request, so a source with two red locks gets Red twice.
    /// </summary>
    public List<Die.DieType> DieLockRequestTypesWithSource(object theSource)
    {
        List<Die.DieType> ret = new List<Die.DieType>();

        foreach (DieLockRequest request in lockRequests)
        {
            if (request.source == theSource)
            {
                ret.Add(request.dieTypeToLock);
            }
        }

        return ret;
    }

    #region Add/Remove Dice

    public void DebugClearNextRoll()
    {
        _debugResults.Clear();
    }

    public void DebugAddDieToNextRoll(Die.DieResult toAdd)
    {
        _debugResults.Add(toAdd);
    }

    /// <summary>
    /// Tries the queued results in order and consumes the first one the die accepts. For example,
    /// with the queue [WILD, TERROR] and a green die, WILD is not on a green face, so TERROR is
    /// used and the queue becomes [WILD]. If no queued result fits, or the queue is empty, the die
    /// rolls normally.
    /// </summary>
    private void DebugRoll(Die toSet)
    {
        Die.DieResult potential = Die.DieResult.EMPTY;
        int removeIndex = -1;

        for (int i = 0; i < _debugResults.Count; i++)
        {
            potential = _debugResults[i];
            if (toSet.DebugRoll(potential))
            {                
                removeIndex = i;
                break;
            }
        }

        if (removeIndex >= 0)
        {
            _debugResults.RemoveAt(removeIndex);
        }
        else
        {
            toSet.Roll();
        }
    }

    #endregion

    #region Save/Load

    public void Save(string prefix)
    {
        int dieNum = 0;

        SaveLoadController.Instance.SetInt(prefix + kKeyNumDice, allDice.Count);

        foreach (Die aDie in allDice)
        {
            // Enums are stored as their int values, so reordering DieType, DieState or DieResult
            // changes the meaning of existing saves.
            SaveLoadController.Instance.SetInt(prefix + kKeyDiePrefix + dieNum.ToString() + kKeyTypePrefix, (int)aDie.Type);
            SaveLoadController.Instance.SetInt(prefix + kKeyDiePrefix + dieNum.ToString() + kKeyStatePrefix, (int)aDie.State);

            SaveLoadController.Instance.SetInt(prefix + kKeyDiePrefix + dieNum.ToString() + kKeyResultPrefix, (int)aDie.Result);

            dieNum++;
        }
    }

    /// <summary>
    /// Rebuilds the pool from saved values while keeping the current lock requests. A missing count
    /// loads zero dice. Missing type or state fields read as 0, which is Green and Available, and a
    /// missing result reads as EMPTY.
    /// </summary>
    public void Load(string prefix)
    {
        Die toAdd = null;
        Die.DieType type;
        Die.DieState state;
        Die.DieResult result;
        int numDice = 0;

        // Detaches every request from the old dice before they are discarded, so each request has
        // a null die that a loaded Locked die can fill.
        RelinquishLocksTemporarily();
        allDice.Clear();
        numDice = SaveLoadController.Instance.GetInt(prefix + kKeyNumDice, 0);
        for (int i = 0; i < numDice; i++)
        {
            type = (Die.DieType)SaveLoadController.Instance.GetInt(prefix + kKeyDiePrefix + i.ToString() + kKeyTypePrefix, 0);
            state = (Die.DieState)SaveLoadController.Instance.GetInt(prefix + kKeyDiePrefix + i.ToString() + kKeyStatePrefix, 0);

            result = (Die.DieResult)SaveLoadController.Instance.GetInt(prefix + kKeyDiePrefix + i.ToString() + kKeyResultPrefix, (int)Die.DieResult.EMPTY);

            toAdd = new Die(type, state, result);
            // A saved Locked die is attached to the first waiting request of its type; if none is
            // waiting, it comes back Available so no die stays locked without a request.
            if (state == Die.DieState.Locked)
            {
                bool addedLock = false;
                foreach (DieLockRequest anotherRequest in lockRequests)
                {
                    if ((anotherRequest.lockedDie == null) && (anotherRequest.dieTypeToLock == type))
                    {
                        anotherRequest.lockedDie = toAdd;
                        addedLock = true;
                        break;
                    }
                }
                if (!addedLock)
                {
                    toAdd.State = Die.DieState.Available;
                }
            }

            allDice.Add(toAdd);            
        }
    }

    #endregion


    #region Listeners

    /// <summary>
    /// Data is the number of green dice to recover. Each Used or Lost green die in list order
    /// returns to Added with an EMPTY result until the count reaches zero; for example, Data 2 with
    /// three spent green dice recovers the first two.
    /// </summary>
    protected void ListenerRecoverGreenDie(GameNotification theEvent)
    {
        int recoverQty = theEvent.Data;

        foreach (Die aDie in allDice)
        {
            if ((aDie.State == Die.DieState.Used) || (aDie.State == Die.DieState.Lost))
            {
                if (aDie.Type == Die.DieType.Green)
                {
                    aDie.Result = Die.DieResult.EMPTY;
                    aDie.State = Die.DieState.Added;
                    recoverQty--;
                }
            }

            if (recoverQty <= 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Green dice can only be locked; any zero or negative Data creates a lock request, unlike
    /// yellow and red, where zero does nothing.
    /// </summary>
    protected void GreenDieListener(GameNotification theEvent)
    {
        int modifier = theEvent.Data;
        if (modifier > 0)
        {
            Debug.Log("DicePoolManager.GreenDieListener() - Green die was requested to be added by: " + theEvent.Source + " this is not allowed");
            return;
        }
        else
        {
            DieLockRequestCreate(Die.DieType.Green, theEvent.Source);
        }
    }

    /// <summary>
    /// Positive Data adds the yellow die for this source, negative Data locks it, and zero is
    /// ignored.
    /// </summary>
    protected void YellowDieListener(GameNotification theEvent)
    {
        int modifier = theEvent.Data;

        if (modifier > 0)
        {
            DieAddRequestCreate(Die.DieType.Yellow, theEvent.Source);
        }
        else if (modifier < 0)
        {
            DieLockRequestCreate(Die.DieType.Yellow, theEvent.Source);
        }
    }

    protected void RedDieListener(GameNotification theEvent)
    {
        int modifier = theEvent.Data;

        if (modifier > 0)
        {
            DieAddRequestCreate(Die.DieType.Red, theEvent.Source);
        }
        else if (modifier < 0)
        {
            DieLockRequestCreate(Die.DieType.Red, theEvent.Source);
        }
    }

    /// <summary>
    /// Releases the dice before setting the flag; the requests are kept, so ReestablishLocks can
    /// reattach them later.
    /// </summary>
    protected void RelinquishLocksListener(GameNotification theEvent)
    {
        RelinquishLocksTemporarily();
        locksDisabled = true;
    }

    protected void ReestablishLocksListener(GameNotification theEvent)
    {
        locksDisabled = false;
        ReestablishLocks();
    }

    /// <summary>
    /// Removes the source from each added die's source list. Dice left with no source return to
    /// play: green to Rolling, the others to Available, with the result cleared. Removal from the
    /// dictionary waits for a second loop because changing a Dictionary while enumerating its Keys
    /// throws InvalidOperationException.
    /// </summary>
    protected void DieReturnToPoolFromSource(GameNotification theEvent)
    {
        List<object> sourceList = null;
        List<Die> removeList = new List<Die>();
        
        foreach (Die dieKey in addRequests.Keys)
        {
            sourceList = addRequests[dieKey];
            sourceList.Remove(theEvent.Source);
            if (sourceList.Count == 0)
            {
                removeList.Add(dieKey);
            }
        }

        foreach (Die toRemove in removeList)
        {
            if (toRemove.Type == Die.DieType.Green)
            {
                toRemove.State = Die.DieState.Rolling;
            }
            else
            {
                toRemove.State = Die.DieState.Available;
            }
            toRemove.Result = Die.DieResult.EMPTY;
            addRequests.Remove(toRemove);
        }

        // Dice freed here may be claimed by lock requests that were waiting.
        ReestablishLocks();
    }

    #endregion

    #region Private Locks

    /// <summary>
    /// Locks the first die of the type that isn't already Locked, whatever its other state. When
    /// locks are disabled, or no such die is free, the request is still stored with a null die and
    /// waits for ReestablishLocks or DieLockRequestRemove.
    /// </summary>
    protected void DieLockRequestCreate(Die.DieType typeToLock, object source)
    {
        DieLockRequest newRequest = new DieLockRequest(typeToLock, null, source);

        foreach (Die aDie in allDice)
        {
            if ((aDie.Type == typeToLock) && (aDie.State != Die.DieState.Locked))
            {
                if (!locksDisabled)
                {
                    newRequest.lockedDie = aDie;
                    aDie.State = Die.DieState.Locked;
                }
                break;
            }
        }

        lockRequests.Add(newRequest);
    }

    /// <summary>
    /// For each request, a null lockedDie takes the first unlocked die of its type. A request whose
    /// own die was unlocked takes it back, and one whose die is still Locked is left as it is. With
    /// two red requests and one red die, the first gets the die and the second stays null.
    /// </summary>
    protected void ReestablishLocks()
    {
        if (locksDisabled)
        {
            return;
        }

        foreach (DieLockRequest request in lockRequests)
        {
            foreach (Die aDie in allDice)
            {
                if ((request.lockedDie == null) || (request.lockedDie == aDie))
                {
                    if ((request.dieTypeToLock == aDie.Type) && (aDie.State != Die.DieState.Locked))
                    {
                        request.lockedDie = aDie;
                        aDie.State = Die.DieState.Locked;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlocked dice go to Available and keep their requests with a null die.
    /// </summary>
    protected void RelinquishLocksTemporarily()
    {
        foreach (DieLockRequest request in lockRequests)
        {
            if (request.lockedDie != null)
            {
                request.lockedDie.State = Die.DieState.Available;
                request.lockedDie = null;
            }
        }

        // Green dice that are Available, including any just unlocked, are moved to Added so they
        // join the next roll; yellow and red stay Available.
        foreach (Die aDie in allDice)
        {
            if ((aDie.Type == Die.DieType.Green) && (aDie.State == Die.DieState.Available))
            {
                aDie.State = Die.DieState.Added;
            }
        }
    }

    /// <summary>
    /// Uses the first die of the requested type; the pool has one yellow and one red, so repeated
    /// requests share that die.
    /// </summary>
    protected void DieAddRequestCreate(Die.DieType typeToAdd, object source)
    {
        Die toAdd = null;

        foreach (Die aDie in allDice)
        {
            if (aDie.Type == typeToAdd)
            {
                toAdd = aDie;
                break;
            }
        }

        if (toAdd == null)
        {
            return;
        }

        List<object> sourceList = new List<object>();
        // Builds a new source list from the old one and adds the source only if absent, so the
        // same source asking twice is recorded once.
        if (addRequests.ContainsKey(toAdd) && (addRequests[toAdd] != null))
        {
            sourceList.AddRange(addRequests[toAdd]);
        }

        if (!sourceList.Contains(source))
        {
            sourceList.Add(source);
        }

        addRequests[toAdd] = sourceList;

        // Only an Available die enters play; if the die is already Added, Rolling or Locked, the
        // source is only recorded.
        if (toAdd.State == Die.DieState.Available)
        {
            toAdd.State = Die.DieState.Added;
            toAdd.Result = Die.DieResult.EMPTY;
        }
    }

    /// <summary>
    /// Requests from the event source release their dice, green to Rolling and the others to
    /// Available, and the request list is replaced by the remaining requests.
    /// </summary>
    protected void DieLockRequestRemove(GameNotification theEvent)
    {
        object toRemove = theEvent.Source;
        List<DieLockRequest> removeList = new List<DieLockRequest>();

        foreach (DieLockRequest aRequest in lockRequests)
        {
            if (aRequest.source == toRemove)
            {
                if (aRequest.lockedDie != null)
                {
                    if (aRequest.lockedDie.Type == Die.DieType.Green)
                    {
                        aRequest.lockedDie.State = Die.DieState.Rolling;
                    }
                    else
                    {
                        aRequest.lockedDie.State = Die.DieState.Available;
                    }
                }
            }
            else
            {
                // The list named removeList collects the requests that are kept.
                removeList.Add(aRequest);
            }
        }

        lockRequests = removeList;

        if (locksDisabled)
        {
            return;
        }

        // Remaining requests that hold no die now claim the first unlocked die of their type,
        // including a die just released above. For example, sources A and B both lock red and A
        // holds the only red die; removing A frees that die and B locks it.
        foreach (DieLockRequest aRequest in lockRequests)
        {
            if (aRequest.lockedDie == null)
            {
                foreach (Die aDie in allDice)
                {
                    if ((aDie.Type == aRequest.dieTypeToLock) && (aDie.State != Die.DieState.Locked))
                    {
                        aRequest.lockedDie = aDie;
                        aDie.State = Die.DieState.Locked;
                        break;
                    }
                }
            }
        }
    }

    #endregion
}
