using UnityEngine;
using System;
using System.Collections.Generic;

/* After getting the SpellLock notification, merely lets the player drag and drop dice into
 * specific boxes and raises ConfirmEvent whenever they do.
 * 
 * We're just getting target boxes right now.
*/

public class DialogSpellLockController : DialogDieBase 
{
	public OriginDialogIconView originIconView;
	public SpriteText textDescription;
	
	protected Vector3 locationLockViewStart;
	protected Vector3 locationLockViewEnd;
	
	protected InventoryItem pendingItem;
	
	
	/// <summary>
	/// Lock targets sit on one row from x -5 to 5, at y kDefaultShowDuration.
	/// </summary>
	public void Awake()
	{
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_SpellLockDialog_Title);
		locationLockViewStart = new Vector3(-5.0f,kDefaultShowDuration,0);
		locationLockViewEnd = new Vector3(5.0f,kDefaultShowDuration,0);
	}
	
#region Implementation

	/// <summary>
	/// The trophy cost must be set before the dialog is shown so the header can display it.
	/// </summary>
	public void LoadModel(InventoryItem toUse, IDialogDieParent parentVC)
	{
		// May get costed trophies in the future.
		_trophyCost = Ally.GetAbilityCost(toUse.ID);
		
		base.LoadModel (parentVC);
		pendingItem = toUse;
	}

	public override void ConfirmDialog ()
	{
		// We don't want to hide the Trophy cost if the player hasn't acutally committed to spending the
		// trophies.
		if(!buttonConfirm.gameObject.activeInHierarchy)
		{
			return;
		}
		
		// After the dice are taken out of the GameModels possesion, we will no long be fabricating their rolls. Pre-fab
		// here.
		foreach(DieView view in pendingDice.Values)
		{
			view.ModelObject.State = Die.DieState.Focused;
			view.ResetView();
		}
		
		base.ConfirmDialog ();

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieChanged);
		GameModel.Instance.InventoryItemUsedByActiveInvestigator(pendingItem);
	}
	
	// Change the states early to get the right Texture requests.
	public override bool DieDroppedOnTarget(DieView droppedDieView, DieDropTargetView dropTarget)
	{
		// Preview the Focused look before the base check. If the drop is rejected, restore the
		// model's own state so the die looks unchanged.
		droppedDieView.TempChangeDie(droppedDieView.ModelObject.Type, Die.DieState.Focused, droppedDieView.ModelObject.Result);
		if(base.DieDroppedOnTarget(droppedDieView, dropTarget))
		{
			return true;
		}
		
		droppedDieView.TempChangeDie(droppedDieView.ModelObject.Type, droppedDieView.ModelObject.State, droppedDieView.ModelObject.Result);
		return false;
	}
	
	
	public override void Show ()
	{
		base.Show();
		
		GameNotification[] notificaitons = pendingItem.Effects;
		
		originIconView.LoadInventoryItem(pendingItem);
		
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogSpellLock_Description);

		// Setup view for each lock or ally icon we will use.
		int numLocks = 0;
		// Each SpellLock or FortuneTeller notification adds its Data. Two SpellLocks with Data 1
		// give 2 targets.
		foreach(GameNotification note in notificaitons)
		{
			if(note.ID == GameNotification.GameNotificationType.SpellLock || note.ID == GameNotification.GameNotificationType.AllyAbility_FortuneTeller)
			{
				numLocks += note.Data;
			}
		}
		SetupLockViewPositions(numLocks);

		buttonConfirm.gameObject.SetActive(false);
	}
	
	protected override void DieAddedToDialog (DieView toAdd)
	{
		base.DieAddedToDialog (toAdd);
		// Only the view changes here; the model state is set on confirm.
		toAdd.TempChangeDie(toAdd.ModelObject.Type, Die.DieState.Focused, toAdd.ModelObject.Result);
		buttonConfirm.gameObject.SetActive(true);
	}
	
	protected override void DieRemovedFromDialog (DieView toRemove)
	{
		base.DieRemovedFromDialog (toRemove);
		// Revert the preview to the Rolling look.
		toRemove.TempChangeDie(toRemove.ModelObject.Type, Die.DieState.Rolling, toRemove.ModelObject.Result);
		if(pendingDice.Count <= 0)
		{
			buttonConfirm.gameObject.SetActive(false);
		}
	}
#endregion

#region Utility
	
	// We make use of it in a few places, so have this.
	protected void SetupLockViewPositions(int numLocks)
	{
		// Setup view for each lock icon we will use.
		List<Vector2> locationList = LayoutHelper.GridPyramid2DLayoutObjects( numLocks
                                                                            , new Vector2(locationLockViewStart.x,locationLockViewStart.y)
                                                                            , new Vector2(locationLockViewEnd.x,locationLockViewEnd.y)
                                                                            , 1, 3);
																		  
		for(int i = 0; i < dropTargets.Length; ++i)
		{
			if(i >= numLocks)
			{
				dropTargets[i].gameObject.SetActive(false);
				continue;
			}
			
			dropTargets[i].gameObject.SetActive(true);
			dropTargets[i].gameObject.transform.localPosition = new Vector3(locationList[i].x,locationList[i].y,locationLockViewStart.z);
		}
	}
#endregion
}
