/*
 * Presents one die in the tray. It mirrors a Die model's type, state and result as a face
 * animation and tints, shows or hides itself by scaling, and moves between its home slot and world
 * positions. DiceView binds it through Attach, which sets the model, slot index and home position.
 * The view calls back into that tray for taps and reads the tray's IsShown and InputAllowed. The
 * shown values can differ from the model after TempChangeDie until UpdateFromModel copies the
 * model again. Move and scale animations are each tracked in one field, and their completion
 * callbacks ignore animations that have been replaced.
 */
using UnityEngine;
using System.Collections.Generic;

public class DieView : MonoBehaviour
{
	public UIButton dieInteractArea;
	public PackedSprite dieIcon;
	public PackedSprite dieRing;
	
	public static Color colorGrayTint = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	public static Color colorRedTint = new Color(0.82f, 0.13f, 0.12f, 1.0f);
	public static Color colorHeldTint = new Color(0.35f, 0.95f, 0.45f, 1.0f);
	public static Color colorWhite = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	private static Color colorGreen = new Color(0.28f, 0.72f, 0.26f, 1.0f);
	private static Color colorYellow = new Color(0.96f, 0.80f, 0.16f, 1.0f);
	private static Color colorRed = new Color(0.82f, 0.13f, 0.12f, 1.0f);
	private static Color colorLocked = new Color(0.2f, 0.2f, 0.2f, 1.0f);
	private static Color colorRingNormal = new Color(1.0f, 0.84f, 0.25f, 1.0f);
	
	private const float kShowHideDuration = 0.25f;
	private const float kResetDuration = 0.5f;
	
	protected Die modelDie;
	protected DiceView tray;
	protected int slot;
	protected Vector3 home;
	/// <summary>
	/// True while the die sits on its home slot or is animating back to it.
	/// </summary>
	protected bool isHome = true;
	
	// What the view shows: the model's values, or those of a temp change until the model is shown again.
	protected Die.DieType shownType;
	protected Die.DieState shownState;
	protected Die.DieResult shownResult;
	
	protected bool isInteractable = true;
	protected bool isCompleted = false; // Sent somewhere to disappear (portal, nameplate).
	/// <summary>
	/// Set whenever the model is out of the pool, so a return to the pool is noticed once and the
	/// die snaps home.
	/// </summary>
	protected bool wasOutOfPool = false;
	/// <summary>
	/// True only while a hide scale animation runs; StopScale and the hide callback clear it.
	/// </summary>
	protected bool isHiding = false;
	
	/// <summary>
	/// Local position of the interact area at rest, captured on the first Attach. A drag moves the
	/// control away from this point.
	/// </summary>
	protected Vector3 controlRest;
	protected bool controlRestKnown = false;
	
	/// <summary>
	/// Null when no move is running. ApplyVisibility checks it so that a die moving away is not
	/// hidden in mid-flight.
	/// </summary>
	protected AnimatePosition moveAnimation;
	protected AnimateScale scaleAnimation;
	protected EZDragDropDelegate dropDelegateView;
	
	public Die ModelObject
	{
		get { return modelDie; }
	}
	
	// The drop target that took this die hears of its later drags.
	public EZDragDropDelegate DropDelegateView
	{
		set { dropDelegateView = value; }
	}
	
	#region Static
	public static Color GetColorForDieState(Die.DieType type, Die.DieState state)
	{
		switch(state)
		{
		// Locked, lost and used states override the type colour. Every other state takes the
		// type's colour, with green for any type other than Yellow or Red.
		case Die.DieState.Locked:
			return colorLocked;
		case Die.DieState.Lost:
		case Die.DieState.Used:
			return colorGrayTint;
		}
		
		switch(type)
		{
		case Die.DieType.Yellow:
			return colorYellow;
		case Die.DieType.Red:
			return colorRed;
		default:
			return colorGreen;
		}
	}
	
	public static string GetRollAnimFrameName(Die.DieResult result)
	{
		switch(result)
		{
		case Die.DieResult.INVESTIGATION1:
			return "Investigation1";
		case Die.DieResult.INVESTIGATION2:
			return "Investigation2";
		case Die.DieResult.INVESTIGATION3:
			return "Investigation3";
		case Die.DieResult.INVESTIGATION4:
			return "Investigation4";
		case Die.DieResult.LORE:
			return "Lore";
		case Die.DieResult.TERROR:
			return "Terror";
		case Die.DieResult.PERIL:
			return "Peril";
		case Die.DieResult.WILD:
			return "Wild";
		default:
			return "Empty";
		}
	}
	
	/// <summary>
	/// Only dice in these states can be visible in the tray; any other state hides the die and
	/// marks it as out of the pool.
	/// </summary>
	protected static bool IsInPool(Die.DieState state)
	{
		switch(state)
		{
		case Die.DieState.Added:
		case Die.DieState.Rolling:
		case Die.DieState.Focused:
		case Die.DieState.SpellLock:
			return true;
		default:
			return false;
		}
	}
	#endregion
	
	#region Public Interface
	/// <summary>
	/// Changes what is shown without touching the model or visibility. The next UpdateFromModel,
	/// ResetView, ResetToHome or Attach restores the model's look.
	/// </summary>
	public void TempChangeDie(Die.DieType type, Die.DieState state, Die.DieResult result)
	{
		shownType = type;
		shownState = state;
		shownResult = result;
		Redraw();
	}
	
	public void UpdateFromModel()
	{
		if(modelDie == null)
		{
			return;
		}
		
		shownType = modelDie.Type;
		shownState = modelDie.State;
		shownResult = modelDie.Result;
		
		// For example, a die that goes Used and then Added again snaps back to its slot and
		// becomes interactable. A die that never left the pool keeps its current position.
		if(IsInPool(modelDie.State))
		{
			if(wasOutOfPool) // Back in the pool after it was used, lost or locked: it starts again on its slot.
			{
				wasOutOfPool = false;
				isCompleted = false;
				isInteractable = true;
				PlaceAtHome();
			}
		}
		else
		{
			wasOutOfPool = true;
		}
		
		Redraw();
		// Visibility changes here are instant, not animated.
		ApplyVisibility(false);
		UpdateControlState();
	}
	
	public void ResetView()
	{
		dropDelegateView = null;
		isInteractable = true;
		isCompleted = false;
		
		// Only a die away from home is animated back. If the refresh below would hide it,
		// ApplyVisibility waits while the move runs, and the move callback then hides it with
		// animation.
		if(!isHome)
		{
			MoveTo(home, kResetDuration);
			isHome = true;
		}
		
		UpdateFromModel();
	}
	
	public void Colorize(Die.DieType type, Die.DieState state)
	{
		if(dieIcon != null)
		{
			dieIcon.SetColor(GetColorForDieState(type, state));
		}
		
		if(dieRing != null)
		{
			// Focused and SpellLock dice get the held ring tint; all other states get the normal
			// ring.
			if(state == Die.DieState.Focused || state == Die.DieState.SpellLock)
			{
				dieRing.SetColor(colorHeldTint);
			}
			else
			{
				dieRing.SetColor(colorRingNormal);
			}
		}
	}
	
	/// <summary>
	/// Unlike AnimateCompletedToPosition, this leaves isCompleted and the control state as they
	/// are.
	/// </summary>
	public void CompleteTaskAnimationAtPosition(Vector3 worldPos, float seconds)
	{
		dropDelegateView = null;
		MoveTo(ToLocal(worldPos), seconds);
		isHome = false;
	}
	
	/// <summary>
	/// Sends the die home and makes it usable again. The instant visibility check defers to the
	/// running move.
	/// </summary>
	public void CancelAnimationToPosition(float seconds)
	{
		dropDelegateView = null;
		isCompleted = false;
		isInteractable = true;
		MoveTo(home, seconds);
		isHome = true;
		ApplyVisibility(false);
		UpdateControlState();
	}
	
	public void SetInteractable(bool isEnabled)
	{
		isInteractable = isEnabled;
		UpdateControlState();
	}
	#endregion
	
	#region Tray Interface
	internal void Attach(DiceView newTray, Die newModel, int newSlot, Vector3 newHome)
	{
		// Nulling the fields first means any callback from the stopped animations finds a mismatch
		// and does nothing to the new model.
		StopScale();
		StopMove();
		
		tray = newTray;
		modelDie = newModel;
		slot = newSlot;
		home = newHome;
		dropDelegateView = null;
		isInteractable = true;
		isCompleted = false;
		wasOutOfPool = false;
		
		if(dieInteractArea != null)
		{
			// The rest position is captured only once, so later attaches do not mistake a dragged
			// control's position for rest.
			if(!controlRestKnown)
			{
				controlRest = dieInteractArea.transform.localPosition;
				controlRestKnown = true;
			}
			dieInteractArea.IsDraggable = true;
			dieInteractArea.SetValueChangedDelegate(InteractAreaTapped);
			dieInteractArea.SetDragDropDelegate(InteractAreaDragDrop);
		}
		
		PlaceAtHome();
		transform.localScale = Vector3.one;
		
		// A slot without a die is hidden right away, because UpdateFromModel returns early when
		// there is no model.
		if(modelDie == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		UpdateFromModel();
	}
	
	internal void ResetToHome()
	{
		StopMove();
		StopScale();
		dropDelegateView = null;
		isInteractable = true;
		isCompleted = false;
		PlaceAtHome();
		transform.localScale = Vector3.one;
		UpdateFromModel();
	}
	
	internal void MoveToWorldPosition(Vector3 worldPos, float seconds)
	{
		isCompleted = false;
		MoveTo(ToLocal(worldPos), seconds);
		isHome = false;
		ApplyVisibility(false);
	}
	
	internal void AnimateCompletedToPosition(Vector3 worldPos, float seconds)
	{
		dropDelegateView = null;
		isCompleted = true;
		MoveTo(ToLocal(worldPos), seconds);
		isHome = false;
		UpdateControlState();
	}
	
	internal void ShowRollFrame(int frame)
	{
		if(modelDie == null || dieIcon == null)
		{
			return;
		}
		
		List<Die.DieResult> faces = modelDie.Faces;
		// Cycles through the die's faces, offset by slot so that dice start the cycle at different
		// faces. For example, on frame 2, slot 1 of a six-face die shows face 3.
		dieIcon.PlayAnim(GetRollAnimFrameName(faces[(frame + slot) % faces.Count]));
		// The die is tinted as rolling whatever the model's state is.
		Colorize(modelDie.Type, Die.DieState.Rolling);
	}
	
	internal void ApplyVisibility(bool animated)
	{
		// A die shows only while the tray is shown, it has a model that is in the pool, and it is
		// not completed.
		bool visible = tray != null && tray.IsShown && modelDie != null && IsInPool(modelDie.State) && !isCompleted;
		
		if(visible)
		{
			// An already visible die that is not hiding is left alone, so repeated calls do not
			// restart the pop-in.
			if(gameObject.activeSelf && !isHiding)
			{
				return;
			}
			
			// StopScale also ends a running hide, so a die that is shrinking away is shown again.
			StopScale();
			gameObject.SetActive(true);
			if(animated)
			{
				scaleAnimation = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, Vector3.one, EZAnimation.cubicOut, kShowHideDuration, 0.0f, null, AnimationDelegateScaleDone);
			}
			else
			{
				transform.localScale = Vector3.one;
			}
		}
		else
		{
			if(!gameObject.activeSelf || isHiding)
			{
				return;
			}
			
			if(moveAnimation != null)
			{
				return; // It disappears when it gets there.
			}
			
			// An animated hide sets isHiding so that calls during the shrink return early.
			// AnimationDelegateHideDone then deactivates the die and restores its scale.
			if(animated)
			{
				StopScale();
				isHiding = true;
				scaleAnimation = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, Vector3.zero, EZAnimation.cubicIn, kShowHideDuration, 0.0f, null, AnimationDelegateHideDone);
			}
			else
			{
				StopScale();
				// The scale is restored before deactivation so the die reappears at full size.
				transform.localScale = Vector3.one;
				gameObject.SetActive(false);
			}
		}
	}
	
	internal void UpdateControlState()
	{
		if(dieInteractArea == null)
		{
			return;
		}
		
		// The control is enabled only when the die itself allows it and the tray allows input.
		dieInteractArea.controlIsEnabled = isInteractable && !isCompleted && modelDie != null && tray != null && tray.InputAllowed;
	}
	#endregion
	
	#region Internal Methods
	protected void Redraw()
	{
		if(dieIcon != null)
		{
			dieIcon.PlayAnim(GetRollAnimFrameName(shownResult));
		}
		
		Colorize(shownType, shownState);
	}
	
	protected void PlaceAtHome()
	{
		StopMove();
		// The interact area returns to rest, undoing any drag offset, before the root jumps home.
		if(dieInteractArea != null && controlRestKnown)
		{
			dieInteractArea.transform.localPosition = controlRest;
		}
		transform.localPosition = home;
		isHome = true;
	}
	
	protected Vector3 ToLocal(Vector3 worldPos)
	{
		// Without a parent, local and world space coincide.
		if(transform.parent == null)
		{
			return worldPos;
		}
		
		return transform.parent.InverseTransformPoint(worldPos);
	}
	
	protected void MoveTo(Vector3 localDest, float seconds)
	{
		StopMove();
		// Rebasing first makes the move start from where the control was dropped, not from the old
		// root position.
		RebaseOnControl();
		
		// A zero or negative duration jumps at once, and visibility is applied instantly because
		// no move callback will come.
		if(seconds <= 0.0f)
		{
			transform.localPosition = localDest;
			ApplyVisibility(false);
			return;
		}
		
		moveAnimation = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, localDest, EZAnimation.cubicOut, seconds, 0.0f, null, AnimationDelegateMoveDone);
	}
	
	// After a drag the control sits where it was dropped: the die moves on from there with the control back in place.
	protected void RebaseOnControl()
	{
		if(dieInteractArea == null || !controlRestKnown)
		{
			return;
		}
		
		Transform control = dieInteractArea.transform;
		Vector3 dropped = control.position;
		control.localPosition = controlRest;
		Vector3 rest = control.position;
		Vector3 root = transform.position;
		// For example, if the control was dropped 2 units right of its rest point, the root shifts
		// 2 units right, so the die does not appear to jump when the control snaps back.
		transform.position = new Vector3(root.x + dropped.x - rest.x, root.y + dropped.y - rest.y, root.z + dropped.z - rest.z);
	}
	
	protected void StopMove()
	{
		// The field is cleared before Stop, so any completion callback for this animation finds
		// the field changed and returns.
		EZAnimation toStop = moveAnimation;
		moveAnimation = null;
		if(toStop != null)
		{
			toStop.Stop();
		}
	}
	
	protected void StopScale()
	{
		EZAnimation toStop = scaleAnimation;
		scaleAnimation = null;
		// Stopping a scale always ends a hide, so isHiding cannot outlive its animation.
		isHiding = false;
		if(toStop != null)
		{
			toStop.Stop();
		}
	}
	#endregion
	
	#region Callback Delegates
	protected void InteractAreaTapped(IUIObject control)
	{
		if(tray != null)
		{
			tray.DieViewTapped(this);
		}
	}
	
	protected void InteractAreaDragDrop(EZDragDropParams dropParams)
	{
		if(dropDelegateView == null)
		{
			return;
		}
		
		// Drops onto a target are left to that target. Other drag events, and drops on nothing, go
		// to the delegate set by the target that took the die.
		if(dropParams.evt == EZDragDropEvent.Dropped && dropParams.dropTarget != null)
		{
			return; // What it was dropped on hears of it itself.
		}
		
		dropDelegateView(dropParams);
	}
	
	protected void AnimationDelegateMoveDone(EZAnimation anim)
	{
		// Moves that were stopped or replaced are ignored. On arrival, a die that should no longer
		// be visible hides with an animation.
		if(anim != moveAnimation)
		{
			return;
		}
		
		moveAnimation = null;
		ApplyVisibility(true);
	}
	
	protected void AnimationDelegateScaleDone(EZAnimation anim)
	{
		if(anim == scaleAnimation)
		{
			scaleAnimation = null;
		}
	}
	
	protected void AnimationDelegateHideDone(EZAnimation anim)
	{
		// A hide interrupted by a show or a stop does not deactivate the die.
		if(anim != scaleAnimation)
		{
			return;
		}
		
		scaleAnimation = null;
		isHiding = false;
		transform.localScale = Vector3.one;
		gameObject.SetActive(false);
	}
	#endregion
}
