/*
 * Slides a shared dialog frame between a point above the camera and its centre, with a darkened
 * background behind it, and activates only the child dialog that asked to be shown. The open flag
 * is set only when the slide-in finishes, so CloseDialog does nothing until then. A separate
 * extrusion slides down and back up, and listeners learn of each finished animation through three
 * events.
 */
using UnityEngine;

public class DialogInformation : MonoBehaviour
{
	private Vector3 _moveToLocation;
	
	/// <summary>
	/// Local y of the hidden position; Show animates from y 26 down to y 0 over one second.
	/// </summary>
	private const float kTopOfCamera 			= 26.0f;
	private const float kCenterOfCamera			= 0.0f;
	/// <summary>
	/// Distance subtracted from the extrusion's current local y when it opens; closing sets the
	/// target back to y 0, so from 0 it travels to -1.983059 and back.
	/// </summary>
	private const float kExtrusionDelta			= 1.983059f;
	
	public	delegate void	AnimationShowFinishedDelegate();
	public	delegate void	AnimationCloseFinishedDelegate();
	public	delegate void	AnimationExtrusionShowCloseFinishedDelegate();
	
	/// <summary>
	/// Each event starts with an empty delegate so it can be raised without a null check.
	/// </summary>
	public event AnimationShowFinishedDelegate		AnimationOpenFinished				= delegate() {};
	public event AnimationCloseFinishedDelegate		AnimationCloseFinished				= delegate() {};
	public event AnimationExtrusionShowCloseFinishedDelegate	AnimationExtrusionFinished	= delegate() {};

	public MainMenuDialogDarkening	darkeningBG;
	public DialogAdditionalInformation 	InformationDialog;
	public IAPPurchaseDialog			ExpansionPurchaseDialog;
	public GameObject				SlideOutExtrusion;
	
	private bool 					_isDialogOpen 		= false;
	private bool					_isExtrusionOpen 	= false;
	
	private void Start()
	{
		gameObject.SetActive(false);
		
		// set initial position
		transform.localPosition = GetTopLocation();
		
		SlideOutExtrusion.SetActive(false);
	}
	
	public void Show(MonoBehaviour dialog)
	{
		if(_isDialogOpen)
		{
			return;
		}
		
		gameObject.SetActive(true);
		
		// turn on dialog
		PreShow(dialog);
		darkeningBG.ShowDarkening();
		
		Vector3		outLoc		= GetTopLocation();
		Vector3		inLoc		= new Vector3(outLoc.x, kCenterOfCamera, outLoc.z);

		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, 
			outLoc, inLoc, 
			EZAnimation.cubicInOut, 1.0f, 0.0f, null, AnimationDelegateShowHideDone);
	}
	
	public void CloseDialog()
	{
		if(!_isDialogOpen)
		{
			return;
		}
		
		// Closing the extrusion first lets it retract during the frame's one-second slide out.
		CloseExtrusion();

		darkeningBG.HideDarkening();
		
		Vector3		outLoc		= GetTopLocation();
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, 
			outLoc, 
			EZAnimation.cubicInOut, 1.0f, 0.0f, null, AnimationDelegateHideComplete);
	}
	
	public void ShowExtrusion()
	{
		if(_isExtrusionOpen)
		{
			return;
		}
		
		SlideOutExtrusion.SetActive(true);
		
		Vector3		loc		= SlideOutExtrusion.transform.localPosition;
		loc.y -= kExtrusionDelta;
		AnimatePosition.Do(SlideOutExtrusion, EZAnimation.ANIM_MODE.To,
			loc,
			EZAnimation.cubicInOut, .5f, 0.0f, null, null);
		
		_isExtrusionOpen = true;
	}
	
	public void CloseExtrusion()
	{
		if(!_isExtrusionOpen)
		{
			return;
		}
		
		Vector3		loc		= SlideOutExtrusion.transform.localPosition;
		loc.y = 0.0f;
		AnimatePosition.Do(SlideOutExtrusion, EZAnimation.ANIM_MODE.To, 
			loc,
			EZAnimation.cubicInOut, .5f, 0.0f, null, AnimationExtrusionCloseDone);
		
		_isExtrusionOpen = false;
	}
	
	private Vector3 GetTopLocation()
	{
		return new Vector3(0.0f, kTopOfCamera, transform.localPosition.z);
	}
	
	private void PreShow(MonoBehaviour dialog)
	{
		// Only the dialog passed to Show stays active; any other object hides both children.
		InformationDialog.gameObject.SetActive(dialog == InformationDialog);
		ExpansionPurchaseDialog.gameObject.SetActive(dialog == ExpansionPurchaseDialog);
	}
	
	private void AnimationDelegateShowHideDone(EZAnimation doneAnim)
	{
		AnimationOpenFinished();
		
		_isDialogOpen = true;
	}
	
	private void AnimationDelegateHideComplete(EZAnimation doneAnim)
	{
		AnimationCloseFinished();
		
		gameObject.SetActive(false);
		
		_isDialogOpen = false;
	}
	
	private void AnimationExtrusionCloseDone(EZAnimation doneAnim)
	{
		AnimationExtrusionFinished();
		
		SlideOutExtrusion.SetActive(false);
	}
}
