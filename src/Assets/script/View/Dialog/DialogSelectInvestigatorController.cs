/*
 * Lets the player pick which investigator receives an item's effects. LoadModel stores the item,
 * and Show then fills each selection view with an investigator, or with null when there are more
 * views than investigators. A view is enabled only if it can apply at least one of the item's
 * effects. OptionSelected previews the effects on the newly selected view and clears the previous
 * preview first. ConfirmDialog applies the effects for real, plays one sound per affected stat and
 * marks the item used by the active investigator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogSelectInvestigatorController : DialogBase 
{
	public OriginDialogIconView dialogSourceIcon;
	public SpriteText textDescription;
	public List<InvestigatorSelectFullView> selections;
	
	protected InventoryItem itemToUse;
	protected InvestigatorSelectFullView prevSelected = null;
	
	public void LoadModel(InventoryItem toUse)
	{
		itemToUse = toUse;
	}
	
	public override void Show ()
	{
		base.Show();
		
		// Show the source item.
		dialogSourceIcon.LoadInventoryItem(itemToUse);
		
		// Setup view.
		textTitle.Text = itemToUse.Name;
		
		// Get list of investigators.
		List<Investigator> investigators = GameModel.Instance.GetAllInvestigators();
		for(int i = 0; i < selections.Count; ++i)
		{
			InvestigatorSelectFullView curView = selections[i];
			
			// Views beyond the investigator count are loaded with null.
			if (i >= investigators.Count)
			{
				curView.LoadInvestigator(null);
			}
			else
			{
				curView.LoadInvestigator(investigators[i]);
				
				// Set enabled if the current investigator can apply ANY notifications.
				// We can view stats for other investigators at any time, but shouldn't be allowed to modify them.
				GameNotification[] list = itemToUse.Effects;
				bool enabled = false;
				foreach(GameNotification notification in list)
				{
					if(curView.CanApplyNotification(notification))
					{
						enabled = true;
						break;
					}
				}
				
				curView.SetSelected(false);
				curView.SetEnabled(enabled);
			}
		}

		GameNotification[] itemList = itemToUse.Effects;
		// When several effects match, the last one sets the description; when none match, the text
		// is left as it was.
		foreach(GameNotification modifications in itemList)
		{
			switch(modifications.ID)
			{
			case GameNotification.GameNotificationType.StaminaAnyFull:
				textDescription.Text = Localization.GetString(Localization.StringKey.UI_SelectInvestigatorDialog_FullStamina);
				break;
			case GameNotification.GameNotificationType.SanityAnyFull:
				textDescription.Text = Localization.GetString(Localization.StringKey.UI_SelectInvestigatorDialog_FullSanity);
				break;
			case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
				textDescription.Text = Localization.GetString(Localization.StringKey.UI_SelectInvestigatorDialog_1Sanity);
				break;
			case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
				textDescription.Text = Localization.GetString(Localization.StringKey.UI_SelectInvestigatorDialog_1Stamina);
				break;
			}
		}
		
		// Hide the confirm dialog initially.
		buttonConfirm.gameObject.SetActive(false);
		// Clearing prevSelected stops a preview from an earlier showing from being reloaded on the
		// first selection.
		prevSelected = null;
	}

#region Callbacks
	public void OptionSelected()
	{
		// Update the confirm button.
		if(prevSelected == null)
		{
			buttonConfirm.gameObject.SetActive(true);
		}
		else
		{
			// Reloading the previous view drops its temporary preview before the new view is
			// previewed.
			prevSelected.ReloadInvestigator();
		}

		InvestigatorSelectFullView newSelected = GetSelectedInvestigator();
		if(newSelected != null)
		{
			GameNotification[] list = itemToUse.Effects;
			foreach(GameNotification notification in list)
			{
				newSelected.TempApplyNotification(notification);
			}
		}
		else
		{
			// With nothing selected, confirm is hidden again.
			buttonConfirm.gameObject.SetActive(false);
		}
		
		prevSelected = newSelected;
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
	}

	public override void ConfirmDialog ()
	{
		// Apply the notifications to the given investigator.
		base.ConfirmDialog();
		
		GameModel model = GameModel.Instance;
		
		GameNotification[] list = itemToUse.Effects;
		InvestigatorSelectFullView newSelected = GetSelectedInvestigator();
		foreach(GameNotification notification in list)
		{
			newSelected.ApplyNotification(notification);
		}
		
		prevSelected = null;
		
		// Flags collect the effect types so that each sound plays at most once, even when several
		// effects touch the same stat.
		bool sanity = false;
		bool stamina = false;
		GameNotification[] itemList = itemToUse.Effects;
		foreach(GameNotification modifications in itemList)
		{
			switch(modifications.ID)
			{
			case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
			case GameNotification.GameNotificationType.StaminaAnyFull:
				stamina = true;
				break;
			case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
			case GameNotification.GameNotificationType.SanityAnyFull:
				sanity = true;
				break;
			}
		}
		if(sanity)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.headerSanityGained);
		}
		if(stamina)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.headerStaminaGained);
		}
		
		model.InventoryItemUsedByActiveInvestigator(itemToUse);
	}
#endregion

#region Utility
	/// <summary>
	/// Returns the first selected view in list order, or null when none is selected.
	/// </summary>
	protected InvestigatorSelectFullView GetSelectedInvestigator()
	{
		foreach(InvestigatorSelectFullView view in selections)
		{
			if(view.GetSelected())
				return view;	
		}
		
		return null;
	}
#endregion
}
