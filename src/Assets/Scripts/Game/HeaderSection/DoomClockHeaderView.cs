/*
 * Shows the header's day-night dial, turned a quarter for each doom clock value. LoadFromModel
 * sets the angle at once. AdvanceDoomClock queues a one-quarter bounce animation and starts it
 * only if nothing else is queued; the end callback removes the finished step and starts the next,
 * so steps play one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DoomClockHeaderView : MonoBehaviour
{
	#region members

	//gui
	public PackedSprite imageDayNight;
	public UIButton buttonBG;
	
	#endregion

	#region consts

	protected const float kDoomClockAdvanceAnimationDuration = 1f; 

	#endregion

	//when it signals its being animated, put the will change in queue and settle on the animation done callback
	protected class DoomClockAnimation
	{
		public Vector3 fromVal;
		public Vector3 toVal;
		
		public DoomClockAnimation(Vector3 newFrom, Vector3 newTo)
		{
			fromVal		= newFrom;
			toVal		= newTo;
		}
	}
	/// <summary>
	/// The head of the queue is always the animation playing; it leaves only in the end callback.
	/// </summary>
	private Queue<DoomClockAnimation> pendingAnimations = new Queue<DoomClockAnimation>();
	
	void Start()
	{
		Localize();
	}

	#region public methods
	
	//model exists on game model. on init, we need to load from model
	public void LoadFromModel (DoomClock model)
	{
		//based on DoomClock number, update card
		Vector3 toRot = new Vector3();
		// Values 3, 6 and 9 map to 270, 180 and 90 degrees; any other value gives 0.
		switch (model.Value)
		{
		case 3:
			toRot.z = 270;
			break;
		case 6:
			toRot.z = 180;
			break;
		case 9:
			toRot.z = 90;
			break;			
		default:
			toRot.z = 0;
			break;
		}

		imageDayNight.transform.localRotation = Quaternion.Euler(toRot);
	}
	
	public float AdvanceDoomClock (DoomClock model)
	{
		int num = model.Value;
		//animate a big circle rotation from previous number to current one.
		Vector3 fromRot = new Vector3();
		Vector3 toRot = new Vector3();
		switch (num)
		{
		case 3:
			// Starting from 360 rather than 0 keeps this step a 90-degree turn like the others.
			fromRot.z = 360;
			toRot.z = 270;
			break;
		case 6:
			fromRot.z = 270;
			toRot.z = 180;
			break;
		case 9:
			fromRot.z = 180;
			toRot.z = 90;
			break;
		default:
			fromRot.z = 90;
			toRot.z = 0;
			break;
		}

		DoomClockAnimation newAnim = new DoomClockAnimation(fromRot, toRot);
		pendingAnimations.Enqueue(newAnim);
		
		// A count of 1 means the queue was empty, so nothing is playing and this step can start
		// now.
		if (pendingAnimations.Count == 1)
		{
			StartAnimation(pendingAnimations.Peek());
		}
		
		// Returns only one step's duration, even if earlier steps are still queued ahead of this
		// one.
		return kDoomClockAdvanceAnimationDuration;
	}
	
	public void SetEnabled (bool isEnabled)
	{
		buttonBG.controlIsEnabled = isEnabled;
		
		Color newColor;
		if (isEnabled)
		{
			newColor = GameController.kEnabledColor;
		}
		else
		{
			newColor = GameController.kDisableColor;
		}

		imageDayNight.SetColor(newColor);
	}
	#endregion
	
	#region protected methods and callbacks
	protected void AnimateDelegateEndRotation(EZAnimation anim)
	{
		pendingAnimations.Dequeue();
		
		if (pendingAnimations.Count > 0)
		{
			StartAnimation(pendingAnimations.Peek());
		}
	}
	
	protected void Localize()
	{
		
		
	}
	
	protected void StartAnimation (DoomClockAnimation toAnim)
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerDayNightChanged);
		
		AnimateRotation.Do(imageDayNight.gameObject,
		                   EZAnimation.ANIM_MODE.FromTo,
		                   toAnim.fromVal,
		                   toAnim.toVal,
		                   EZAnimation.bounceOut,
		                   kDoomClockAdvanceAnimationDuration,
		                   0,
		                   null,
		                   AnimateDelegateEndRotation);	
	
	}




	
	#endregion
}
