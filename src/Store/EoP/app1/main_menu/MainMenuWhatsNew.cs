/*
 * Shows a fixed what's-new popup for a given time. It loads its background texture when shown and
 * releases it when closed. ShowOnTimer sets the localized title and text and starts a named timer
 * coroutine. On entry the whole object drops from y=12 to 0 and the shade appears; a shade tap or
 * either keyboard key ends the popup early. DialogEndingTimer does its work once per show, guarded
 * by isEnding, and unsubscribes from the shade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuWhatsNew : MonoBehaviour
{
	public MainMenuDialogDarkening bgDarkening;
	
	public SpriteText textTitle;
	public SpriteText textDescription;
	
	public GameObject imageBG;
	
	public Material matBG;
	
	const string kDialogBG = "DialogBGs/SmallGeneric";
	
	#region Timer variables
	
	const string kDialogShowingTimer = "DialogShowingTimer"; 
	bool 	isEnding = false;
	bool 	isShowing = false;
	
	#endregion
	
	#region slide in/out
	
	const float kStartOffsetY = 12.0f;
	/// <summary>
	/// Same value as the start offset, so the popup leaves upward, the way it came in.
	/// </summary>
	const float kEndOffsetY = 12.0f;
	
	#endregion
	
	public bool Showing {
		get {	return isShowing;	}
	}
	
	
	public void ShowOnTimer(float timeToWait) {	
		ResourceWrapper.Instance.SetMaterialTexture(kDialogBG, matBG);
		
		gameObject.SetActive(true);
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_MainMenu_WhatsNew_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_MainMenu_WhatsNew_Description);
		
		isShowing = true;
		isEnding = false;
		
		// Started by name so that DialogFullscreenCancel can stop it.
		StartCoroutine(kDialogShowingTimer, timeToWait);
	}
	
	/// <summary>
	/// Called from a shade tap or either keyboard key, with no mode check. If the popup is already
	/// closing, isEnding turns the exit into a no-op.
	/// </summary>
	protected void DialogFullscreenCancel() {
		StopCoroutine(kDialogShowingTimer);
		StartCoroutine(DialogEndingTimer());
	}
	
	protected IEnumerator DialogShowingTimer(float waitAmount) {
		isEnding = false;
		
		ShowDarkeningShadeAndDropDialog();
		
		yield return new WaitForSeconds(waitAmount);
		
		StartCoroutine(DialogEndingTimer());
	}
	
	protected IEnumerator DialogEndingTimer() {
		if(!isEnding) {
			isEnding = true;
			
			// Moves this object itself rather than a child image, so the offsets apply to the
			// whole popup.
			AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, 
											  new Vector3(0,kEndOffsetY,transform.localPosition.z), 
											  EZAnimation.cubicIn, 0.5f, 0);
			
			bgDarkening.HideDarkening();
			
			yield return new WaitForSeconds(0.6f);
			isShowing = false;
			
			gameObject.SetActive(false);
			
			
			// Releases the texture requested in ShowOnTimer once the popup is hidden.
			ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
			
			bgDarkening.Selected -= DialogFullscreenCancel;
		}
	}
	
	protected void ShowDarkeningShadeAndDropDialog() {
		gameObject.SetActive(true);
		
		bgDarkening.ShowDarkening();
		
		// Removing before adding keeps a single subscription across repeated shows.
		bgDarkening.Selected -= DialogFullscreenCancel;
		bgDarkening.Selected += DialogFullscreenCancel;
		
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, 
											  new Vector3(0,kStartOffsetY,transform.localPosition.z), 
											  new Vector3(0,0,transform.localPosition.z), 
											  EZAnimation.bounceOut, 0.5f, 0);
								
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogTitleAppeared);
	}
	
	
	public void HandleKeyboardCancel() {
		DialogFullscreenCancel();
	}
	public void HandleKeyboardConfirm() {
		DialogFullscreenCancel();
	}
	

}
