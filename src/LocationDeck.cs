/*
 * Holds the Location cards of a deck built on DeckGeneric. It adds draws by LocationID, rule
 * changes applied to every card still in the deck, and save/load as a count plus one ID per
 * position. Load empties the deck and rebuilds each location from its ID through ModelFactory.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LocationDeck : DeckGeneric<Location>, ISaveLoadWithPrefix{

    const string kLocationCount = "_LocCount_";
    const string kLocationID = "_LocID_";

    const string kPortalCount = "_PorCount_";
    const string kPortalID = "_PorID_";

	public LocationDeck() { }

    /// <summary>
    /// Matches by ID rather than by reference, so every card that shares an ID with any listed
    /// location is removed. Removal waits until the scan is over so that cards is not changed while
    /// it is being enumerated.
    /// </summary>
    public void RemoveAllLocationsThatMatchIDs(List<Location> toRemoveIDList)
    {
        List<Location> cardsToRemove = new List<Location>();
        foreach (Location toRemove in toRemoveIDList)
        {
            foreach (Location location in cards)
            {
                if (location.ID == toRemove.ID)
                {
                    cardsToRemove.Add(location);
                }
            }
        }

        foreach (Location location in cardsToRemove)
        {
            RemoveCard(location);
        }
    }

    public Location DrawCard(Location.LocationID toDrawID)
    {
        // FireEmptyEvent gets a chance to refill the deck; if the deck is still empty, null is
        // returned.
        if (cards.Count <= 0)
        {
            FireEmptyEvent();
            if (cards.Count <= 0)
            {
                return null;
            }
        }

        Location locationToDraw = null;
        // Takes the first card with the requested ID; if none matches, locationToDraw stays null.
        foreach (Location location in cards)
        {
            if (location.ID == toDrawID)
            {
                locationToDraw = location;
                break;
            }
        }

        RemoveCard(locationToDraw);
        return (locationToDraw);

    }

    /// <summary>
    /// Changes only the cards still in the deck.
    /// </summary>
    public void ReplaceElderSignWithSupply()
    {
        foreach (Location loc in cards)
        {
            loc.ReplaceElderSignRewardsWithSupply();
        }
    }

    public void AddDoom1ToFailure()
    {
        foreach (Location loc in cards)
        {
            loc.AddDoomToFailure();
        }
    }
    
    public bool Save(string prefix)
    {
        SaveLoadController.Instance.SetInt(prefix + kLocationCount, cards.Count);
        Location loc = null;
        for (int i = 0; i < cards.Count; ++i)
        {
            loc = cards[i];
            SaveLoadController.Instance.SetInt(prefix + kLocationID + i, (int)loc.ID);
        }
        
        return (true);
    }

    public bool Load(string prefix)
    {
        int numLocations = SaveLoadController.Instance.GetInt(prefix + kLocationCount, 0);

        Location.LocationID loadedID = Location.LocationID.Empty;
        Location loc = null;
        
        // The deck is emptied before reading. The first ID that IAPManager reports unavailable
        // stops the load with false, leaving the cards added so far. IDs for which ModelFactory
        // returns null are skipped.
        EmptyDeck();
        for (int i = 0; i < numLocations; ++i)
        {
            loadedID = (Location.LocationID)SaveLoadController.Instance.GetInt(prefix + kLocationID + i, 0);
            if (!IAPManager.Instance.IsLocationAvailable(loadedID))
            {
                return false;
            }
            
            loc = ModelFactory.CreateLocation(loadedID);
            if (loc != null)
            {
                AddCard(loc);
            }
        }

        return true;
    }
}
