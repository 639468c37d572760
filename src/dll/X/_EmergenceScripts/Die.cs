/*
 * Models one die whose type fixes its six faces, and which carries a state and a current result.
 * Setting State or Result through the properties posts a DieStateChanged notification, with the
 * previous value as data and the die as source. Roll and DebugRoll instead write the fields
 * directly, so a roll posts no notification. The order of DieResult is used by DieSorter.
 */
using UnityEngine;
using System.Collections.Generic;

public class Die
{
    #region Enumerations

    public enum DieState
    {
        Available,
        Added,
        Rolling,
        Focused,
        SpellLock,
        Lost,
        Used,
        Locked                
    };

    /// <summary>
    /// Sorting follows declaration order, so INVESTIGATION4 comes first and EMPTY last.
    /// </summary>
    public enum DieResult	//order matters for sorting
    {
        INVESTIGATION4,
        INVESTIGATION3,
        INVESTIGATION2,
        INVESTIGATION1,
        LORE,
        TERROR,
        PERIL,
        WILD,
        EMPTY
    };

    public enum DieType
    {
        Green,
        Yellow,
        Red
    };

    #endregion

    #region Die Members

    /// <summary>
    /// New dice start Added with an EMPTY result, so they are part of the first roll.
    /// </summary>
    protected DieState curState = DieState.Added;
    protected List<DieResult> dieFaces = new List<DieResult>();
    private DieResult curResult = DieResult.EMPTY;
    private DieType curType;

    /// <summary>
    /// Set whenever WILD becomes the result. Roll and DebugRoll clear it, but assigning a non-WILD
    /// Result does not.
    /// </summary>
    private bool rolledWild = false;

    #endregion

    #region Ctors

    public Die(DieType newType)
    {
        curType = newType;

        switch (curType)
        {
            case DieType.Green:
                SetupGreen();
                break;
            case DieType.Red:
                SetupRed();
                break;
            case DieType.Yellow:
                SetupYellow();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Used by load: faces come from the type constructor, and then the saved state and result are
    /// set without posting notifications.
    /// </summary>
    public Die(DieType newType, DieState newState, DieResult newResult)
        : this(newType)
    {
        curState = newState;
        curResult = newResult;
        if (newResult == DieResult.WILD)
        {
            rolledWild = true;
        }
    }

    #endregion

    #region Properties

    public DieResult Result
    {
        get { return curResult; }
        set 
        {
            // Assigning the current value posts nothing.
            if (value != curResult)
            {
                ResultChanged(value);
            }
        }
    }

    public DieType Type
    {
        get { return curType; }
    }

    public DieState State
    {
        get { return curState; }
        set
        {
            if (value != curState)
            {
                StateChanged(value);
            }
        }
    }

    /// <summary>
    /// Non-investigation results, EMPTY included, count as 0.
    /// </summary>
    public static int GetInvestigationValueFromDieResult(DieResult toConvert)
    {
        switch (toConvert)
        {
            case DieResult.INVESTIGATION1:
                return 1;
            case DieResult.INVESTIGATION2:
                return 2;
            case DieResult.INVESTIGATION3:
                return 3;
            case DieResult.INVESTIGATION4:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Returns a copy, so callers can't change the die's faces.
    /// </summary>
    public List<DieResult> Faces
    {
        get { return new List<DieResult>(dieFaces); }
    }

    public bool RolledWild
    {
        get { return rolledWild; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Picks one face at random. UnityEngine.Random.Range with ints excludes the max, so each of
    /// the six faces has an equal chance. Only Rolling or Added dice roll, and they end up Rolling.
    /// </summary>
    public void Roll()
    {
        if ((curState == DieState.Rolling) || (curState == DieState.Added))
        {
            int index = Random.Range(0, dieFaces.Count);
            curResult = dieFaces[index];

            if (curResult == DieResult.WILD)
            {
                rolledWild = true;
            }
            else
            {
                rolledWild = false;
            }
            curState = DieState.Rolling;
        }
    }

    /// <summary>
    /// Forces tryResult if the die can roll and has that face; returns false otherwise, so the
    /// caller can try the next result.
    /// </summary>
    public bool DebugRoll(DieResult tryResult)
    {
        if ((curState == DieState.Rolling) || (curState == DieState.Added))
        {
            if (Faces.Contains(tryResult))
            {
                curResult = tryResult;

                if (curResult == DieResult.WILD)
                {
                    rolledWild = true;
                }
                else
                {
                    rolledWild = false;
                }

                curState = DieState.Rolling;

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only dice in play (Rolling, Focused or SpellLock) can be discarded.
    /// </summary>
    public bool CanBeDiscarded()
    {
        if ((curState == DieState.Rolling) || (curState == DieState.Focused) || (curState == DieState.SpellLock))
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Behaviors

    /// <summary>
    /// Red has WILD in place of the INVESTIGATION1 face; yellow has neither WILD nor TERROR; green
    /// trades INVESTIGATION4 for TERROR.
    /// </summary>
    protected void SetupRed()
    {
        dieFaces.Clear();
        dieFaces.Add(DieResult.WILD);
        dieFaces.Add(DieResult.INVESTIGATION2);
        dieFaces.Add(DieResult.INVESTIGATION3);
        dieFaces.Add(DieResult.INVESTIGATION4);
        dieFaces.Add(DieResult.PERIL);
        dieFaces.Add(DieResult.LORE);
    }

    protected void SetupYellow()
    {
        dieFaces.Clear();
        dieFaces.Add(DieResult.INVESTIGATION1);
        dieFaces.Add(DieResult.INVESTIGATION2);
        dieFaces.Add(DieResult.INVESTIGATION3);
        dieFaces.Add(DieResult.INVESTIGATION4);
        dieFaces.Add(DieResult.PERIL);
        dieFaces.Add(DieResult.LORE);
    }

    protected void SetupGreen()
    {
        dieFaces.Clear();
        dieFaces.Add(DieResult.INVESTIGATION1);
        dieFaces.Add(DieResult.INVESTIGATION2);
        dieFaces.Add(DieResult.INVESTIGATION3);
        dieFaces.Add(DieResult.TERROR);
        dieFaces.Add(DieResult.PERIL);
        dieFaces.Add(DieResult.LORE);
    }

    #endregion

    #region Die Events

    /// <summary>
    /// The notification carries the previous result as an int; the new value is read from the die
    /// itself.
    /// </summary>
    protected void ResultChanged(DieResult newResult)
    {
        DieResult prevResult = curResult;
        curResult = newResult;
        if (curResult == DieResult.WILD)
        {
            rolledWild = true;
        }
        GameNotificationProcessor.Instance.PostNotification(
                new GameNotification(GameNotification.GameNotificationType.DieStateChanged, (int)prevResult),
                this);
    }

    protected void StateChanged(DieState newState)
    {
        DieState prevState = curState;
        curState = newState;
        GameNotificationProcessor.Instance.PostNotification(
                new GameNotification(GameNotification.GameNotificationType.DieStateChanged, (int)prevState),
                this);
    }

    #endregion
}
