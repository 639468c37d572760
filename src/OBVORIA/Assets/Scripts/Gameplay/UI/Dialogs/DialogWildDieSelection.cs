/*
 * Lets the player pick a face for a wild die. LoadDialog stores the die view and hooks a tint
 * callback to each radio button. Show preselects the button that matches the die's current result.
 * Each OptionSelected previews the choice on the view only. ConfirmDialog then writes it to the
 * die model, while CancelDialog redraws the view from the unchanged model. LoadDialog has to run
 * before Show, since Show reads the stored die view.
 */
using UnityEngine;
using System;

public class DialogWildDieSelection : DialogBase
{	
    public UIRadioBtn selectionInvestigation;
    public UIRadioBtn selectionLore;
    public UIRadioBtn selectionTerror;
    public UIRadioBtn selectionPeril;

	public GameObject prefabSparkleBlast;

	/// <summary>
	/// Set only by LoadDialog; every other method reads it without a null check.
	/// </summary>
	protected DieView wildDieView;

	public void LoadDialog( DieView dieView )
	{
		wildDieView = dieView;

		selectionInvestigation.SetValueChangedDelegate( ButtonValueChanged );
		selectionLore.SetValueChangedDelegate( ButtonValueChanged );
		selectionTerror.SetValueChangedDelegate( ButtonValueChanged );
		selectionPeril.SetValueChangedDelegate( ButtonValueChanged );
	}

	public override void Show()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString( Localization.StringKey.UI_WildDieDialog_Title );

		switch( wildDieView.ModelObject.Result )
		{
			case Die.DieResult.INVESTIGATION4:
				selectionInvestigation.Value = true;
				break;
			case Die.DieResult.LORE:
				selectionLore.Value = true;
				break;
			case Die.DieResult.PERIL:
				selectionPeril.Value = true;
				break;
			case Die.DieResult.TERROR:
				selectionTerror.Value = true;
				break;
			// Any result other than the four pickable faces leaves nothing selected, grays every
			// button and hides confirm until OptionSelected shows it again.
			default:
				selectionInvestigation.Value = false;
				selectionInvestigation.SetColor( DieView.colorGrayTint );
				selectionLore.Value = false;
				selectionLore.SetColor( DieView.colorGrayTint );
				selectionPeril.Value = false;
				selectionPeril.SetColor( DieView.colorGrayTint );
				selectionTerror.Value = false;
				selectionTerror.SetColor( DieView.colorGrayTint );
				
				buttonConfirm.gameObject.SetActive(false);
				break;
		}
	}
	
    public void OptionSelected()
    {
		buttonConfirm.gameObject.SetActive(true);

		Die.DieResult newResult =  GetTypeFromSelections();
	
		// "temp" change, holds a copy of original die until buttonConfirm/buttonCancel are hit
		wildDieView.TempChangeDie( wildDieView.ModelObject.Type, wildDieView.ModelObject.State, newResult );

		// The burst always uses the red rolling die color at the die's position, whatever face was
		// picked.
		SparkleBlastView.CreateSparkleBlast( prefabSparkleBlast, 
											DieView.GetColorForDieState(Die.DieType.Red, Die.DieState.Rolling),
											wildDieView.transform.position );

        AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogGenericSelectionMade );
    }

	public override void ConfirmDialog()
	{
		Die.DieResult newResult = GetTypeFromSelections();
		// Only here does the model change; previews from OptionSelected touched the view alone.
		wildDieView.ModelObject.Result = newResult;

        AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogGenericDieChanged );

		base.ConfirmDialog();
	}

	public override void CancelDialog()
	{
		base.CancelDialog();

		// revert to the original die, since change was never confirmed
		wildDieView.UpdateFromModel();
	}

	protected Die.DieResult GetTypeFromSelections()
	{
		// Checks in a fixed order and falls back to PERIL, so with no button set the result is
		// PERIL.
		if( selectionInvestigation.Value )
			return Die.DieResult.INVESTIGATION4;
		else if( selectionLore.Value )
			return Die.DieResult.LORE;
		else if( selectionTerror.Value )
			return Die.DieResult.TERROR;
		else
			return Die.DieResult.PERIL;
	}

	protected void ButtonValueChanged( IUIObject obj )
    {
		// The cast assumes the callback is registered only on radio buttons, as LoadDialog does;
		// the tint follows the new value, red when set and gray when cleared.
		UIRadioBtn obtn = (UIRadioBtn)obj;
		
		if( obtn.Value )
			obtn.SetColor( DieView.colorRedTint );
		else
			obtn.SetColor( DieView.colorGrayTint );
	}
}
