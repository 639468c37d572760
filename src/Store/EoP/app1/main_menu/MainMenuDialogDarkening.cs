/*
 * Fades a full-screen tappable shade between clear and 60% black behind dialogs and forwards taps
 * on it to the Selected event. Show and Hide each stop any running fade first, so the two never
 * overlap, and the object is deactivated once fade-out completes.
 */
using UnityEngine;
using System;

public class MainMenuDialogDarkening : MonoBehaviour
{
	public UIButton buttonInteraction;
	
	/// <summary>
	/// Initialised with an empty handler, so Selected() can be raised even when nothing is
	/// subscribed.
	/// </summary>
	public event System.Action Selected = delegate { };
	
	UnityEngine.Color darkeningFull = new UnityEngine.Color(0,0,0,0.6f);
	UnityEngine.Color darkeningClear = new UnityEngine.Color(0,0,0,0.0f);
	
	const float kAnimDur = 0.4f;
	
	EZAnimation curAnim;
	
	public void ShowDarkening() {
		if(curAnim != null) {
			curAnim.Stop();
		}
		
		buttonInteraction.gameObject.SetActive(true);
		// Tap routing is set by method name; HideDarkening clears this target when fading out.
		buttonInteraction.scriptWithMethodToInvoke = this;
		buttonInteraction.methodToInvoke = "ButtonSelected";
		
		curAnim = FadeSpriteAlpha.Do(buttonInteraction, EZAnimation.ANIM_MODE.To, 
				     			      darkeningFull, 
				     			      EZAnimation.cubicOut, 
				     			      kAnimDur, 0, null, AnimationDelegateShowDone);
	}
	
	public void HideDarkening() {
		if(curAnim != null) {
			curAnim.Stop();
		}
		
		buttonInteraction.scriptWithMethodToInvoke = null;
		
		curAnim = FadeSpriteAlpha.Do(buttonInteraction, EZAnimation.ANIM_MODE.To, 
				     			      darkeningClear, 
				     			      EZAnimation.cubicIn, 
				     			      kAnimDur, 
				     			      0, null, AnimationDelegateHideDone);
	}
	
	public void ButtonSelected() {
		Selected();
	}
	
	protected void AnimationDelegateShowDone(EZAnimation sourceAnim) {
		curAnim = null;
	}
	
	/// <summary>
	/// Deactivates the shade only once the fade-out animation reports completion.
	/// </summary>
	protected void AnimationDelegateHideDone(EZAnimation sourceAnim) {
		curAnim = null;
		gameObject.SetActive(false);
	}
}
