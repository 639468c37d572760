using System;
using System.Collections.Generic;

using UnityEngine;
/// <summary>
/// This class represents a pool of investigators for selection in the intial screen.
/// This pool will own every investigator in the game to work with the menu view.
/// The model will pull an investigator from the pool when the user starts the game.
/// </summary>
public class InvestigatorPool
{
	/// The list of all investigators in the game.
	private List<Investigator> allInvestigators = new List<Investigator>();
	/// The list of currently avaialble investigators.
	private List<Investigator> availableInvestigators = new List<Investigator>();

	/// <summary>
	/// Constructor for the pool of investigators.
	/// </summary>
	public InvestigatorPool()
	{
		CreateInvestigators();
		
		availableInvestigators.Clear();
		// availableInvestigators holds the same instances as allInvestigators, so lock state set
		// through one list is seen through the other.
		availableInvestigators.AddRange(allInvestigators);
	}

	/// <summary>
	/// Randomly pulls an investigator from the pool.
	/// </summary>
	public Investigator PullRandomInvestigator()
	{
		Investigator investigatorToReturn;
		// Random.Range with int arguments excludes the max, so index runs from 0 to Count-1. On an
		// empty pool it returns 0, and the indexer then throws ArgumentOutOfRangeException.
		int index = UnityEngine.Random.Range(0, availableInvestigators.Count);
		
		investigatorToReturn = (Investigator)availableInvestigators[index];
		// Removing it means a random pull never returns the same instance twice until it is
		// returned or the pool is reset.
		availableInvestigators.RemoveAt(index);

		return investigatorToReturn;
	}

	/// <summary>
	/// Pulls the investigator with the given ID from the pool.
	/// </summary>
	/// <param name="idToPull"> The ID to pull from the investigator pool.</param>
	public Investigator PullInvestigator(Investigator.InvestigatorID idToPull)
	{
		Investigator invToReturn = null;
		// Unlike PullRandomInvestigator, this leaves the investigator in availableInvestigators.
		// It returns null when no available investigator has the ID.
		foreach (Investigator inv in availableInvestigators)
		{
			if (inv.ID == idToPull)
			{
				invToReturn = inv;
				break;
			}
		}

		return invToReturn;
	}
	
	/// <summary>
	/// Removes the investigator from available pool. Should be used if the investigator is pulled from pool, but no longer needed.
	/// </summary>
	public void RemoveInvestigatorFromPool(Investigator toRemove)
	{
		// List.Remove drops only the first match, so a duplicate added by ReturnInvestigator
		// stays.
		if (availableInvestigators.Contains(toRemove))
			availableInvestigators.Remove(toRemove);
	}

	/// <summary>
	/// Returns the given investigator to the pool. Should be used if the investigator was pulled with PullInvestigator but still is needed.
	/// </summary>
	/// <param name="toReturn">The investigator to put back.</param>
	public void ReturnInvestigator(Investigator toReturn)
	{
		// There is no duplicate check. Adding an investigator that is already available makes it
		// appear twice, doubling its chance in PullRandomInvestigator.
		availableInvestigators.Add(toReturn);
	}

	/// <summary>
	/// Returns the entire list of investigators. Used by main menu panel to lock/unlock investigators.
	/// </summary>
	public List<Investigator> GetAllInvestigators()
	{
		// Returns the live list rather than a copy, so changes by the caller alter the pool.
		return allInvestigators;
	}

	/// <summary>
	/// Resets the pool of investigators to allow a new game to start.
	/// </summary>
	public void ResetPool()
	{
		// CreateInvestigators builds fresh instances, so objects handed out before the reset are
		// in neither list afterwards. Lock state is re-read from GameOptions and GlobalGameInfo.
		CreateInvestigators();

		availableInvestigators.Clear();
		availableInvestigators.AddRange(allInvestigators);
	}

	/// <summary>
	/// Returns whether or not the investigator with given ID is unlockable.
	/// </summary>
	public static bool IsInvestigatorUnlockable(Investigator.InvestigatorID toCheckID)
	{
		// Must match the four investigators given a lock condition at the end of
		// CreateInvestigators.
		switch(toCheckID)
		{
			case Investigator.InvestigatorID.ATHLETE:
			case Investigator.InvestigatorID.EXPEDITIONLEADER:
			case Investigator.InvestigatorID.URCHIN:
			case Investigator.InvestigatorID.DREAMER:
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Creates all investigators.
	/// </summary>
	protected void CreateInvestigators()
	{
		// Cleared first so a repeated call replaces the investigators rather than appending to
		// them.
		allInvestigators.Clear();
		
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.NUN));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.PROFESSOR));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.AUTHOR));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.DILETTANTE));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.PRIVATE_EYE));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.MAGICIAN));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.ARCHAEOLOGIST));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.RESEARCHER));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.SCIENTIST));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.DRIFTER));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.SALESMAN));
        allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.GANGSTER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.STUDENT));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.PHOTOGRAPHER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.PSYCHOLOGIST));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.DOCTOR));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.ENTERTAINER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.HANDYMAN));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.SOLDIER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.REDEEMEDCULTIST));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.PSYCHIC));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.ACTRESS));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.MUSICIAN));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.BOUNTY_HUNTER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.POLITICIAN));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.LIBRARIAN));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.REPORTER));
		allInvestigators.Add(ModelFactory.CreateInvestigator(Investigator.InvestigatorID.MARTIALARTIST));

		Investigator unlockInv = ModelFactory.CreateInvestigator(Investigator.InvestigatorID.ATHLETE);
		// Each of these four is locked unless its GameOptions defeat flag is set or
		// unlockAllInvestigators is on. Locked ones are still added, so they also reach
		// availableInvestigators and can be pulled.
		if (!GameOptions.Instance.WasAzathothDefeated && !GlobalGameInfo.unlockAllInvestigators)
			unlockInv.SetLockedOut(Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_AbilityText_Azathoth));
		allInvestigators.Add(unlockInv);

		unlockInv = ModelFactory.CreateInvestigator(Investigator.InvestigatorID.EXPEDITIONLEADER);
		if (!GameOptions.Instance.WasCthulhuDefeated && !GlobalGameInfo.unlockAllInvestigators)
			unlockInv.SetLockedOut(Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_AbilityText_Cthulhu));
		allInvestigators.Add(unlockInv);

		unlockInv = ModelFactory.CreateInvestigator(Investigator.InvestigatorID.URCHIN);
		if (!GameOptions.Instance.WasIthaquaDefeated && !GlobalGameInfo.unlockAllInvestigators)
			unlockInv.SetLockedOut(Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_AbilityText_Ithaqua));
		allInvestigators.Add(unlockInv);

		unlockInv = ModelFactory.CreateInvestigator(Investigator.InvestigatorID.DREAMER);
        if (!GameOptions.Instance.WasNyarlathotepDefeated && !GlobalGameInfo.unlockAllInvestigators)
			unlockInv.SetLockedOut(Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_AbilityText_Nyarlathotep));
		allInvestigators.Add(unlockInv);
    }

}
