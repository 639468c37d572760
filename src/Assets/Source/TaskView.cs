/*
 * Shows one Task as an on-screen card: a border, a main icon texture, an order sprite and a row of
 * TaskIconView slots for the task's roll requirements, negative results and, for monsters,
 * effects. LoadModel fills the slots, and UpdateTaskWithDice refreshes the requirement slots as
 * dice are added. SetTaskSelectionState moves and scales the card through tracked animations.
 * Cancel, confirm and die drops go to the LocationPlayViewController found by tag. CompleteTask
 * runs a coroutine that plays the explosion and posts the task's results to the header, then fires
 * the caller's delegate once a pending-animation counter falls to zero. A static helper also
 * builds a random list of icon names for each location ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaskView : MonoBehaviour {
	/// <summary>
	/// Callback type taken by CompleteTask; it receives this view when the completion counter
	/// reaches zero.
	/// </summary>
	public delegate void TaskDelegate(TaskView task);

	/// <summary>
	/// Selected enlarges the card and moves it to selectedPosition, NoneSelected returns it to its
	/// default scale and position, and NotSelected shrinks it in place.
	/// </summary>
	public enum TaskSelectionState {
		Selected,
		NoneSelected,
		NotSelected
	}
	
	public PackedSprite imageBorder;
	public PackedSprite imageDieAddedEffect;
	public GameObject icon;
	public UIButton buttonCancel;
	public UIButton buttonComplete;
	public PackedSprite imageOrder;

	/// <summary>
	/// One TaskIconView is instantiated under each of these transforms, so their count is the
	/// number of slots LoadModel can fill.
	/// </summary>
	public Transform[] taskIconLocations;
	public GameObject prefabTaskIcon;
	public Material matDynamicMat;

	protected Task model;
	/// <summary>
	/// Stored so that ReloadModel can reload the card with the same order.
	/// </summary>
	protected int taskOrder;

	/// <summary>
	/// True when the loaded task has no roll requirements; the Selected state then shows the
	/// complete button so the task can be confirmed without dice.
	/// </summary>
	private bool taskRequiresNoDice = false;
	protected List<TaskIconView> taskIcons = new List<TaskIconView>();

	/// <summary>
	/// Number of names that CreateTaskIconPool generates.
	/// </summary>
	private static int kNumTaskIcons = 43;

	// Caching a valid location
	private static Dictionary<Location.LocationID, List<string>> locationTaskIcons = new Dictionary<Location.LocationID, List<string>>();
	
	/// <summary>
	/// Scale that NoneSelected and ShowTaskAnimated return to; SetDefaultScale writes it.
	/// </summary>
	private float originalScale = 1;
	public static float kSelectedScaleSize = 1.6f;
	public static float kNotSelectedScaleSize = 0.5f;
	public static  float kAnimationScaleDuration = 0.5f;
	public static float kAnimationPositionDuration = 0.5f;
	public static Vector3 selectedPosition = new Vector3(0, -2.0f, -3.0f);
	
	/// <summary>
	/// Position that NoneSelected returns to; SetDefaultPosition writes it.
	/// </summary>
	private Vector3 originalPosition;
	private Vector3 shrinkPosition;
	
	/// <summary>
	/// The running animations are kept so the next one can end them first; the done delegates set
	/// these back to null.
	/// </summary>
	private AnimatePosition animationPosition = null;
	private AnimateScale animationScale = null;
	
	/// <summary>
	/// Target of the current scale animation, applied again in AnimationDelegateScaleDone so the
	/// card finishes exactly on it.
	/// </summary>
	protected Vector3 animationScaleFinal;

	protected bool isDisabled = false;
	
	private static string kBorderMonster = "Monster";
	private static string kBorderNormal = "Normal";
	
	private static string kEffectsComplete = "TaskComplete";
	private static string kEffectsApply = "DieAdded";

	public PackedSprite lightning;
	public PackedSprite explosion;

	/// <summary>
	/// Set by CompleteTask, fired at most once by AnimationTaskIconDoneCallback, then cleared.
	/// </summary>
	private TaskDelegate toFireWhenDoneAnimating;
	/// <summary>
	/// Counts the explosion and the posted notifications still animating during completion; at zero
	/// or below the completion delegate fires.
	/// </summary>
	private int numPendingAnimations;
	/// <summary>
	/// The effect's scale at Start, restored before each pulse because the pulse scales By a factor
	/// and would otherwise compound.
	/// </summary>
	private Vector3 dieEffectScale = Vector3.one;

	public Task ModelObject { get { return model; } }
	
	public int TaskOrder { get { return taskOrder; } }
	#region Unity Methods
	/// <summary>
	/// LoadModel also calls CreateTaskIconsAtPositions; that method's count check stops the second
	/// call from adding duplicate icons. The explosion's complete delegate is hooked here so that
	/// its end counts as one finished completion animation.
	/// </summary>
	void Start () {
		CreateTaskIconsAtPositions();

		if(buttonComplete != null) {
			buttonComplete.Hide(true);
		}
		if(buttonCancel != null) {
			buttonCancel.Hide(true);
		}
		if(imageDieAddedEffect != null) {
			dieEffectScale = imageDieAddedEffect.transform.localScale;
			imageDieAddedEffect.Hide(true);
		}
		if(lightning != null) {
			lightning.Hide(true);
		}
		if(explosion != null) {
			explosion.SetAnimCompleteDelegate(SpriteAnimationDelegateExplosionDone);
			explosion.Hide(true);
		}
		// With no material assigned, the icon renderer's shared material becomes the target of
		// LoadMainIcon's texture requests.
		if(matDynamicMat == null && icon != null) {
			matDynamicMat = icon.GetComponent<Renderer>().sharedMaterial;
		}
	}
	
	void OnDestroy() {
		UnloadTextures();
	}

	#endregion
	/// <summary>
	/// Hides the order sprite, buttons, border and icon, plays the lightning, stops any scale
	/// animation and starts CoroutineFireTaskResults; whenDone runs when that coroutine's pending
	/// counter reaches zero.
	/// </summary>
	public void CompleteTask(TaskDelegate whenDone, bool withNegativeResults, bool withTrophies) {
		toFireWhenDoneAnimating = whenDone;
		icon.SetActive(false);

		if(imageOrder != null) {
			imageOrder.Hide(true);
		}
		if(buttonCancel != null) {
			buttonCancel.Hide(true);
		}
		if(buttonComplete != null) {
			buttonComplete.Hide(true);
		}
		imageBorder.Hide(true);
		if(lightning != null) {
			lightning.PlayAnim(0);
		}
		if(animationScale != null) {
			animationScale.Stop();
		}
		StartCoroutine(CoroutineFireTaskResults(withNegativeResults, withTrophies));

	}
	
	/// <summary>
	/// Cancel and confirm both go to the LocationPlayViewController found by its tag, which decides
	/// what follows.
	/// </summary>
	public void CancelTask() {
		GameObject.FindGameObjectWithTag(LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>().TaskCancelled(this);
	}
	
	public void ConfirmTask() {
		GameObject.FindGameObjectWithTag(LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>().TaskComplete(this);
	}
	
	/// <summary>
	/// A null task deactivates the card. Otherwise slots fill in a fixed order: one per roll
	/// requirement, then one per negative result, then for a monster one per effect notification,
	/// or a single Midnight icon for a midnight-timed effect. The remaining slots are hidden.
	/// Example: 2 requirements and 1 negative result fill slots 0 to 2 and hide the slots from 3
	/// on.
	/// </summary>
	public void LoadModel(Task toLoad, int order) {
		if(toLoad == null) {
			model = null;
			gameObject.SetActive(false);
			return;
		}
		model = toLoad;
		gameObject.SetActive(true);
		
		CreateTaskIconsAtPositions();

		if(explosion != null) {
			explosion.Hide(true);
		}
		if(lightning != null) {
			lightning.Hide(true);
		}

		gameObject.SetActive(true);
		imageBorder.Hide(false);
		if(imageDieAddedEffect != null) {
			imageDieAddedEffect.Hide(true);
		}
		taskOrder = order;
		if(imageOrder != null) {
			imageOrder.Hide(false);
			ConvertToRomanNumeral(taskOrder);
		}
		List<RollRequirement> rolls = toLoad.RequiredItems;
		int count = 0;
	
		bool isMonster = (toLoad is Monster);
		// Becomes false on the first requirement, so it stays true only when RequiredItems is
		// empty.
		taskRequiresNoDice = true;
		TaskIconView iconView = null;
		foreach(RollRequirement roll in rolls) {
			iconView = taskIcons[count++];
			taskRequiresNoDice = false;
			iconView.SetCompleted(false, false);
			iconView.LoadModel(isMonster, roll);
		}
		List<GameNotification> results = toLoad.Results;
		foreach(GameNotification result in results) {
			if(!result.IsNegativeEffect()) {
				continue;
			}
			taskIcons[count].SetCompleted(false, false);
			taskIcons[count++].LoadModel(isMonster, result);
		}
		if(isMonster) {
			Monster m = toLoad as Monster;
			List<LocationEffect> effects = m.Effects;
			foreach(LocationEffect eff in effects) {
				// A midnight-timed effect shows as one Midnight icon in place of its own
				// notifications.
				if(eff.Timing == LocationEffect.EffectTiming.AtMidnight) {
					taskIcons[count].SetCompleted(false, false);
					taskIcons[count++].LoadModel(isMonster, new GameNotification(GameNotification.GameNotificationType.Midnight));
					continue;
				}
				foreach(GameNotification note in eff.Effects) {
					taskIcons[count].SetCompleted(false, false);
					taskIcons[count++].LoadModel(isMonster, note);
				}
			}
		}
		LoadMainIcon(toLoad);
		HideTaskIconsFromIndex(count);
		// A task already pending completion is loaded but left inactive.
		if(toLoad.IsPendingComplete) {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Animates or snaps; in both cases newScale becomes the scale that NoneSelected and
	/// ShowTaskAnimated restore. The snapped z is 1, while animated scales also set z to the new
	/// size.
	/// </summary>
	public void SetDefaultScale(float newScale, bool isAnimated) {
		
		if(isAnimated) {
			ScaleTaskAnimated(newScale);
		} else {
			if(animationScale != null) {
				animationScale.Stop();
			}
			transform.localScale = new Vector3(newScale, newScale, 1);
		}
		originalScale = newScale;
	}
	
	/// <summary>
	/// Animates or snaps; in both cases newPos becomes the position that NoneSelected returns to.
	/// </summary>
	public void SetDefaultPosition(Vector3 newPos, bool isAnimated) {
		if(isAnimated) {
			TranslateTaskAnimated(newPos);
		} else {
			if(animationPosition != null) {
				animationPosition.Stop();
			}
			transform.localPosition = newPos;
		}
		originalPosition = newPos;
	}
	
	/// <summary>
	/// Only the Dropped event is handled. The DieView is read from the dragged object's parent, and
	/// the controller's result tells the drag system whether the drop was taken.
	/// </summary>
	public void OnEZDragDrop(EZDragDropParams dropParams) {
		
		if(dropParams.evt != EZDragDropEvent.Dropped) {
			return;
		}
		
		LocationPlayViewController viewController = GameObject.FindGameObjectWithTag(LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		
		DieView die = dropParams.dragObj.transform.parent.gameObject.GetComponent<DieView>();
		dropParams.dragObj.DropHandled = viewController.DieDroppedOnTask(die, this);
	}

	/// <summary>
	/// Rebuilds every slot from the current model state with the stored order.
	/// </summary>
	public void ReloadModel() {
		if(ModelObject != null) {
			LoadModel(ModelObject, taskOrder);
		}
	}

	/// <summary>
	/// Requests only the main icon texture again, for example after UnloadTextures.
	/// </summary>
	public void LoadTextures() {
		if(ModelObject != null) {
			LoadMainIcon(ModelObject);
		}
	}

	/// <summary>
	/// Drops the texture requests tied to matDynamicMat; OnDestroy calls this.
	/// </summary>
	public void UnloadTextures() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDynamicMat);
	}

	/// <summary>
	/// Tints the border, the order sprite and every vertex of the icon mesh with the enabled or
	/// disabled color, and passes the flag on to each slot. Reading MeshFilter.mesh gives this
	/// object its own mesh instance, so the tint stays on this card.
	/// </summary>
	public void SetEnabled(bool isEnabled) {

		Color color;

		MeshFilter mf = icon.GetComponent<MeshFilter>();
		Mesh m = mf.mesh;
		if(isEnabled) {
			isDisabled = false;
			color = GameController.kEnabledColor;
		} else {
			isDisabled = true;
			color = GameController.kDisableColor;
		}
		imageBorder.SetColor(color);
		if(imageOrder != null) {
			imageOrder.SetColor(color);
		}

		Color[] newColors;
		// A mesh without vertex colors gets an array sized to its vertex count, so that the colors
		// are created.
		if(m.colors.Length == 0) {
			newColors = new Color[m.vertices.Length];
		} else {
			newColors = new Color[m.colors.Length];
		}
		for(int i= 0; i < newColors.Length; i++) {
			newColors[i] = color;
		}
		m.colors = newColors;

		foreach(TaskIconView iconView in taskIcons) {
			iconView.SetEnabled(isEnabled);
		}
	}

	/// <summary>
	/// Selected shows cancel, and complete only for dice-free tasks; NotSelected scales the card
	/// but leaves its position alone.
	/// </summary>
	public void SetTaskSelectionState(TaskSelectionState state) {
		switch(state) {
		case(TaskSelectionState.Selected):
			if(taskRequiresNoDice) {
				buttonComplete.Hide(false);
			}
			buttonCancel.gameObject.SetActive(true);
			buttonCancel.Hide(false);
			ScaleTaskAnimated(kSelectedScaleSize);
			TranslateTaskAnimated(selectedPosition);
		break;
		case(TaskSelectionState.NoneSelected):
			buttonComplete.Hide(true);
			buttonCancel.Hide(true);
			ScaleTaskAnimated(originalScale);
			TranslateTaskAnimated(originalPosition);
		break;
		case(TaskSelectionState.NotSelected):
			buttonComplete.Hide(true);
			buttonCancel.Hide(true);
			ScaleTaskAnimated(kNotSelectedScaleSize);
		break;
		
		}
	}
	
	/// <summary>
	/// SetDefaultScale writes originalScale back unchanged, so this only animates or snaps to it.
	/// </summary>
	public void ShowTaskAnimated(bool isAnimated) {
		SetDefaultScale(originalScale, isAnimated);
	}
	
	/// <summary>
	/// Scaling to zero hides the card while originalScale is kept for ShowTaskAnimated.
	/// </summary>
	public void HideTaskAnimated(bool isAnimated) {
		if(isAnimated) {
			ScaleTaskAnimated(0);
		} else {
			if(animationScale != null) {
				animationScale.Stop();
			}
			transform.localScale = new Vector3(0, 0, 1);
		}
	}

	/// <summary>
	/// Plays a pulse over 0.5 s: the effect scales by 1.5 and turns 45 degrees, and its color, the
	/// new die's Rolling color, fades from alpha 0.75 to 0 over 0.25 s after a 0.25 s delay, then
	/// AnimationDelegateTaskEffectDone hides it. Requirement slots are then rebuilt from what
	/// remains after pendingDice.
	/// </summary>
	public void UpdateTaskWithDice(List<Die> pendingDice, Die newDie) {

		imageDieAddedEffect.Hide(false);
		imageDieAddedEffect.transform.localScale = dieEffectScale;

		AnimateScale.Do(imageDieAddedEffect.gameObject, EZAnimation.ANIM_MODE.By, default(Vector3), new Vector3(1.5f, 1.5f, 1.0f), EZAnimation.cubicOut, 0.5f, 0.01f, null, null);
		AnimateRotation.Do(imageDieAddedEffect.gameObject, EZAnimation.ANIM_MODE.By, default(Vector3), new Vector3(0.0f, 0.0f, 45.0f), EZAnimation.linear, 0.5f, 0.01f, null, null);
		Color fromColor = DieView.GetColorForDieState(newDie.Type, Die.DieState.Rolling);
		fromColor.a = 0.75f;
		Color toColor = fromColor;
		toColor.a = 0.0f;
		imageDieAddedEffect.SetColor(fromColor);
		FadeSprite.Do(imageDieAddedEffect, EZAnimation.ANIM_MODE.By, fromColor, toColor, EZAnimation.linear, 0.25f, 0.25f, null, AnimationDelegateTaskEffectDone);
		if(lightning != null) {
			lightning.Hide(false);
			lightning.PlayAnim(0);
		}
		List<RollRequirement> rolls = model.GetUpdatedRollRequirementsWithDice(pendingDice);
		int count = 0;

		bool isMonster = (model is Monster);
		foreach(RollRequirement roll in rolls) {
			// A requirement brought to zero is marked complete; the others reload with the reduced
			// amount. Result and effect slots after them are left as they are.
			if(roll.qty == 0) {
				taskIcons[count++].SetCompleted(true, true);
				continue;
			}
			taskIcons[count].SetCompleted(false, true);
			taskIcons[count++].LoadModel(isMonster, roll);
		}
	}

	/// <summary>
	/// The explosion end and each notification passed to the header use this callback. The delegate
	/// is cleared after it fires, so later calls cannot fire it again, and the card is deactivated.
	/// </summary>
	protected void AnimationTaskIconDoneCallback() {
		numPendingAnimations--;
		if(numPendingAnimations <= 0 && toFireWhenDoneAnimating != null) {
			toFireWhenDoneAnimating(this);
			toFireWhenDoneAnimating = null;
			gameObject.SetActive(false);
		}
	}

	#region Animation Callbacks
	protected void AnimationDelegateTaskEffectDone(EZAnimation doneAnim) {
		imageDieAddedEffect.Hide(true);
	}

	protected void SpriteAnimationDelegateExplosionDone(SpriteBase sprite) {
		explosion.Hide(true);
		AnimationTaskIconDoneCallback();
	}

	/// <summary>
	/// Snaps to the exact target and clears the reference, so the next ScaleTaskAnimated does not
	/// end a finished animation.
	/// </summary>
	protected void AnimationDelegateScaleDone(EZAnimation scaleDone) {
		gameObject.transform.localScale = animationScaleFinal;
		animationScale = null;
	}
	
	protected void AnimationDelegatePositionDone(EZAnimation posDone) {
		animationPosition = null;
	}
	#endregion

	/// <summary>
	/// Plays animation number minus one, so order 3 plays index 2; orders outside 1 to the
	/// animation count hide the sprite.
	/// </summary>
	protected void ConvertToRomanNumeral(int number) {
		if(imageOrder == null) {
			return;
		}
		if(number <= 0 || number > imageOrder.animations.Length) {
			imageOrder.Hide(true);
			return;
		}
		imageOrder.Hide(false);
		imageOrder.PlayAnim(number - 1);
	}

	/// <summary>
	/// The explosion counts as the first pending animation. For a monster, a BOUNTY_HUNTER
	/// investigator adds one trophy (Trophy 2 becomes 3), and a REDEEMEDCULTIST investigator adds
	/// one clue. These notifications are appended to the list returned by model.Results.
	/// </summary>
	protected IEnumerator CoroutineFireTaskResults(bool withNegativeEffects, bool withTrophies) {

		HeaderViewController headerController = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		List<GameNotification> results = model.Results;

		numPendingAnimations = 0;
		Vector3 screenCoords = Camera.main.WorldToScreenPoint(transform.position);

		numPendingAnimations++;
		explosion.Hide(false);
		explosion.PlayAnim(0);
		imageBorder.Hide(true);
		imageDieAddedEffect.Hide(true);
		icon.SetActive(false);
		imageOrder.Hide(true);
		lightning.Hide(true);

		foreach(TaskIconView view in taskIcons) {
			view.Visible(false);
		}

		screenCoords = Camera.main.WorldToScreenPoint(transform.position);

		Monster isMonster = model as Monster;
		if(isMonster != null) {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayMonsterComplete);
			int trophies = isMonster.Trophy;
			if(GameModel.Instance.ActiveInvestigator.ID == Investigator.InvestigatorID.BOUNTY_HUNTER) {
				trophies++;
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), GameModel.Instance.ActiveInvestigator);
			}
			// The trophy notification is added only when withTrophies is set and the count is
			// above zero.
			if(trophies > 0 && withTrophies) {
				results.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, trophies));
			}

			if(GameModel.Instance.ActiveInvestigator.ID == Investigator.InvestigatorID.REDEEMEDCULTIST) {
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), GameModel.Instance.ActiveInvestigator);
				GameNotification newNote = new GameNotification(GameNotification.GameNotificationType.ClueCurrent,
				                                                1);
				results.Add(newNote);
			}
		} else {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayTaskComplete);
		}

		foreach(GameNotification note in results) {
			note.Source = model;
		}
		// Keeps the counter above zero while the coroutine waits on dialogs, so an early explosion
		// end cannot fire the delegate before the notifications are posted.
		numPendingAnimations++;
		GameModel.Instance.ConvertNotificationsForDisplay(results);
		
		yield return new WaitForSeconds(0.1f);

		// Waits one frame at a time until no dialog is showing.
		while(DialogViewController.Instance.DialogShowing()) {
			yield return null;
		}
		numPendingAnimations--;
		// Negative results are skipped unless withNegativeEffects is set; a shown one starts from
		// its matching slot, or else from the last computed point. Other results start from the
		// card's center, 0.4 s apart.
		foreach(GameNotification toDisplay in results) {
			if(toDisplay.IsNegativeEffect()) {
				if(!withNegativeEffects) {
					continue;
				}
				numPendingAnimations++;
				foreach(TaskIconView iconView in taskIcons) {
					if(iconView.Model == toDisplay) {
						screenCoords = Camera.main.WorldToScreenPoint(iconView.transform.position);
						break;
					}
				}
			} else {
				screenCoords = Camera.main.WorldToScreenPoint(transform.position);
				numPendingAnimations++;
				yield return new WaitForSeconds(0.4f);
			}
			headerController.AnimateAndPostNotification(toDisplay, screenCoords, AnimationTaskIconDoneCallback);
		}
		yield return null;
	}
	
	/// <summary>
	/// Returns once the list holds as many icons as there are locations. Each new icon is parented
	/// to its location at local zero with unit scale.
	/// </summary>
	protected void CreateTaskIconsAtPositions() {
		if(taskIcons.Count >= taskIconLocations.Length) {
			return;
		}
		if(prefabTaskIcon == null) {
			Debug.Log("GameObject: " + name + " missing prefab icon");
		}
		
		for(int i = 0; i < taskIconLocations.Length; i++) {
			GameObject task = (GameObject)Instantiate(prefabTaskIcon);
			if(task != null) {
				task.transform.parent = taskIconLocations[i];
				task.transform.localPosition = default(Vector3);
				task.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				TaskIconView taskView = task.GetComponent<TaskIconView>();
				taskIcons.Add(taskView);
			}
		}
	}

	/// <summary>
	/// Hides each slot from startIndex to the end; a start at or past the count does nothing.
	/// </summary>
	protected void HideTaskIconsFromIndex(int startIndex) {
		while(startIndex < taskIcons.Count) {
			taskIcons[startIndex++].Visible(false);
		}
	}

	/// <summary>
	/// The running position animation is ended before the new one starts; the new one is stored for
	/// the done delegate to clear.
	/// </summary>
	protected void TranslateTaskAnimated(Vector3 destination) {
		if(animationPosition != null) {
			animationPosition.End();
		}
		animationPosition = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, destination, EZAnimation.linear, kAnimationPositionDuration, 0.01f, null, AnimationDelegatePositionDone);
	}
	
	/// <summary>
	/// Sets x, y and z to xySize over kAnimationScaleDuration and records the target for the done
	/// delegate.
	/// </summary>
	protected void ScaleTaskAnimated(float xySize) {
		if(animationScale != null) {
			animationScale.End();
		}
		animationScaleFinal = new Vector3(xySize, xySize, xySize);
		animationScale = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, animationScaleFinal, EZAnimation.linear, kAnimationScaleDuration, 0.01f, null, AnimationDelegateScaleDone);
	}


	/// <summary>
	/// A monster gets the Monster border and a circle image from MonsterTaskID; any other task gets
	/// the Normal border and an image from TaskImageID. The texture goes onto matDynamicMat.
	/// </summary>
	protected void LoadMainIcon(Task toFind) {
		string icon_path = string.Empty;
		Monster monsterCheck = (toFind as Monster);
		if(monsterCheck == null) {
			imageBorder.PlayAnim(kBorderNormal);
			
			icon_path = ImageDatabase.ConvertTaskImageIDToResource(toFind.TaskImageID);
		} else {
			imageBorder.PlayAnim(kBorderMonster);
			
			icon_path =  ImageDatabase.ConvertMonsterToCircleResource(monsterCheck.MonsterTaskID);
		}
		
		
		icon.SetActive(true);
		ResourceWrapper.Instance.SetMaterialTexture(icon_path, matDynamicMat);
		
	}
	
	/// <summary>
	/// i.ToString("00") pads to two digits after the fixed "task0" prefix, so 7 gives
	/// "TaskIcons/task007" and the range runs from task001 to task043.
	/// </summary>
	private static List<string> CreateTaskIconPool() {
		List<string> taskPool = new List<string>();
		string base_tex_name  = "TaskIcons/task0";
		for(int i = 1; i <= kNumTaskIcons; i++) {
			taskPool.Add(base_tex_name + i.ToString("00"));
		}
		return taskPool;
	}
	
	/// <summary>
	/// For each location ID cast from 0 to 232, draws 5 distinct names from a fresh copy of the
	/// pool, removing each pick so that no location repeats a name. Clearing first stops Add from
	/// throwing on duplicate keys when this runs again.
	/// </summary>
	public static void CreateLocationTaskIcons() {
		locationTaskIcons.Clear();
		int locationTaskCount = 233;
		int numberTasks = 5;
		List<string> pool = CreateTaskIconPool();
		List<string> tmpPool = new List<string>();
		List<string> newTasks = new List<string>();
		int rand = 0;
		string tmp;
		for(int i = 0; i < locationTaskCount; i++) {
			tmpPool.Clear();
			tmpPool.AddRange(pool);
			newTasks = new List<string>();
			for(int j = 0; j < numberTasks; j++) {
				rand = Random.Range(0, tmpPool.Count);
				tmp = tmpPool[rand];
				newTasks.Add(tmp);
				tmpPool.RemoveAt(rand);
			}
			locationTaskIcons.Add((Location.LocationID)i, newTasks);
		}
	}

} 
