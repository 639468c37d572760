/*
 * The success version of the location results dialog. It keeps the pending notifications for the
 * base Show, and it supplies the success background path, title and sounds. It also plays a sound
 * each time a result starts to appear.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogLocationSuccessController : DialogLocationResultsDialog 
{

	// MODEL AND CONTROLLER DATA *********************************************************************************************************
		
	public new void LoadModel(List<GameNotification> pendingNotes)
	{
		// Must be set before Show, which iterates the list in the base class.
		pendingNotifications = pendingNotes;
	}

	// DIALOG BASE OVERRIDES *********************************************************************************************************	

	public override string GetBGResourcePath(){return "DialogBGs/AdventureSuccess";}

	public override void Show()
	{
		base.Show();
		// Escape is set after base.Show and runs the same path as the confirm button.
		OnEscapeKey = ConfirmDialog;	
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_LocationSuccess);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogLocationSuccessAppear);
	}
	public override void ConfirmDialog ()
	{
		base.ConfirmDialog();
	}

	// ANIMATION CALLBACK WRAPPERS *********************************************************************************************************	
	protected override void AnimationDelegateShowItemStart(EZAnimation anim)
	{
		// The base hook is empty, so calling it before the sound changes nothing.
		base.AnimationDelegateShowItemStart(anim);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogLocationSuccessItemAppear);
	}
}
