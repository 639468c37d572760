/*
 * Extends the die-parent contract with a call that rerolls a given list of dice.
 */
using System.Collections.Generic;


public interface IDialogRerollParent : IDialogDieParent
{
	void ReRollDice(List<Die> toReroll);
}
