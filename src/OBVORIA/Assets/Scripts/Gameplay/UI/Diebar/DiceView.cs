/*
 * Lays out and animates the dice tray. LoadModel binds each DieView slot to a die and centres the
 * used slots, RollDiceTo plays a short face-cycling animation on rolling dice, and the Animate
 * methods move dice toward world positions and back. DieView instances call back here for taps and
 * read IsShown and InputAllowed, which combine the shown, input-enabled and rolling flags.
 * rollNumber acts as a generation counter: every load, reset or new roll increments it, so an
 * older roll coroutine stops at its next check. Taps and drops reach listeners as events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiceView : MonoBehaviour
{
	/// <summary>
	/// Passed to DieDropped listeners. A listener sets Cancel to refuse the drop, which leaves
	/// DropHandled false and skips sending the die home.
	/// </summary>
	public class DiceViewDropArgs
	{
		private DieView droppedDie;
		private bool cancel = false;
		
		public DiceViewDropArgs(DieView newDroppedDie)
		{
			droppedDie = newDroppedDie;
		}
		
		public DieView DroppedDie
		{
			get { return droppedDie; }
		}
		
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}
	
	public DieView[] diceViews;
	public DiceActionView diceActionView;
	public Material matDice;
	
	public event Action RollDone;
	public event Action<DieView> DieTapped;
	public event Action<DiceViewDropArgs> DieDropped;
	
	private const string kDiceResource = "Atlases/LocationPlayDice";
	
	private const float kDieSpacing = 1.4f;
	private const float kDieAnimationDuration = 0.5f;
	private const int kRollFrames = 6;
	private const float kRollFrameDuration = 0.1f;
	
	protected bool isShown = true;
	protected bool inputEnabled = true;
	protected bool isRolling = false;
	protected int rollNumber = 0;
	
	internal bool IsShown
	{
		get { return isShown; }
	}
	
	internal bool InputAllowed
	{
		// DieView reads this when it enables its control, so changing any of the three flags must
		// be followed by UpdateInput.
		get { return isShown && inputEnabled && !isRolling; }
	}
	
	void Start()
	{
		if(diceViews == null)
		{
			return;
		}
		
		foreach(DieView view in diceViews)
		{
			if(view != null && view.ModelObject == null)
			{
				view.gameObject.SetActive(false); // No die to show until a model is loaded.
			}
		}
	}
	
	#region Public Interface
	public void LoadModel(List<Die> allDice)
	{
		rollNumber++; // A roll still animating is over.
		isRolling = false;
		
		// Every view slot is attached. Slots past the dice count get a null model, which hides
		// them. Dice beyond the number of views get no view.
		for(int i = 0; i < diceViews.Length; i++)
		{
			Die model = null;
			if(i < allDice.Count)
			{
				model = allDice[i];
			}
			
			diceViews[i].Attach(this, model, i, GetHomePosition(i, allDice.Count));
		}
	}
	
	public void RollDiceTo(List<Die> dice)
	{
		List<DieView> rolling = new List<DieView>();
		
		foreach(Die die in dice)
		{
			DieView view = GetDiceViewForDie(die);
			if(view == null)
			{
				continue;
			}
			
			// Dice that are not rolling are redrawn at once; only rolling ones join the animation.
			if(die.State == Die.DieState.Rolling)
			{
				rolling.Add(view);
			}
			else
			{
				view.UpdateFromModel();
			}
		}
		
		// The new number marks this coroutine as the current roll. UpdateInput runs after
		// isRolling is set, so every die control turns off for the roll.
		rollNumber++;
		isRolling = true;
		UpdateInput();
		StartCoroutine(CoroutineRollDice(rolling, rollNumber));
	}
	
	public void ResetDice()
	{
		rollNumber++;
		isRolling = false;
		
		if(diceViews == null)
		{
			return;
		}
		
		foreach(DieView view in diceViews)
		{
			if(view.ModelObject != null)
			{
				view.ResetToHome();
			}
		}
	}
	
	public void DieModelStateChanged(Die die)
	{
		if(diceViews == null)
		{
			return;
		}
		
		foreach(DieView view in diceViews)
		{
			// A null die refreshes every bound view.
			if(view.ModelObject != null && (die == null || view.ModelObject == die))
			{
				view.UpdateFromModel();
			}
		}
	}
	
	public DieView GetDiceViewForDie(Die die)
	{
		if(diceViews == null || die == null)
		{
			return null;
		}
		
		foreach(DieView view in diceViews)
		{
			if(view.ModelObject == die)
			{
				return view;
			}
		}
		
		return null;
	}
	
	public void AnimateDieToPosition(Die die, Vector3 worldPos)
	{
		DieView view = GetDiceViewForDie(die);
		if(view != null)
		{
			view.MoveToWorldPosition(worldPos, kDieAnimationDuration);
		}
	}
	
	public void AnimateDiceToPosition(List<Die> dice, Vector3 worldPos)
	{
		foreach(Die die in dice)
		{
			AnimateDieToPosition(die, worldPos);
		}
	}
	
	public void AnimateDieCancel(Die die)
	{
		DieView view = GetDiceViewForDie(die);
		if(view != null)
		{
			view.CancelAnimationToPosition(kDieAnimationDuration);
		}
	}
	
	public void AnimateAllDiceCancel(List<Die> dice)
	{
		foreach(Die die in dice)
		{
			AnimateDieCancel(die);
		}
	}
	
	public void AnimateDiceCompletedToPosition(List<Die> dice, Vector3 worldPos)
	{
		foreach(Die die in dice)
		{
			DieView view = GetDiceViewForDie(die);
			if(view != null)
			{
				view.AnimateCompletedToPosition(worldPos, kDieAnimationDuration);
			}
		}
	}
	
	public void Show(bool isAnimated)
	{
		isShown = true;
		
		if(diceActionView != null)
		{
			diceActionView.gameObject.SetActive(true);
		}
		
		RefreshVisibility(isAnimated);
		UpdateInput();
	}
	
	public void Hide(bool isAnimated)
	{
		isShown = false;
		
		if(diceActionView != null)
		{
			diceActionView.gameObject.SetActive(false);
		}
		
		RefreshVisibility(isAnimated);
		UpdateInput();
	}
	
	public void SetInputEnabled(bool isEnabled)
	{
		inputEnabled = isEnabled;
		UpdateInput();
	}
	
	public void LoadTextures()
	{
		// The material's texture goes through the shared ResourceWrapper. UnloadTextures drops
		// only this material's request, and the texture is unloaded once no other material
		// requests that path.
		ResourceWrapper.Instance.SetMaterialTexture(kDiceResource, matDice);
	}
	
	public void UnloadTextures()
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDice);
	}
	#endregion
	
	#region Die Events
	internal void DieViewTapped(DieView view)
	{
		if(!InputAllowed || view.ModelObject == null)
		{
			return;
		}
		
		if(DieTapped != null)
		{
			DieTapped(view);
		}
	}
	
	// The tray is a drop target: a die dropped back on it returns to the pool unless a listener cancels.
	void OnEZDragDrop(EZDragDropParams dropParams)
	{
		if(dropParams.evt != EZDragDropEvent.Dropped)
		{
			return;
		}
		
		// The dragged object is expected to be a direct child of a DieView's object; drags of
		// anything else are ignored.
		Transform dragParent = dropParams.dragObj.transform.parent;
		if(dragParent == null)
		{
			return;
		}
		
		DieView droppedDie = dragParent.gameObject.GetComponent<DieView>();
		if(droppedDie == null || droppedDie.ModelObject == null)
		{
			return;
		}
		
		if(!InputAllowed)
		{
			// While input is blocked, the drop is marked unhandled and no event is raised.
			dropParams.dragObj.DropHandled = false;
			return;
		}
		
		DiceViewDropArgs args = new DiceViewDropArgs(droppedDie);
		if(DieDropped != null)
		{
			DieDropped(args);
		}
		
		// With no listeners, Cancel stays false, so the drop is accepted and the die animates back
		// to its home slot.
		dropParams.dragObj.DropHandled = !args.Cancel;
		if(!args.Cancel)
		{
			droppedDie.CancelAnimationToPosition(kDieAnimationDuration);
		}
	}
	#endregion
	
	#region Internal Methods
	/// <summary>
	/// With 6 frames of 0.1 seconds, a roll lasts about 0.6 seconds. The check after each wait
	/// stops a roll that LoadModel, ResetDice or a newer roll has replaced, and the caller that
	/// bumped the number has already set isRolling.
	/// </summary>
	protected IEnumerator CoroutineRollDice(List<DieView> rolling, int roll)
	{
		for(int frame = 0; frame < kRollFrames; frame++)
		{
			foreach(DieView view in rolling)
			{
				view.ShowRollFrame(frame);
			}
			
			yield return new WaitForSeconds(kRollFrameDuration);
			
			if(roll != rollNumber)
			{
				yield break; // Reset or rolled again meanwhile.
			}
		}
		
		// Only a roll that runs to the end clears isRolling, redraws its dice from the model and
		// raises RollDone.
		isRolling = false;
		
		foreach(DieView view in rolling)
		{
			view.UpdateFromModel();
		}
		
		UpdateInput();
		
		if(RollDone != null)
		{
			RollDone();
		}
	}
	
	protected Vector3 GetHomePosition(int slot, int numSlots)
	{
		// Centres the used slots on the origin. With 3 dice, slots 0, 1 and 2 go to x = -1.4, 0
		// and 1.4; with 2 dice, they go to -0.7 and 0.7.
		return new Vector3((slot - (numSlots - 1) * 0.5f) * kDieSpacing, 0.0f, 0.0f);
	}
	
	protected void RefreshVisibility(bool isAnimated)
	{
		if(diceViews == null)
		{
			return;
		}
		
		foreach(DieView view in diceViews)
		{
			// Each die decides for itself, from IsShown, its model state and its completed flag,
			// whether to be visible.
			view.ApplyVisibility(isAnimated);
		}
	}
	
	protected void UpdateInput()
	{
		if(diceViews == null)
		{
			return;
		}
		
		foreach(DieView view in diceViews)
		{
			view.UpdateControlState();
		}
	}
	#endregion
}
