/*
 * Slides a top and a bottom shade between their show and hide heights, where showPercent 1 puts
 * each at its show y and 0 at its hide y. SetBlindsPercent uses the caller's duration and delay.
 * AnimateBlindsStandardSpeed derives the duration from the distance at a fixed speed and skips
 * changes under 5%. A new call stops the running animations.
 */
using UnityEngine;

public class TransitionBlindsView : MonoBehaviour {
	public GameObject goShadeTop;
	public GameObject goShadeBottom;

	private const float standardSpeedPerSecond = 22f;

	private float yTopShow = 5.0f;
	private float yTopHide = 15.5f; 
	
	private float yBotShow = -5f;
	private float yBotHide = -15.5f;

	private bool isVisible;
	private float prevShowPosition = -1f;
	
	private AnimatePosition animCurrentTop;
	private AnimatePosition animCurrentBottom;

	public bool IsVisible { get { return isVisible; } }
	/// <summary>
	/// The delay is clamped to at least 0.01 s. Example: at showPercent 0.5 the top goes to 5 +
	/// 10.5 × 0.5 = 10.25 and the bottom to -10.25. Visibility here means above 0.01.
	/// </summary>
	public void SetBlindsPercent(float showPercent, bool withAnimation, float durSecs, float delaySecs) {
		if(delaySecs <= 0.01f) {
			delaySecs = 0.01f;
		}
		if(animCurrentTop != null) {
			animCurrentTop.Stop();
		}
		Vector3 posTop = goShadeTop.transform.localPosition;
		float topRange = yTopHide - yTopShow;
		
		posTop.y =  yTopShow + (topRange * (1 - showPercent));
		if(withAnimation) {
			animCurrentTop = AnimatePosition.Do(goShadeTop, EZAnimation.ANIM_MODE.To,
			                                    posTop,
			                                    EZAnimation.linear, 
			                                    durSecs, delaySecs, null, AnimationDelegateBlindsDoneAnimating);
			
		} else {
			goShadeTop.transform.localPosition = posTop;
		}
		if(animCurrentBottom != null) {
			animCurrentBottom.Stop();
		}
		Vector3 posBot = goShadeBottom.transform.localPosition;
		float botRange = yBotHide - yBotShow;
		
		posBot.y = yBotShow + (botRange * (1 - showPercent));
		if(withAnimation) {
			animCurrentBottom = AnimatePosition.Do(goShadeBottom, EZAnimation.ANIM_MODE.To,
			                                       posBot,
			                                       EZAnimation.linear, 
			                                       durSecs, delaySecs, null, AnimationDelegateBlindsDoneAnimating);
		} else {
			goShadeBottom.transform.localPosition = posBot;
		}
		prevShowPosition = showPercent;
		if(showPercent > 0.01) {
			isVisible = true;
		} else {
			isVisible = false;
		}
	}

	// returns the time it will take to go to pos
	public float AnimateBlindsStandardSpeed(float showPercent) {

		// The time is the larger shade distance divided by 22 units per second, returned with 0.05
		// s added. Example: hidden to fully shown moves 10.5 units, about 0.477 s, which plays the
		// sound (over 0.45) and returns about 0.527.
		float time = 0f;
		Vector3 posTop = goShadeTop.transform.localPosition;
		float topRange = yTopHide - yTopShow;
		
		posTop.y =  yTopShow + (topRange * (1 - showPercent));
		Vector3 posTopOld = goShadeTop.transform.localPosition;
		float dTop = Mathf.Abs(posTopOld.y - posTop.y);
		float standardTimeCalcTop = dTop / standardSpeedPerSecond;
		
		Vector3 posBot = goShadeBottom.transform.localPosition;
		float botRange = yBotHide - yBotShow;
		
		posBot.y = yBotShow + (botRange * (1 - showPercent));
		Vector3 posBotOld = goShadeBottom.transform.localPosition;
		float dBot = Mathf.Abs(posBotOld.y - posBot.y);
		float standardTimeCalcBot = dBot / standardSpeedPerSecond;

		time = Mathf.Max(standardTimeCalcTop, standardTimeCalcBot);
		// Only change the view if there is a difference of more than 5%
		if(Mathf.Abs(showPercent - prevShowPosition) < 0.05f) {
			// prevShowPosition starts at -1, so the first call always animates; a skipped call
			// still returns the computed time.
			return time + 0.05f;
		}

		if(time > 0.45f) {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.transitionBlindsMove);
		}
		if(animCurrentTop != null) {
			animCurrentTop.Stop();
		}
		if(animCurrentBottom != null) {
			animCurrentBottom.Stop();
		}
		

		animCurrentTop = AnimatePosition.Do(goShadeTop, EZAnimation.ANIM_MODE.To,
		                                    posTop,
		                                    EZAnimation.linear, 
		                                    time, 0f, null, AnimationDelegateBlindsDoneAnimating);
		

		
		
		animCurrentBottom = AnimatePosition.Do(goShadeBottom, EZAnimation.ANIM_MODE.To,
		                                       posBot,
		                                       EZAnimation.linear, 
		                                       time, 0f, null, AnimationDelegateBlindsDoneAnimating);
		
		// Visibility here means above 0.1, unlike SetBlindsPercent's 0.01.
		if(showPercent > 0.1f) {
			isVisible = true;
		} else {
			isVisible = false;
		}
		prevShowPosition = showPercent;

		return time + 0.05f;
	}

	#region Animation Delegates
	/// <summary>
	/// Any animation other than the tracked top one is taken to be the bottom one.
	/// </summary>
	protected void AnimationDelegateBlindsDoneAnimating(EZAnimation anim) {
		if(anim == animCurrentTop) {
			animCurrentTop = null;
		} else {
			animCurrentBottom = null;
		}
	}
	#endregion
} 
