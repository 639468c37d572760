/*
 * Drives the die-bar action area through four visual states. Hidden turns everything off, Portal
 * shows an animated drop portal that accepts dice, Roll fades the portal out and shows a glowing
 * roll button, and Explosion plays a destruction animation. ChangeState is the entry point and
 * records the new state. SetInputAllowed can block input without losing that state and later
 * replays it. Portal animations are tracked in currentAnimations, which completion callbacks prune
 * and StopAllAnimations empties before new ones start.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiceActionView : MonoBehaviour	  
{
	public DieDropTargetView dropView;
	public PackedSprite imagePortal;
	public PackedSprite imageExplosion;
    public BoxCollider vortexInteractArea;
	public UIButton buttonRoll;
	public SimpleSprite imageGlow;
    public FadeSprite animationBookGlow;
	public ParticleEmitter particleBookActive;
	
	public Color ExplosionColor;
	
	protected Vector3 v3ExplosionOffset = new Vector3(0f, 0f, -1f);
    protected Vector3 v3PortalOffset = new Vector3(0f, 0f, 0f);

    public enum DiceActionStates
    {
        Portal, Roll, Explosion, Hidden
    }

    /// <summary>
    /// Starts as Hidden, so a first ChangeState(Hidden) is skipped and changes nothing on screen.
    /// </summary>
    protected DiceActionStates currentState = DiceActionStates.Hidden;
		
	protected bool inputAllowed = true;
		
	public void ChangeState(DiceActionStates newState)
	{        
        // skip if no change
        if( currentState == newState )
            return;

			switch( newState )
			{            
				case DiceActionStates.Hidden:
					SetHidden();
					break;            
				case DiceActionStates.Portal:
					SetPortalActive();
					break;
				case DiceActionStates.Explosion:
					StartDieDestroyedAnimation();
					break;
				case DiceActionStates.Roll:
					SetDiceRollActive();
					break;
			}

        // Most handlers set currentState themselves; this line also covers Explosion, whose
        // handler does not.
        currentState = newState;
	}
		
	public void SetInputAllowed(bool isAllowed)
	{
		inputAllowed = isAllowed;
		
		// must come before ChangeState()
		buttonRoll.controlIsEnabled = isAllowed;
		// Disabling only blocks drops, glow and particles; currentState is kept so that enabling
		// can restore it.
		if( isAllowed == false )
        {
            dropView.DropsAllowed = false;
            imageGlow.Hide(true);
            particleBookActive.emit = false;
        }
		else
		{
			// Forcing currentState to Hidden gets past ChangeState's no-change check, so the
			// current state's setup runs again; for example Portal replays SetPortalActive. A
			// Hidden state is still skipped. Roll replays with the portal hidden at once rather
			// than faded, because SetDiceRollActive now sees Hidden as the prior state.
			DiceActionStates state = currentState;
			currentState = DiceActionStates.Hidden;
			ChangeState(state);
		}
	}
	
	protected void StartDieDestroyedAnimation()
	{
        // The portal and its collider are turned off while the explosion plays; currentState is
        // updated afterwards by ChangeState.
        imagePortal.Hide(true);
		imageExplosion.Hide(false);
        vortexInteractArea.enabled = false;
		
		imageExplosion.transform.localPosition = v3ExplosionOffset;
		imageExplosion.PlayAnim(0);
		imageExplosion.SetColor(ExplosionColor);
	}

	protected void SetHidden()
	{
        currentState = DiceActionStates.Hidden;

        dropView.DropsAllowed = false;
        imagePortal.Hide(true);
        buttonRoll.Hide(true);
        imageExplosion.Hide(true);
        imageGlow.Hide(true);
        particleBookActive.emit = false;
    }

    protected void SetPortalActive()
    {
        imageGlow.Hide( true );
        buttonRoll.Hide(true);

        dropView.DropsAllowed = true;
        particleBookActive.emit = false;

        imagePortal.transform.localPosition = v3PortalOffset;

        //animation for portal appearing
        StopAllAnimations();
        dropView.gameObject.SetActive(true);
        imagePortal.Hide(false);
        vortexInteractArea.enabled = true;

        imagePortal.SetColor(new Color(1f, 1f, 1f, 1f));
        // Fade and scale both take half a second and remove themselves from currentAnimations when
        // done; the scale grows the portal from zero to full size.
        currentAnimations.Add(FadeSprite.Do(imagePortal, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), EZAnimation.linear, .5f, 0f, null, AnimationDelegateAnimationToRemove));
        currentAnimations.Add(AnimateScale.Do(imagePortal.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), EZAnimation.linear, .5f, 0f, null, AnimationDelegateAnimationToRemove));
        imagePortal.PlayAnim(0);

        currentState = DiceActionStates.Portal;
    }

    public List<EZAnimation> currentAnimations = new List<EZAnimation>();
    protected void SetDiceRollActive()
    {
        dropView.DropsAllowed = false;
        vortexInteractArea.enabled = false;
        
        // animation to make portal not appear
        if (currentState == DiceActionStates.Portal)
        {
            StopAllAnimations();
            currentAnimations.Add(FadeSprite.Do(imagePortal, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0f), EZAnimation.linear, .5f, 0f, null, AnimationDelegateAnimationToRemove));
            // The scale waits 0.2 seconds and ends in AnimationDelegatePortalInvisible, which
            // deactivates the drop target and stops the portal animation.
            currentAnimations.Add(AnimateScale.Do(imagePortal.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.5f, 1.5f, 1.5f), EZAnimation.linear, .5f, .2f, null, AnimationDelegatePortalInvisible));
            imagePortal.PlayAnim(0);
        }
        else
        {
            imagePortal.Hide( true );
        }

        // animation for glow appearing
        imageGlow.Hide( false );
        // The glow animation is held in animationBookGlow rather than currentAnimations, so
        // StopAllAnimations leaves it running.
        animationBookGlow = FadeSprite.Do(imageGlow, EZAnimation.ANIM_MODE.FromTo, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.cubicOut, -1, 0f, null, AnimationDelegateAnimationToRemove);
        particleBookActive.emit = true;
        
        buttonRoll.Hide(false);

        currentState = DiceActionStates.Roll;
    }
    protected void AnimationDelegatePortalInvisible(EZAnimation anim)
    {
        dropView.gameObject.SetActive(false);
        imagePortal.StopAnim();
        AnimationDelegateAnimationToRemove(anim);
    }

    protected void AnimationDelegateAnimationToRemove(EZAnimation toRemove)
    {
        currentAnimations.Remove(toRemove);
    }

    protected void StopAllAnimations()
    {
        // The loop advances only as entries leave the list, so each stopped animation must trigger
        // its removal callback, which every animation added to the list here registers.
        while (currentAnimations.Count > 0)
        {
            currentAnimations[0].Stop();
        }
        currentAnimations.Clear();
    }
}
