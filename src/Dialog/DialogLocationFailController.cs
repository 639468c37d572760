/*
 * The failure version of the location results dialog. It keeps the pending notifications for the
 * base Show, and it supplies the fail background path, title and sounds. It also plays a sound
 * each time a result starts to appear.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogLocationFailController : DialogLocationResultsDialog 
{

	// MODEL AND CONTROLLER DATA *********************************************************************************************************

	public new void LoadModel(List<GameNotification> pendingNotes)
	{
		// The base Show iterates this list, so it must be set before Show is called.
		pendingNotifications = pendingNotes;
	}

	// DIALOG BASE OVERRIDES *********************************************************************************************************	

	public override string GetBGResourcePath(){return "DialogBGs/AdventureFail";}

	public override void Show()
	{
		base.Show();
		// Set after base.Show, so Escape runs the confirm path: results fly to the header, then
		// the dialog closes.
		OnEscapeKey = ConfirmDialog;	
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_LocationFailed);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogLocationFailAppear);
	}
	public override void ConfirmDialog ()
	{
		base.ConfirmDialog();
	}

	// ANIMATION CALLBACK WRAPPERS *********************************************************************************************************	
	protected override void AnimationDelegateShowItemStart(EZAnimation anim)
	{
		// The fail sound plays before the base hook, which is empty in the base class.
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogLocationFailItemAppear);
		base.AnimationDelegateShowItemStart(anim);	
	}
}
