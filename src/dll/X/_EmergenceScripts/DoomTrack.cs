/*
 * Keeps an ordered track of Monster and Doom spots, filled from the front by AddDoom and emptied
 * from the back by RemoveDoom. Filling a Monster spot posts a Monster notification. Full fires
 * after an add that leaves no unfilled spot, and Empty fires when a removal finds nothing filled.
 * Only the number of filled spots is saved, so CreateDoomTrack must rebuild the layout before Load
 * restores the fill.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoomTrack
{
    #region Constants

    public delegate void DoomTrackEvent();

    #endregion

    /// <summary>
    /// Starting with empty delegates lets Empty() and Full() be called with no subscribers without
    /// a NullReferenceException.
    /// </summary>
    public event DoomTrackEvent Empty = delegate() {};
    public event DoomTrackEvent Full = delegate() {};

    #region Save Keys

    private const string kDoomTrackQty = "DoomTrackQty";

    #endregion

    public class DoomTrackSpot
    {
        public enum DoomType
        {
            Monster,
            Doom
        };

        protected DoomType myType;
        protected bool isFilled;

        public DoomTrackSpot(DoomType newType)
        {
            myType = newType;
            isFilled = false;
        }

        public DoomTrackSpot(DoomTrackSpot copy)
        {
            myType = copy.myType;
            isFilled = copy.isFilled;
        }

        public DoomType Type
        {
            get { return myType; }
        }

        public bool Filled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }
    }

    private List<DoomTrackSpot> track = new List<DoomTrackSpot>();

    public DoomTrack()
    {
    }

    public int TrackLength
    {
        get { return track.Count; }
    }

    public void CreateDoomTrack(List<DoomTrackSpot.DoomType> newDoomTrack)
    {
        track.Clear();
        foreach (DoomTrackSpot.DoomType aType in newDoomTrack)
        {
            track.Add(new DoomTrackSpot(aType));
        }
    }

    /// <summary>
    /// Each unit fills the first unfilled spot. On a full track nothing is filled, and Full fires
    /// again for every remaining unit; a qty of zero or less does nothing.
    /// </summary>
    public void AddDoom(int qty)
    {
        for(int i = 0; i < qty; i++)
        {
            foreach (DoomTrackSpot aSpot in track)
            {
                if (!aSpot.Filled)
                {
                    aSpot.Filled = true;
                    if (aSpot.Type == DoomTrackSpot.DoomType.Monster)
                    {
                        GameNotificationProcessor.Instance.PostNotification(
                            new GameNotification(GameNotification.GameNotificationType.Monster),
                            this);
                    }
                    break;
                }
            }

            bool remainingFilled = false;
            foreach (DoomTrackSpot aSpot in track)
            {
                if (!aSpot.Filled)
                {
                    remainingFilled = true;
                    break;
                }
            }

            if (!remainingFilled)
            {
                Full();
            }
        }
    }

    public int GetNumberFilledSpots()
    {
        int numFilled = 0;
        foreach (DoomTrackSpot aSpot in track)
        {
            if (aSpot.Filled)
            {
                numFilled++;
            }
        }

        return numFilled;
    }

    /// <summary>
    /// Returns a copy, so setting Filled on it doesn't change the track; an index out of range
    /// returns null.
    /// </summary>
    public DoomTrackSpot GetDoomTrackSpotForIndex(int i)
    {
        if ((i >= track.Count) || (i < 0))
        {
            return null;
        }

        return new DoomTrackSpot(track[i]);
    }

    /// <summary>
    /// A negative qty is treated as its absolute value. For example, with fills [true, true, false]
    /// and qty 3, spots 1 and then 0 are cleared, and the third unit finds nothing, so Empty fires
    /// and the loop stops. Empty doesn't fire when the track merely becomes empty.
    /// </summary>
    public void RemoveDoom(int qty)
    {
        if (qty < 0)
        {
            qty *= -1;
        }

        bool found = false;
        for (int i = 0; i < qty; i++)
        {
            found = false;
            for (int j = track.Count - 1; j >= 0; j--)
            {
                if (track[j].Filled)
                {
                    track[j].Filled = false;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Empty();
                break;
            }
        }
    }

    #region Save/Load
    
    public void Save()
    {
        SaveLoadController.Instance.SetInt(kDoomTrackQty, GetNumberFilledSpots());
    }

    /// <summary>
    /// Fills spots from the front. A saved count at or above the track length is cut to length
    /// minus one; for example, 12 on a 10-spot track fills 9. Spots that are already filled are
    /// left filled.
    /// </summary>
    public void Load()
    {
        int qty = SaveLoadController.Instance.GetInt(kDoomTrackQty, 0);
        if (qty >= track.Count)
        {
            qty = track.Count - 1;
        }
        for (int i = 0; i < qty; i++)
        {
            track[i].Filled = true;
        }
    }

    #endregion
}
