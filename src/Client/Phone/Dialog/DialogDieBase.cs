/*
 * Base dialog in which the player places rolling dice onto drop targets. pendingDice maps each
 * filled target to the die view on it, and every path keeps that map and each target's Filled flag
 * in step. Dice are added by dragging, through DieDroppedOnTarget, which Show registers on each
 * target, or by tapping, which sends the die to the first free target. Dice leave by being dragged
 * back to the dice view, tapped again, or displaced by a newer drop. LoadModel must precede Show,
 * because Show subscribes to the parent's dice events; cancel and confirm unsubscribe. Subclasses
 * react through DieAddedToDialog and DieRemovedFromDialog.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DialogDieBase : DialogSpendTrophiesBase
{
	public GameObject prefabSparkle;
	public DieDropTargetView[] dropTargets;
	
	/// <summary>
	/// Keyed by target, so each target holds at most one die; the drop logic also keeps each die on
	/// at most one target.
	/// </summary>
	protected Dictionary<DieDropTargetView, DieView> pendingDice = new Dictionary<DieDropTargetView, DieView>();
	
	private IDialogDieParent dieBaseParentVC;

	public virtual void LoadModel(IDialogDieParent newVC)
	{
		dieBaseParentVC = newVC;
	}
	
	public override void Show ()
	{
		base.Show ();
		
		// Any placements left from an earlier opening are discarded.
		pendingDice.Clear();
		
		foreach(DieDropTargetView curDropTarget in dropTargets)
		{
			curDropTarget.SetupDropTarget(DieDroppedOnTarget);
		}
		
		RegisterEvents();
	}
	
	public override void CancelDialog ()
	{
		base.CancelDialog ();
		
		List<Die> dieToAnimate = new List<Die>();
		// Each pending die's view is refreshed from its model, and all of them are sent back
		// together in one cancel animation.
		foreach(DieView curView in pendingDice.Values)
		{
			curView.UpdateFromModel();
			dieToAnimate.Add(curView.ModelObject);
		}
		
		dieBaseParentVC.Dice.AnimateAllDiceCancel(dieToAnimate);
		
		UnregisterEvents();
	}
	
	public override void ConfirmDialog ()
	{
		base.ConfirmDialog ();
		
		// Do sparkle effect
		foreach(DieView curView in pendingDice.Values)
		{
			// Reset the view.
			curView.ResetView();
			// The sparkle colour comes from the die's type and state and plays at the die icon.
			SparkleBlastView.CreateSparkleBlast(prefabSparkle, DieView.GetColorForDieState(curView.ModelObject.Type, curView.ModelObject.State), curView.dieIcon.transform.position);
		}
		
		UnregisterEvents();
	}

	public virtual bool DieDroppedOnTarget(DieView droppedDieView, DieDropTargetView dropTarget)
	{
		// Only allow dice that can be rolled.
		if (droppedDieView.ModelObject.State != Die.DieState.Rolling)
		{
			return false;
		}
		
		// First check if this is already dropped on a drop zone.
		if (pendingDice.ContainsValue(droppedDieView))
		{
			DieDropTargetView foundDropTarget = null;
			foreach(DieDropTargetView curDropTarget in dropTargets)
			{
				if (pendingDice.ContainsKey(curDropTarget) && pendingDice[curDropTarget] == droppedDieView)
				{
					foundDropTarget = curDropTarget;
					break;
				}
			}
			
			// If found reset the drop target
			if (foundDropTarget != null)
			{
				foundDropTarget.Filled = false;
				pendingDice.Remove(foundDropTarget);
			}
		}
		
		// If the same drop target is dropped on twice the previous die should
		// be cancelled.
		if (pendingDice.ContainsKey(dropTarget))
		{
			// Cancel the previously dropped die.
			DieView cancelledView = pendingDice[dropTarget];
			// An occupied target gives up its old die: the old die is animated back and reported
			// as removed before the new die takes the slot.
			dieBaseParentVC.Dice.AnimateDieCancel(cancelledView.ModelObject);
			
			pendingDice.Remove(dropTarget);
			
			DieRemovedFromDialog(cancelledView);
		}
		
		pendingDice.Add(dropTarget, droppedDieView);
		dropTarget.Filled = true;
		
		List<Die> dieToAnimate = new List<Die>();
		dieToAnimate.Add(droppedDieView.ModelObject);
		Vector3 pos = dropTarget.transform.position;
		// The die is animated to the target's position with its z lowered by 0.01, so it sits
		// slightly apart from the target on the z axis.
		pos.z -= 0.01f;
		dieBaseParentVC.Dice.AnimateDiceToPosition(dieToAnimate, pos);
		
		DieAddedToDialog(droppedDieView);
		
		// Calc sparkle blast position
		Vector3 blastPos = dropTarget.transform.position;
		// The sparkle prefers the target's image icon, then its mesh icon, and falls back to the
		// target itself.
		if (dropTarget.imageIcon != null)
		{
			blastPos = dropTarget.imageIcon.transform.position;
		}
		else if (dropTarget.meshIcon != null)
		{
			blastPos = dropTarget.meshIcon.transform.position;
		}
		
		SparkleBlastView.CreateSparkleBlast(prefabSparkle, droppedDieView.dieIcon.Color, blastPos);
	
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieDropped);
		return true;
	}
	
	protected virtual void DieReturnedToDiceView(DiceView.DiceViewDropArgs dieDroppedArgs)
	{
		// A drop already cancelled by another handler is left alone.
		if (dieDroppedArgs.Cancel)
			return;
		
		// Dragging a die back to the dice view is allowed only when the die was on a target here;
		// otherwise Cancel is set.
		dieDroppedArgs.Cancel = !RemoveDie(dieDroppedArgs.DroppedDie);
	}
	
	protected virtual void HandleDieTapped(DieView obj)
	{
		// Remove from dialog.
		if (pendingDice.ContainsValue(obj))
		{
			// Tapping a die that is already placed takes it off its target.
			RemoveDie(obj);
			return;
		}
		
		// Find the first available drop target.
		DieDropTargetView foundDropTarget = GetNextDropTarget();
		if (foundDropTarget == null)
			return;
		
		foundDropTarget.DropOperation(obj);
	}
	
	protected bool RemoveDie(DieView toRemove)
	{
		DieDropTargetView foundDropTarget = null;
		// The loop breaks before anything is removed, so the dictionary is not changed while its
		// keys are being enumerated.
		foreach(DieDropTargetView curDropTarget in pendingDice.Keys)
		{
			if (pendingDice[curDropTarget] == toRemove)
			{
				foundDropTarget = curDropTarget;
				break;
			}
		}
		
		if (foundDropTarget == null)
		{
			// Returns false when the die is on no target; nothing changes in that case.
			return false;
		}
		
		// Reset drop target
		foundDropTarget.Filled = false;
		dieBaseParentVC.Dice.AnimateDieCancel(toRemove.ModelObject);
		
		pendingDice.Remove(foundDropTarget);
		
		DieRemovedFromDialog(toRemove);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieDropped);

		return true;
	}
	
	protected virtual void DieRemovedFromDialog(DieView toRemove)
	{
		// Let derrived classes do something.
	}
	
	protected virtual void DieAddedToDialog(DieView toAdd)
	{
		// Let derrived classes do something.
	}
	
	protected virtual void RegisterEvents()
	{
		// Unsubscribing first keeps the handlers from being attached twice when Show runs again
		// before cancel or confirm.
		UnregisterEvents();
		
		dieBaseParentVC.Dice.DieDropped += DieReturnedToDiceView;
		dieBaseParentVC.Dice.DieTapped += HandleDieTapped;
	}
	
	protected virtual void UnregisterEvents()
	{
		dieBaseParentVC.Dice.DieDropped -= DieReturnedToDiceView;
		dieBaseParentVC.Dice.DieTapped -= HandleDieTapped;
	}
	
	
	private DieDropTargetView GetNextDropTarget()
	{
		foreach(DieDropTargetView curDropTarget in dropTargets)
		{
			// A target is picked only if it is empty, accepts drops and is active in the
			// hierarchy; the order of dropTargets decides which one.
			if (curDropTarget.Filled == false && curDropTarget.DropsAllowed && curDropTarget.gameObject.activeInHierarchy == true)
			{
				return curDropTarget;
			}
		}
		
		return null;
	}
}
