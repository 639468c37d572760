/*
 * Queues game dialogs and shows them one at a time, dimming the screen behind each. ShowDialog and
 * the ShowDialogFor helpers, which pick and load the right dialog for an item or ally, add dialogs
 * to a queue whose head is the dialog on screen. Each dialog reports back through DialogEnded,
 * which dequeues it and starts the next. Showing runs as a coroutine: it cross-fades two shade
 * sprites and the header's transition blinds to suit the dialog's shade type, then loads a
 * campaign-themed background into a shared material before calling Show. The queue starts paused,
 * and Start must have fetched the blinds before the first dialog shows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DialogViewController : MonoBehaviour
{
	/// <summary>
	/// The Instance lookup searches for this tag, so the scene object holding this component must
	/// carry it.
	/// </summary>
	public static string kTag = "DialogManager";

	/// <summary>
	/// Set by Instance on its first tag lookup and reused after that.
	/// </summary>
	private static DialogViewController myInstance = null;

	/// <summary>
	/// One material shared by every dialog. LoadBGTextureForDialog swaps its texture to the
	/// background of the dialog about to show, so only the head's background is loaded at any time.
	/// </summary>
	public Material matDialogBG;

	/// <summary>
	/// Resource paths for the backgrounds. LoadBGTextureForDialog chooses one by dialog size (Small
	/// or Large) and by the campaign's theme.
	/// </summary>
	private const string kSmallDialogBG = "DialogBGs/SmallGeneric";
	private const string kSmallOceanDialogBG = "DialogBGs/SmallOcean";
	private const string kSmallTundraDialogBG = "DialogBGs/SmallTundra";
	private const string kSmallDesertDialogBG = "DialogBGs/SmallDesert";
	private const string kLargeDialogBG = "DialogBGs/LargeGeneric";
	private const string kLargeOceanDialogBG = "DialogBGs/LargeOcean";
	private const string kLargeTundraDialogBG = "DialogBGs/LargeTundra";
	private const string kLargeDesertDialogBG = "DialogBGs/LargeDesert";

	/// <summary>
	/// Start deactivates this parent's children, so no die dialog is visible before it is queued.
	/// </summary>
	public GameObject parentDiceDialogs;
	public DialogRerollController dialogReRoll;
	public DialogDieToAnySideController dialogDieToAny;
	public DialogDieToSingleController dialogDieToSpecific;
	public DialogSpellLockController dialogSpellLock;
	public DialogWildDieSelection dialogWildDie;

	/// <summary>
	/// Start also deactivates these children, so each full dialog appears only through the queue.
	/// </summary>
	public GameObject parentFullDialogs;
	public DialogAncientOneInfo dialogAOInfo;
	public DialogInvestigators dialogInvestigators;
	public DialogLocationSuccessController dialogLocationSuccess;
	public DialogLocationFailController dialogLocationFail;
	public DialogInventoryItemUseBasic dialogInstantUse;
	public DialogSelectInvestigatorController dialogSelectInvestigator;
	public DialogDefeatMonsterController dialogSelectMonster;
	public DialogInvestigatorDeadController dialogInvestigatorDead;
	public DialogAncientOneAwakeController dialogAncientOneAwake;
	public DialogSelectInventoryType dialogSelectInventoryType;
	public DialogNewInvestigator dialogNewInvestigator;
	public DialogPause dialogPause;
	public DialogElderSignVictory dialogVictory;
	public DialogWarning1Task dialog1TaskWarning;
	public DialogWarningFirstRoll dialogFirstRollWarning;
	public DialogWarningVortex dialogVortexWarning;
	public DialogWarningAssist dialogAssistWarning;
	public DialogWarningTaskOrder dialogTaskOrderWarning;
	public DialogWarningDieLock dialogDieLockWarning;
	public DialogBase dialogAllyLockWarning;
	public DialogWarningMidnight dialogMidnightWarning;
	public DialogWarningEntry dialogEntryWarning;
	public DialogWarningTerror dialogTerrorWarning;
	public DialogWarningStorm dialogStormWarning;
	public DialogNewGameIntro dialogNewGame;
	public DialogTaskInfo dialogTaskInfo;
	public DialogBase dialogAllyInformation;
	public DialogChooseAlly dialogChooseAlly;

	public DialogDarkPharaohDrPratleyMissing dialogDrPratleyMissing;
	public DialogDarkPharaohDeadAlly dialogDeadAlly;
	public DialogDarkPharaohProgression dialogDarkPharaohProgression;
	public DialogCampaignCutscene dialogCutscene;
	public DialogInfoInvestigationPool dialogInvestigationPool;

	public DialogInfoRylehAppears dialogRlyehAppears;
	public DialogInfoCthulhuAmulet dialogInfoAmulet;
	public DialogCthulhuGameOcean dialogOceanBegin;

	public DialogShakeScreen dialogShakeScreen;
	public DialogInfoRlyehEffects dialogRlyehEffects;
	public DialogLightningGun dialogLightningGun;
	public DialogDiscardInventory dialogDiscardInventory;
	public DialogMonsterLog dialogMonsterLog;

	public DialogIthaquaSupplies dialogIthaquaSupplyMuseum;
	public DialogIthaquaAshley dialogIthaquaAshley;
	public DialogIthaquaTundraStory dialogIthaquaStory;
	public DialogIthaquaStormEffect dialogIthaquaStorm;
	public DialogIthaquaGameTundra dialogTundraBegin;

	public DialogInventoryItemUseCustom dialogMartialArtist;
	public DialogInventoryItemUseTrophy dialogTrophyCost;
	public DialogDarkPharaohLingeringEffect dialogLingeringEffect;

	/// <summary>
	/// imageShadeAll is used for dialogs with the All shade type and imageShadeSansDice for the
	/// Dice type. A shade's GameObject is active only while it is up or fading, and the code reads
	/// activeInHierarchy as "this shade is up".
	/// </summary>
	public PackedSprite imageShadeAll;
	public PackedSprite imageShadeSansDice;
	
	/// <summary>
	/// Every shade fade runs between these two colours: transparent black and 75% black.
	/// </summary>
	private UnityEngine.Color shadeClearColor = new UnityEngine.Color(0f, 0f, 0f, 0f);
	private UnityEngine.Color shadeVisibleColor = new UnityEngine.Color(0f, 0f, 0f, 0.75f);

	/// <summary>
	/// The fade currently running on each shade, or null if none. The done delegates clear these
	/// fields, and new fades stop the running one first so an older fade does not keep driving the
	/// same sprite.
	/// </summary>
	private EZAnimation animShadeAll = null;
	private EZAnimation animShadeDice = null;
	private const float kShadeAnimationDuration = 0.4f;

	/// <summary>
	/// The header's transition blinds, fetched in Start. The show coroutine uses them, so Start
	/// must run before any dialog is shown.
	/// </summary>
	private TransitionBlindsView blindsView = null;

	/// <summary>
	/// Set when ShowNextDialog starts the coroutine and cleared in DialogEnded. It therefore also
	/// covers the transition wait before Show is called.
	/// </summary>
	private bool isShowingDialog = false;

	public delegate void DialogVCDelegate(DialogBase dialog);
	/// <summary>
	/// The events start with empty delegates so they can be raised without null checks. OnDestroy
	/// drops all subscribers.
	/// </summary>
	public event DialogVCDelegate DialogWillShow = delegate(DialogBase a) { };
	public event System.Action DialogsStarted = delegate() { };
	public event System.Action DialogsDone = delegate() { } ;

	/// <summary>
	/// The head is the dialog on screen or the one being transitioned in. It stays queued until
	/// DialogEnded dequeues it.
	/// </summary>
	private Queue<DialogBase> dialogQueue = new Queue<DialogBase>();
	/// <summary>
	/// Starts true: dialogs can be queued, but none appears until Paused is set to false.
	/// </summary>
	private bool queuePaused = true;
	/// <summary>
	/// While false, ShowDialog turns away new dialogs and calls Removed on each of them.
	/// </summary>
	private bool allowAdditionalDialogs = true;

	public static DialogViewController Instance
	{
	    get
		{
			if(myInstance == null)
			{
				myInstance = GameObject.FindGameObjectWithTag(DialogViewController.kTag).GetComponent<DialogViewController>();
			}
			return myInstance;
		}
	}

	public bool Paused
	{
		get { return this.queuePaused; }
		set
		{
			// Setting the same value does nothing, so re-pausing cannot restart a show.
			if(this.queuePaused == value)
			{
				return;
			}

			this.queuePaused = value;
			// Unpausing starts the head only if nothing is already showing. Pausing never hides
			// the current dialog; it only stops DialogEnded from moving on to the next one.
			if(!this.queuePaused
				&& !this.isShowingDialog
				&& this.dialogQueue.Count > 0)
			{
				this.ShowNextDialog();
			}
		}
	}

	public bool AllowDialogsToBeAdded
	{
		get { return this.allowAdditionalDialogs; }
		set { this.allowAdditionalDialogs = value; }
	}

	// Use this for initialization
	void Start () 
	{
		MyUnityHelpers.SetChildrenActive(this.parentDiceDialogs, false);
		MyUnityHelpers.SetChildrenActive(this.parentFullDialogs, false);

		HeaderViewController headerVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		this.blindsView = headerVC.transitionBlinds;
	}

	/// <summary>
	/// Drops event subscribers and queued dialogs, then releases the shared material's texture
	/// request.
	/// </summary>
	void OnDestroy()
	{
		this.DialogWillShow = null;
		this.DialogsStarted = null;
		this.DialogsDone = null;

		this.dialogQueue.Clear();
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(this.matDialogBG);
	}

	/// <summary>
	/// Precondition: toEnd must be the dialog at the head, because the head is dequeued no matter
	/// what is passed in. Example: with the queue unpaused at [A, B], ending A leaves [B] and
	/// starts B. Ending B leaves an empty queue, so the shades fade out and DialogsDone fires. If
	/// the queue is paused at [B], B and the shades wait until Paused goes false.
	/// </summary>
	public void DialogEnded(DialogBase toEnd)
	{
		if(this.dialogQueue.Count <= 0)
		{
			Debug.Log ("Dialog Ended: " + toEnd.gameObject.name + " However no dialogs were queued. Make sure that the dialogs are being shown with the ShowDialog()");
			return;
		}
		
		toEnd.Showing = false;
		this.dialogQueue.Dequeue();
		// This must be cleared before ShowNextDialog runs, because ShowNextDialog does nothing
		// while it is true.
		this.isShowingDialog = false;
		
		if(this.dialogQueue.Count > 0 && !this.queuePaused)
		{
			ShowNextDialog();
		}

		if(this.dialogQueue.Count == 0)
		{
			this.HideShades();
			this.DialogsDone();
		}
	}

	public bool DialogShowing()
	{
		return this.isShowingDialog;
	}

	/// <summary>
	/// Queues toShow behind any other dialogs and calls Added on every dialog it accepts. Only the
	/// dialog that takes the queue from empty to one raises DialogsStarted and starts showing;
	/// later ones wait for DialogEnded. A dialog that is already queued is ignored, unless it sets
	/// AllowDuplicates, in which case it is queued again.
	/// </summary>
	public void ShowDialog(DialogBase toShow)
	{
		if(toShow == null)
		{
			Debug.Log ("DialogViewController.ShowDialog() - The dialog to show is null");
			return;
		}

		if(!this.allowAdditionalDialogs)
		{
			toShow.Removed();
			return;
		}

		if(!toShow.AllowDuplicates && this.dialogQueue.Contains(toShow))
		{
			return;
		}
		
		this.dialogQueue.Enqueue(toShow);
		toShow.Added();

		// If the queue is paused when its first dialog arrives, nothing shows until Paused becomes
		// false.
		if(this.dialogQueue.Count == 1 && !this.queuePaused)
		{
			this.DialogsStarted();
			ShowNextDialog();
		}
	}

	/// <summary>
	/// Calls Removed on every queued dialog except toMakePriority. The queue is then rebuilt as
	/// [head, toMakePriority] if the head is a different dialog, or as [toMakePriority] otherwise.
	/// Example: for [A, B, C] with C as priority, A and B get Removed and the queue becomes [A, C],
	/// so C shows once A ends. This method starts no show itself.
	/// </summary>
	public void ClearOtherDialogsAndMakePriorityDialog(DialogBase toMakePriority)
	{
		Queue<DialogBase> tempDialogs = new Queue<DialogBase>();

		foreach(DialogBase dialog in this.dialogQueue)
		{
			if(dialog != toMakePriority)
			{
				dialog.Removed();
			}
		}
		
		// The head is kept because it is the dialog on screen, and DialogEnded will dequeue it.
		if(this.dialogQueue.Count > 0 && this.dialogQueue.Peek() != toMakePriority)
		{
			tempDialogs.Enqueue(this.dialogQueue.Peek());
			tempDialogs.Enqueue(toMakePriority);

			this.dialogQueue.Clear();

			foreach(DialogBase dialog in tempDialogs)
			{
				this.dialogQueue.Enqueue(dialog);
			}
		}
		else
		{
			this.dialogQueue.Clear();
			this.dialogQueue.Enqueue(toMakePriority);
		}
	}

	public void ShowDialogForAllyType(Ally.AllyID id)
	{
		// Builds the ally from its ID and sends it through the same path as an Ally object.
		Ally toPlay = AllyFactory.Create(id);
		ShowDialogForAllyType(toPlay);
	}

	/// <summary>
	/// Only the researcher, monster hunter and fortune teller map to an inventory ID. Any other
	/// ally, or one whose CanUseAbility returns false, gets the trophy cost dialog instead.
	/// Otherwise the ally is wrapped as an Ally-type InventoryItem holding a copy of its game
	/// effects, and passed on with no investigator and no parent, so the active view controller
	/// becomes the parent.
	/// </summary>
	public void ShowDialogForAllyType(Ally toPlay)
	{
		if(toPlay == null)
		{
			return;
		}
		
		InventoryItem.InventoryID useID = InventoryItem.InventoryID.Invalid;
		if(toPlay.Id == Ally.AllyID.RESEARCHER)
		{
			useID = InventoryItem.InventoryID.Ally_Researcher;
		}
		else if(toPlay.Id == Ally.AllyID.MONSTER_HUNTER)
		{
			useID = InventoryItem.InventoryID.Ally_MonsterHunter;
		}
		else if(toPlay.Id == Ally.AllyID.FORTUNE_TELLER)
		{
			useID = InventoryItem.InventoryID.Ally_FortuneTeller;
		}

		if(useID == InventoryItem.InventoryID.Invalid
			|| !toPlay.CanUseAbility())
		{
			DialogViewController.Instance.dialogTrophyCost.LoadModel(toPlay);
			this.ShowDialog(DialogViewController.Instance.dialogTrophyCost);
		}
		else
		{
			List<GameNotification> gameEffects = new List<GameNotification>();
			foreach(GameNotification notification in toPlay.GameEffects)
			{
				gameEffects.Add(notification);
			}
			DialogViewController.Instance.ShowDialogForInventoryType(new InventoryItem(useID, InventoryItem.InventoryType.Ally, toPlay.Name, string.Empty, gameEffects), null, null);
		}
	}

	/// <summary>
	/// Picks the dialog for an item from its effects and queues it. Every effect is visited and
	/// loads its own dialog, but toShow is overwritten each time, so the last effect decides which
	/// dialog shows. Example: the effects [ResultToAny, ClueReroll] load both the any-side and
	/// reroll dialogs, and only the reroll dialog is queued. With no effects, toShow stays null and
	/// ShowDialog just logs.
	/// </summary>
	public void ShowDialogForInventoryType(InventoryItem toPlay, Investigator usingInvestigator, object parentVC)
	{
		if(toPlay == null)
		{
			return;
		}

		// A non-null parentVC that isn't an IDialogDieParent gives a null parentDie. Only a null
		// parentVC falls back to GameController's active view controller.
		IDialogDieParent parentDie = parentVC as IDialogDieParent;
		if(parentVC == null)
		{
			GameController gameVC = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
			parentDie = gameVC.GetActiveViewController() as IDialogDieParent;
		}
		

		GameNotification[] effects = toPlay.Effects;
		DialogBase toShow = null;

		if(toShow == null)
		{
			foreach(GameNotification n in effects)
			{
				switch(n.ID)
				{
					case GameNotification.GameNotificationType.InvestigatorAbility_Handyman:
					case GameNotification.GameNotificationType.InvestigatorAbility_Urchin:
					case GameNotification.GameNotificationType.InvestigatorAbility_Entertainer:
					case GameNotification.GameNotificationType.ResultToAny:
						toShow = this.dialogDieToAny;
						this.dialogDieToAny.LoadModel(toPlay, parentDie);
						break;
					case GameNotification.GameNotificationType.InvestigatorAbility_Gangster:
					case GameNotification.GameNotificationType.InvestigatorAbility_Professor:
					case GameNotification.GameNotificationType.InvestigatorAbility_Photographer:
					case GameNotification.GameNotificationType.ResultToLore:
					case GameNotification.GameNotificationType.ResultToPeril:
						toShow = this.dialogDieToSpecific;
						this.dialogDieToSpecific.LoadModel(toPlay, parentDie);
						break;
					
					case GameNotification.GameNotificationType.AllyAbility_FortuneTeller:
					case GameNotification.GameNotificationType.SpellLock:
						toShow = DialogViewController.Instance.dialogSpellLock;
						DialogViewController.Instance.dialogSpellLock.LoadModel(toPlay, parentDie);
						break;
					
					
					case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
					case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
					case GameNotification.GameNotificationType.SanityAnyFull:
					case GameNotification.GameNotificationType.StaminaAnyFull:
						toShow = DialogViewController.Instance.dialogSelectInvestigator;
						DialogViewController.Instance.dialogSelectInvestigator.LoadModel(toPlay);
						break;
					
					case GameNotification.GameNotificationType.AllyAbility_MonsterHunter:
					case GameNotification.GameNotificationType.DefeatMonster:
						toShow = DialogViewController.Instance.dialogSelectMonster;
						// The monster and reroll dialogs need narrower parent interfaces. These
						// casts give null when the parent does not implement them.
						DialogViewController.Instance.dialogSelectMonster.LoadModel(toPlay, parentDie as IDialogMonsterParent);
						break;
					
					case GameNotification.GameNotificationType.InvestigatorAbility_PrivateEye:
					case GameNotification.GameNotificationType.InvestigatorAbility_Researcher:
					case GameNotification.GameNotificationType.AllyAbility_Researcher:
					case GameNotification.GameNotificationType.ClueReroll:
						toShow = DialogViewController.Instance.dialogReRoll;
						DialogViewController.Instance.dialogReRoll.LoadModel(toPlay, parentDie as IDialogRerollParent);
						break;
					
					case GameNotification.GameNotificationType.InvestigatorAbility_Dilettante:
						toShow = DialogViewController.Instance.dialogDiscardInventory;
						DialogViewController.Instance.dialogDiscardInventory.LoadNotification(n);
						break;
					
					case GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist:
						toShow = DialogViewController.Instance.dialogMartialArtist;
						DialogViewController.Instance.dialogMartialArtist.LoadModel(toPlay, usingInvestigator);
						break;
					
					case GameNotification.GameNotificationType.InvestigatorAbility_Dreamer:
					case GameNotification.GameNotificationType.InvestigatorAbility_Actress:
						toShow = dialogTrophyCost;
						dialogTrophyCost.LoadModel(toPlay, usingInvestigator);
						break;

					default:
						// Any effect not listed above uses the basic instant-use dialog.
						toShow = DialogViewController.Instance.dialogInstantUse;
						DialogViewController.Instance.dialogInstantUse.LoadModel(toPlay, usingInvestigator);
						break;
				}
			}
		}

		this.ShowDialog(toShow);
	}

	/// <summary>
	/// Releases the shared material's texture request. LoadTextures below restores the texture for
	/// the current head.
	/// </summary>
	public void UnloadTextures()
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(this.matDialogBG);
	}

	public void LoadTextures()
	{
		// Only the head's background is reloaded, and nothing happens on an empty queue.
		if(this.dialogQueue.Count > 0)
		{
			LoadBGTextureForDialog(this.dialogQueue.Peek());
		}
	}

	private void ShowNextDialog()
	{
		// This guard keeps a second coroutine from starting while a dialog is transitioning in or
		// on screen.
		if(!isShowingDialog)
		{
			isShowingDialog = true;
			StartCoroutine(CoroutineShowNextDialog());
		}
	}

	/// <summary>
	/// Runs when a fade-out finishes. It deactivates the sprite, which marks that shade as down
	/// elsewhere, and clears that sprite's tracking field.
	/// </summary>
	private void AnimationDelegateShadeDoneHiding(EZAnimation anim)
	{
		PackedSprite subject = (PackedSprite)anim.GetSubject();
		subject.gameObject.SetActive(false);

		if(subject == this.imageShadeAll)
		{
			this.animShadeAll = null;
		}
		else if(subject == this.imageShadeSansDice)
		{
			this.animShadeDice = null;
		}
	}

	/// <summary>
	/// Runs when a fade-in finishes. It clears the tracking field but leaves the sprite active.
	/// </summary>
	private void AnimationDelegateShadeDoneShowing(EZAnimation anim)
	{
		PackedSprite subject = (PackedSprite)anim.GetSubject();

		if(subject == this.imageShadeAll)
		{
			this.animShadeAll = null;
		}
		else if(subject == this.imageShadeSansDice)
		{
			this.animShadeDice = null;
		}
	}

	private void HideShades()
	{
		// Returns early while dialogs remain, so the shades stay up between back-to-back dialogs.
		// Otherwise each active shade fades out over kShadeAnimationDuration, after any running
		// fade on it is stopped.
		if(this.dialogQueue.Count > 0)
		{
			return;
		}

		if(this.imageShadeAll.gameObject.activeInHierarchy)
		{
			if(this.animShadeAll != null)
			{
				this.animShadeAll.Stop();
			}
			this.animShadeAll = FadeSprite.Do(this.imageShadeAll, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
		}
		
		if(this.imageShadeSansDice.gameObject.activeInHierarchy)
		{
			if(this.animShadeDice != null)
			{
				this.animShadeDice.Stop();
			}
			this.animShadeDice = FadeSprite.Do(this.imageShadeSansDice, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
		}
	}

	private void LoadBGTextureForDialog(DialogBase toGetBGFor)
	{
		if(toGetBGFor == null)
		{
			return;
		}

		// For Large and Small, the Nyarlathotep campaign is checked first, so its desert
		// background wins over the ocean and tundra checks. Custom asks the dialog for its own
		// path. Any other bgType leaves the material's previous texture in place.
		switch(toGetBGFor.bgType)
		{
			case DialogBase.DialogBGImage.Large:
				if(GameModel.Instance.Campaign is CampaignNyarlathotep)
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kLargeDesertDialogBG, this.matDialogBG);
				}
				else if(GameModel.Instance.Campaign.IsOceanThemed())
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kLargeOceanDialogBG, this.matDialogBG);
				}
				else if(GameModel.Instance.Campaign.IsTundraThemed())
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kLargeTundraDialogBG, this.matDialogBG);
				}
				else
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kLargeDialogBG, this.matDialogBG);
				}
				break;
			case DialogBase.DialogBGImage.Small:
				if(GameModel.Instance.Campaign is CampaignNyarlathotep)
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kSmallDesertDialogBG, this.matDialogBG);
				}
				else if(GameModel.Instance.Campaign.IsOceanThemed())
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kSmallOceanDialogBG, this.matDialogBG);
				}
				else if(GameModel.Instance.Campaign.IsTundraThemed())
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kSmallTundraDialogBG, this.matDialogBG);
				}
				else
				{
					ResourceWrapper.Instance.SetMaterialTexture(DialogViewController.kSmallDialogBG, this.matDialogBG);
				}
				break;
			case DialogBase.DialogBGImage.Custom:
				ResourceWrapper.Instance.SetMaterialTexture(toGetBGFor.GetBGResourcePath(), this.matDialogBG);
				break;
		}
	}

	/// <summary>
	/// Reads the head without dequeuing it. The steps are: raise DialogWillShow, let one frame
	/// pass, stop running shade fades, set the shades and blinds for shadeType, wait out the
	/// transitions, load the background, wait 0.1s, then Show.
	/// </summary>
	private IEnumerator CoroutineShowNextDialog()
	{
		DialogBase toShow = this.dialogQueue.Peek();

		this.DialogWillShow(toShow);
		yield return null;

		bool transitionNeeded = false;
		// The default wait covers the 0.4s shade fades. If the blinds animate, the duration they
		// return replaces it.
		float transitionWaitDuration = 0.5f;

		if(this.animShadeAll != null)
		{
			this.animShadeAll.Stop();
		}
		if(this.animShadeDice != null)
		{
			this.animShadeDice.Stop();
		}

		// For the All type, the full-screen shade goes up, while the dice shade and any visible
		// blinds are cleared.
		if(toShow.shadeType == DialogBase.DialogShadeType.All)
		{
			if(this.imageShadeSansDice.gameObject.activeInHierarchy)
			{
				this.animShadeDice = FadeSprite.Do(this.imageShadeSansDice, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}
			if(this.blindsView.IsVisible)
			{
				transitionWaitDuration = this.blindsView.AnimateBlindsStandardSpeed(0f);
				transitionNeeded = true;
			}
			if(!this.imageShadeAll.gameObject.activeInHierarchy)
			{
				// The shade is activated at the clear colour, so it fades in from transparent
				// rather than appearing at whatever colour it last had.
				this.imageShadeAll.gameObject.SetActive(true);
				this.imageShadeAll.SetColor(shadeClearColor);
				this.animShadeAll = FadeSprite.Do(this.imageShadeAll, EZAnimation.ANIM_MODE.FromTo, shadeClearColor, shadeVisibleColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneShowing);
				transitionNeeded = true;
			}
		}
		else if(toShow.shadeType == DialogBase.DialogShadeType.Dice)
		{
			// For the Dice type, the roles of the two shades are swapped; visible blinds are still
			// animated with 0f.
			if(this.imageShadeAll.gameObject.activeInHierarchy)
			{
				this.animShadeAll = FadeSprite.Do(this.imageShadeAll, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}
			if(this.blindsView.IsVisible)
			{
				transitionWaitDuration = this.blindsView.AnimateBlindsStandardSpeed(0f);
				transitionNeeded = true;
			}
			if(!this.imageShadeSansDice.gameObject.activeInHierarchy)
			{
				this.imageShadeSansDice.gameObject.SetActive(true);
				this.imageShadeSansDice.SetColor(shadeClearColor);
				this.animShadeDice = FadeSprite.Do(this.imageShadeSansDice, EZAnimation.ANIM_MODE.FromTo, shadeClearColor, shadeVisibleColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneShowing);
				transitionNeeded = true;
			}
		}
		else if(toShow.shadeType == DialogBase.DialogShadeType.Blinds)
		{
			// For the Blinds type, both shades fade out and the blinds are always animated with
			// 1f, even if they are already visible.
			if(this.imageShadeAll.gameObject.activeInHierarchy)
			{
				this.animShadeAll = FadeSprite.Do(this.imageShadeAll, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}
			if(this.imageShadeSansDice.gameObject.activeInHierarchy)
			{
				this.animShadeDice = FadeSprite.Do(this.imageShadeSansDice, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}

			transitionWaitDuration = this.blindsView.AnimateBlindsStandardSpeed(1f);
			transitionNeeded = true;
		}
		else
		{
			// Any other shade type clears both shades and any visible blinds, leaving the dialog
			// over an undimmed screen.
			if(this.imageShadeAll.gameObject.activeInHierarchy)
			{
				this.animShadeAll = FadeSprite.Do(this.imageShadeAll, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}
			if(this.imageShadeSansDice.gameObject.activeInHierarchy)
			{
				this.animShadeDice = FadeSprite.Do(this.imageShadeSansDice, EZAnimation.ANIM_MODE.FromTo, shadeVisibleColor, shadeClearColor, EZAnimation.linear, DialogViewController.kShadeAnimationDuration, 0.01f, null, this.AnimationDelegateShadeDoneHiding);
				transitionNeeded = true;
			}
			if(this.blindsView.IsVisible)
			{
				transitionWaitDuration = this.blindsView.AnimateBlindsStandardSpeed(0f);
				transitionNeeded = true;
			}
		}

		// The coroutine only waits when something animated. Example: two All dialogs in a row
		// leave the shade up, so the second one skips the wait.
		if(transitionNeeded)
		{
			yield return new WaitForSeconds(transitionWaitDuration);
		}

		// The background is loaded after the transitions finish and 0.1s before Show.
		LoadBGTextureForDialog(toShow);
		yield return new WaitForSeconds(0.1f);
		
		toShow.Show();
		// Showing is set after Show, and DialogEnded sets it back to false.
		toShow.Showing = true;
	}
}
