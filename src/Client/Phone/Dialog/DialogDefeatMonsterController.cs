/*
 * Lets the player choose which monster at the active location an inventory item defeats. LoadModel
 * must run before Show: it stores the item, the parent to report to, and the item's trophy cost
 * from Ally.GetAbilityCost. Show collects the location's monster tasks that are not pending
 * completion and displays the first one. NextMonster and PreviousMonster cycle curIndex around
 * that list. ConfirmDialog passes the monster at curIndex and the item to the parent, then empties
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class DialogDefeatMonsterController : DialogSpendTrophiesBase
{
	public OriginDialogIconView originSourceIcon;
	public SpriteText textDescription;
	public TaskView taskMonster;
	public SpriteText textMonsterName;
	public UIButton buttonNext;
	public UIButton buttonPrev;
	
	protected int curIndex;
	protected InventoryItem itemToUse;
	protected IDialogMonsterParent parentDefeatMonsterVC;
	protected List<Monster> monsters = new List<Monster>();
	
	public void LoadModel(InventoryItem toUse, IDialogMonsterParent newParentVC)
	{
		// _trophyCost is held by the base dialog and is set here so that it is in place before
		// Show runs.
		_trophyCost = Ally.GetAbilityCost(toUse.ID);
		
		itemToUse = toUse;
		parentDefeatMonsterVC = newParentVC;
	}

	public override void Show ()
	{
		base.Show ();
		
		originSourceIcon.LoadInventoryItem(itemToUse);
		
		textTitle.Text = itemToUse.Name;
		
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogSelectMonster_Description);
	
		List<Task> allTasks = GameModel.Instance.ActiveLocation.Tasks;
		// The list is rebuilt on every Show, so monsters from an earlier opening or location never
		// carry over.
		monsters.Clear();
		foreach (Task curTask in allTasks)
		{
			if (!curTask.IsPendingComplete && curTask is Monster)
			{
				monsters.Add((Monster)curTask);
			}
		}
		
		curIndex = 0;
		// With no monsters, LoadMonsterForIndex returns at once and leaves the name and image
		// unchanged.
		LoadMonsterForIndex(0);
		
		// If no monsters or only one hide the next and previous buttons.
		if (monsters.Count <= 1)
		{
			buttonPrev.Hide(true);
			buttonNext.Hide(true);
		}
		else
		{
			buttonPrev.Hide(false);
			buttonNext.Hide(false);
		}
	}

	public void NextMonster()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
		
		// Increment
		curIndex++;
		
		// Clamp
		if (curIndex >= monsters.Count)
		{
			// Wraps forward: with 3 monsters, index 2 steps to 3, which resets to 0.
			curIndex = 0;
		}
		
		LoadMonsterForIndex(curIndex);
	}
	
	public void PreviousMonster()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
		
		// Decrement
		curIndex--;
		
		// Clamp.
		if (curIndex < 0)
		{
			// Wraps backward: with 3 monsters, index 0 steps to -1, which becomes 2.
			curIndex = monsters.Count - 1;
		}
		
		LoadMonsterForIndex(curIndex);
	}
	
	public override void ConfirmDialog ()
	{
		base.ConfirmDialog ();
		Monster toDefeat = monsters[curIndex];
		
		// The list is cleared only after the parent has received the chosen monster.
		parentDefeatMonsterVC.CompleteTaskWithInventory(toDefeat, itemToUse);
		monsters.Clear();
	}
	
	protected void LoadMonsterForIndex(int loadIndex)
	{
		// Out-of-range indexes, including any index into an empty list, are ignored.
		if (loadIndex < 0 || loadIndex >= monsters.Count)
			return;
		
		Monster toLoad = monsters[loadIndex];
		
		// If more than one monster show numbers.
		if (monsters.Count > 1)
		{
			// Example: the second of three monsters shows as "Name (2/3)".
			textMonsterName.Text = toLoad.Name + " (" + (loadIndex+1) + "/" + monsters.Count + ")";
		}
		else
		{
			textMonsterName.Text = toLoad.Name;
		}
		
		// Load the monster image.
		taskMonster.LoadModel(toLoad, -1);
	}

	protected override void AnimationDelegateHideAnimationDone (EZAnimation anim)
	{
		base.AnimationDelegateHideAnimationDone (anim);
		
		// Textures loaded into the monster view are released only after the hide animation
		// finishes.
		taskMonster.UnloadTextures();
	}
	

}
