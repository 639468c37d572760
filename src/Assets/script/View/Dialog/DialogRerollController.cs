/*
 * Lets the active investigator move dice from the current rolling pool onto drop targets, one by
 * one or all at once, and then reroll them with an inventory item. LoadModel must run before Show:
 * it stores the item, the ally ability cost for it and the parent that owns the die views and
 * performs the reroll. Show lays out the drop targets and hides confirm. Adding or removing dice
 * then shows or hides it as pendingDice fills and empties. ConfirmDialog does nothing while
 * confirm is hidden; otherwise it marks the item used and hands the selected dice to the parent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DialogRerollController : DialogDieBase 
{
	public UIButton buttonAllDice;
	
	protected InventoryItem pendingItemToUse;
	protected IDialogRerollParent rerollParent;
	
	public OriginDialogIconView dialogSourceView;
	public SpriteText textDescription;
	
#region Implementation
	
	public void LoadModel(InventoryItem pendingItem, IDialogRerollParent newParentVC)
	{
		// May get costed trophies in the future.
		_trophyCost = Ally.GetAbilityCost(pendingItem.ID);
		pendingItemToUse = pendingItem;
		rerollParent = newParentVC;
		// The item and parent are stored before the base load, so they are already set when
		// anything later reads them.
		base.LoadModel (newParentVC);		
	}
	
	public override void ConfirmDialog ()
	{
		// We don't want to hide the Trophy cost if the player hasn't acutally committed to spending the
		// trophies.
		if(!buttonConfirm.gameObject.activeInHierarchy)
		{
			return;
		}
		
		base.ConfirmDialog ();
		List<Die> diceToReroll = GetSelectedDice();

		// We use this item.
		GameModel.Instance.InventoryItemUsedByActiveInvestigator(pendingItemToUse);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieChanged);

		// Reroll the previously selected dice.
		rerollParent.ReRollDice(diceToReroll);
	}

	public override void Show ()
	{
		base.Show();
		
		// Set text.
		textTitle.Text = pendingItemToUse.Name;
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogReroll_RerollDescription);
		
		dialogSourceView.LoadInventoryItem(pendingItemToUse);

		GameModel model = GameModel.Instance;
		List<Die> currentPool = model.GetRollingDice();
		
		// Confirm starts hidden, and ConfirmDialog uses its visibility as the gate, so nothing can
		// be rerolled until at least one die is placed.
		buttonConfirm.gameObject.SetActive(false);
		
		SetupDropTargets(currentPool);
	}
	
	protected override void DieAddedToDialog(DieView toAdd)
	{
		base.DieAddedToDialog (toAdd);
		
		// If there are dice in this view, we can actually do something, so show the confirm button. 
        if (pendingDice.Count > 0)
        {
            buttonConfirm.gameObject.SetActive(true); 
        }
	}
	
	protected override void DieRemovedFromDialog (DieView toRemove)
	{
		base.DieRemovedFromDialog (toRemove);
		
		// If there are no more dice in the dialog, hide the confirm button.
        if (pendingDice.Count <= 0)
        {
            buttonConfirm.gameObject.SetActive(false); 
        }
	}
	
#endregion
	
#region Callbacks
	// The button to reroll all available dice was clicked.
	public void AllAvailableDice()
	{
		List<Die> currentPool = GameModel.Instance.GetRollingDice();
		DieView[] views = rerollParent.Dice.diceViews;
		// Each parent die view that is still in the rolling pool and not yet pending is given the
		// first drop target that is not already a key of pendingDice. A die is skipped once no
		// such target remains.
		foreach(DieView view in views)
		{
            if (currentPool.Contains(view.ModelObject) && !pendingDice.ContainsValue(view))
            {
                foreach (DieDropTargetView drop in this.dropTargets)
                {
                    if (pendingDice.ContainsKey(drop))
                    {
                        continue;
                    }
                    pendingDice.Add(drop, view);
                    rerollParent.Dice.AnimateDieToPosition(view.ModelObject, drop.transform.position);
                    buttonConfirm.gameObject.SetActive(true);

                    drop.Filled = true;
                    break;
                }
            }
		}
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieDropped);
	}
#endregion
	
#region Utility
	protected List<Die> GetSelectedDice()
	{
		List<Die> selected = new List<Die>();
		List<DieView> views = new List<DieView>(pendingDice.Values);
		foreach(DieView view in views)
		{
			selected.Add(view.ModelObject);
		}
		return selected;
	}
	const int kNumRows = 3;
	const int kNumCols = 3;
	Vector2 gridTopLeft = new Vector2(-4.5f,3.2f);
	Vector2 gridBottomRight = new Vector2(4.5f,-3.2f);
	protected void SetupDropTargets(List<Die> currentPool)
	{
		int numDice = currentPool.Count;
		buttonAllDice.gameObject.SetActive (true);
		
		// The Researcher item limits the targets to two and hides the all-dice button; for
		// example, a pool of 5 dice gets only 2 targets.
		if(pendingItemToUse.ID == InventoryItem.InventoryID.Investigator_Researcher && numDice > 2)
		{
			numDice = 2;
			buttonAllDice.gameObject.SetActive(false);
		}
		
		// Positions for numDice targets are spread over a 3 by 3 grid between the two corner
		// points.
		List<Vector2> pairList = LayoutHelper.GridPyramid2DLayoutObjects(numDice, gridTopLeft, gridBottomRight, kNumRows, kNumCols);
		int i = 0;
		for(i = 0; i < numDice; ++i)
		{
			dropTargets[i].gameObject.SetActive(true);
			dropTargets[i].Filled = false;

			dropTargets[i].gameObject.transform.localPosition = new Vector3(pairList[i].x,pairList[i].y,0);
		}
		// Targets past numDice are hidden, so targets left active from an earlier, larger pool do
		// not stay visible.
		while(i < dropTargets.Length)
		{
			dropTargets[i++].gameObject.SetActive(false);
		}
	}
#endregion
}
