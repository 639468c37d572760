using System;
using System.Collections.Generic;
using UnityEngine;

/* The user recieved multiple inventory items with their selected rewards. This lets them pick what exactly they recieved
 * and include them in the game state.
 * 
 * GameNotification association of items is held separately from the GameNotification of specific inventory.
 */
public class DialogSelectInventoryType : DialogBase 
{
	public InventoryQtySelectView commonItem;
	public InventoryQtySelectView uniqueItem;
	public InventoryQtySelectView spellItem;
	public InventoryQtySelectView clueItem;
	public SpriteText textDescription;
	
	public OriginDialogIconView originView;
	
	protected List<GameNotification> scroungeList;
	private InventoryItem originItem;
	private int totalQty;
	
	/* This field and the next 2 store the specific ammount of each inventory type the player will be selecting.
	 * This allows the event to select common items only if desired.
	 * 
	 * Current implementation will ignore items with 0 or no qty. (ie user won't see any spot for common items if
	 * the event doesn't say she's getting them.
	 */
	private int numCommon;
	private int numSpell;
	private int numUnique;
	
	/// <summary>
	/// Common, unique and spell notifications with positive Data are taken out of the list the
	/// caller passed in. Their sum becomes the quantity to distribute, and every other notification
	/// stays and passes through on confirm.
	/// </summary>
	public void LoadModel(List<GameNotification> inventoryReceived, InventoryItem sourceItem)
	{
		scroungeList = inventoryReceived;
		bool added = false;
		numCommon = 0;
		numSpell = 0;
		numUnique = 0;
		originItem = sourceItem;
		
		// Possible weird implementation.
		// We don't want to present the player the choice if the only thing the item conveys is a specific item or card.
		List<GameNotification> toRemove = new List<GameNotification>(); 
		foreach(GameNotification notification in scroungeList)
		{
			added = false;
			if(notification.ID == GameNotification.GameNotificationType.CommonItemAll || notification.ID == GameNotification.GameNotificationType.CommonItemCurrent)
			{
				if(notification.Data > 0)
				{
					numCommon += notification.Data;
					added = true;
				}
			}
			if(notification.ID == GameNotification.GameNotificationType.UniqueItemAll || notification.ID == GameNotification.GameNotificationType.UniqueItemCurrent)
			{
				if(notification.Data > 0)
				{
					numUnique += notification.Data;
					added = true;
				}
			}
			if(notification.ID == GameNotification.GameNotificationType.SpellAll || notification.ID == GameNotification.GameNotificationType.SpellCurrent)
			{
				if(notification.Data > 0)
				{
					numUnique += notification.Data;
					added = true;
				}
			}
			
			// We only want to remove this notification if we're actually selecting from it.
			if(added)
				toRemove.Add(notification);
		}

		// Don't worry about various 'ALL' types here. Those will be part of the bonus items cacluated server side, not
		// included as JSON notificaitons.
		foreach(GameNotification remove in toRemove)
		{
			scroungeList.Remove(remove);
		}
		
		// These handlers are removed only in ConfirmDialog. Calling LoadModel again without
		// confirming adds them a second time.
		commonItem.ValueChanged += this.ItemValueChanged;
		uniqueItem.ValueChanged += this.ItemValueChanged;
		spellItem.ValueChanged += this.ItemValueChanged;
		clueItem.ValueChanged += this.ItemValueChanged;
		
		// For example, CommonItemCurrent 2 plus SpellAll 1 gives totalQty 3.
		totalQty = numCommon+numSpell+numUnique;
	}
	
	public override void Show ()
	{
		base.Show();
		
		originView.LoadInventoryItem(originItem);
		
		OnEscapeKey = this.OnKeyboardDismissed;
		
		// Set Text.
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_ScroungeDialog_Title);
		UpdateDescriptionQty();
	
		// Zero all counters, then call ItemValueChanged once so the increment arrows and the
		// confirm button match an empty selection.
		commonItem.Qty = 0;
		spellItem.Qty = 0;
		uniqueItem.Qty = 0;	
		clueItem.Qty = 0;
		ItemValueChanged (commonItem);
	}
	
	public override void ConfirmDialog ()
	{
		// Convert remaining selections into their specific notifications and add them to the GameModel.
		bool firstInvestigator = GameModel.Instance.ActiveInvestigator.ID == Investigator.InvestigatorID.DRIFTER;
		
		// Each selected unit becomes its own notification with Data 1. They are appended only when
		// the active investigator is DRIFTER, and the counters are drained to zero either way.
		while(commonItem.Qty > 0)
		{
			if(firstInvestigator)
				scroungeList.Add (new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent, 1));
			commonItem.Qty--;
		}
		while(uniqueItem.Qty > 0)
		{
			if(firstInvestigator)
				scroungeList.Add (new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent, 1));
				
			uniqueItem.Qty--;
		}
		while(spellItem.Qty > 0)
		{
			if(firstInvestigator)
				scroungeList.Add (new GameNotification(GameNotification.GameNotificationType.SpellCurrent, 1));
				
			spellItem.Qty--;
		}
		while(clueItem.Qty > 0)
		{
			if(firstInvestigator)
				scroungeList.Add (new GameNotification(GameNotification.GameNotificationType.ClueCurrent, 1));
			
			clueItem.Qty--;
		}
		
		// Matches the subscriptions made in LoadModel.
		commonItem.ValueChanged -= this.ItemValueChanged;
		uniqueItem.ValueChanged -= this.ItemValueChanged;
		spellItem.ValueChanged -= this.ItemValueChanged;
		clueItem.ValueChanged -= this.ItemValueChanged;
		
		GameModel.Instance.ConvertNotificationsAfterAbilities(scroungeList);

		base.ConfirmDialog();
	}
	
	/// <summary>
	/// Escape confirms only once the whole quantity has been allotted and is ignored otherwise.
	/// </summary>
	protected void OnKeyboardDismissed()
	{
		if(buttonConfirm.gameObject.activeInHierarchy)
		{
			ConfirmDialog ();
		}
	}
	
	/// <summary>
	/// Increments are hidden and confirm is shown once the sum reaches totalQty. With totalQty 0,
	/// confirm shows at once. The clue counter counts toward the sum.
	/// </summary>
	protected void ItemValueChanged(InventoryQtySelectView changed)
	{
		int sum = commonItem.Qty + uniqueItem.Qty + spellItem.Qty + clueItem.Qty;
		if(sum < totalQty)
		{
			commonItem.ShowIncrement(true);
			uniqueItem.ShowIncrement(true);
			spellItem.ShowIncrement(true);
			clueItem.ShowIncrement(true);
			
			buttonConfirm.gameObject.SetActive(false);
		}
		else
		{
			commonItem.ShowIncrement(false);
			uniqueItem.ShowIncrement(false);
			spellItem.ShowIncrement(false);
			clueItem.ShowIncrement(false);
			
			buttonConfirm.gameObject.SetActive(true);
		}
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
	}
	
	
#region Utility
	
	protected void UpdateDescriptionQty()
	{
		// The count is appended directly after the localized text.
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_ScroungeDialog_Description)
			+ totalQty.ToString();
	}
#endregion
}
