/*
 * Lets an investigator ability turn the die on the first drop target to any other face of that
 * die. LoadModel stores the item and its trophy cost, and Show resets the face buttons and hides
 * confirm. Placing a die loads selectionOptions with every face except its current result. Picking
 * one of those faces (OptionSelected) shows confirm, and ConfirmDialog writes the chosen face onto
 * the die. Handyman accepts only yellow dice and Urchin only TERROR results. Once the show
 * animation ends, Handyman also moves yellow dice onto the target by itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DialogDieToAnySideController : DialogDieBase
{
	public List<DynamicDieSideSelectionView> selectionOptions;
	public SpriteText textDescription;
	public OriginDialogIconView dialogSourceIcon;
	
	protected GameNotification.GameNotificationType dialogType;
	protected InventoryItem pendingUse;
	
	public void LoadModel(InventoryItem pendingAction, IDialogDieParent parentVC)
	{
		base.LoadModel(parentVC);
		
		pendingUse = pendingAction;
		_trophyCost = Investigator.GetAbilityTrophyCost(pendingAction.ID);
	}
	
	public override void Show()
	{
		base.Show();
		
		// Confirm stays hidden until OptionSelected reveals it.
		buttonConfirm.gameObject.SetActive(false);
		
		textTitle.Text = pendingUse.Name;
		
		GameNotification[] effects = pendingUse.Effects;
		// Effects must hold at least one entry; the first entry's ID is stored.
		dialogType = effects[0].ID;
		
		if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Urchin)
		{
			// Urchin's target icon plays the "Terror" animation, which matches the TERROR-only
			// rule in DieDroppedOnTarget.
			dropTargets[0].imageIcon.PlayAnim("Terror");
		}
		else
		{
			dropTargets[0].imageIcon.PlayAnim("Any");
		}

		if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Entertainer)
		{
			// Only the Entertainer ability makes the header show the trophy count.
			HeaderViewController.Instance.SetTrophyCountVisible(true);
		}
		
		textDescription.Text = string.Empty;
		textDescription.Text = pendingUse.GameText;
		
		dialogSourceIcon.LoadInventoryItem(pendingUse);
		
		foreach(DynamicDieSideSelectionView curOption in selectionOptions)
		{
			// Every face button starts disabled and unselected until a die is placed.
			curOption.SetButtonEnabled(false);
			curOption.SetButtonValue(false);
		}
	}
	
	protected override void AnimationDelegateShowAnimationDone (EZAnimation anim)
	{
		base.AnimationDelegateShowAnimationDone (anim);
		
		// Anyone with handyman trade in the yellow die.
		if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Handyman)
		{
			// find a yellow die
			List<Die> pool = GameModel.Instance.GetUsableDicePool();
			// The loop does not break, so each yellow die in the pool is pulled over in turn; on
			// the single target, each later one displaces the one before it.
			foreach(Die curDie in pool)
			{
				if (curDie.Type == Die.DieType.Yellow)
				{
					// Pull die out of the normal dice drop off zone.
					LocationPlayViewController topDeckVC = GameObject.FindGameObjectWithTag(LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
					DieView foundView = topDeckVC.diceView.GetDiceViewForDie(curDie);
					Vector3 viewPos = foundView.dieInteractArea.transform.position;
					// The die's interact area is shifted in z by the UI manager's default drag
					// offset before the die is animated to the first target.
					viewPos.z -= UIManager.instance.defaultDragOffset;
					foundView.dieInteractArea.transform.position = viewPos;
					
					topDeckVC.diceView.AnimateDieToPosition(curDie, dropTargets[0].transform.position);
					
					if (foundView != null)
					{
						dropTargets[0].DropOperation(foundView);
					}
				}
			}
		}
	}

	public override bool DieDroppedOnTarget(DieView droppedDieView, DieDropTargetView dropTarget)
	{
		// Check if the die is allowed for this ability.
		if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Handyman)
		{
			// Handyman accepts only yellow dice, Urchin only TERROR results, and every other
			// ability accepts any die the base accepts.
			if (droppedDieView.ModelObject.Type == Die.DieType.Yellow)
			{
				return base.DieDroppedOnTarget(droppedDieView, dropTarget);
			}
			return false;
		}
		else if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Urchin)
		{
			if (droppedDieView.ModelObject.Result == Die.DieResult.TERROR)
			{
				return base.DieDroppedOnTarget(droppedDieView, dropTarget);
			}
			return false;
		}
			
		return base.DieDroppedOnTarget(droppedDieView, dropTarget);
	}
	
	protected override void HandleDieTapped (DieView obj)
	{
		if (pendingDice.ContainsValue(obj))
		{
			RemoveDie(obj);
			return;
		}

		// A tap always goes to the first target even when it is filled; the base drop logic then
		// sends the die already there back.
		if (dropTargets.Length <= 0)
		{
			return;
		}
		
		DieDropTargetView dropTarget = dropTargets[0];
		if (dropTarget == null)
		{
			return;
		}
		
		dropTarget.DropOperation(obj);
	}
	
	protected override void DieAddedToDialog (DieView toAdd)
	{
		base.DieAddedToDialog (toAdd);
		
		Die.DieType type = toAdd.ModelObject.Type;
		List<Die.DieResult> options = toAdd.ModelObject.Faces;
		int setIndex = 0;
		
		// Warn if we run out of buttons.
		if (options.Count - 1 > selectionOptions.Count)
		{
			Debug.Log("DialogDieToAnySideController.DieDroppedOnTarget() - The model die results (" + options.Count + ") are more than the number of options we have (" + selectionOptions.Count + ")");
			return;
		}
		
		foreach(Die.DieResult curResult in options)
		{
			// Skip the currently selected option.
			if (curResult == toAdd.ModelObject.Result)
			{
				continue;
			}
			
			// setIndex advances only for faces that are shown, so buttons fill from the front. Any
			// unused buttons stay disabled from Show or DieRemovedFromDialog.
			DynamicDieSideSelectionView nextOption = selectionOptions[setIndex++];
			nextOption.LoadModel(type, curResult);
			nextOption.SetButtonEnabled(true);
			nextOption.SetButtonValue(false);
		}
	}
	
	protected override void DieRemovedFromDialog (DieView toRemove)
	{
		base.DieRemovedFromDialog (toRemove);
		
		foreach(DynamicDieSideSelectionView curOption in selectionOptions)
		{
			curOption.SetButtonEnabled(false);
			curOption.SetButtonValue(false);
		}
		
		// Removing the die also removes any pending choice, so confirm is hidden again.
		buttonConfirm.gameObject.SetActive(false);
	}

	public override void CancelDialog ()
	{
		base.CancelDialog ();

	}
	
	public override void ConfirmDialog ()
	{
		// Check the button is visible.
		if (!buttonConfirm.gameObject.activeInHierarchy)
		{
			return;
		}
		
		GameModel gm = GameModel.Instance;
		
		gm.InventoryItemUsedByActiveInvestigator(pendingUse);
	
		// Set the result Face
		DieView resultingDieView = pendingDice[dropTargets[0]];
		foreach(DynamicDieSideSelectionView curOption in selectionOptions)
		{
			if (curOption.IsSelected())
			{
				resultingDieView.ModelObject.Result = curOption.ResultRepresented;
				break;
			}
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieChanged);
		
		
		// The base confirm, with its sparkles and event unsubscribing, runs only after the new
		// face has been written.
		base.ConfirmDialog ();
	}
	
	// Touch delegates
	public void OptionSelected()
	{
		buttonConfirm.gameObject.SetActive(true);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogOptionSelected);
	}
}
