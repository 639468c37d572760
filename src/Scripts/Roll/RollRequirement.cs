/*
 * Describes a dice requirement as a roll type and a quantity, and scores die faces against it.
 * DieMatchesRollRequirement gives each face's worth for this type, and CanCompleteWithDice sums
 * that worth over eligible dice to pick a set that meets qty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RollRequirement
{
	public enum RollType
	{
		Peril = 0,
		Terror = 1,
		Lore = 2,
		Investigation = 3,
		AmuletObsidian = 4,
		AmuletHydra = 5,
		AmuletDagon = 6
	}

	public RollType roll;
	/// <summary>
	/// Constructors that omit a quantity keep this default of 1.
	/// </summary>
	public int qty = 1;
	private bool isCoveredByMonster;


	public RollRequirement (RollType newType)
	{
		roll = newType;
	}

	public RollRequirement (RollType newType, int newQty)
	{
		roll = newType;
		qty = newQty;
	}

	public RollRequirement (RollType newType, int newQty, bool newCoveredByMonster)
	{
		roll = newType;
		qty = newQty;
		isCoveredByMonster = newCoveredByMonster;
	}

	public bool IsCoveredByMonster
	{
		get { return isCoveredByMonster;	}
	}

	public bool CanDieBeUsedTowardRequirement (Die dieAdded)
	{
		if (DieMatchesRollRequirement(dieAdded.Result)>0)
		{
			return true;
		}

		return false;
	}

	public List<Die> CanCompleteWithDice (List<Die> dicePool)
	{
		// Sorts the caller's list in place, so the dice are picked in DieSorter's order.
		dicePool.Sort(new DieSorter());

		List<Die> diceRequired = new List<Die>();
		int valueFromDice = 0;
		bool success = false;

		foreach (Die d in dicePool)
		{
			if (d.State!=Die.DieState.Rolling && d.State!=Die.DieState.Focused)
			{
				Debug.Log("CanCompleteWithDice: " + d.State + " Not Rolling or Held");
				continue;
			}

			int result = DieMatchesRollRequirement(d.Result);

			// For Investigation with qty 5 and dice INVESTIGATION4, PERIL, INVESTIGATION2 in that
			// order: 4 is added, PERIL scores 0 and is skipped, then 2 brings the total to 6, so
			// those two dice are returned.
			if (result>0)
			{
				diceRequired.Add(d);
				valueFromDice+=result;
			}

			// This is checked after every eligible die, so with qty 0 or less the first eligible
			// die ends the loop and an empty list can be returned.
			if (valueFromDice>=qty)
			{
				success = true;
				break;
			}
		}

		// Fails when the eligible dice sum below qty, or when no die is eligible, even for qty 0.
		if (success)
		{
			return diceRequired;
		}
		
		// We are returning a null list... it's a special case.
		return null;
	}

	public int DieMatchesRollRequirement (Die.DieResult dieResult)
	{
		// Hit - Peril is 1, worth 1
		if (dieResult==Die.DieResult.PERIL && roll==RollType.Peril)
		{
			return 1;
		}

		// Blank - Lore is 1, worth 1
		if (dieResult==Die.DieResult.LORE && roll==RollType.Lore)
		{
			return 1;
		}

		// Skull - Terror is 1: worth 1
		if (dieResult==Die.DieResult.TERROR && roll==RollType.Terror)
		{
			return 1;
		}

		// Investigation Stuff to handle 1, 2, 3, 4 roll requirements
		if (dieResult==Die.DieResult.INVESTIGATION4 && roll==RollType.Investigation)
		{
			return 4;
		}
		else if (dieResult==Die.DieResult.INVESTIGATION1 && roll==RollType.Investigation)
		{
			return 1;
		}
		else if (dieResult==Die.DieResult.INVESTIGATION2 && roll==RollType.Investigation)
		{
			return 2;
		}
		else if (dieResult==Die.DieResult.INVESTIGATION3 && roll==RollType.Investigation)
		{
			return 3;
		}

		// Amulet types and every other pairing score 0 here.
		return 0;
	}

	public override string ToString ()
	{
		return string.Format ("[RollRequirement: Type:{0} Qty:{1} ]", roll, qty);
	}
}
