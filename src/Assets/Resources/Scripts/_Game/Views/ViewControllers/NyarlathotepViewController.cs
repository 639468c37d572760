/*
 * Drives a HUD strip with two ally slots and a lingering-effect icon for one campaign type.
 * UpdateFromModel reads the current campaign from GameModel. If it is not a CampaignNyarlathotep,
 * the strip's children are switched off and its listeners removed. Otherwise the listeners are
 * registered again on GameNotificationProcessor and SyncWithModel copies Ally1 and Ally2 into the
 * two AllyViews. After that, notifications drive resyncs, ability glows, passive glows, the
 * lingering icon and cutscenes, while taps on an ally view open dialogs through
 * DialogViewController, gated by the flag set in SetInputEnabled.
 */
using UnityEngine;

// Manager for all aspects of the Nyarlathotep campaign HUD.
public class NyarlathotepViewController : MonoBehaviour {

    #region Constants
	
	private const float kDeltaX = 6.0f;
	/// <summary>
	/// Resource path that LoadTextures applies to matNyarAtlas while the HUD is active.
	/// </summary>
	private const string kNyarAtlasResource = "Atlases/NyarStuff";
    private const float kNormalButtonZDepth = -0.1f;

    #endregion

    #region Private member variables

	/// <summary>
	/// Allies currently shown in slots 1 and 2. SyncWithModel compares them by reference against
	/// the campaign's allies to decide whether a slot must be reloaded.
	/// </summary>
	private Ally _model1, _model2;
	private CampaignNyarlathotep _campaignModel;

	/// <summary>
	/// Set only by SetActive; LoadTextures and UnloadTextures act only while this is true.
	/// </summary>
	private bool _isActive;
    /// <summary>
    /// Z position captured in Awake, so that RevertZDepth can restore it later.
    /// </summary>
    private float _normalZDepth;
    /// <summary>
    /// False until SetInputEnabled(true), so ally taps, the lingering dialog and ability glows stay
    /// off by default.
    /// </summary>
    private bool _isInputEnabled;
    /// <summary>
    /// Local x positions from LayoutHelper.DockToRightSide, used as the x targets by HUDShow and
    /// HUDHide.
    /// </summary>
    private float _xOffsetHidden, _xOffsetShow;

	#endregion

	#region Inspector variables

    public HeaderNotificationView IconLingering;
	
	public AllyView AllyView1;
	public AllyView AllyView2;
	
	public Material matNyarAtlas;

    #endregion

    #region Properties

	public Ally Model1 { get { return _model1; } }
	public Ally Model2 { get { return _model2; } }

    /// <summary>
    /// Reads _campaignModel, so it only has a value after UpdateFromModel has found a Nyarlathotep
    /// campaign.
    /// </summary>
    public Ally.AllyID PendingAllyId { get { return _campaignModel.PendingAllyId; } }

    #endregion

    #region Mono callbacks

    void Awake() {
        // The docking offsets and the Z depth are both taken here, before any HUD movement, so
        // they reflect the object's position as loaded.
        LayoutHelper.DockToRightSide(transform, out _xOffsetShow, out _xOffsetHidden);
        _normalZDepth = transform.position.z;
    }

	void Start() {
		// These subscriptions are made once. OnShowChooseAllyDialog removes them and
		// OnCloseChooseAllyDialog adds them back, so those two calls must come in pairs, or the
		// handlers end up missing or doubled.
		AllyView1.Tapped += Ally1PanelShow;
		AllyView2.Tapped += Ally2PanelShow;
	}

    #endregion
	
	#region Public member functions

    public void UpdateFromModel() {
        // The as-cast yields null for any other campaign type, and that null sends control down
        // the deactivation branch below.
        _campaignModel = GameModel.Instance.Campaign as CampaignNyarlathotep;

        if (_campaignModel == null) {
            RemoveEventListeners();
            SetActive(false);
            return;
        }
        SetActive(true);

        // Removing before adding means a second UpdateFromModel call re-registers the handlers
        // rather than stacking a second set.
        RemoveEventListeners();
        AddEventListeners();

        SyncWithModel();
    }
	
    /// <summary>
    /// Gets the ally slot for an ally that isn't already assigned.
    /// </summary>
    /// <returns>The free slot integer</returns>
    public int GetNextAvailableSlot() {
        // Slot 1 is checked first, so when both slots are replaceable the answer is 1. The result
        // is -1 when neither slot is replaceable.
        if (_model1.IsReplaceable) {
            return 1;
        }
        else if (_model2.IsReplaceable) {
            return 2;
        }

        return -1;
    }

    /// <summary>
    /// Gets the ally slot for an ally that is already here.
    /// </summary>
    /// <returns>The filled slot integer</returns>
    public int GetRandomFilledSlot() {
        if (!_model1.IsReplaceable && !_model2.IsReplaceable) {
            // The upper bound of the integer Random.Range is exclusive, so this picks 1 or 2.
            return Random.Range(1, 3);
        }
        else if (!_model1.IsReplaceable && _model2.IsReplaceable) {
            return 1;
        }
        else if (_model1.IsReplaceable && !_model2.IsReplaceable) {
            return 2;
        }

        // Reached only when both slots are replaceable, meaning no slot is filled.
        return -1;
    }

    /// <summary>
    /// Returns the position of the given ally slot in world coords. 
    /// </summary>
    /// <param name="allySlot">The ally slot to get the position of.</param>
    /// <returns>Position of the ally.</returns>
    public Vector3 GetAllyImagePosition(int allySlot) {
        // Slots are 1-based. Any other value logs a message and yields Vector3.zero.
        switch (allySlot) {
        case 1:
            return AllyView1.transform.position;
        case 2:
            return AllyView2.transform.position;

        default:
            Debug.Log("Invalid Ally index.");
            return Vector3.zero;
        }
    }

	/// <summary>
	/// Gets the lingering effect image position in world coords.
	/// </summary>
	/// <returns>The lingering effect image world position.</returns>
	public Vector3 GetLingeringEffectPosition() {
		return IconLingering.transform.position;
	}

    /// <summary>
    /// Determines whether this view contains an ally of the given type.
    /// </summary>
    /// <param name="id">Ally type.</param>
    public bool ContainsAlly(Ally.AllyID id) {
        // Checks the cached models, which follow the campaign only as of the last SyncWithModel.
        return _model1.Id == id || _model2.Id == id;
    }

    /// <summary>
    /// Sets the input enabled state for the view.
    /// </summary>
    /// <param name="isEnabled">Input enabled?</param>
    public void SetInputEnabled(bool isEnabled) {
        // The flag is stored regardless of campaign. The glows are refreshed only for the
        // Nyarlathotep campaign because SetAbilityGlows reads the campaign model's allies.
        _isInputEnabled = isEnabled;

        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep) {
            SetAbilityGlows();
        }
    }
	
	#region HUD Helper Functions

	/// <summary>
	/// Moves this HUD component off the right edge of the screen.
	/// </summary>
    public void HUDHide(bool isAnimated) {
        // Only x changes; y and z keep their current local values. The tween starts from the
        // current position, so it continues from wherever the strip is now.
        MoveHUD(transform.localPosition, new Vector3(_xOffsetHidden, transform.localPosition.y, transform.localPosition.z), isAnimated);
	}

	/// <summary>
	/// Moves this HUD component on from the right edge of the screen.
	/// </summary>
    public void HUDShow(bool isAnimated) {
        MoveHUD(transform.localPosition, new Vector3(_xOffsetShow, transform.localPosition.y, transform.localPosition.z), isAnimated);
	}
	
	#endregion
	
    public void LoadTextures() {
        // SetActive calls this after setting _isActive, so the atlas texture is requested only
        // while this campaign's HUD is shown.
        if (_isActive) {
            ResourceWrapper.Instance.SetMaterialTexture(kNyarAtlasResource, matNyarAtlas);
        }
	}
	
	public void UnloadTextures() {
        if (_isActive) {
            ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matNyarAtlas);
        }
	}

    /// <summary>
    /// Slides the HUD view group back to its normal Z depth.
    /// </summary>
    public void RevertZDepth() {
        LayoutHelper.SetZDepth(transform, _normalZDepth);
    }

    public void OnShowChooseAllyDialog() {
        // The tap handlers are detached while the choose-ally dialog is open, and both views are
        // cleared to NONE.
        AllyView1.Tapped -= Ally1PanelShow;
        AllyView2.Tapped -= Ally2PanelShow;

        AllyView1.LoadAlly(Ally.AllyID.NONE, false);
        AllyView2.LoadAlly(Ally.AllyID.NONE, false);
    }

    public void OnCloseChooseAllyDialog(Ally.AllyID ally1Id, Ally.AllyID ally2Id) {
        // Re-attaches the handlers removed in OnShowChooseAllyDialog, then assigns the ally ids
        // now loaded in the two views to the campaign.
        AllyView1.Tapped += Ally1PanelShow;
        AllyView2.Tapped += Ally2PanelShow;

        _campaignModel.AssignAllies(AllyView1.AllyId, AllyView2.AllyId);
    }

	#endregion
	
	#region Private member functions

    /// <summary>
    /// Removes all event listeners.
    /// </summary>
    private void RemoveEventListeners() {
        // This list must mirror AddEventListeners. OnAbilityUpdate is bound to two notification
        // types and OnTrophies to two, so each pair must be removed together.
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.Allies_Changed, OnAlliesChanged);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_UpdateNotification, OnAbilityUpdate);

        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveCairo, OnLeaveCairo);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveDesert, OnLeaveDesert);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveTomb, OnLeaveTomb);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete, OnFinale1Complete);

        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.AllyAbility_PassiveActivation, OnAllyPassiveActivation);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.InvestigatorTrophyChanged, OnTrophies);
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.TrophyAll, OnTrophies);
        
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.LingeringChanged, OnLingeringChanged);
        
        GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.DieStateChanged, OnAbilityUpdate);
    }

    /// <summary>
    /// Adds all event listeners.
    /// </summary>
    private void AddEventListeners() {
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.Allies_Changed, OnAlliesChanged);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.AllyAbility_UpdateNotification, OnAbilityUpdate);

        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveCairo, OnLeaveCairo);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveDesert, OnLeaveDesert);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_LeaveTomb, OnLeaveTomb);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_DarkPharaoh_Finale1BattleComplete, OnFinale1Complete);

        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.AllyAbility_PassiveActivation, OnAllyPassiveActivation);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorTrophyChanged, OnTrophies);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.TrophyAll, OnTrophies);
        
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.LingeringChanged, OnLingeringChanged);

        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DieStateChanged, OnAbilityUpdate);
    }
	
	#region Ally Panel Handlers

    private void Ally1PanelShow(AllyView view) {
        ShowAllyPanel(_model1);
    }

    private void Ally2PanelShow(AllyView view) {
        ShowAllyPanel(_model2);
    }
	
    #endregion

    private void ShowAllyPanel(Ally model) {
        // Taps are ignored while input is disabled or while any dialog is already showing.
        if (!_isInputEnabled || DialogViewController.Instance.DialogShowing()) {
            return;
        }

        DialogViewController viewController = DialogViewController.Instance;

        // if the ally is dead, show the dead ally dialog
        if (model.CurrentState == Ally.AllyState.DEAD) {

            // A dead ally takes precedence, so its dialog shows even when the ally is
            // Nyarlathotep.
            viewController.dialogDeadAlly.LoadModel(model, model.CurrentState);
            viewController.ShowDialog(viewController.dialogDeadAlly);
        }
        // if the ally is not dead...
        else {

            // if nyarlathotep is here, show his info
            if (model.Id == Ally.AllyID.Nyarlathotep) {
                viewController.ShowDialog(viewController.dialogAllyInformation);
            }
            // the ally is human, show its dialog
            else {
                viewController.ShowDialogForAllyType(model);
            }
        }
    }

    private void OnAlliesChanged(GameNotification allyChanged) {
        SyncWithModel();
    }

	/// <summary>
	/// A slot is reloaded when the campaign holds a different Ally object, or when the view shows a
	/// different state. For example, if the same ally turns DEAD, only the state test fires and the
	/// slot is reloaded with its new state. The lingering icon is refreshed every time.
	/// </summary>
	private void SyncWithModel() {
        if (_campaignModel == null) {
            return;
        }

        // On the first sync _model1 is null, so the reference test is true and short-circuits
        // before CurrentState is read.
        if (_model1 != _campaignModel.Ally1 || _model1.CurrentState != AllyView1.CurrentState) {
			LoadModel(1, _campaignModel.Ally1);
        }
        if (_model2 != _campaignModel.Ally2 || _model2.CurrentState != AllyView2.CurrentState) {
			LoadModel(2, _campaignModel.Ally2);
        }

		// OnLingeringChanged ignores its argument and reads the model itself, so the notification
		// built here only satisfies the signature.
		OnLingeringChanged(_campaignModel.CurrentLingeringEffect.GetNotification(true));
	}

    private void SetActive(bool isActive) {
        // The root object is switched on in both cases and only its children follow isActive, so
        // this component stays active and keeps receiving calls.
        gameObject.SetActive(true);
        MyUnityHelpers.SetChildrenActive(gameObject, isActive);

        // LoadTextures checks this flag, so it is assigned before the texture calls.
        _isActive = isActive;

        if (_isActive) {
            LoadTextures();
        }
        else {
            UnloadTextures();
        }
    }

    private void MoveHUD(Vector3 startPos, Vector3 endPos, bool animate) {
        // animate the movement
        if (animate) {
            // A linear tween from startPos to endPos lasting 0.5 seconds, with no delay and no
            // callbacks.
            AnimatePosition.Do(
                gameObject, 
                EZAnimation.ANIM_MODE.FromTo, 
                startPos, 
                endPos, 
                EZAnimation.linear, 
                0.5f, 
                0.0f, 
                null, 
                null
            );
        }
        // just move it
        else {
            // Without animation, the strip jumps straight to the target.
            transform.localPosition = endPos;
        }
    }

    private void OnAbilityUpdate(GameNotification notification) {
        SetAbilityGlows();
    }

    private void OnAllyPassiveActivation(GameNotification passiveNotification) {
        // The notification's Data must hold an Ally.AllyID, or the unboxing cast throws. Slot 1 is
        // tested first, so only one view glows per notification.
        Ally.AllyID passiveId = (Ally.AllyID)passiveNotification.Data;

        if (_model1.Id == passiveId) {
            AllyView1.ActivatePassiveGlow();
        }
        else if (_model2.Id == passiveId) {
            AllyView2.ActivatePassiveGlow();
        }
    }

	private void OnLingeringChanged(GameNotification lingeringChanged) {
		// A cancelled effect shows a fixed LingeringInventoryTypeLock notification in place of the
		// current effect's own notification.
		if (_campaignModel.CancelledLingeringEffect) {
			IconLingering.LoadNotification(new GameNotification(GameNotification.GameNotificationType.LingeringInventoryTypeLock, 1));
		} else {
			IconLingering.LoadNotification(_campaignModel.CurrentLingeringEffect.GetNotification(true));
		}
	}

    private void OnTrophies(GameNotification trophyNotification) {
        SetAbilityGlows();
    }

    private void SetAbilityGlows() {
        // With input off, both glows are cleared. With input on, each glow follows CanUseAbility
        // on the campaign's allies, not on the cached _model1 and _model2.
        if (!_isInputEnabled) {
            AllyView1.SetGlow(false);
            AllyView2.SetGlow(false);
        }
        else {
            AllyView1.SetGlow(_campaignModel.Ally1.CanUseAbility());
            AllyView2.SetGlow(_campaignModel.Ally2.CanUseAbility());
        }
    }

	#region Ally Change Helpers
	    
    private void SetAllyStatus(int allySlot, Ally.AllyState newState) {
        AllyView allyView;

        // Slots are 1 or 2; any other value logs a warning and leaves both views unchanged.
        switch (allySlot) {
			case 1:
				allyView = AllyView1;
		        break;
	        case 2:
				allyView = AllyView2;
		        break;
            default:
                Debug.LogWarning("Invalid alloy slot given");
                return;
        }

        allyView.SetAllyViewStatus(newState);
    }

	/// <summary>
	/// The view is loaded before the cache is updated. The state passed here is what SyncWithModel
	/// later compares against the view's CurrentState. An invalid slot changes neither.
	/// </summary>
	private void LoadModel(int allySlot, Ally model) {
		switch (allySlot) {
			case 1:
				AllyView1.LoadAlly(model.Id, false, model.CurrentState);
				_model1 = model;
				break;
			case 2:
				AllyView2.LoadAlly(model.Id, false, model.CurrentState);
				_model2 = model;
				break;
            default:
                Debug.LogWarning("Invalid Ally slot given");
                return;
		}
	}

	#endregion

	#region Lingering Effect Handlers
	
	/// <summary>
	/// Show the UI and actions related to the lingering effect.
	/// </summary>
	private void LingeringEffectTapped() {
        // The lingering-effect dialog opens only while input is enabled.
        if (_isInputEnabled) {
		    DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogLingeringEffect);
        }
	}
	
	#endregion

    #region Darkness Waxes and Wanes Notification Handler

    /// <summary>
    /// Each of the four campaign-progress handlers plays its cutscene and then posts
    /// ProgressCampaign, with this view as sender, as soon as ShowDialog returns.
    /// </summary>
    private void OnLeaveCairo(GameNotification notification) {
        PlayCutscene(DialogCampaignCutscene.CutsceneType.DarkPharaohLeaveCairo);
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign), this);
    }

    private void OnLeaveDesert(GameNotification notification) {
        PlayCutscene(DialogCampaignCutscene.CutsceneType.DarkPharaohLeaveDesert);
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign), this);
    }

    private void OnLeaveTomb(GameNotification notification) {
        PlayCutscene(DialogCampaignCutscene.CutsceneType.DarkPharaohLeaveTomb);
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign), this);
    }

    private void OnFinale1Complete(GameNotification notification) {
        PlayCutscene(DialogCampaignCutscene.CutsceneType.DarkPharaohFinale);
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign), this);
    }

    private void PlayCutscene(DialogCampaignCutscene.CutsceneType type) {
        DialogViewController controller = DialogViewController.Instance;

        // The type is set before ShowDialog so the dialog opens with the chosen cutscene.
        controller.dialogCutscene.Type = type;
        controller.ShowDialog(controller.dialogCutscene);
    }

    #endregion

	#endregion

}
