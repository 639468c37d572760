/*
 * Applies one fixed die change, taken from an inventory item, to a single die on the first drop
 * target. The ID of the item's first effect is stored in dialogType by Show. It decides the target
 * icon, the preview face, the description, which dice CanAcceptDie admits, and what
 * PerformEffectOnDie does on confirm. Confirm appears when a die is placed and hides when none
 * remains. ConfirmDialog then changes the die, marks the item used by the active investigator and
 * posts an activation notification.
 */
using System;
using UnityEngine;

public class DialogDieToSingleController : DialogDieBase
{
	public PackedSprite dieResult;
	public SpriteText textDescription;
	public OriginDialogIconView dialogSourceIcon;
	
	protected GameNotification.GameNotificationType dialogType;
	protected InventoryItem pendingUse;
	
	// animations to the from the die drop target
	const string kDieDropAny = "Any";
	const string kDieDropInvestigation = "Investigation";
	const string kDieDropTerror = "Terror";
	
	public void LoadModel(InventoryItem pendingAction, IDialogDieParent parentVC)
	{
		base.LoadModel(parentVC);
		
		pendingUse = pendingAction;
	}
	
	public override void Show()
	{
		base.Show();
		
		buttonConfirm.gameObject.SetActive(false);
		
		textTitle.Text = pendingUse.Name;
		
		GameNotification[] effects = pendingUse.Effects;
		
		// The preview stays white until a die is placed; DieAddedToDialog then tints it by that
		// die's type and state.
		dieResult.SetColor(Color.white);

		dialogSourceIcon.LoadInventoryItem(pendingUse);
	
		dialogType = effects[0].ID;
		textDescription.Text = string.Empty;
		// An effect type outside these five cases leaves the description empty, and CanAcceptDie
		// then refuses every die.
		switch(dialogType)
		{
		case GameNotification.GameNotificationType.ResultToLore:
			dropTargets[0].imageIcon.PlayAnim(kDieDropAny);
			dieResult.PlayAnim(DieView.GetRollAnimFrameName(Die.DieResult.LORE));
			textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDieToSpecific_AnyToLore);
			break;
		case GameNotification.GameNotificationType.ResultToPeril:
			dropTargets[0].imageIcon.PlayAnim(kDieDropAny);
			dieResult.PlayAnim(DieView.GetRollAnimFrameName(Die.DieResult.PERIL));
			textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDieToSpecific_AnyToPeril);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Gangster:
			dropTargets[0].imageIcon.PlayAnim(kDieDropTerror);
			dieResult.PlayAnim(DieView.GetRollAnimFrameName(Die.DieResult.PERIL));
			textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDieToSpecific_TerrorToPeril);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Professor:
			dropTargets[0].imageIcon.PlayAnim(kDieDropTerror);
			dieResult.PlayAnim(DieView.GetRollAnimFrameName(Die.DieResult.LORE));
			textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDieToSpecific_TerrorToLore);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Photographer:
			dropTargets[0].imageIcon.PlayAnim(kDieDropInvestigation);
			dieResult.PlayAnim(DieView.GetRollAnimFrameName(Die.DieResult.INVESTIGATION2));
			textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDieToSpeific_InvestigationAdd1);
			break;
		}
	}

	public override bool DieDroppedOnTarget(DieView droppedDieView, DieDropTargetView dropTarget)
	{
		// Check if this die has the right value.
		if (!CanAcceptDie(droppedDieView.ModelObject))
		{
			return false;
		}
		
		return base.DieDroppedOnTarget(droppedDieView, dropTarget);
	}
	
	public override void ConfirmDialog ()
	{
		// Check the button is visible.
		if (!buttonConfirm.gameObject.activeInHierarchy)
		{
			return;
		}
		
		// The base confirm runs before the die is changed. Its sparkle colour depends on type and
		// state, which PerformEffectOnDie never alters.
		base.ConfirmDialog ();
		
		// The die is read from the first target only.
		DieView resultingDieView = pendingDice[dropTargets[0]];
		
		// Modify the results
		PerformEffectOnDie(resultingDieView.ModelObject);

		GameModel.Instance.InventoryItemUsedByActiveInvestigator(pendingUse);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericDieChanged);
		
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), this);
	}
	
	protected override void DieAddedToDialog (DieView toAdd)
	{
		base.DieAddedToDialog (toAdd);
		
		// Special case for photographer, need to peek at the die result.
		if (pendingUse.ID == InventoryItem.InventoryID.Investigator_Photographer)
		{
			// For Photographer, the preview first shows INVESTIGATION2 from Show and is swapped
			// for a face computed from the placed die.
			Die.DieResult nextVal = PhotoographerAbilityGetNextInvestigation(toAdd.ModelObject);
			// WILD stands for "no such face"; in that case the preview keeps its previous frame.
			if (nextVal != Die.DieResult.WILD)
			{
				dieResult.PlayAnim(DieView.GetRollAnimFrameName(nextVal));
			}
		}
		
		dieResult.SetColor(DieView.GetColorForDieState(toAdd.ModelObject.Type, toAdd.ModelObject.State));
		buttonConfirm.gameObject.SetActive(true);
	}
	
	protected override void DieRemovedFromDialog (DieView toRemove)
	{
		base.DieRemovedFromDialog (toRemove);

		// Confirm hides only when no die remains. When a die replaces another, confirm is hidden
		// here and then shown again by DieAddedToDialog.
		if (pendingDice.Count == 0)
		{
			buttonConfirm.gameObject.SetActive(false);
		}
		
		dieResult.SetColor(Color.white);
	}
	protected override void HandleDieTapped (DieView obj)
	{
		if (pendingDice.ContainsValue(obj))
		{
			RemoveDie(obj);
			return;
		}
		
		// A tap always goes to the first target; if it is filled, the base drop logic sends the
		// old die back.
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
	
	protected bool CanAcceptDie(Die model)
	{
		switch(dialogType)
		{
		// Lore and Peril accept any die and Gangster and Professor only TERROR results.
		// Photographer accepts INVESTIGATION1 or INVESTIGATION2 on any die, and INVESTIGATION3
		// only on red or yellow dice.
		case GameNotification.GameNotificationType.ResultToLore:
			return true;
		case GameNotification.GameNotificationType.ResultToPeril:
			return true;
		case GameNotification.GameNotificationType.InvestigatorAbility_Gangster:
			return (model.Result == Die.DieResult.TERROR);
		case GameNotification.GameNotificationType.InvestigatorAbility_Professor:
			return (model.Result == Die.DieResult.TERROR);
		case GameNotification.GameNotificationType.InvestigatorAbility_Photographer:
			return (model.Result == Die.DieResult.INVESTIGATION1 || 
				model.Result == Die.DieResult.INVESTIGATION2 ||
				(model.Result == Die.DieResult.INVESTIGATION3 && (model.Type == Die.DieType.Red || model.Type == Die.DieType.Yellow)));
		default:
			return false;
		}
	}
	
	protected Die.DieResult PhotoographerAbilityGetNextInvestigation(Die modelDie)
	{
		// Enum arithmetic: if Result has value n, the candidate is the face with value n - 1. It
		// is returned only if the die's Faces contain it, and WILD otherwise.
		Die.DieResult nextInvestigation = (Die.DieResult)(modelDie.Result-1);
		if (modelDie.Faces.Contains(nextInvestigation))
		{
			return nextInvestigation;
		}
		
		return Die.DieResult.WILD;
	}
	
	protected void PerformEffectOnDie(Die model)
	{
		switch(dialogType)
		{
		case GameNotification.GameNotificationType.ResultToLore:
			model.Result = Die.DieResult.LORE;
			break;
		case GameNotification.GameNotificationType.ResultToPeril:
			model.Result = Die.DieResult.PERIL;
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Gangster:
			model.Result = Die.DieResult.PERIL;
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Professor:
			model.Result = Die.DieResult.LORE;
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Photographer:
			// Photographer raises an accepted investigation result by one step, for example
			// INVESTIGATION2 to INVESTIGATION3; any other result is left as it is.
			switch(model.Result)
			{
			case Die.DieResult.INVESTIGATION1:
				model.Result = Die.DieResult.INVESTIGATION2;
				break;
			case Die.DieResult.INVESTIGATION2:
				model.Result = Die.DieResult.INVESTIGATION3;
				break;
			case Die.DieResult.INVESTIGATION3:
				model.Result = Die.DieResult.INVESTIGATION4;
				break;
			}
			break;
		}
	}
}
