/*
 * Drives one popup that can close in three ways: it closes itself after a delay, it waits for one
 * of two buttons, or it stays up until DismissModal is called. Each Show method sets the text,
 * isShowing and curDisplayType, activates the object and starts a coroutine. That coroutine either
 * hides the buttons or fades them in, turns on the shared darkening layer and drops the background
 * image in from above. Closing runs through DialogEndingTimer or DialogEndingButtons, both guarded
 * by isEnding, so a second close request during the exit animation does nothing. The keyboard
 * handlers route into these same paths according to curDisplayType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This script is the controller of a main menu dialog.  It contains methods to
/// show the dialog and animate it coming and going, as well as handle button callbacks.
/// </summary>
public class MainMenuDialog : MonoBehaviour
{
	/// <summary>
	/// Shared shade behind the dialog. Its Show and Hide are called on every open and close, and in
	/// timed mode its Selected event cuts the wait short through InterruptTimer.
	/// </summary>
	public MainMenuDialogDarkening darkeningBG;
	
	public SpriteText textDescription;
	public PackedSprite imageBG;
	
	public UIButton buttonConfirm;
	public UIButton buttonCancel;
	
	// These are ALWAYS notes to the CALLER so the CALLER can handle cleanup
	
	public enum MainMenuDialogType { DismissByTimer,
									 DismissByButtons,
									 DismissByCode };
	
	/// <summary>
	/// Decides how keyboard input and closing behave; each Show method sets it before starting its
	/// coroutine.
	/// </summary>
	protected MainMenuDialogType curDisplayType = MainMenuDialogType.DismissByTimer;
	
	public delegate void MainMenuDialogDelegate();
	
	/// <summary>
	/// Callbacks for the button mode. At most one runs, after the exit animation has finished and
	/// the object has been deactivated.
	/// </summary>
	private MainMenuDialogDelegate Cancel;
	private MainMenuDialogDelegate Confirm;
	
	#region Timer variables
	
	/// <summary>
	/// Must match the DialogShowingTimer method name, because the timer is started and stopped by
	/// name.
	/// </summary>
	private const string kDialogShowingTimer = "DialogShowingTimer"; 
	/// <summary>
	/// isEnding blocks a second entry into the exit coroutines; isShowing is what the Showing
	/// property reports.
	/// </summary>
	private bool 	isEnding = false;
	private bool 	isShowing = false;
	
	#endregion
	
	#region slide in/out
	
	/// <summary>
	/// Y offsets for imageBG: the drop-in starts 12 units above the rest position of 0, and the
	/// exit moves it 12 units below.
	/// </summary>
	const float kStartOffsetY = 12.0f;
	const float kEndOffsetY = -12.0f;
	
	#endregion
	
	public bool Showing {
		get {	return isShowing;	}
	}
	
	/// <summary>
	/// Starts hidden, with x and y reset to 0 on the parent and the existing depth kept.
	/// </summary>
	void Start() {
		gameObject.SetActive(false);
		
		transform.localPosition = new Vector3(0,0,transform.localPosition.z);
		
	}
	
	
	/// <summary>
	/// The timer is started by name rather than from an IEnumerator, so InterruptTimer can stop it
	/// with StopCoroutine(kDialogShowingTimer); timeToWait is passed as its single argument.
	/// </summary>
	public void ShowOnTimer(string description, float timeToWait) {	
		gameObject.SetActive(true);
		textDescription.Text = description;
		
		isShowing = true;
		isEnding = false;
		
		curDisplayType = MainMenuDialogType.DismissByTimer;
		
		StartCoroutine(kDialogShowingTimer, timeToWait);
	}
	
	/// <summary>
	/// Cuts a timed dialog short when the shade is tapped or cancel is pressed. It does nothing
	/// once closing has begun or when another mode is active. Stopping the timer first keeps the
	/// waiting coroutine from resuming later.
	/// </summary>
	protected void InterruptTimer() {
		if(curDisplayType == MainMenuDialogType.DismissByTimer && !isEnding) {
			StopCoroutine(kDialogShowingTimer);
			StartCoroutine(DialogEndingTimer());
		}
	}
	
	
	protected IEnumerator DialogShowingTimer(float waitAmount) {
		
		curDisplayType = MainMenuDialogType.DismissByTimer;
		

		// Removing before adding keeps exactly one subscription when timed dialogs are shown
		// repeatedly.
		darkeningBG.Selected -= InterruptTimer;
		darkeningBG.Selected += InterruptTimer;
		
		isEnding = false;
		
		buttonConfirm.gameObject.SetActive(false);
		buttonCancel.gameObject.SetActive(false);
		ShowDarkeningShadeAndDropDialog();
		
		// Example: ShowOnTimer(text, 3.0f) keeps the dialog up for 3 seconds, and the exit then
		// takes about 0.6 seconds more.
		yield return new WaitForSeconds(waitAmount);
		
		StartCoroutine(DialogEndingTimer());
	}
	
	/// <summary>
	/// Shared exit for the timed and code-dismissed modes. It hides the shade, slides imageBG down
	/// over 0.5 s, waits 0.6 s so the slide can finish, then deactivates the object.
	/// </summary>
	protected IEnumerator DialogEndingTimer() {
		if(!isEnding) {
			isEnding = true;
			

			darkeningBG.HideDarkening();
			
			AnimatePosition.Do(imageBG.gameObject, EZAnimation.ANIM_MODE.To, 
											  new Vector3(0,kEndOffsetY,imageBG.transform.localPosition.z), 
											  EZAnimation.cubicIn, 0.5f, 0);
			
			yield return new WaitForSeconds(0.6f);
			isShowing = false;
			
			// Deactivation comes only after the wait. The lines after it still run because no
			// further yield follows.
			gameObject.SetActive(false);
		
			// Only the timed mode subscribed InterruptTimer, so only the timed mode unsubscribes
			// it here.
			if(curDisplayType == MainMenuDialogType.DismissByTimer) {
				darkeningBG.Selected -= InterruptTimer;
			}
		}
	}
	
	
	
	/// <summary>
	/// Shows no buttons. The dialog stays up until DismissModal is called, and keyboard cancel is
	/// ignored in this mode.
	/// </summary>
	public void ShowModalWithNoDismiss(string description) {
		gameObject.SetActive(true);
		textDescription.Text = description;
		
		isShowing = true;
		
		curDisplayType = MainMenuDialogType.DismissByCode;
	
		StartCoroutine(DialogShowingNoDismiss());
	}
	
	/// <summary>
	/// Runs the same exit as the timer path; if an exit is already in progress, isEnding makes this
	/// call a no-op.
	/// </summary>
	public void DismissModal() {
		StartCoroutine(DialogEndingTimer());
	}
	
	protected IEnumerator DialogShowingNoDismiss() {
		isEnding = false;
		
		buttonConfirm.gameObject.SetActive(false);
		buttonCancel.gameObject.SetActive(false);
		ShowDarkeningShadeAndDropDialog();
		
		yield return null;
		
		// NO COROUTINE ENDING
		
		// Callee must DismissModal()
	}
	

	/// <summary>
	/// Either delegate may be null, because DialogEndingButtons checks each one before calling it.
	/// The buttons stay hidden during the drop-in and fade in half a second later.
	/// </summary>
	public void ShowWithButtons(string description, 
								string confirmText, MainMenuDialogDelegate confirmDelegate, 
								string cancelText, MainMenuDialogDelegate cancelDelegate) {
		textDescription.Text = description;
		buttonConfirm.Text = confirmText;
		buttonCancel.Text = cancelText;
		
		Cancel = cancelDelegate;
		Confirm = confirmDelegate;
		
		isShowing = true;
		isEnding = false;
		
		curDisplayType = MainMenuDialogType.DismissByButtons;
		
		gameObject.SetActive(true);
		StartCoroutine(CoroutineDialogShowingButtons());
	}
	
	/// <summary>
	/// Plays the select sound, scales the Cancel button up to 1.2x as feedback, then starts the
	/// exit; DialogEndingButtons resets the scale to 1 at the end.
	/// </summary>
	protected void DialogCancelled() {
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogOptionSelected);
		
		AnimateScale.Do(buttonCancel.gameObject, EZAnimation.ANIM_MODE.To, 
				                                     new Vector3(1.2f,1.2f,1f), 
				                                     EZAnimation.cubicOut, 
				                                     0.5f, 0);
		
		StartCoroutine(DialogEndingButtons(false));
	}
	
	protected void DialogConfirmed() {
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogOptionSelected);
		
		AnimateScale.Do(buttonConfirm.gameObject, EZAnimation.ANIM_MODE.To, 
				                                     new Vector3(1.2f,1.2f,1f), 
				                                     EZAnimation.cubicOut, 
				                                     0.5f, 0);
		
		StartCoroutine(DialogEndingButtons(true));
	}
	
	/// <summary>
	/// Exit for the button mode. It marks the menu system as transitioning to block other input,
	/// slides imageBG down, fades both labels to transparent (Confirm after 0.01 s, Cancel after
	/// 0.2 s) and hides the shade. After 0.8 s it restores scale and label colour for the next
	/// show, deactivates, releases the menu system, and only then calls Confirm or Cancel.
	/// </summary>
	protected IEnumerator DialogEndingButtons(bool isConfirmed) {
		if(isEnding) {
			yield break;
		}
		
		isEnding = true;
		
		// Get the menu system - prevent events
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(
			MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuVC.IsTransitioning = true;


		AnimatePosition.Do(imageBG.gameObject, EZAnimation.ANIM_MODE.To, 
											  new Vector3(0,kEndOffsetY,imageBG.transform.localPosition.z), 
											  EZAnimation.cubicIn, 0.5f, 0);
		
	
		// Cancel's label colour is used as the reference for both buttons. It is captured before
		// the fade so it can be restored afterwards.
		Color buttonColor = buttonCancel.spriteText.Color;

		buttonConfirm.controlIsEnabled = false;
		FadeText.Do(buttonConfirm.spriteText, EZAnimation.ANIM_MODE.FromTo, 
				                              buttonColor, 
				                              new Color(buttonColor.r, 
				                                        buttonColor.g, 
				                                        buttonColor.b, 0.0f), EZAnimation.cubicOut, 0.5f, 0.01f);
		
		buttonCancel.controlIsEnabled = false;
		FadeText.Do(buttonCancel.spriteText, EZAnimation.ANIM_MODE.FromTo, 
				                             buttonColor, 
				                             new Color(buttonColor.r, 
				                                     buttonColor.g, 
				                                     buttonColor.b, 0.0f), 
			        						 EZAnimation.cubicOut, 0.5f,
		                                     0.2f);
		
		darkeningBG.HideDarkening();
		
		yield return new WaitForSeconds(0.8f);
		
		buttonCancel.transform.localScale = new Vector3(1,1,1);
		buttonCancel.spriteText.SetColor(buttonColor);
								                                      
		buttonConfirm.transform.localScale = new Vector3(1,1,1);
		buttonConfirm.spriteText.SetColor(buttonColor);
		
		gameObject.SetActive(false);
		isShowing = false;
		menuVC.IsTransitioning = false;
		
		// If isConfirmed is true but Confirm is null, control falls through to Cancel.
		if(isConfirmed && Confirm!= null) {
			Confirm();
		} else if(Cancel != null) {
			Cancel();
		}
	}
	
	/// <summary>
	/// Drop-in for the button mode. The buttons stay hidden during the 0.5 s drop; then both are
	/// reactivated, enabled, and their labels fade over 0.5 s from alpha 0 to the current label
	/// colour.
	/// </summary>
	protected IEnumerator CoroutineDialogShowingButtons() {
		gameObject.SetActive(true);
		
		buttonConfirm.gameObject.SetActive(false);
		buttonCancel.gameObject.SetActive(false);
		
		ShowDarkeningShadeAndDropDialog();
		
		yield return new WaitForSeconds(0.5f);
		
		Color buttonColor = buttonCancel.spriteText.Color;
		Color buttonStartColor = buttonColor;
		buttonStartColor.a = 0.0f;
		
		buttonCancel.gameObject.SetActive(true);
		buttonCancel.controlIsEnabled = true;
		FadeText.Do(buttonCancel.spriteText, EZAnimation.ANIM_MODE.FromTo, 
								              buttonStartColor, 
								              buttonColor, 
			                                  EZAnimation.cubicOut, 0.5f);
		
		
		buttonConfirm.gameObject.SetActive(true);
		buttonConfirm.controlIsEnabled = true;
		FadeText.Do(buttonConfirm.spriteText, EZAnimation.ANIM_MODE.FromTo, 
				                       		  buttonStartColor, 
				                       		  buttonColor, 
				                              EZAnimation.cubicOut, 0.5f);
	}
	
	/// <summary>
	/// Common entrance for all three modes. It shows the shade, bounces imageBG from y=12 down to
	/// y=0 over 0.5 s and plays the appear sound.
	/// </summary>
	protected void ShowDarkeningShadeAndDropDialog() {
		darkeningBG.ShowDarkening();
		
		AnimatePosition.Do(imageBG.gameObject, EZAnimation.ANIM_MODE.FromTo, 
											  new Vector3(0,kStartOffsetY,imageBG.transform.localPosition.z), 
											  new Vector3(0,0,imageBG.transform.localPosition.z), 
											  EZAnimation.bounceOut, 0.5f, 0);
								
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogTitleAppeared);
	}
	
	/// <summary>
	/// Keyboard cancel depends on the mode: a timed dialog closes early, a button dialog acts as
	/// Cancel, and a code-dismissed dialog ignores it.
	/// </summary>
	public void HandleKeyboardCancel() {
		switch(curDisplayType) {
		case MainMenuDialogType.DismissByTimer:
			InterruptTimer();
			break;
		case MainMenuDialogType.DismissByButtons:
			DialogCancelled();
			break;
		case MainMenuDialogType.DismissByCode:
			// Ignore
			break;
		}
	}
	
	/// <summary>
	/// Only button dialogs react to confirm, and only while they are showing.
	/// </summary>
	public void HandleKeyboardConfirm() {
		if(isShowing && curDisplayType == MainMenuDialogType.DismissByButtons) {
			DialogConfirmed();
		}
	}
	

}
