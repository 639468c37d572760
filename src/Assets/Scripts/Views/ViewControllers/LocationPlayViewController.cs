/*
 * Runs the dice-and-task play screen for one location. It turns dice dropped on tasks, assist
 * slots, the portal or back onto the dice tray into GameModel calls, and keeps the views in step
 * with the model. A small state machine (LocationPlayStates, switched through ChangeState or
 * ChangeStateBasedOnModel) decides which gestures are accepted and what the dice action area
 * shows. Two collections hold choices that are not yet committed: dice parked on the selected
 * task, and dice held by assisting investigators. These reach the model only when a task completes
 * or when the roll happens. Coroutines sequence the entry, roll, task-fail, success and failure
 * flows, and SetActive must bracket each visit to wire or unwire handlers, listeners and textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocationPlayViewController : MonoBehaviour
#region ModalDialogDelegates
	, IDialogDieParent, IDialogRerollParent, IDialogMonsterParent
#endregion
{
	public static string kTag = "PlayViewController"; // Because the first initialized player view is a prefab
	
	/// <summary>
	/// Phases of play at the location. StartLocation follows the entry sequence, PreRoll waits for
	/// a roll, and Rolling covers the roll animation. PostRoll offers results for tasks or the
	/// portal. CompleteTask holds while a task is selected and partly filled. TaskFail is set while
	/// a discarded die is processed.
	/// </summary>
	public enum LocationPlayStates
	{
		StartLocation,
		PreRoll,
		Rolling,
		PostRoll,
		PreRollWithCompletion, // Optional state where player can roll again, but must also complete a task.
		CompleteTask,
		TaskFail
	}
	
	public Transform transformCamera;
	public DiceView diceView;
	public LocationPlayView playView;
	public LocationInfoView infoView;
	public AssistParentView assistParentView;
	
	public Material matTaskLightning;
	public Material matTaskExplosion;
	public Material matDieAdded;
	
	private const string kTaskLightningResource = "Atlases/LocationPlayTaskLightning";
	private const string kTaskExplosionResource = "Atlases/LocationPlayTaskCompleteExplosion";
	private const string kTaskDieAddedResource = "Atlases/LocationPlayDieAddedEffect";
	
	private AnimatePosition infoAnimation;
	
	/// <summary>
	/// Local Y positions of the info pane, shown and hidden. LocationInfoToggle and
	/// LocationInfoHide tween between them over 0.3 seconds.
	/// </summary>
	private const float kYValueShow = -2.35f;
	private const float kYValueHide = -25.0f;
	
	/// <summary>
	/// Starts as TaskFail and is reset to it on deactivation. No drop handler accepts dice in this
	/// state: DieDroppedOnTask rejects them and DieDroppedOnDiceView cancels them.
	/// </summary>
	protected LocationPlayStates currentState = LocationPlayStates.TaskFail;
	protected float rollWaitDuration = -1;
	protected float rollWaitStartTimestamp = 0;
	/// <summary>
	/// Task view currently selected, or null. It is set by TaskTapped or by the first die accepted
	/// onto a task. It is cleared on completion, cancel, die discard, location end and
	/// deactivation.
	/// </summary>
	protected TaskView activeTask;
	/// <summary>
	/// Dice views already animated onto the active task but not yet given to the model.
	/// GetPendingDieModels turns them into the model list that task checks use. They are emptied on
	/// cancel, on completion, or when an inventory item resolves the task.
	/// </summary>
	protected List<DieView> pendingTaskCompletionDieViews = new List<DieView>();
	/// <summary>
	/// Assist choices made before the roll: investigator to the die view dropped on that
	/// investigator's slot. DieDroppedOnAssist keeps each die under at most one investigator and
	/// each investigator with at most one die. RollDice commits them through FocusDie.
	/// </summary>
	protected Dictionary<Investigator, DieView> pendingInvestigatorFocus = new Dictionary<Investigator, DieView>();
	
	/// <summary>
	/// Seconds used for die move and return animations. CoroutineAnimateFocusingDieViews also waits
	/// this long.
	/// </summary>
	private const float kDiceAnimation = 0.5f;
	
	/// <summary>
	/// Set once the success or failure coroutine starts. It keeps either sequence from running
	/// twice and stops tentacle updates during the outro. Only SetActive(true) clears it.
	/// </summary>
	protected bool endingLocation = false;
	/// <summary>
	/// Set by ListenerInvestigatorDead for the active investigator. The task-fail, success and
	/// failure coroutines check it to stop their own chain.
	/// </summary>
	protected bool investigatorDied = false;
	/// <summary>
	/// Set by ListenerCampaignProgressed. CoroutineLocationSuccess reads it to skip its cleanup and
	/// its handoff to GameController.
	/// </summary>
	protected bool campaignProgressed = false;
	
	/// <summary>
	/// True while the intro runs. It mutes the info pane sounds and tells SkipLocationEnterSequence
	/// and CoroutineLocationEnter which of them still has to start CoroutineLocationEnterDone.
	/// </summary>
	protected bool isEnteringLocation = false;
	/// <summary>
	/// Set by LocationEnterCallback when playView finishes the enter animation.
	/// CoroutineLocationEnter polls it once per frame.
	/// </summary>
	protected bool isEnteringDone = false;
	private const string kIntroCoroutine = "CoroutineLocationEnter";
	
	private static EZAnimation.Interpolator interpolator1to3;
	private static EZAnimation.Interpolator interpolator3to1;
	
	public DiceView Dice { get { return diceView; } }
	
	/// <summary>
	/// Drops the model subscription and the two material texture requests, so those singletons keep
	/// no reference to this destroyed component.
	/// </summary>
	void OnDestroy()
	{
		GameModel.Instance.GameStateChanged -= GameStateChangedHandler;
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTaskLightning);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTaskExplosion);
	}
	
	#region Public Interface
	/// <summary>
	/// Unregisters first, so repeated calls with true never stack duplicate subscriptions.
	/// Activation clears the end-of-location flags, moves the camera rig, and points the roll
	/// button and portal drop target at this controller. It then registers listeners and handlers
	/// and loads textures. Deactivation drops the task selection and both pending collections
	/// without animating dice back, then hides everything. Because activeTask is nulled first, the
	/// cancel branch inside UnloadTextures does not run on this path.
	/// </summary>
	public void SetActive(bool isActive)
	{
		UnregisterEventHandlers();
		
		if(isActive)
		{	
			endingLocation = false;
			investigatorDied = false;
			Camera.main.transform.parent.position = transformCamera.position; // Sets handheld camera, which is parented to the primary one.
			diceView.diceActionView.buttonRoll.scriptWithMethodToInvoke = this;
			diceView.diceActionView.dropView.SetupDropTarget(DieDroppedOnPortal);
			RegisterNotificationListeners();
			assistParentView.PlaceOnCameraRightEdge(Camera.main);
			NameplateView.Instance.LoadLocationPlay(GameModel.Instance.ActiveLocation);
			RegisterEventHandlers();
			LoadTextures();
		}
		else
		{
			activeTask = null;
			currentState = LocationPlayStates.TaskFail;
			diceView.ResetDice();
			NameplateView.Instance.SetTentaclesVisible(false, false);
			playView.DeactivateTasks();
			pendingInvestigatorFocus.Clear();
			pendingTaskCompletionDieViews.Clear();
			diceView.Hide(false);
			UnRegisterNotificationListeners();
			assistParentView.HideAssistIcons(false);
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
			UnloadTextures();
		}
	}
	
	/// <summary>
	/// Resolves a task with an inventory item in place of dice. If that task is the selected one,
	/// dice already parked on it are sent back and forgotten, because the item replaces them. toUse
	/// is dereferenced, so it must not be null. The completion animation calls
	/// AnimationDelegateTaskCompletedWithInventory, which finishes through TaskCompletedLogic
	/// without the vortex sound and clears activeTask.
	/// </summary>
	public void CompleteTaskWithInventory(Task toResolve, InventoryItem toUse)
	{		
		if(activeTask != null && activeTask.ModelObject == toResolve)
		{
			foreach(DieView animateYourself in pendingTaskCompletionDieViews)
			{
				animateYourself.CancelAnimationToPosition(kDiceAnimation);
			}
			
			pendingTaskCompletionDieViews.Clear();
		}
		
		GameModel model = GameModel.Instance;
		
		model.CompleteTask(toResolve, toUse); // This will turn the task to pending
		
		// The effects flag passed to the view is false only for the Ally_MonsterHunter item.
		bool showSFx = !(toUse.ID == InventoryItem.InventoryID.Ally_MonsterHunter);
		
		playView.CompleteTaskWithoutNegatives(toResolve, AnimationDelegateTaskCompletedWithInventory, showSFx);
	}
	
	/**
	 * Returns false if the die should remain where it is, true if it's been either accepted or animated back.
	 */ 
	public bool DieDroppedOnAssist(DieView droppedView, DieDropTargetView dropTargetView)
	{
		Die die = droppedView.ModelObject;
		
		// Only dice in the Rolling state can be assisted; any other die is left where it was
		// dropped.
		if(die.State != Die.DieState.Rolling)
		{
			return false; // No assisting with yellows and greens.
		}
		
		// The die is already held by some investigator, found by reverse lookup because the
		// dictionary is keyed by investigator. That hold is released before the die is reassigned,
		// so no die sits under two investigators.
		if(pendingInvestigatorFocus.ContainsValue(droppedView))
		{
			Investigator toCancel = null;
			
			foreach(Investigator iInInv in pendingInvestigatorFocus.Keys)
			{
				if(pendingInvestigatorFocus[iInInv] == droppedView)
				{
					toCancel = iInInv;
					break;
				}
			}
			
			assistParentView.DieAssistCancelled(toCancel);
			pendingInvestigatorFocus.Remove(toCancel);
		}
		
		// The assist view maps the drop target to the investigator who now receives the die.
		Investigator investigator = assistParentView.DieAssistAccepted(dropTargetView);
		
		// This investigator already holds a different die. That die is animated back and repainted
		// from its model, which undoes its temporary focused look.
		if(pendingInvestigatorFocus.ContainsKey(investigator))
		{
			DieView existing = pendingInvestigatorFocus[investigator];
			
			if(existing == droppedView)
			{
				return false; // Nothing to do here, if it's already yours.
			}
			
			diceView.AnimateDieCancel(existing.ModelObject);
			existing.UpdateFromModel();
			pendingInvestigatorFocus.Remove(investigator);
		}
		
		diceView.AnimateDieToPosition(droppedView.ModelObject, dropTargetView.transform.position);
		
		// Change the die visual to focus until the roll happens. (This will make the yellow ring green).
		droppedView.TempChangeDie(die.Type, Die.DieState.Focused, die.Result);
		
		// Add would throw on a duplicate key. Both branches above have already removed any entry
		// for this investigator, so the key is free here.
		pendingInvestigatorFocus.Add(investigator, droppedView);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayGlyphAssisted);
		
		return true;
	}
	
	/// <summary>
	/// Dropping an assisting die back on the tray withdraws the assist. Drops already cancelled are
	/// ignored. Outside PreRoll the drop is marked cancelled for the caller.
	/// </summary>
	public void DieDroppedOnDiceView(DiceView.DiceViewDropArgs dieDropArgs)
	{
		if(dieDropArgs.Cancel)
		{
			return;
		}
		
		if(currentState != LocationPlayStates.PreRoll)
		{
			dieDropArgs.Cancel = true;
			return;
		}
		
		// Okay -. put it back, change its color back, etc.
		Investigator existingInvestigator = null;
		
		// Reverse lookup from the die view to the investigator holding it. A die that is not held
		// by anyone also gets its drop cancelled.
		foreach(Investigator investigator in pendingInvestigatorFocus.Keys)
		{
			if(pendingInvestigatorFocus[investigator] == dieDropArgs.DroppedDie)
			{
				existingInvestigator = investigator;
				break;
			}
		}
		
		if(existingInvestigator == null) // Do nothing, shouldn't happen.
		{
			dieDropArgs.Cancel = true;
			return;
		}

		assistParentView.DieAssistCancelled(existingInvestigator); // Cancels the "dialog show" on other Investigators.
		diceView.AnimateDieCancel(dieDropArgs.DroppedDie.ModelObject);
		// Restores the Rolling look that DieDroppedOnAssist swapped for Focused. The die model
		// itself was never changed.
		dieDropArgs.DroppedDie.TempChangeDie(dieDropArgs.DroppedDie.ModelObject.Type, Die.DieState.Rolling, dieDropArgs.DroppedDie.ModelObject.Result);
		pendingInvestigatorFocus.Remove(existingInvestigator);
	}
	
	/// <summary>
	/// Returns true when the die is taken by the task and false when the caller should handle it.
	/// Each die that is accepted is animated onto the task and added to the pending list. When the
	/// pending dice can complete the task, the model commits them. Example: pending [A, B] plus
	/// dropped C; if CompleteTask reports [A, C] as used, B is animated back to the tray.
	/// </summary>
	public bool DieDroppedOnTask(DieView droppedDieView, TaskView onTask)
	{
		if(currentState == LocationPlayStates.PreRoll)
		{
			// In PreRoll no die can go on a task. The dialog explains why: one task per roll if a
			// task was already done this roll, otherwise that a roll must come first.
			if(GameModel.Instance.TaskCompletedThisRoll()) // If it's true, but we're in preroll, we're here because of Location Effects
			{
				Show1TaskDialog();
			}
			else
			{
				ShowFirstRollDialog();
			}
			return false;
		}
		
		if(currentState != LocationPlayStates.PostRoll &&
			currentState != LocationPlayStates.CompleteTask &&
			currentState != LocationPlayStates.PreRollWithCompletion) // If we aren't here in one of those states, die shouldn't be dropping on a task.
		{
			return false;
		}
		
		List<Die> pendingDice = GetPendingDieModels();
		
		// The task decides whether this die adds to what it still needs, given the dice already
		// pending.
		if(!onTask.ModelObject.CanUseDieTowardsCompletingTask(pendingDice, droppedDieView.ModelObject))
		{
			return false;
		}
		
		if(activeTask != null) // If not selected, continue below
		{
			// With a task selected, dice are accepted only on that task, and only while it is not
			// already pending completion.
			if(onTask != activeTask || activeTask.ModelObject.IsPendingComplete) // Didn't drop it on the task we have selected, so don't accept it.
			{
				return false;
			}
		}
		
		bool activateTask = false;

		if(activeTask == null) // Task isn't selected, but it's an acceptable die value, so select it.
		{
			// The first acceptable die on an unselected task selects it, subject to the
			// strict-order and one-task-per-roll checks.
			if(!TaskCanBeSelected(onTask))
			{
				return false; // TaskCanBeSelected will show the appropriate dialog.
			}
			else
			{		
				activateTask = true;
				activeTask = onTask;
			}
		}
		
		Vector3 taskPosition = onTask.gameObject.transform.position;
		
		droppedDieView.CompleteTaskAnimationAtPosition(taskPosition, kDiceAnimation);
		pendingTaskCompletionDieViews.Add(droppedDieView);
		
		// Rebuilt so the list includes the die just added.
		pendingDice = GetPendingDieModels();
		onTask.UpdateTaskWithDice(pendingDice, droppedDieView.ModelObject);
		droppedDieView.SetInteractable(false);
		
		// Partial fill. A task selected by this drop is activated and the controller enters
		// CompleteTask. Later dice on the same task only update its display.
		if(!onTask.ModelObject.CanBeCompletedWithDice(pendingDice))
		{
			if(activateTask)
			{
				playView.ActivateTask(activeTask); // shows damage counter
				activeTask.SetEnabled(true);
				AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayTaskSelected );
				
				ChangeState(LocationPlayStates.CompleteTask);
			}
		}
		else
		{
			// The ATHLETE investigator completes tasks that have negative results without those
			// negatives, and the passive ability is announced.
			if(GameModel.Instance.ActiveInvestigator.ID == Investigator.InvestigatorID.ATHLETE && onTask.ModelObject.HasNegativeResults())
			{
				playView.CompleteTaskWithoutNegatives(onTask.ModelObject, AnimationDelegateTaskCompleted, true);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), GameModel.Instance.ActiveInvestigator );
			}
			else
			{
				playView.CompleteTask(onTask.ModelObject, AnimationDelegateTaskCompleted);
			}
			
			// The task is pending complete. Now we invoke the model to actually move the dice and complete/success notification.
			GameModel model = GameModel.Instance;
			List<Die> usedDice = model.CompleteTask(onTask.ModelObject, pendingDice);
			List<Die> toAnimateCancel = new List<Die>();
			
			foreach(Die toCheck in pendingDice)
			{
				if(!usedDice.Contains(toCheck))
				{
					toAnimateCancel.Add(toCheck);
				}
			}
			
			diceView.AnimateAllDiceCancel(toAnimateCancel); // Unused, but in pending list
			pendingTaskCompletionDieViews.Clear();
			NameplateView.Instance.SetTentaclesVisible(false, true);
		}
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayGlyphDroppedTask);
		
		return true;
	}
	
	/// <summary>
	/// Discards a die into the portal if the model allows it. Portal drops stay disabled until
	/// CoroutineTaskFailed finishes, so only one discard runs at a time.
	/// </summary>
	public bool DieDroppedOnPortal(DieView droppedDie, DieDropTargetView portalDropTarget)
	{
		if(!droppedDie.ModelObject.CanBeDiscarded())
		{
			return false;
		}
		
		diceView.diceActionView.dropView.DropsAllowed = false;
		StartCoroutine( CoroutineTaskFailed(droppedDie) );
		
		return true;
	}
	
	/// <summary>
	/// A tap is a shortcut for dropping the die on the active task, and the result of that drop is
	/// ignored. No tap is handled while a dialog is up. A wild die opens the wild-selection dialog
	/// unless the active task can already use it as it is.
	/// </summary>
	public void DieTapped(DieView origin)
	{
		if(DialogViewController.Instance.DialogShowing())
		{
			return; // No die tapping while there's a dialog showing.
		}
		
		if(origin.ModelObject.RolledWild)
		{
			if(activeTask == null || !activeTask.ModelObject.CanUseDieTowardsCompletingTask(GetPendingDieModels(), origin.ModelObject))
			{
				if(!DialogViewController.Instance.DialogShowing())
				{
					DialogWildDie(origin);
				}
				return;
			}
		}
		
		if(activeTask != null)
		{
			DieDroppedOnTask(origin, activeTask);
		}
	}
	
	/// <summary>
	/// Runs after a die leaves play outside this screen. Only when no rolling dice remain does the
	/// model record a task fail for that die and the state get resynced; otherwise nothing happens.
	/// </summary>
	public void DieWasRemovedFromPlayElsewhere(Die removedDie)
	{
		List<Die> dice = GameModel.Instance.GetRollingDice();
		
		if(dice.Count <= 0)
		{
			GameModel.Instance.TaskFailLostDie(removedDie);
			ChangeStateBasedOnModel();
		}
	}
	
	public void DialogWildDie(DieView wildDieView)
	{
		DialogWildDieSelection dialog = DialogViewController.Instance.dialogWildDie;
		dialog.LoadDialog(wildDieView);
		DialogViewController.Instance.ShowDialog(dialog);
	}
	
	/// <summary>
	/// Full entry: loads the location, enables tasks with the strict-order flag, then plays the
	/// intro until CoroutineLocationEnterDone completes.
	/// </summary>
	public IEnumerator LoadModel()
	{
		GameModel model = GameModel.Instance;
		playView.LoadLocation(model.ActiveLocation);
		playView.SetAllTasksEnabled(true, model.LocationHasStrictOrder(model.ActiveLocation));
		yield return StartCoroutine(CoroutineLocationEnter());
	}	
	
	/// <summary>
	/// Entry without the intro. CoroutineLocationEnterDone(false) also posts the roll-completed
	/// notification and resyncs state from the model, for a game restored in the middle of a
	/// location.
	/// </summary>
	public void LoadModelImmediate()
	{
		GameModel model = GameModel.Instance;
		Debug.Log("LoadModelImmediate: " + model.ActiveLocation.ID);
		playView.LoadLocation(model.ActiveLocation);
		playView.SetAllTasksEnabled(true, model.LocationHasStrictOrder(model.ActiveLocation));
		StartCoroutine(CoroutineLocationEnterDone(false));
	}
	
	/// <summary>
	/// Ignored while the nameplate button is depressed, that is while the info pane is open. Assist
	/// choices are committed through FocusDie first, and their views are reset to the model values.
	/// If the model says this roll would fail the location, the failure flow runs instead of a
	/// roll. Otherwise the roll button is disabled until CoroutineRolling turns it back on.
	/// </summary>
	public void RollDice()
	{
		if(NameplateView.Instance.ButtonDepressed)
		{
			return;
		}
		
		GameModel game = GameModel.Instance;
		
		if(pendingInvestigatorFocus.Count > 0)
		{
			foreach(Investigator investigator in pendingInvestigatorFocus.Keys)
			{
				Investigator capturedI = investigator;
				DieView die = pendingInvestigatorFocus[investigator];
				Die capturedDie = die.ModelObject;
				game.FocusDie(capturedDie, capturedI);
				
				// Reset the view to the model values.
				die.ResetView();
				die.UpdateFromModel();
			}
			
			pendingInvestigatorFocus.Clear();
		}
		
		if(GameModel.Instance.RollWillCauseLocationFailure())
		{
			FailLocation();
		}
		else
		{
			SetRollEnabled(false);
			StartCoroutine(CoroutineRolling());
		}
	}
	
	/// <summary>
	/// The model rerolls only the given dice and the view animates them. The Rolling state is left
	/// by RollAnimationDone, which is subscribed to diceView.RollDone.
	/// </summary>
	public void ReRollDice(List<Die> toRoll)
	{
		GameModel.Instance.ReRollDice(toRoll);
		diceView.ResetDice();
		diceView.RollDiceTo(toRoll);
		ChangeState(LocationPlayStates.Rolling);
	}
	
	/// <summary>
	/// Handler for diceView.RollDone. Unless the location is ending, it refreshes the terror
	/// tentacles and announces the finished roll, then picks PostRoll, PreRollWithCompletion or
	/// PreRoll from the model.
	/// </summary>
	public void RollAnimationDone()
	{
		if(!endingLocation)
		{
			NameplateView.Instance.SetTentaclesVisible(GameModel.Instance.WillTerrorEffectFire(), true);
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiceRollAnimationCompleted), this);
		}
		ChangeStateBasedOnModel();
	}
		
	/// <summary>
	/// Re-entering the current state re-applies its view settings. In TaskFail, which has no case
	/// in ChangeState, this only records the state and enables header input.
	/// </summary>
	public void SetInputEnabled(bool isEnabled)
	{
		diceView.SetInputEnabled(isEnabled);
		if(isEnabled)
		{
			ChangeState(currentState); // forces all directives to the input objects to get updated.
		}
	}
	
	public void SetRollEnabled(bool setEnabled)
	{
		// Separate method to enable just the roll button in preroll and postroll (task cancelled) states.
		// Cannot directly use SetEnabled on button object - will interfere with ChangeState().
		
		diceView.diceActionView.SetInputAllowed(setEnabled);
	}
	
	/// <summary>
	/// Only the active task can be cancelled; any other call is logged and ignored. Its parked dice
	/// go back and become interactable again. ReloadModel reverts the task display to the model,
	/// and the state is then resynced.
	/// </summary>
	public void TaskCancelled(TaskView taskToCancel)
	{
		if(taskToCancel != activeTask)
		{
			Debug.Log("LocationPlayViewController.TaskCancelled() - Task Cancelled: " + taskToCancel + " does not match the active task: " + activeTask);
			return;
		}
		
		foreach(DieView die in pendingTaskCompletionDieViews)
		{
			die.CancelAnimationToPosition(kDiceAnimation);
			die.SetInteractable(true);
		}
		
		pendingTaskCompletionDieViews.Clear();
		activeTask.ReloadModel();
		playView.DeactivateTasks(); // Animate out any selected tasks
		activeTask = null;
		ChangeStateBasedOnModel();
		AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayTaskDeselected );
	}
	
	/// <summary>
	/// Commits the currently pending dice to the task through the model. The checkmark animation
	/// reports back through AnimationDelegateTaskCompleted.
	/// </summary>
	public void TaskComplete(TaskView taskToComplete) // Just to show the Checkmark, maybe delay some others
	{
		playView.CompleteTask(taskToComplete.ModelObject, AnimationDelegateTaskCompleted);
		GameModel model = GameModel.Instance;
		model.CompleteTask(taskToComplete.ModelObject, GetPendingDieModels());
		activeTask = null;
	}
	
	/// <summary>
	/// No task is tapped when the view is null. In StartLocation a tap only shows the first-roll
	/// warning. Tapping the selected task opens its info dialog. With nothing selected, a
	/// selectable task becomes active but the state does not change. With another task selected,
	/// the tap does nothing.
	/// </summary>
	public void TaskTapped(TaskView taskTapped)
	{
		if(taskTapped == null) // Check NonTaskView, no actual task gets tapped in that case.
		{
			return;
		}
		
		if(currentState == LocationPlayStates.StartLocation)
		{
			ShowFirstRollDialog();
			return;
		}
		
		if(taskTapped == activeTask)
		{
			DialogViewController.Instance.dialogTaskInfo.LoadModel(taskTapped.ModelObject);
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);
			return;
		}
		
		if(activeTask == null) // Current task is incomplete and do not already have a task selected
		{
			if(TaskCanBeSelected(taskTapped))
			{
				playView.ActivateTask(taskTapped);
				activeTask = taskTapped;
				activeTask.SetEnabled(true);
				AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayTaskSelected );
			}
		}
	}
	
	/// <summary>
	/// The vortex warning appears for taps in every state except CompleteTask.
	/// </summary>
	public void VortexTapped()
	{
		if(currentState != LocationPlayStates.CompleteTask)
		{
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogVortexWarning);
		}
	}
	
	/// <summary>
	/// Any running pane tween is stopped so two tweens do not fight over the position. The
	/// completion delegate clears infoAnimation. The nameplate button is released so RollDice and
	/// GameStateChangedHandler treat the pane as closed.
	/// </summary>
	public void LocationInfoHide()
	{
		Vector3 infoPos = infoView.gameObject.transform.localPosition;
		if(infoAnimation != null)
			infoAnimation.Stop();
		
		infoAnimation = AnimatePosition.Do(infoView.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(infoPos.x, kYValueHide, infoPos.z), EZAnimation.linear, 0.3f, 0.0f, null, AnimationDelegateInfoPaneDoneAnimating);
		if(!isEnteringLocation)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayInfoHide);
		}
		NameplateView.Instance.SetButtonDepressed(false);
	}
	
	/// <summary>
	/// Handler for NameplateView.StateChanged. A depressed button shows the pane, refreshed with
	/// the active location, and closes the inventory list. A released button hides the pane.
	/// </summary>
	public void LocationInfoToggle()
	{
		if(NameplateView.Instance.ButtonDepressed)
		{
			if(!isEnteringLocation)
			{
				AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayInfoShow);
			}
			GameModel model = GameModel.Instance;
			infoView.LoadModel(model.ActiveLocation);
			
			if(infoAnimation != null)
				infoAnimation.Stop();
			
			Vector3 infoPos = infoView.gameObject.transform.localPosition;
			infoAnimation = AnimatePosition.Do(infoView.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(infoPos.x, kYValueShow, infoPos.z), EZAnimation.linear, 0.3f, 0.0f, null, AnimationDelegateInfoPaneDoneAnimating);
			
			HeaderViewController.Instance.investigatorMiniView.inventoryView.HideInventoryList();
		}
		else
		{
			LocationInfoHide();
		}
	}
	
	public void WinLocation()
	{
		StartCoroutine(CoroutineLocationSuccess());
	}
	
	/// <summary>
	/// Reached from the button, from RollDice when a roll would fail the location, and from the
	/// fail notifications. Before the first roll the location is simply left and control returns to
	/// location picking. Otherwise the failure sequence runs, guarded by endingLocation.
	/// </summary>
	public void FailLocation()
	{
		// Called from "FAIL" button.
		
		LocationInfoHide();
		
		HeaderViewController headerController = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		headerController.investigatorMiniView.inventoryView.HideInventoryList();
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayFailButtonTapped );
		if(GameModel.Instance.State == GameModel.GameState.LocationResolve_PreFirstRoll)
		{
			GameModel.Instance.CurrentLocationLeave();
			GameController gameController = GameObject.Find(GameController.kTag).GetComponent<GameController>();
			gameController.ReturnToLocationPickSequence();
		}
		else
		{
			StartCoroutine(CoroutineLocationFailure());
		}
	}
	
	/// <summary>
	/// Binds atlas textures to the three effect materials and lets the child views load theirs.
	/// SetActive pairs this with UnloadTextures.
	/// </summary>
	public void LoadTextures()
	{
		ResourceWrapper.Instance.SetMaterialTexture(kTaskLightningResource, matTaskLightning);
		ResourceWrapper.Instance.SetMaterialTexture(kTaskExplosionResource, matTaskExplosion);
		ResourceWrapper.Instance.SetMaterialTexture(kTaskDieAddedResource, matDieAdded);
		
		playView.LoadTextures();
		diceView.LoadTextures();
	}
	
	/// <summary>
	/// The check uses Unity's object truth test, so a destroyed task view counts as none. A
	/// selected task is cancelled first and the layout is redone, because TaskCancelled deselects
	/// the task without re-laying out.
	/// </summary>
	public void UnloadTextures()
	{
		if(activeTask)
		{
			TaskCancelled(activeTask);
			playView.LayoutTasks(false); // The TaskCancelled will Deselect the active task, but not fix the layout.
		}
		
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTaskExplosion);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTaskLightning);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDieAdded);
		
		playView.UnloadTextures();
		diceView.UnloadTextures();
	}
	#endregion	
	
	#region Callback Delegates
	/// <summary>
	/// Clears the tween reference so the next show or hide does not stop an animation that has
	/// already finished.
	/// </summary>
	protected void AnimationDelegateInfoPaneDoneAnimating(EZAnimation anim)
	{
		infoAnimation = null;
	}
	
	/// <summary>
	/// Both completion delegates finish through TaskCompletedLogic. The inventory path passes
	/// false, so the vortex disappear sound is skipped.
	/// </summary>
	protected void AnimationDelegateTaskCompleted(TaskView wasDone)
	{
		TaskCompletedLogic(true);
	}
	
	protected void AnimationDelegateTaskCompletedWithInventory(TaskView wasDone)
	{
		TaskCompletedLogic(false);
	}
	#endregion
	
	#region CoroutinesAndEvents
	/// <summary>
	/// Order matters here. The storm notification is posted, then the coroutine polls every 0.1
	/// seconds until no dialog is showing and hides the storm die. Entry effects are then posted
	/// one every 0.5 seconds, and it waits for the header to finish animating them. Only after that
	/// do the model dice roll and the view animate them. The entry flag is read before any of these
	/// notifications are posted.
	/// </summary>
	protected IEnumerator CoroutineRolling()
	{
		GameModel model = GameModel.Instance;
		bool fireEntryEffects = model.WillEntryEffectFire();
		
		if(model.WillStormEffectFire()) // Process this notification before Start Location
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.StormEffect), model.ActiveLocation);
		}
		
		while(DialogViewController.Instance.DialogShowing())
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		NameplateView.Instance.SetStormEffectVisible(false, false, true); // This will immediately remove the die
		
		if(fireEntryEffects)
		{
			List<GameNotification> entryEffects = model.EntryEffectsToProcess();
			Vector3 notificationPosition = Camera.main.WorldToScreenPoint( NameplateView.Instance.transform.position );
			HeaderViewController hVC = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
		
			foreach(GameNotification entry in entryEffects)
			{
				hVC.AnimateAndPostNotification( entry, notificationPosition, null );
				
				yield return new WaitForSeconds(0.5f);
			}
			
			while(hVC.IsAnimatingNotifications())
			{
				yield return new WaitForSeconds(0.1f);
			}
			
			NameplateView.Instance.SetEntryEffectVisible(false, false, true); // This will immediately remove the die
		}
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayBookFlip );
		ChangeState(LocationPlayStates.Rolling);
		
		model.RollDice(); // Roll model dice
		
		List<Die> rollResult = model.GetAllDice();
		diceView.RollDiceTo(rollResult);
		
		// Turns the roll button back on; RollDice turned it off.
		SetRollEnabled(true); // Was disabled in RollDice()

		yield return StartCoroutine(model.GameStateSave());
		
		// Existing comment gives the reason for the short wait after saving.
		yield return new WaitForSeconds(0.05f); // Give the game time to save and not defer to when the user re-opens the app.              
		yield return null;
	}
	
	/// <summary>
	/// Discard sequence. Example timing: 0.4 seconds of explosion, then, if terror fires, the
	/// terror notifications plus 1.25 seconds before the model records the lost die. If the active
	/// investigator died by then, the failure sequence takes over and portal drops stay disabled.
	/// Otherwise drops reopen and the state becomes PreRoll, or CompleteTask when the location is
	/// ending.
	/// </summary>
	protected IEnumerator CoroutineTaskFailed(DieView droppedDie)
	{
		ChangeState(LocationPlayStates.TaskFail);
		
		// TaskCancelled resyncs currentState from the model. The TaskFail set just above therefore
		// lasts only when no task was selected.
		if(activeTask != null)
		{
			TaskCancelled(activeTask);
		}
		else
		{
			playView.DeactivateTasks();
		}
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayGlyphDroppedPortal );
		diceView.diceActionView.ExplosionColor = DieView.GetColorForDieState(droppedDie.ModelObject.Type, droppedDie.ModelObject.State);
		diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Explosion);
		
		// Animate DieView Clean-up
		List<Die> toRemove = new List<Die>();
		toRemove.Add(droppedDie.ModelObject);
		diceView.AnimateDiceCompletedToPosition(toRemove, diceView.diceActionView.transform.position);
		activeTask = null;
		
		yield return new WaitForSeconds(0.4f);
		
		List<GameNotification> terrorProcess = GameModel.Instance.TerrorEffectsToProcess();
		
		if(terrorProcess.Count > 0 &&GameModel.Instance.WillTerrorEffectFire() )
		{
			HeaderViewController hVC = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
			Vector3 notificationPosition = Camera.main.WorldToScreenPoint( NameplateView.Instance.transform.position );
		
			foreach(GameNotification toDisplay in terrorProcess)
			{
				// A DiscardTerrorDice notification flies the rolling terror dice to the nameplate,
				// waits 1 second, is posted directly, and ends the loop. Notifications after it in
				// the list are not shown. Those before it are animated by the header.
				if(toDisplay.ID == GameNotification.GameNotificationType.DiscardTerrorDice)
				{
					List<Die> terrorDice = GameModel.Instance.GetRollingTerrorDice();
					diceView.AnimateDiceCompletedToPosition(terrorDice, NameplateView.Instance.transform.position);
					yield return new WaitForSeconds(1.0f);
					
					GameNotificationProcessor.Instance.PostNotification(toDisplay, GameModel.Instance.ActiveLocation);
					break;
				}
				
				hVC.AnimateAndPostNotification( toDisplay, notificationPosition, null );
			}
			
			yield return new WaitForSeconds(1.25f);
		}
		GameModel.Instance.TaskFailLostDie(droppedDie.ModelObject);
		
		if(investigatorDied)
		{
			StartCoroutine(CoroutineLocationFailure());
			yield break;
		}
		
		diceView.diceActionView.dropView.DropsAllowed = true;
		
		if(endingLocation)
		{
			ChangeState(LocationPlayStates.CompleteTask);
		}
		else
		{
			ChangeState(LocationPlayStates.PreRoll);
		}
	}
	
	/// <summary>
	/// Runs once per visit. It blocks header input, hides the dice and waits for open dialogs. It
	/// stops if the investigator died. The success dialog is loaded with the notifications before
	/// CurrentLocationSucceed runs. After that dialog closes, the blinds and HUD hide. If
	/// ListenerCampaignProgressed fired in the meantime, it stops there without cleanup. Otherwise
	/// it clears the board and calls StartLocationSuccessCompleted.
	/// </summary>
	protected IEnumerator CoroutineLocationSuccess()
	{
		if(!endingLocation)
		{
			endingLocation = true;
			activeTask = null;
			campaignProgressed = false;
 
			GameController gc = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
			gc.header.SetInputEnabled(false);
			diceView.Hide(true);
			
			while(DialogViewController.Instance.DialogShowing())
			{
				yield return null;
			}
			
			if(investigatorDied) // Long chain of coroutines, guard if we got here from investigator death.
			{
				yield break;
			}
			
			// Send user to success dialog to await results.
			List<GameNotification> pendingNotifications = GameModel.Instance.GetLocationSuccessNotifications(); // Send the refresh time now.
			DialogViewController.Instance.dialogLocationSuccess.LoadModel(pendingNotifications);
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogLocationSuccess);
			GameModel.Instance.CurrentLocationSucceed();
			
			while(DialogViewController.Instance.DialogShowing())
			{
				yield return new WaitForSeconds(0.1f);
			}
			
			HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
			yield return new WaitForSeconds( hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f) );
			hVC.HUDHide(false);
			
			if(campaignProgressed)
			{
				yield break; // Because we don't care about cleanup
			}
			
			playView.DeactivateTasks();
			diceView.ResetDice();
			pendingInvestigatorFocus.Clear();
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
			gc.StartLocationSuccessCompleted();
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Used by the failure sequence. Each assisting die is recoloured as a rolling green die and
	/// sent back, then the coroutine waits one move duration.
	/// </summary>
	private IEnumerator CoroutineAnimateFocusingDieViews()
	{
		foreach(DieView place in pendingInvestigatorFocus.Values)
		{
			place.Colorize(Die.DieType.Green, Die.DieState.Rolling);
			place.CancelAnimationToPosition(kDiceAnimation);
		}
		
		yield return new WaitForSeconds(kDiceAnimation);
	}
	
	/// <summary>
	/// Mirrors the success sequence with the fail dialog. Held assist dice are first returned
	/// visually. The model is told the location failed only after the blinds and cleanup, and the
	/// clock sequence follows. campaignProgressed is not consulted here.
	/// </summary>
	protected IEnumerator CoroutineLocationFailure()
	{
		if(!endingLocation)
		{
			endingLocation = true;
			activeTask = null;
			
 			GameController gc = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
			gc.header.SetInputEnabled(false);
			
			if(pendingInvestigatorFocus.Values.Count > 0)
			{
				yield return StartCoroutine(CoroutineAnimateFocusingDieViews());
			}
			
			diceView.Hide(true);
			
			while(DialogViewController.Instance.DialogShowing())
			{
				yield return null;
			}
			
			if(investigatorDied) // Long chain of coroutines, guard if we got here from investigator death.
			{
				yield break;
			}
			
			List<GameNotification> pendingNotifications = GameModel.Instance.GetLocationFailNotifications();
			DialogViewController.Instance.dialogLocationFail.LoadModel(pendingNotifications);
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogLocationFail);
			
			while(DialogViewController.Instance.DialogShowing())
			{
				yield return null;
			}
			
			HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
			yield return new WaitForSeconds( hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f) );
			hVC.HUDHide(false);
			
			playView.DeactivateTasks();
			diceView.ResetDice();
			pendingInvestigatorFocus.Clear();
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
			GameModel.Instance.CurrentLocationFail();
			gc.StartAdvanceClockSequence();
		}
	}
	
	/// <summary>
	/// Pauses the dialog queue for the whole intro; CoroutineLocationEnterDone unpauses it. HUD
	/// pieces are hidden, with 0.5 seconds for them to animate out, before the blinds and the enter
	/// animation start. After the animation, CoroutineLocationEnterDone runs here only if
	/// SkipLocationEnterSequence has not already started it.
	/// </summary>
	protected IEnumerator CoroutineLocationEnter()
	{
		isEnteringLocation = true;
		
		DialogViewController.Instance.Paused = true;
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		
		hVC.HUDHide(false);
		hVC.ancientOneMiniView.HideMonsterAppeared(false);
		playView.HideAllTasks(false);
		diceView.Hide(false);
		assistParentView.HideAssistIcons(false);
		NameplateView.Instance.HideNameplate(false);
		
		yield return new WaitForSeconds(0.5f); // Allow 0.5 for hide animation for pieces listed above to complete
		hVC.transitionBlinds.AnimateBlindsStandardSpeed(0.0f);
		
		isEnteringDone = false;
		playView.StartEnterLocationAnimation(LocationEnterCallback);
		
		while(!isEnteringDone)
		{
			yield return null;
		}
		
		if(isEnteringLocation)
		{
			isEnteringLocation = false;
			yield return StartCoroutine(CoroutineLocationEnterDone(true));
		}
	}
	
	protected void LocationEnterCallback() 
	{
		isEnteringDone = true;
	}
	
	/// <summary>
	/// Common tail of both entry paths. It clears the selection, shows the HUD and dice, enters
	/// StartLocation and loads the model dice. After 0.5 seconds it reveals the tasks and the
	/// pending entry or storm effect dice on the nameplate. When restoring (freshEntry false), it
	/// also announces the finished roll and resyncs state from the model. LocationPlayReady is
	/// posted and dialogs unpaused only after the blinds finish.
	/// </summary>
	protected IEnumerator CoroutineLocationEnterDone(bool freshEntry)
	{
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		NameplateView.Instance.ShowNameplate(true); // Will also create clock.
		
		activeTask = null;
		hVC.HUDShow(true);
		hVC.SetInputEnabled(true);
		
		diceView.Show(true);
		diceView.SetInputEnabled(true);

		ChangeState(LocationPlayStates.StartLocation);		
		playView.DarkenBackground(0.5f);
		
		diceView.LoadModel(GameModel.Instance.GetAllDice());
		
		yield return new WaitForSeconds(0.5f);
		playView.ShowAllTasks(true);
		
		if(GameModel.Instance.WillEntryEffectFire()) // When restoring after background, the game is already in postroll and
		{											 // thus this effect has shown already.
			NameplateView.Instance.SetEntryEffectVisible(true, true, true);
		}
		else
		{
			NameplateView.Instance.SetEntryEffectVisible(false, false, false);
		}
		
		if(GameModel.Instance.WillStormEffectFire())
		{
			NameplateView.Instance.SetStormEffectVisible(true, true, true);
		}
		else
		{
			NameplateView.Instance.SetStormEffectVisible(false, false, false);
		}
		
		yield return new WaitForSeconds(TaskView.kAnimationScaleDuration);
		NameplateView.Instance.SetTentaclesVisible(GameModel.Instance.WillTerrorEffectFire(), false);
		
		if(!freshEntry)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DiceRollAnimationCompleted), this);
			ChangeStateBasedOnModel();
		}
		
		yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(0.0f));
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.LocationPlayReady), this);
		DialogViewController.Instance.Paused = false;
	}
	
	/// <summary>
	/// Cuts the intro short: stops the enter animation and starts CoroutineLocationEnterDone at
	/// once. isEnteringLocation is cleared first, so CoroutineLocationEnter will not start that
	/// coroutine a second time.
	/// </summary>
	protected void SkipLocationEnterSequence()
	{
		if(isEnteringLocation)
		{
			isEnteringLocation = false;
			StopCoroutine(kIntroCoroutine); // Not a naming conflict with the CoroutineLocationEnter, this is a dynamic name.
			playView.StopEnterLocationAnimation();
			StartCoroutine(CoroutineLocationEnterDone(true));
		}
	}
	
	/// <summary>
	/// Maps the model state to a screen state: LocationResolve_PostRoll to PostRoll,
	/// LocationResolve_StudentPostComplete to PreRollWithCompletion, and anything else to PreRoll.
	/// </summary>
	public void ChangeStateBasedOnModel()
	{
		GameModel model = GameModel.Instance;
		
		if(model.State == GameModel.GameState.LocationResolve_PostRoll) // PostRoll, all results are available, determined somewhere else
		{
			ChangeState(LocationPlayStates.PostRoll);
		}
		else if(model.State == GameModel.GameState.LocationResolve_StudentPostComplete)
		{
			ChangeState(LocationPlayStates.PreRollWithCompletion);
		}
		else
		{
			ChangeState(LocationPlayStates.PreRoll);
		}
	}
	
	/// <summary>
	/// Applies each state's view settings, then records the state. TaskFail has no case, so it only
	/// updates currentState. Header input is re-enabled for every state except CompleteTask, where
	/// the header gets its task-selected input instead.
	/// </summary>
	protected void ChangeState(LocationPlayStates newState)
	{
		GameModel model = GameModel.Instance;
		
		switch(newState)
		{
		case LocationPlayStates.StartLocation:
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Roll);
			assistParentView.HideAssistIcons(true);
			break;
		case LocationPlayStates.PreRoll:
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Roll);
			playView.SetAllTasksEnabled(false, false);
			ShowAssistIcons();
			break;
		case LocationPlayStates.PreRollWithCompletion:
			playView.SetAllTasksEnabled(true, model.LocationHasStrictOrder(model.ActiveLocation));
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Roll);
			ShowAssistIcons();
			break;
		case LocationPlayStates.Rolling:
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
			assistParentView.HideAssistIcons(true);
			break;
		case LocationPlayStates.PostRoll:
			playView.SetAllTasksEnabled(true, model.LocationHasStrictOrder(model.ActiveLocation));
			AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayVortexAppear );
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Portal);
			break;
		case LocationPlayStates.CompleteTask:
			diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
			HeaderViewController hvc = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
			hvc.SetInputTaskSelected();
			break;
		}
		
		currentState = newState;
		
		if(currentState != LocationPlayStates.CompleteTask)
		{
			HeaderViewController headerController = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
			headerController.SetInputEnabled(true);
		}
	}
	
	/// <summary>
	/// Handler for assistViewTapped. The same warning is shown whichever assist view was tapped.
	/// </summary>
	protected void ShowAssistDialog(AssistView tappedView)
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogAssistWarning);
	}
	
	protected void Show1TaskDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialog1TaskWarning);
	}
	
	protected void ShowFirstRollDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogFirstRollWarning);
	}
	
	protected void ShowStrictOrderDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskOrderWarning);
	}
	
	protected void ShowTerrorEffectDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTerrorWarning);
	}
	
	protected void ShowEntryEffectDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogEntryWarning);
	}
	
	protected void ShowMidnightEffectDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogMidnightWarning);
	}
	
	protected void ShowDieLockDialog()
	{
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogDieLockWarning);
	}
	
	/// <summary>
	/// Shows one dialog, for the first effect timed as Terror, AtMidnight or Entry, and then stops.
	/// An Immediate effect with a die colour notification shows the die-lock dialog but the loop
	/// goes on. Example: effects [Immediate with DieRed, Entry] queue die-lock and then entry.
	/// </summary>
	protected void ShowLocationEffectDialog()
	{
		List<LocationEffect> activeEffects = GameModel.Instance.ActiveLocation.LocationEffects;
		
		foreach(LocationEffect showFor in activeEffects)
		{
			if(showFor.Timing == LocationEffect.EffectTiming.Terror)
			{
				ShowTerrorEffectDialog();
				break;
			}
			else if(showFor.Timing == LocationEffect.EffectTiming.AtMidnight)
			{
				ShowMidnightEffectDialog();
				break;
			}
			else if(showFor.Timing == LocationEffect.EffectTiming.Entry)
			{
				ShowEntryEffectDialog();
				break;
			}
			else if(showFor.Timing == LocationEffect.EffectTiming.Immediate)
			{
				foreach(GameNotification note in showFor.Effects)
				{
					if(note.ID == GameNotification.GameNotificationType.DieRed || note.ID == GameNotification.GameNotificationType.DieGreen || note.ID == GameNotification.GameNotificationType.DieYellow)
					{
						ShowDieLockDialog();
						break; // Doesn't break out of the parent loop.
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns false after showing the dialog that explains why. In PreRoll, a task already
	/// completed this roll blocks selection. At strict-order locations the SOLDIER skips the order
	/// check and the ability is announced. For anyone else, the tasks are walked in order, skipping
	/// pending-complete and empty monster tasks. The first task left must be the one checked.
	/// Example: [T1 pending, T2, T3] allows T2 but rejects T3.
	/// </summary>
	protected bool TaskCanBeSelected(TaskView toCheck)
	{
		if(currentState == LocationPlayStates.PreRoll && GameModel.Instance.TaskCompletedThisRoll())
		{
			Show1TaskDialog();
			return false;
		}
		
		Location curLoc = GameModel.Instance.ActiveLocation;
		
		if(curLoc.StrictOrder)
		{
			if(GameModel.Instance.ActiveInvestigator.ID == Investigator.InvestigatorID.SOLDIER) // Soldier Ability
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), GameModel.Instance.ActiveInvestigator);
				return true;
			}
			List<Task> locationTasks = curLoc.Tasks;
			Task taskToCheck = null;
			
			for(int t = 0; t < curLoc.Tasks.Count; t++)
			{
				taskToCheck = locationTasks[t];
				if(taskToCheck.IsPendingComplete || taskToCheck.IsEmptyMonsterTask)
				{
					continue;
				}
				else if(taskToCheck == toCheck.ModelObject)
				{
					return true;
				}
				else
				{
					break;
				}
			}
			
			ShowStrictOrderDialog();
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Builds a new list on each call, in the order the dice were dropped on the task.
	/// </summary>
	protected List<Die> GetPendingDieModels()
	{
		List<Die> pendingDice = new List<Die>();
		
		foreach(DieView pendingView in pendingTaskCompletionDieViews)
		{
			pendingDice.Add(pendingView.ModelObject);
		}
		
		return pendingDice;
	}
	#endregion
	
	#region InternalMethods
	/// <summary>
	/// After a completion animation: with no active location or with every task done, the success
	/// sequence starts. Otherwise the vortex sound plays when allowed, the state is resynced and
	/// the tasks are re-laid out.
	/// </summary>
	private void TaskCompletedLogic(bool withSFx)
	{
		GameModel model = GameModel.Instance;
		activeTask = null;
		Location curLoc = model.ActiveLocation;
		
		if(curLoc == null || curLoc.IsLocationComplete())
		{
			StartCoroutine("CoroutineLocationSuccess");
		}
		else
		{
			if(withSFx)
			{
				AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayVortexDisappears);
			}
			ChangeStateBasedOnModel();
			playView.LayoutTasks(true);
		}
	}

	/// <summary>
	/// Removing before adding keeps exactly one subscription per event, however often this runs.
	/// </summary>
	private void RegisterEventHandlers()
	{
		assistParentView.assistViewTapped -= ShowAssistDialog;
		assistParentView.assistViewTapped += ShowAssistDialog;
		NameplateView.Instance.StateChanged -= LocationInfoToggle;
		NameplateView.Instance.StateChanged += LocationInfoToggle;
		diceView.RollDone -= RollAnimationDone;
		diceView.RollDone += RollAnimationDone;
		diceView.DieTapped -= DieTapped;
		diceView.DieTapped += DieTapped;
		diceView.DieDropped -= DieDroppedOnDiceView;
		diceView.DieDropped += DieDroppedOnDiceView;
		DialogViewController.Instance.DialogsStarted -= DialogQueueStarted;
		DialogViewController.Instance.DialogsStarted += DialogQueueStarted;
		DialogViewController.Instance.DialogsDone -= DialogQueueEnded;
		DialogViewController.Instance.DialogsDone += DialogQueueEnded;
		GameModel.Instance.GameStateChanged -= GameStateChangedHandler;
		GameModel.Instance.GameStateChanged += GameStateChangedHandler;
	}
	
	private void UnregisterEventHandlers()
	{
		assistParentView.assistViewTapped -= ShowAssistDialog;
		NameplateView.Instance.StateChanged -= LocationInfoToggle;
		diceView.RollDone -= RollAnimationDone;
		diceView.DieDropped -= DieDroppedOnDiceView;
		DialogViewController.Instance.DialogsStarted -=  DialogQueueStarted;
		DialogViewController.Instance.DialogsDone -= DialogQueueEnded;
		GameModel.Instance.GameStateChanged -= GameStateChangedHandler;
	}
	
	/// <summary>
	/// While the dialog queue runs, drops onto the tray are not routed here. DialogQueueEnded
	/// re-adds the handler, removing it first so it is never added twice.
	/// </summary>
	private void DialogQueueStarted()
	{
		diceView.DieDropped -= DieDroppedOnDiceView;
	}
	
	private void DialogQueueEnded()
	{
		diceView.DieDropped -= DieDroppedOnDiceView;
		diceView.DieDropped += DieDroppedOnDiceView;
	}
	
	/// <summary>
	/// Refreshes the info pane on model changes, but only while the pane is open.
	/// </summary>
	private void GameStateChangedHandler()
	{
		if(NameplateView.Instance.ButtonDepressed)
		{
			GameModel model = GameModel.Instance;
			infoView.LoadModel(model.ActiveLocation);
		}
	}
	
	/// <summary>
	/// Does nothing without an active location. When a task was already completed this roll and no
	/// investigator can be focused, no icons are shown. Drops on the icons are handled by
	/// DieDroppedOnAssist.
	/// </summary>
	private void ShowAssistIcons()
	{
		GameModel model = GameModel.Instance;
		
		if(model == null || model.ActiveLocation == null)
		{
			return;
		}
		
		List<Investigator> presentAtLocation = model.InvestigatorsAtLocation(model.ActiveLocation.ID);
		List<Investigator> investigatorsAbleToAssist = model.GetInvestigatorsAbleToBeFocused();
		
		if(model.TaskCompletedThisRoll() && investigatorsAbleToAssist.Count <= 0)
		{
			return;
		}
		
		assistParentView.ShowAssistIcons(investigatorsAbleToAssist, presentAtLocation, DieDroppedOnAssist);
	}
	#endregion
	
	#region NotificationHandling
	/// <summary>
	/// Registered on activation and removed on deactivation by SetActive; the two lists must stay
	/// in step.
	/// </summary>
	protected void RegisterNotificationListeners()
	{
		GameNotificationProcessor processor = GameNotificationProcessor.Instance;
		processor.AddEventListener(GameNotification.GameNotificationType.DieStateChanged, ListenerDieChanged);
		processor.AddEventListener(GameNotification.GameNotificationType.TerrorLocationFail, ListenerFailLocation);
		processor.AddEventListener(GameNotification.GameNotificationType.FailLocation, ListenerFailLocation);
		processor.AddEventListener(GameNotification.GameNotificationType.InvestigatorDead, ListenerInvestigatorDead);
		processor.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign, ListenerCampaignProgressed);
	}
	
	protected void UnRegisterNotificationListeners()
	{
		GameNotificationProcessor processor = GameNotificationProcessor.Instance;
		processor.RemoveEventListener(GameNotification.GameNotificationType.DieStateChanged, ListenerDieChanged);
		processor.RemoveEventListener(GameNotification.GameNotificationType.TerrorLocationFail, ListenerFailLocation);
		processor.RemoveEventListener(GameNotification.GameNotificationType.FailLocation, ListenerFailLocation);
		processor.RemoveEventListener(GameNotification.GameNotificationType.InvestigatorDead, ListenerInvestigatorDead);
		processor.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign, ListenerCampaignProgressed);
	}
	
	/// <summary>
	/// The notification source is cast to Die for the dice view. The tentacles are refreshed unless
	/// the location is ending.
	/// </summary>
	protected void ListenerDieChanged(GameNotification note)
	{
		diceView.DieModelStateChanged(note.Source as Die);
		if(!endingLocation)
		{
			NameplateView.Instance.SetTentaclesVisible(GameModel.Instance.WillTerrorEffectFire(), true);
		}
	}
	
	/// <summary>
	/// Only the active investigator's death sets the flag that the coroutines check.
	/// </summary>
	protected void ListenerInvestigatorDead(GameNotification note)
	{
		Investigator inv = note.Source as Investigator;
		
		if(inv != null && inv == GameModel.Instance.ActiveInvestigator)
		{
			investigatorDied = true;
		}
	}
	
	/// <summary>
	/// Sets the flag read by CoroutineLocationSuccess, then clears tasks and dice at once.
	/// </summary>
	protected void ListenerCampaignProgressed(GameNotification note)
	{
		campaignProgressed = true; // Signal to location success/fail coroutines
		playView.DeactivateTasks();
		diceView.ResetDice();
		diceView.Hide(false);
		diceView.diceActionView.ChangeState(DiceActionView.DiceActionStates.Hidden);
	}
	
	/// <summary>
	/// TerrorLocationFail and FailLocation both route here, so they share FailLocation's
	/// before-first-roll and failure-sequence branches.
	/// </summary>
	protected void ListenerFailLocation(GameNotification note)
	{
		FailLocation();
	}
	#endregion
}
