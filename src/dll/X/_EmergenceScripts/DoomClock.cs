/*
 * Counts toward midnight: each ClockAdvance notification adds 3, and reaching 12 posts Midnight
 * and resets the count to 0. Every advance then posts DoomClockChanged, so listeners see the value
 * after any reset. Only the most recently constructed clock stays registered, because the
 * constructor removes the previous instance's listener. Save and Load keep the single count under
 * one key.
 */
using UnityEngine;

public class DoomClock
{
    private int curClock;

    private static DoomClock myInstance;

    #region Save Keys

    //the key for our int to store how far the clock is
    private const string kKeyClockValue = "ESDoomClock";

    //used for gamestate setup
    private const string kKeyClockIgnoreMidnight = "ESDoomClockIgnoreMidnight";

    #endregion
    private const int kClockAdvanceAmt = 3;
    private const int kClockResetAmt = 12;

    public DoomClock()
    {
        if (myInstance != null)
        {
            myInstance.RemoveEventListeners();
        }
        myInstance = this;
        AddEventListeners();
    }

    public int Value
    {
        get { return curClock; }
    }

    public void ListenerAdvanceClock(GameNotification advanceEvent)
    {
        // For example, 9 becomes 12, which posts Midnight and stores 0; DoomClockChanged then
        // reports 0.
        curClock += kClockAdvanceAmt;
        if (curClock >= kClockResetAmt)
        {
            GameNotificationProcessor.Instance.PostNotification(
                new GameNotification(GameNotification.GameNotificationType.Midnight),
                this);
            curClock = 0;            
        }
        GameNotificationProcessor.Instance.PostNotification(
            new GameNotification(GameNotification.GameNotificationType.DoomClockChanged),
            this);
    }

    public void ResetClock()
    {
        curClock = 0;
    }

    #region Save/Load

    public void Save()
    {
        SaveLoadController.Instance.SetInt(kKeyClockValue, curClock);
    }

    public void Load()
    {
        curClock = SaveLoadController.Instance.GetInt(kKeyClockValue);
    }

    #endregion

    protected void AddEventListeners()
    {
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ClockAdvance, ListenerAdvanceClock);
    }

    protected void RemoveEventListeners()
    {
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.ClockAdvance, ListenerAdvanceClock);
    }
}
