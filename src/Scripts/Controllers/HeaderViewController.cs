/*
 * Runs the in-game header HUD. At startup it aligns the background and the pending-portal icon to
 * the main camera, and afterwards it passes model changes and game notifications to the
 * investigator, ancient one, doom clock and dice pool mini views and to the three campaign view
 * controllers. Notifications take one path: AnimateAndPostNotification picks a destination by
 * notification type, takes a view from a pooled stack and animates it there.
 * AnimationDelegateNotificationDoneMoving then posts the notification, runs any stored callback
 * and returns the view to the pool. numNotificationsPending tracks views out of the pool, and
 * numPendingPortals is raised by HandleEvent and lowered by the portal animation callback.
 * SetActive(true) loads textures, which also reloads the model, and registers dialog events;
 * SetActive(false) undoes this.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeaderViewController : MonoBehaviour
{
	/// <summary>
	/// Instance uses this tag to find the controller, so the scene object must carry exactly this
	/// tag.
	/// </summary>
	public static string kTag = "HeaderViewController";
	/// <summary>
	/// Stored per notification view and invoked once, when that view's animation finishes.
	/// </summary>
	public delegate void HeaderAnimationDelegate();

	public InvestigatorHeaderView investigatorMiniView;
	public AncientOneHeaderView ancientOneMiniView;
	public DoomClockHeaderView doomMiniView;

	public PackedSprite imageBG;
	/// <summary>
	/// Both HUD x values are overwritten in Start: show is the background's local x after camera
	/// alignment, and hide is 5.5 units further left (for example -14.5 gives -20).
	/// </summary>
	private float hudShowX = -14.5f;
	private float hudHideX = -20f;

	public DicePoolHeaderView dicePoolMiniView;
	
	public PackedSprite imagePortalIcon;
	/// <summary>
	/// Local resting position of the portal icon, captured in Start; ResetPortalImage puts the icon
	/// back here.
	/// </summary>
	private Vector3 portalIconPos;

	/// <summary>
	/// Count of other-world locations still waiting for their portal animation; LocationNew in
	/// HandleEvent raises it and AnimationDelegatePortalLocationDone lowers it.
	/// </summary>
	private int numPendingPortals;
	public int PendingPortalQty
	{
		get { return numPendingPortals; }
		// The setter clamps negative values to zero and hides the icon at zero; it never shows the
		// icon for a positive value.
		set
		{
			numPendingPortals = value;
			if (numPendingPortals <= 0)
			{
				numPendingPortals = 0;
				imagePortalIcon.Hide(true);
			}
		}
	}

	// fps elements
	public bool showFPS = false;
	public SpriteText textFPS;
	/// <summary>
	/// Frames counted since the last FPS update; reset after each display.
	/// </summary>
	private int numFrames = 0;
	private float lastFPSTime = 0.0f;
	/// <summary>
	/// Each display window lasts just over this period, because the check in Update uses a strict
	/// greater-than.
	/// </summary>
	private const float kFPSFrequency = 0.2f; //how often to value the FPS (in seconds)
	
	// campaign level elements
	public CthulhuCampaignViewController cthulhuVC;
	public IthaquaCampaignViewController ithaquaVC;
	public NyarlathotepViewController nyarVC;

	/// <summary>
	/// The three atlas materials get their textures in LoadTextures and release them in
	/// UnloadTextures.
	/// </summary>
	public Material matHeaderAtlas;
	private const string kHeaderAtlasResource = "Atlases/HeaderView";
	public Material matIconsUIAtlas;
	private const string kIconsUIAtlasResource = "Atlases/IconsUI";
	public Material matTaskViewAtlas;
	private const string kTaskViewAtlasResource = "Atlases/TaskView";
	/// <summary>
	/// Receives exactly one of the four preview backgrounds below, chosen by the campaign theme in
	/// LoadTextures.
	/// </summary>
	public Material matPreviewInfoBG;
	private const string kMuseumPreviewBG = "DialogBGs/PreviewInfoMuseum";
	private const string kOceanPreviewBG = "DialogBGs/PreviewInfoOcean";
	private const string kTundraPreviewBG = "DialogBGs/PreviewInfoTundra";
	private const string kDesertPreviewBG = "DialogBGs/PreviewInfoDesert";

	public GameObject notificationPrefab;
	/// <summary>
	/// Number of notification views built in Start; NotificationPoolGet creates more when the stack
	/// runs empty.
	/// </summary>
	private const int kNotificationPoolStart = 7;
	public static float kHeaderNotificationPosDur = 0.75f;
	public static float kHeadernotificationScaleDur = 0.5f;
	/// <summary>
	/// Depth in front of the camera used for notifications and the portal icon, so they draw over
	/// the header.
	/// </summary>
	public const float kNotificationZOffset = 1.1f;
	/// <summary>
	/// Extra depth per notification already in flight, so overlapping notifications sit at distinct
	/// z values.
	/// </summary>
	private const float kNotificationOffset = 0.02f;
	/// <summary>
	/// Increased by NotificationPoolGet and decreased by NotificationPoolReturn;
	/// IsAnimatingNotifications reports whether it is above zero.
	/// </summary>
	private int numNotificationsPending = 0;

	/// <summary>
	/// The entry is removed in the completion callback before the view goes back to the pool, so a
	/// reused view can be added again without a duplicate key.
	/// </summary>
	private Dictionary<HeaderNotificationView, HeaderAnimationDelegate> notifyDelegates = new Dictionary<HeaderNotificationView, HeaderAnimationDelegate>();
	private Stack<HeaderNotificationView> notificationPool = new Stack<HeaderNotificationView>();

	private bool isInputAllowed = true;
	/// <summary>
	/// wasAbilityAvailable and prevInventoryState record the latest ability and bag state while
	/// input is blocked, so SetInputEnabled(true) can restore them.
	/// </summary>
	private bool wasAbilityAvailable = false;
	private InvestigatorHeaderView.InventoryBagState prevInventoryState = InvestigatorHeaderView.InventoryBagState.Disabled;

	public TransitionBlindsView transitionBlinds;

	private DialogViewController dVC;

	/// <summary>
	/// Cached on first access; after the object is destroyed, Unity's overloaded null check fails
	/// and the lookup by tag runs again.
	/// </summary>
	private static HeaderViewController _myInstance;
	public static HeaderViewController Instance
	{
		get
		{
			if (_myInstance == null)
			{
				_myInstance = GameObject.FindGameObjectWithTag(kTag).GetComponent<HeaderViewController>();
			}
			return _myInstance;
		}
	}

	/// <summary>
	/// Builds the pool first so notifications can be animated as soon as the header runs.
	/// </summary>
	private void Start()
	{
		// pool notifications
		NotificationPoolCreate();
		
		Vector3 oldPos;
		// wire up the background
		Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 5f));
		oldPos = imageBG.transform.position;
		oldPos.x = pos.x;
		imageBG.transform.position = oldPos;
		// The HUD positions are read after the alignment, so show/hide move relative to the
		// aligned spot.
		hudShowX = imageBG.transform.localPosition.x;
		hudHideX = hudShowX - 5.5f;

		// wire up the pending portal icon
		pos = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, 0f));
		pos.x -= imagePortalIcon.width / 2f; // offset by half the width of the icon
		pos.y += imagePortalIcon.height / 2f; // offset by half the height of the icon
		pos.z = Camera.main.transform.position.z + HeaderViewController.kNotificationZOffset;
		imagePortalIcon.transform.position = pos;
		portalIconPos = imagePortalIcon.transform.localPosition;
		// Hides the icon until a new other-world location makes a portal pending.
		ResetPortalImage();

		textFPS.Hide(!showFPS);
	}

	/// <summary>
	/// With showFPS off, no counting or text update happens.
	/// </summary>
	private void Update()
	{
		if (showFPS)
		{
			numFrames++;
			if (Time.realtimeSinceStartup - lastFPSTime > kFPSFrequency)
			{
				// Turns the frame count into frames per second by dividing by the nominal period;
				// for example, 12 frames in a window gives 12 / 0.2 = 60.
				numFrames = (int)(((float)numFrames) / kFPSFrequency);
				textFPS.Text = numFrames.ToString();
				lastFPSTime = Time.realtimeSinceStartup;
				numFrames = 0;
			}
		}
	}
	
	private void OnDestroy()
	{
		UnloadTextures();
	}

	/// <summary>
	/// Activation loads textures before subscribing, and LoadTextures ends with ReloadModel, so
	/// views are populated before events arrive. Deactivation unsubscribes before unloading.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if (isActive)
		{
			LoadTextures();
			investigatorMiniView.inventoryView.ItemSelected += DelegateInventoryItemSelected;
			// A synthetic DieStateChanged notification forces the dice pool to redraw from its
			// current state.
			dicePoolMiniView.UpdateDicePool(new GameNotification(GameNotification.GameNotificationType.DieStateChanged));
			RegisterEvents();
		}
		else
		{
			UnregisterEvents();
			UnloadTextures();
			investigatorMiniView.inventoryView.ItemSelected -= DelegateInventoryItemSelected;
		}
	}

	/// <summary>
	/// Turning input off forces the ability button and bag to disabled. Turning it on restores
	/// whatever HandleEvent recorded in wasAbilityAvailable and prevInventoryState meanwhile.
	/// </summary>
	public void SetInputEnabled(bool isEnabled)
	{
		cthulhuVC.SetInputEnabled(isEnabled);
		ithaquaVC.SetInputEnabled(isEnabled);
		nyarVC.SetInputEnabled(isEnabled);

		isInputAllowed = isEnabled;

		if (isInputAllowed)
		{
			NameplateView.Instance.InputAllowed = true;
			investigatorMiniView.ShowAbilityEnabled(wasAbilityAvailable);
			investigatorMiniView.InventoryBag = prevInventoryState;
		}
		else
		{
			NameplateView.Instance.InputAllowed = false;
			investigatorMiniView.ShowAbilityEnabled(false);
			investigatorMiniView.InventoryBag = InvestigatorHeaderView.InventoryBagState.Disabled;
		}
	}

	/// <summary>
	/// Disables only the ability button, the bag and the Nyarlathotep controller, leaving
	/// isInputAllowed untouched. Later ability notifications in HandleEvent can therefore re-enable
	/// the ability button.
	/// </summary>
	public void SetInputTaskSelected()
	{
		investigatorMiniView.ShowAbilityEnabled(false);
		investigatorMiniView.InventoryBag = InvestigatorHeaderView.InventoryBagState.Disabled;
		nyarVC.SetInputEnabled(false);
	}

	#region Debug Methods
	public void DebugAddDoom()
	{
		// Each debug method does nothing unless GlobalGameInfo.isTestEnvironment is set.
		if(GlobalGameInfo.isTestEnvironment)
		{
			GameModel.Instance.DebugAddDoomTrack();
		}
	}

	public void DebugAddES()
	{
		if(GlobalGameInfo.isTestEnvironment)
		{
			GameModel.Instance.DebugAddElderSign();
		}
	}

	public void DebugMinusSanity()
	{
		if(GlobalGameInfo.isTestEnvironment)
		{
			GameModel.Instance.ActiveInvestigator.AffectSanity(-1);
		}
	}

	public void DebugMinusStamina()
	{
		if(GlobalGameInfo.isTestEnvironment)
		{
			GameModel.Instance.ActiveInvestigator.AffectStamina(-1);
		}
	}
	#endregion

	/// <summary>
	/// Refreshes every mini view and campaign controller from GameModel.Instance. It then calls
	/// FireAbilityInventoryAvailabilityNotifications last, once the investigator view holds the
	/// current model.
	/// </summary>
	public void ReloadModel()
	{
		GameModel curModel = GameModel.Instance;

		Investigator Model = curModel.ActiveInvestigator;
		investigatorMiniView.LoadModel(Model);

		cthulhuVC.UpdateFromModel();
		ithaquaVC.UpdateFromModel();
		nyarVC.UpdateFromModel();

		// set doom track to the correct position
		doomMiniView.LoadFromModel(curModel.Clock);

		CampaignBase campaign = curModel.Campaign;

		ancientOneMiniView.ReloadModel(campaign);
		curModel.FireAbilityInventoryAvailabilityNotifications();
	}

	public void ResignFromGame()
	{
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_Resign), this);
	}

	/// <summary>
	/// Like the other header panel buttons, it returns without sound or dialog when input is
	/// blocked or a dialog is already showing, so the header opens at most one dialog.
	/// </summary>
	public void AncientOnePanelShow()
	{
		if (!isInputAllowed || DialogViewController.Instance.DialogShowing())
		{
			return;
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerButtonAncientOne);
		DialogViewController.Instance.dialogAOInfo.LoadModel(GameModel.Instance.Campaign);
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogAOInfo);
	}

	/// <summary>
	/// Subscribed to the inventory view's ItemSelected in SetActive(true). It opens the item's
	/// dialog and then closes the inventory list.
	/// </summary>
	public void DelegateInventoryItemSelected(InventoryItem selectedItem)
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerInventoryItemSelected);
		DialogViewController.Instance.ShowDialogForInventoryType(selectedItem, null, null);
		investigatorMiniView.inventoryView.HideInventoryList();
	}

	public void PausePanelShow()
	{
		if (!isInputAllowed || DialogViewController.Instance.DialogShowing())
		{
			return;
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerButtonPause);
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogPause);
	}

	public void InvestigatorPanelShow()
	{
		if (!isInputAllowed || DialogViewController.Instance.DialogShowing())
		{
			return;
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerButtonInvestigator);
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogInvestigators);
	}

	/// <summary>
	/// Clears the monster-appeared marker before opening the log; unlike the other panels, it plays
	/// no sound.
	/// </summary>
	public void ShowMonsterLogDialog()
	{
		if (!isInputAllowed || DialogViewController.Instance.DialogShowing())
		{
			return;
		}

		ancientOneMiniView.HideMonsterAppeared(true);
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogMonsterLog);
	}

	/// <summary>
	/// The icon is first reset to its home spot and shown. With more than one portal pending, a
	/// clone flies instead, so the original stays visible for the others. For example, with 2
	/// pending the clone flies and the callback drops the count to 1 and destroys the clone; with 1
	/// pending the original flies, and the callback drops the count to 0 and resets and hides it.
	/// </summary>
	public void AnimatePortalIconToWorldPosAndShrink(Vector3 worldPos, float moveDur, float scaleDur)
	{
		// reset everything
		ResetPortalImage();
		imagePortalIcon.Hide(false);

		GameObject icon = imagePortalIcon.gameObject;

		// clone the icon if we have more than one pending
		if (numPendingPortals > 1)
		{
			icon = (GameObject)Instantiate(icon);
			icon.transform.parent = imagePortalIcon.transform.parent;
		}

		// The destination is expressed in the icon parent's local space, the same space as
		// portalIconPos.
		Vector3 trans = icon.transform.parent.InverseTransformPoint(worldPos);

		// move the icon
		AnimatePosition.Do(icon.gameObject, EZAnimation.ANIM_MODE.To, trans, EZAnimation.linear, moveDur, 0f, null, null);

		// Scaling is delayed by moveDur so the shrink starts when the move ends; the portal
		// callback is attached to this scale animation.
		AnimateScale.Do(icon.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0f, 0f, 0f), EZAnimation.linear, scaleDur, moveDur,
						null, AnimationDelegatePortalLocationDone);
	}

	/// <summary>
	/// Keeps the background's y and z and slides it to hudHideX over 0.5 s, or jumps there when not
	/// animated. It also closes the inventory list, which HUDShow does not reopen.
	/// </summary>
	public void HUDHide(bool isAnimated)
	{
		Vector3 newPos = new Vector3(hudHideX, imageBG.transform.localPosition.y, imageBG.transform.localPosition.z);

		if(isAnimated)
		{
			AnimatePosition.Do(imageBG.gameObject, EZAnimation.ANIM_MODE.To, newPos, EZAnimation.linear, 0.5f, 0f, null, null);
		}
		else
		{
			imageBG.transform.localPosition = newPos;
		}

		cthulhuVC.HUDHide(isAnimated);
		ithaquaVC.HUDHide(isAnimated);
		nyarVC.HUDHide(isAnimated);

		investigatorMiniView.inventoryView.HideInventoryList();
	}

	public void HUDShow(bool isAnimated)
	{
		Vector3 newPos = new Vector3(hudShowX, imageBG.transform.localPosition.y, imageBG.transform.localPosition.z);

		if(isAnimated)
		{
			AnimatePosition.Do(imageBG.gameObject, EZAnimation.ANIM_MODE.To, newPos, EZAnimation.linear, 0.5f, 0f, null, null);
		}
		else
		{
			imageBG.transform.localPosition = newPos;
		}

		cthulhuVC.HUDShow(isAnimated);
		ithaquaVC.HUDShow(isAnimated);
		nyarVC.HUDShow(isAnimated);
	}

	/// <summary>
	/// Only the bag is disabled here; MidnightEnd fires the availability notifications so
	/// HandleEvent can recompute the bag and ability state.
	/// </summary>
	public void MidnightStart()
	{
		cthulhuVC.MidnightSequenceStart();
		investigatorMiniView.InventoryBag = InvestigatorHeaderView.InventoryBagState.Disabled;
	}

	public void MidnightEnd()
	{
		cthulhuVC.MidnightSequenceEnd();
		GameModel.Instance.FireAbilityInventoryAvailabilityNotifications();
	}

	public void SetTrophyCountVisible(bool isVisible)
	{
		if (isVisible)
		{
			investigatorMiniView.ShowTrophyCount();
		}
		else
		{
			investigatorMiniView.HideTrophyCount();
		}
	}

	/// <summary>
	/// The trophy coroutine runs on this MonoBehaviour, so it stops if this component is disabled
	/// or destroyed.
	/// </summary>
	public void ShowTrophyChange(int numTrophies, bool hideAfterAnimation)
	{
		StartCoroutine(investigatorMiniView.ShowTrophySpent(numTrophies, hideAfterAnimation));
	}

	public bool IsAnimatingNotifications()
	{
		return numNotificationsPending > 0;
	}

	/// <summary>
	/// Flies a pooled notification view from a screen point to the header element that the
	/// notification affects. The notification is posted only when the animation completes, followed
	/// by the optional callback.
	/// </summary>
	public void AnimateAndPostNotification(GameNotification toFire, Vector3 screenPos, HeaderAnimationDelegate callBack)
	{
		// calculate the local start position
		Vector3 startPos = Camera.main.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, HeaderViewController.kNotificationZOffset - Camera.main.transform.position.z));
		startPos = transform.InverseTransformPoint(startPos);
		startPos.z = HeaderViewController.kNotificationZOffset + (((float)numNotificationsPending) * HeaderViewController.kNotificationOffset);

		// get the end position
		Vector3 endPos = startPos;
		// When false, the view only moves, and the completion callback is attached to the move
		// instead of the scale.
		bool shouldAnimateScale = true;

		// update the end position if we should go to the ancient one's panel
		if(toFire.Data != 0)
		{
			switch (toFire.ID)
			{
				case GameNotification.GameNotificationType.SpawnMonsterOnThisCard:
				case GameNotification.GameNotificationType.Doom:
				case GameNotification.GameNotificationType.ElderSign:
				case GameNotification.GameNotificationType.MonsterFormlessSpawn:
				case GameNotification.GameNotificationType.MonsterLunaticSpawn:
				case GameNotification.GameNotificationType.MummiesAppear:
				case GameNotification.GameNotificationType.Monster:
				case GameNotification.GameNotificationType.MonsterOnLocation:
				case GameNotification.GameNotificationType.MonsterSpecific:
				{
					endPos = transform.InverseTransformPoint(ancientOneMiniView.GetNotificationDestination());
				}
				break;

				case GameNotification.GameNotificationType.SanityCurrentFull:
				case GameNotification.GameNotificationType.SanityCurrent:
				case GameNotification.GameNotificationType.SanityAll:
				case GameNotification.GameNotificationType.SpellCurrent:
				case GameNotification.GameNotificationType.StaminaCurrentFull:
				case GameNotification.GameNotificationType.StaminaCurrent:
				case GameNotification.GameNotificationType.StaminaAll:
				case GameNotification.GameNotificationType.TrophyCurrent:
				case GameNotification.GameNotificationType.TrophyAll:
				case GameNotification.GameNotificationType.TrophyTarget:
				case GameNotification.GameNotificationType.UniqueItemCurrent:
				case GameNotification.GameNotificationType.RandomInventoryAll:
				case GameNotification.GameNotificationType.RandomInventoryCurrent:
				case GameNotification.GameNotificationType.InventoryRewardCurrent:
				case GameNotification.GameNotificationType.InventoryRewardTarget:
				case GameNotification.GameNotificationType.DiscardSpellOrDevoured:
				case GameNotification.GameNotificationType.DiscardClueOrDevoured:
				case GameNotification.GameNotificationType.DiscardCommonOrDevoured:
				case GameNotification.GameNotificationType.DevourCurrentInvestigator:
				case GameNotification.GameNotificationType.CurrentInvestigatorStuck:
				case GameNotification.GameNotificationType.ClueCurrent:
				case GameNotification.GameNotificationType.ClueAll:
				case GameNotification.GameNotificationType.CommonItemCurrent:
				case GameNotification.GameNotificationType.InvestigatorLosesTurnCurrent:
				{
					endPos = transform.InverseTransformPoint(investigatorMiniView.GetNotificationDestination());
				}
				break;

				case GameNotification.GameNotificationType.DieGreen:
				case GameNotification.GameNotificationType.DieRed:
				case GameNotification.GameNotificationType.DieYellow:
				case GameNotification.GameNotificationType.ClockAdvance:
				case GameNotification.GameNotificationType.ResetAdventures:
				case GameNotification.GameNotificationType.AncientEgyptAppears:
				{
					endPos = transform.InverseTransformPoint(doomMiniView.transform.position);
				}
				break;

				// Posted at once with no view, no animation and no pool use; the callBack is
				// neither stored nor invoked on this path.
				case GameNotification.GameNotificationType.TerrorLocationFail:
				{
					GameNotificationProcessor.Instance.PostNotification(toFire, toFire.Source);
					return;
				}

				case GameNotification.GameNotificationType.GateOpens:
				{
					endPos = transform.InverseTransformPoint(imagePortalIcon.transform.position);
					shouldAnimateScale = false;
				}
				break;

				case GameNotification.GameNotificationType.DiePoolBank:
				{
					endPos = transform.InverseTransformPoint(cthulhuVC.imageInvestigatorBank.transform.position);
				}
				break;

				case GameNotification.GameNotificationType.Amulet1:
				{
					endPos = transform.InverseTransformPoint(cthulhuVC.amulet1.transform.position);
					shouldAnimateScale = false;
				}
				break;

				case GameNotification.GameNotificationType.Amulet2:
				{
					endPos = transform.InverseTransformPoint(cthulhuVC.amulet2.transform.position);
					shouldAnimateScale = false;
				}
				break;

				case GameNotification.GameNotificationType.Amulet3:
				{
					endPos = transform.InverseTransformPoint(cthulhuVC.amulet3.transform.position);
					shouldAnimateScale = false;
				}
				break;
				
				case GameNotification.GameNotificationType.AshlyDied:
				case GameNotification.GameNotificationType.Supply:
				{
					endPos = transform.InverseTransformPoint(ithaquaVC.textSupplyCount.transform.position);
				}
				break;
				
				case GameNotification.GameNotificationType.Ally:
				{
					// First try to place the ally in an empty slot
					int allySlotToUse = nyarVC.GetNextAvailableSlot();

					if (allySlotToUse > 0)
					{
						endPos = transform.InverseTransformPoint(nyarVC.GetAllyImagePosition(allySlotToUse));
						toFire.Target = allySlotToUse;
					}
					else if (!nyarVC.ContainsAlly((Ally.AllyID)toFire.Data))
					{
						// If there wasn't an open slot, and the ally wasn't already in
						// play, then replace an existing ally
						endPos = transform.InverseTransformPoint(nyarVC.GetAllyImagePosition(1));
						toFire.Target = allySlotToUse;
					}
				}
				break;

				case GameNotification.GameNotificationType.Ally_Lost:
				{
					// When no slot is filled, the returned value is not positive and the view
					// stays in place. Target still receives that value, so the receiver sees it.
					int allySlotToLoseFrom = nyarVC.GetRandomFilledSlot();

					if (allySlotToLoseFrom > 0)
					{
						endPos = transform.InverseTransformPoint(nyarVC.GetAllyImagePosition(allySlotToLoseFrom));
					}

					toFire.Target = allySlotToLoseFrom;
				}
				break;

				case GameNotification.GameNotificationType.LingeringNoEffect:
				case GameNotification.GameNotificationType.LingeringInventoryTypeLock:
				case GameNotification.GameNotificationType.LingeringInventoryTypeUnlock:
				case GameNotification.GameNotificationType.LingeringInventoryTypeOnly:
				case GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo:
				{
					endPos = transform.InverseTransformPoint(nyarVC.GetLingeringEffectPosition());
				}
				break;
			}
		}


		// reset the end position so we're back the right depth
		endPos.z = startPos.z;


		// get notification and position and animate it
		HeaderNotificationView notification = NotificationPoolGet();
		notification.LoadNotification(toFire);
		notification.transform.localPosition = startPos;

		// With scaling, the move takes 0.75 s and the shrink to (0,0,1) starts after it and takes
		// 0.5 s, so completion fires about 1.25 s in; without scaling, it fires after the 0.75 s
		// move.
		if (shouldAnimateScale)
		{
			AnimatePosition.Do(notification.gameObject, EZAnimation.ANIM_MODE.FromTo, startPos, endPos, EZAnimation.cubicIn, HeaderViewController.kHeaderNotificationPosDur,
							   0f, null, null);
			AnimateScale.Do(notification.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(1f, 1f, 1f), new Vector3(0f, 0f, 1f), EZAnimation.cubicIn, HeaderViewController.kHeadernotificationScaleDur,
							HeaderViewController.kHeaderNotificationPosDur,
							null, AnimationDelegateNotificationDoneMoving);
		}
		else
		{
			AnimatePosition.Do(notification.gameObject, EZAnimation.ANIM_MODE.FromTo, startPos, endPos, EZAnimation.cubicIn, HeaderViewController.kHeaderNotificationPosDur,
							   0f, null, AnimationDelegateNotificationDoneMoving);
		}

		// store the callback delegate if we have one
		if (callBack != null)
		{
			notifyDelegates.Add(notification, callBack);
		}
	}
	
	/// <summary>
	/// Routes game notifications to the matching header view, sound or dialog; types not listed are
	/// ignored.
	/// </summary>
	public void HandleEvent(GameNotification toHandle)
	{
		switch (toHandle.ID)
		{
			case GameNotification.GameNotificationType.AncientOneDoomChanged:
			{
				// update the doom text
				ancientOneMiniView.ChangeDoom(toHandle);
			}
			break;

			case GameNotification.GameNotificationType.AncientOneElderSignChanged:
			{
				ancientOneMiniView.ChangeElderSign(toHandle);
			}
			break;

			case GameNotification.GameNotificationType.DoomClockChanged:
			{
				doomMiniView.AdvanceDoomClock(toHandle.Source as DoomClock);
			}
			break;

			case GameNotification.GameNotificationType.InvestigatorSanityChanged:
			{
				investigatorMiniView.ChangeSanity(toHandle);
			}
			break;
				
			case GameNotification.GameNotificationType.InvestigatorStaminaChanged:
			{
				investigatorMiniView.ChangeStamina(toHandle);
			}
				break;
				
			case GameNotification.GameNotificationType.LocationNew:
			{
				Location newLocation = toHandle.Source as Location;

				// check if we have a location
				if ((newLocation != null) && newLocation.IsOtherWorld && (newLocation.ID != Location.LocationID.RlyehCthulhu))
				{
					// show the icon
					imagePortalIcon.Hide(false);
					numPendingPortals++;
				}
			}
			break;

			case GameNotification.GameNotificationType.TrophyCurrent:
			case GameNotification.GameNotificationType.TrophyAll:
			{
				// Positive Data plays the gain sound; zero or negative plays the loss sound.
				if (toHandle.Data > 0)
				{
					AudioManager.Instance.PlaySFx(AudioManager.Instance.headerTrophyGain);
				}
				else
				{
					AudioManager.Instance.PlaySFx(AudioManager.Instance.headerTrophyLost);
				}
			}
			break;

			case GameNotification.GameNotificationType.DieGreen:
			case GameNotification.GameNotificationType.DieRed:
			case GameNotification.GameNotificationType.DieYellow:
			{
				// play sound
				if(toHandle.Data < 0)
				{
					AudioManager.Instance.PlaySFx(AudioManager.Instance.headerGlyphLocked);
				}
				else if(toHandle.Data >= 1) 
				{
					AudioManager.Instance.PlaySFx(AudioManager.Instance.headerGlyphAdded);
				}
			}
			break;

			case GameNotification.GameNotificationType.DieStateChanged:
			{
				dicePoolMiniView.UpdateDicePool(toHandle);
			}
			break;

			case GameNotification.GameNotificationType.DiscardSpellOrDevoured:
			{
				DialogViewController.Instance.dialogDiscardInventory.LoadNotification(toHandle);
				DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogDiscardInventory);
			}
			break;

			case GameNotification.GameNotificationType.DiscardCommonOrDevoured:
			{
				DialogViewController.Instance.dialogDiscardInventory.LoadNotification(toHandle);
				DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogDiscardInventory);
			}
			break;

			case GameNotification.GameNotificationType.MonsterAppeared:
			{
				// A non-null Target shows the appeared marker; a null Target shows the maximum
				// marker.
				if (toHandle.Target != null)
				{
					ancientOneMiniView.ShowMonsterAppeared();
				}
				else
				{
					ancientOneMiniView.ShowMonsterMax();
				}
			}
			break;

			case GameNotification.GameNotificationType.MonsterLogUpdated:
			{
				ancientOneMiniView.ChangeMonsterLog(toHandle);
			}
			break;

			case GameNotification.GameNotificationType.InvestigatorAbility_Drifter:
			{
				// Source must be a List of GameNotification for the dialog; the InventoryItem
				// built here has empty strings and an empty notification list.
				DialogViewController.Instance.dialogSelectInventoryType.LoadModel(toHandle.Source as List<GameNotification>,
								new InventoryItem(InventoryItem.InventoryID.Investigator_Drifter, InventoryItem.InventoryType.InvestigatorAbility, string.Empty, string.Empty, new List<GameNotification>()));
				DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogSelectInventoryType);
			}
			break;

			case GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable:
			{
				// The flag is recorded even while input is blocked, so SetInputEnabled(true) can
				// restore the button later.
				wasAbilityAvailable = true;
				if(isInputAllowed)
				{
					investigatorMiniView.ShowAbilityEnabled(true);
				}
			}
			break;

			case GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable:
			{
				wasAbilityAvailable = false;
				if(isInputAllowed)
				{
					investigatorMiniView.ShowAbilityEnabled(false);
				}
			}
			break;

			case GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation:
			{
				// Clears the active-ability flag; the passive display shows only when the source
				// is the investigator now loaded in the mini view.
				wasAbilityAvailable = false;
				Investigator Model = toHandle.Source as Investigator;
				if(Model == investigatorMiniView.Model)
				{
					investigatorMiniView.ShowAbilityPassive();
				}
			}
			break;

			case GameNotification.GameNotificationType.InventoryUse_Available:
			case GameNotification.GameNotificationType.InventoryUse_Unavailable:
			{
				// The bag state is captured as the restore value before it may be forced to
				// Disabled while input is blocked. Reversing the order would store Disabled as the
				// state to restore.
				investigatorMiniView.ShowInventoryButtonHighlight(toHandle.ID == GameNotification.GameNotificationType.InventoryUse_Available);
				prevInventoryState = investigatorMiniView.InventoryBag;
				if(!isInputAllowed)
				{
					investigatorMiniView.InventoryBag = InvestigatorHeaderView.InventoryBagState.Disabled;
				}
			}
			break;

			case GameNotification.GameNotificationType.NextInvestigatorTurnStart:
			{
				ancientOneMiniView.HideMonsterAppeared(true);
			} break;
		}
	}

	/// <summary>
	/// Tints only the background sprite, using the enabled or disabled colour from GameController.
	/// </summary>
	public void SetEnabled(bool isEnabled)
	{
		Color toSet;
		
		if(isEnabled)
		{
			toSet = GameController.kEnabledColor;
		}
		else
		{
			toSet = GameController.kDisableColor;
		}

		imageBG.SetColor(toSet);
	}

	/// <summary>
	/// Unlike the panel buttons, it does not check isInputAllowed or an open dialog before opening
	/// the ability dialog.
	/// </summary>
	public void UseInvestigatorAbility()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.headerAbilityUsed);

		InventoryItem toUse = GameModel.Instance.GetActiveInvestigatorAbility();
		DialogViewController.Instance.ShowDialogForInventoryType(toUse, null, null);
	}

	/// <summary>
	/// Called from SetActive(false) and OnDestroy. It releases the campaign controllers' textures
	/// and the three atlas materials.
	/// </summary>
	public void UnloadTextures()
	{
		cthulhuVC.UnloadTextures();
		ithaquaVC.UnloadTextures();
		nyarVC.UnloadTextures();

		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIconsUIAtlas);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matHeaderAtlas);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTaskViewAtlas);
	}

	/// <summary>
	/// The preview background is chosen in order: ocean theme, then tundra theme, then a
	/// CampaignNyarlathotep campaign, otherwise the museum. It ends with ReloadModel so the views
	/// repopulate after their textures are set.
	/// </summary>
	public void LoadTextures()
	{
		cthulhuVC.LoadTextures();
		ithaquaVC.LoadTextures();
		nyarVC.LoadTextures();

		if(GameModel.Instance.Campaign.IsOceanThemed())
		{
			ResourceWrapper.Instance.SetMaterialTexture(kOceanPreviewBG, matPreviewInfoBG);
		}
		else if (GameModel.Instance.Campaign.IsTundraThemed())
		{
			ResourceWrapper.Instance.SetMaterialTexture(kTundraPreviewBG, matPreviewInfoBG);
		}
		else if (GameModel.Instance.Campaign is CampaignNyarlathotep)
		{
			ResourceWrapper.Instance.SetMaterialTexture(kDesertPreviewBG, matPreviewInfoBG);
		}
		else
		{
			ResourceWrapper.Instance.SetMaterialTexture(kMuseumPreviewBG, matPreviewInfoBG);
		}

		ResourceWrapper.Instance.SetMaterialTexture(kIconsUIAtlasResource, matIconsUIAtlas);
		ResourceWrapper.Instance.SetMaterialTexture(kHeaderAtlasResource, matHeaderAtlas);
		ResourceWrapper.Instance.SetMaterialTexture(kTaskViewAtlasResource, matTaskViewAtlas);

		ReloadModel();
	}


	/// <summary>
	/// Unsubscribing first means repeated calls leave a single subscription, because removing a
	/// handler that was never added has no effect on a C# event.
	/// </summary>
	protected void RegisterEvents()
	{
		UnregisterEvents();

		if (DialogViewController.Instance != null)
		{
			DialogViewController.Instance.DialogWillShow += DialogWillShowHandler;
		}
	}

	protected void UnregisterEvents()
	{
		if (DialogViewController.Instance != null)
		{
			DialogViewController.Instance.DialogWillShow -= DialogWillShowHandler;
		}
	}

	/// <summary>
	/// Closes the inventory list whenever any dialog is about to appear.
	/// </summary>
	protected void DialogWillShowHandler(DialogBase dialog)
	{
		investigatorMiniView.inventoryView.HideInventoryList();
	}

	/// <summary>
	/// Pops a pooled view, or creates a new one parented here when the stack is empty, so the pool
	/// grows past its starting seven on demand. Either way the view is activated, its scale is
	/// reset and the pending count is incremented.
	/// </summary>
	protected HeaderNotificationView NotificationPoolGet()
	{
		HeaderNotificationView toReturn = null;

		if(notificationPool.Count > 0)
		{
			toReturn = notificationPool.Pop();
		}
		else
		{
			GameObject obj = Instantiate(notificationPrefab) as GameObject;
			toReturn = obj.GetComponent<HeaderNotificationView>();
			toReturn.transform.parent = this.transform;
			toReturn.transform.localPosition = Vector3.zero;
		}

		toReturn.gameObject.SetActive(true);
		toReturn.transform.localScale = Vector3.one;
		numNotificationsPending++;

		return toReturn;
	}

	/// <summary>
	/// Deactivates the view and pushes it back; the pool never shrinks. The pending count is
	/// clamped at zero and a log is written if more views come back than were taken.
	/// </summary>
	protected void NotificationPoolReturn(HeaderNotificationView toReturn)
	{
		toReturn.gameObject.SetActive(false);
		numNotificationsPending--;

		if(numNotificationsPending < 0)
		{
			numNotificationsPending = 0;
			Debug.Log("Too Many Notifications returned");
		}

		notificationPool.Push(toReturn);
	}


	// ------------------------------------------------------------- //
	// callback

	protected void AnimationDelegatePortalLocationDone(EZAnimation anim)
	{
		// destroy the clone or reset the icon
		numPendingPortals--;
		if (numPendingPortals > 0)
		{
			GameObject foo = anim.GetSubject() as GameObject;
			Destroy(foo);
		}
		else
		{
			ResetPortalImage();
		}
	}

	/// <summary>
	/// Order matters: the notification is posted with its original source, then the callback runs
	/// and its entry is removed, and only then does the view return to the pool for reuse.
	/// </summary>
	protected void AnimationDelegateNotificationDoneMoving(EZAnimation doneAnim)
	{
		GameObject gameObj = doneAnim.GetSubject() as GameObject;
		HeaderNotificationView notify = gameObj.GetComponent<HeaderNotificationView>();
		GameNotificationProcessor.Instance.PostNotification(notify.ModelObject, notify.ModelObject.Source);

		if (notifyDelegates.ContainsKey(notify))
		{
			notifyDelegates[notify]();
			notifyDelegates.Remove(notify);
		}

		NotificationPoolReturn(notify);
	}

	/// <summary>
	/// Depends on Start having captured portalIconPos; it restores the position and unit scale and
	/// hides the icon.
	/// </summary>
	protected void ResetPortalImage()
	{
		imagePortalIcon.transform.localPosition = portalIconPos;
		imagePortalIcon.transform.localScale = new Vector3(1f, 1f, 1f);
		imagePortalIcon.Hide(true);
	}

	/// <summary>
	/// Prebuilds kNotificationPoolStart inactive views parented to this header at its origin and
	/// stacks them for NotificationPoolGet.
	/// </summary>
	private void NotificationPoolCreate()
	{
		for (int i = 0; i < HeaderViewController.kNotificationPoolStart; ++i)
		{
			GameObject obj = Instantiate(notificationPrefab) as GameObject;
			HeaderNotificationView toReturn = obj.GetComponent<HeaderNotificationView>();
			toReturn.transform.parent = this.transform;
			toReturn.transform.localPosition = Vector3.zero;
			toReturn.gameObject.SetActive(false);
			notificationPool.Push(toReturn);
		}
	}
}
