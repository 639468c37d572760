/*
 * Drives the right-edge HUD panel for the Cthulhu campaign: an investigation-pool counter, a glow
 * that marks when a rolled die can be dropped on the pool, three amulet sprites and a button that
 * opens the amulet or R'lyeh dialogs. UpdateFromModel is the entry point. It reads the campaign
 * from GameModel, re-registers the notification listeners, and then enables the panel only for the
 * Ocean map style before syncing the amulets and the counter. The listeners and the die-drop
 * handler all read the shared model field, which only UpdateFromModel and CthluhuEnable assign.
 * Dropped dice go to the model's pending pool and are also removed from
 * LocationPlayViewController's play area.
 */
using UnityEngine;

public class CthulhuCampaignViewController : MonoBehaviour 
{
	public static string kTag = "CthulhuCampaignVC";
	
	public PackedSprite imageInvestigatorBank;
	public SimpleSprite imageGlow;
	FadeSprite animPoolGlow;
	public SpriteText textInvestigatorBank;
	public DieDropHandler dieDropHandler;
	/// <summary>
	/// Target scales for the counter pulse: it grows to 1.4x, then
	/// AnimationDelegateTextAnimationGrowDone shrinks it back to 1.0x.
	/// </summary>
	Vector3 textGrowSize = new Vector3( 1.4f, 1.4f, 1.0f );
	Vector3 textNormalSize = new Vector3( 1.0f, 1.0f, 1.0f );
	/// <summary>
	/// Red marks a counter that already has dice pending against the pool; white means nothing is
	/// pending.
	/// </summary>
	Color colorRed = new Color( 0.78f, 0.0f, 0.0f, 1.0f );
	Color colorWhite = Color.white;
	public Material matCthulhuSpriteAtlas;
	const string kSpriteAtlasResourcePath = "Atlases/CthulhuStuff";
	
	AnimateScale textScaleAnimation;
	
	/// <summary>
	/// These defaults are overwritten in Awake by LayoutHelper.DockToRightSide.
	/// </summary>
	float showX = 14.4f;
	float hideX = 18.0f;
	
	public UIButton buttonAmuletInfo;
	public PackedSprite amulet1;
	public PackedSprite amulet2;
	public PackedSprite amulet3;
	
	CampaignCthulhu model;
	bool isActive = false;
	bool isRlyehActive = false;
	
	public void Awake()
	{
		// The amulets start hidden, and only UpdateFromModel reveals the earned ones.
		LayoutHelper.DockToRightSide( transform, out showX, out hideX );
		
		amulet1.Hide( true );
		amulet2.Hide( true );
		amulet3.Hide( true );
	}
	
	public void DieDroppedOnInvestigatorPool( EZDragDropParams dropParams )
	{
		// The DieView sits on the parent of the dragged object. If there is none, the drop is
		// ignored and DropHandled is left untouched.
		DieView die = dropParams.dragObj.transform.parent.gameObject.GetComponent<DieView>();
		if ( die != null )
		{
			if ( model.CanAddDieToInvestigationPool( die.ModelObject ) == false )
			{
				// Marking the drop unhandled when the model refuses the die lets the drag system
				// treat it as not accepted.
				dropParams.dragObj.DropHandled = false;
				return;
			}
				
			// The die only joins the pending pool here; the counter reflects it once a
			// DiePoolBankChanged notification reaches ListenerInvestigatorCountChanged.
			model.AddDieToPendingInvestigationPool( die.ModelObject );
			// The location controller is looked up by tag on every drop, so a GameObject with that
			// tag must exist during location play.
			LocationPlayViewController locationPlayVC = GameObject.FindGameObjectWithTag( LocationPlayViewController.kTag ).GetComponent<LocationPlayViewController>();
			
			// remove die from idle spot and firflies.
			locationPlayVC.DieWasRemovedFromPlayElsewhere( die.ModelObject );
		}
	}
	
	public void MidnightSequenceStart( )
	{
		// hide amulet, unless it has no count, in which case just make sure its hidden
		SetAmuletVisible( false );
	}
	
	public void MidnightSequenceEnd( )
	{
		SetAmuletVisible( true );
	}
	
	/// <summary>
	/// The amulet row shows only when the panel is active and visibility is asked for. Showing
	/// calls UpdateFromModel to decide which amulets are earned, which also re-registers the
	/// listeners. Hiding turns off the button and all three amulets.
	/// </summary>
	public void SetAmuletVisible( bool isVisible )
	{
		if ( isActive && isVisible )
		{
			buttonAmuletInfo.gameObject.SetActive( true );
			// NOTE - do we have to update from model? or just find out what is visible on the sprite instead.
			UpdateFromModel();
		}
		else
		{
			buttonAmuletInfo.gameObject.SetActive( false );
			amulet1.Hide( true );
			amulet2.Hide( true );
			amulet3.Hide( true );
		}
	}
	
	public void HUDHide( bool animated )
	{
		// Only x changes; y and z are kept, and the animated move takes 0.5 s with linear easing.
		Vector3 newPosition = new Vector3( hideX, transform.localPosition.y, transform.localPosition.z ); 
		if ( animated )
			AnimatePosition.Do( gameObject, EZAnimation.ANIM_MODE.To, newPosition, EZAnimation.linear, 0.5f, 0, null, null );
		else
			transform.localPosition = newPosition;
	}
	
	public void HUDShow( bool animated )
	{
		Vector3 newPosition = new Vector3( showX, transform.localPosition.y, transform.localPosition.z ); 
		if ( animated )
			AnimatePosition.Do( gameObject, EZAnimation.ANIM_MODE.To, newPosition, EZAnimation.linear, 0.5f, 0, null, null );
		else
			transform.localPosition = newPosition;
	}
	
	/// <summary>
	/// Gates only the tap handlers (InvestigatorPoolTapped, AmuletTapped); die drops do not check
	/// it.
	/// </summary>
	bool inputEnabled = true;
	public void SetInputEnabled( bool isEnabled )
	{
		inputEnabled = isEnabled;
	}
	
	public void UpdateFromModel()
	{
		// The cast yields null when the active campaign is not a Cthulhu campaign, and the panel
		// is then disabled with no listeners left.
		model = GameModel.Instance.Campaign as CampaignCthulhu;
		if ( model == null )
		{
			RemoveEventListeners();
			CthluhuDisable();
			return;
		}
		
		
		// Removing before adding keeps repeated UpdateFromModel calls from registering each
		// listener twice.
		RemoveEventListeners();
		AddEventListeners();
		
		// Listeners stay registered for other map styles; only the visuals and textures are turned
		// off.
		if ( model.MapStyle != CampaignBase.CampaignMapType.Cthulhu_Ocean )
		{
			CthluhuDisable();
			return;
		}
		else
		{
			CthluhuEnable();
		}
		
		if ( model.Amulet1Earned )
		{
			amulet1.Hide( false );
		}
		else
		{
			amulet1.Hide( true );
		}
		
		if ( model.Amulet2Earned )
		{
			amulet2.Hide( false );
		}
		else
		{
			amulet2.Hide( true );
		}
		
		if ( model.Amulet3Earned )
		{
			amulet3.Hide( false );
		}
		else
		{
			amulet3.Hide( true );
		}
		
		// The text shows remaining minus pending, while visibility tests only remaining. For
		// example, remaining 5 with pending 2 shows a red "3", and remaining 2 with pending 2
		// shows a red "0".
		int count = model.InvestigationPoolRemaining;
		if ( count > 0 )
		{
			imageInvestigatorBank.Hide( false );
			textInvestigatorBank.Hide( false );
			textInvestigatorBank.Text = ( model.InvestigationPoolRemaining - model.PendingInvestigationPoolAmountToApply ).ToString();
			if ( model.PendingInvestigationPoolAmountToApply > 0 )
			{
				textInvestigatorBank.SetColor( colorRed );
			}
			else
			{
				textInvestigatorBank.SetColor( colorWhite );
			}
		}
		else
		{
			imageInvestigatorBank.Hide( true );
			textInvestigatorBank.Hide( true );
		}
	}
	
	public void LoadTextures()
	{
		// this texture will be assigned to our materials, without having to run the requests through the resource wrapper
		// so it will be trampled by other textures being assigned
		// instead, we assign all of the textures once, when they possibly could be trampled,
		// then ask the wrapper whether this texture has been trampled.  If the answer yes, we push our own image.
		// Search for ResourceWrapper.HasMaterialBeenTrampled
		if ( isActive )
			ResourceWrapper.Instance.SetMaterialTexture( kSpriteAtlasResourcePath, matCthulhuSpriteAtlas );
	}

	public void UnloadTextures()
	{
		// tell the wrapper to stop tracking our material, because we are about to unload the texture.
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( matCthulhuSpriteAtlas );
	}
	
	#region callbacks and events
	/// <summary>
	/// Clearing the reference lets ListenerInvestigatorCountChanged skip stopping an animation that
	/// has already finished.
	/// </summary>
	protected void AnimationDelegateTextAnimationDone( EZAnimation anim ) 
	{
		textScaleAnimation = null;
	}
	
	protected void AnimationDelegateTextAnimationGrowDone( EZAnimation anim ) 
	{
		// Second half of the pulse, shrinking back to normal size over 0.5 s before clearing the
		// reference.
		textScaleAnimation = AnimateScale.Do( textInvestigatorBank.gameObject, EZAnimation.ANIM_MODE.To, textNormalSize, EZAnimation.linear, 0.5f, 0, null, AnimationDelegateTextAnimationDone );
	}
	
	protected void InvestigatorPoolTapped()
	{
		if ( inputEnabled == false )
			return;
		
		DialogViewController dvc = DialogViewController.Instance;
		dvc.ShowDialog( dvc.dialogInvestigationPool );
	}
	
	public void AmuletTapped()
	{
		if ( inputEnabled == false )
			return;
		
		// While a R'lyeh location is running, the tap reopens the effects dialog loaded with the
		// current model; otherwise it shows the amulet info dialog.
		if ( isRlyehActive )
		{
			DialogViewController dvc = DialogViewController.Instance;
			dvc.dialogRlyehEffects.LoadModel( model );
			dvc.ShowDialog( dvc.dialogRlyehEffects );
		}
		else
		{
			DialogViewController dvc = DialogViewController.Instance;
			dvc.ShowDialog( dvc.dialogInfoAmulet );
		}
	}
	
	protected void ListenerInvestigatorCountChanged( GameNotification theEvent )
	{
		// Only the bank image's GameObject is deactivated here; the text is left as it is.
		if ( model.InvestigationPoolRemaining <= 0 )
		{ 
			imageInvestigatorBank.gameObject.SetActive( false );
			return;
		}
		else
		{
			imageInvestigatorBank.gameObject.SetActive( true );
		}
		
		int startCount = 0;
		// The previous count comes from the displayed text, and a failed parse leaves startCount
		// at 0. The sound plays only when the shown number actually changes.
		int.TryParse( textInvestigatorBank.Text, out startCount );
		int finalCount = model.InvestigationPoolRemaining - model.PendingInvestigationPoolAmountToApply;
		if ( startCount != finalCount )
		{
			AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayGlyphDroppedPortal );
		}
		// Clamped for display, so a pending amount larger than the remaining pool shows "0".
		textInvestigatorBank.Text = Mathf.Max( 0, finalCount ).ToString();
		// A pulse still running is stopped before a new one starts from the current scale.
		if ( textScaleAnimation != null )
			textScaleAnimation.Stop();
			
		
		// change text color
		if ( model.PendingInvestigationPoolAmountToApply > 0 )
		{
			textInvestigatorBank.SetColor( colorRed );
		}
		else
		{
			textInvestigatorBank.SetColor( colorWhite );
		}
		textScaleAnimation = AnimateScale.Do( textInvestigatorBank.gameObject, EZAnimation.ANIM_MODE.To, textGrowSize, EZAnimation.linear, 0.5f, 0, null, AnimationDelegateTextAnimationGrowDone );
	}
	
	protected void ListenerRylehAppears( GameNotification note )
	{
		imageInvestigatorBank.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// The flag set here stays until ListenerLocationEnded clears it on LocationFailed or
	/// LocationSuccess, so AmuletTapped keeps opening the effects dialog.
	/// </summary>
	protected void ListenerRlyehActive( GameNotification note )
	{
		// this is a rly'eh location
		isRlyehActive = true;
		DialogViewController dvc = DialogViewController.Instance;
		dvc.dialogRlyehEffects.LoadModel( model );
		dvc.ShowDialog( dvc.dialogRlyehEffects );
	}
	
	protected void ListenerRlyehInactive( GameNotification note )
	{
	}
	
	protected void ListenerLocationEnded( GameNotification note )
	{
		isRlyehActive = false;
		InvestigationPoolGlowStop();
	}
	
	protected void ListenerDiceRolled( GameNotification note )
	{
		// The glow starts only if the shown count is positive and the model accepts at least one
		// usable die; the loop stops at the first match. If no die qualifies, the glow is left as
		// it was.
		if (model.InvestigationPoolRemaining - model.PendingInvestigationPoolAmountToApply > 0)
		{
			System.Collections.Generic.List<Die> usableDice = GameModel.Instance.GetUsableDicePool();
			foreach (Die die in usableDice)
			{
				if (model.CanAddDieToInvestigationPool(die) == true)
				{
					InvestigationPoolGlowStart();
					break;
				}
			}
		}
		else
		{
			InvestigationPoolGlowStop();
		}
	}
	
	protected void InvestigationPoolGlowStart()
	{
		// Any earlier glow animation is stopped first, so only one FadeSprite is ever tracked in
		// animPoolGlow.
		if ( animPoolGlow != null )
			InvestigationPoolGlowStop();
		
		imageGlow.Hide( false );
		animPoolGlow = FadeSprite.Do( imageGlow, EZAnimation.ANIM_MODE.By, new Color( 1.0f, 1.0f, 1.0f, 0.0f ), new Color( 1.0f, 1.0f, 1.0f, 1.0f ), EZAnimation.cubicOut, -1, 0.0f, null, null );
	}
	
	protected void InvestigationPoolGlowStop()
	{
		// Safe to call when no glow is running; it always hides the sprite and drops the
		// reference.
		imageGlow.Hide( true );
		if ( animPoolGlow != null )
			animPoolGlow.Stop();
		animPoolGlow = null;
	}
	
	protected void CthluhuDisable()
	{
		isActive = false;
		UnloadTextures();
		
		InvestigationPoolGlowStop();
		
		// The root stays active while all children are deactivated, so this component remains live
		// for later UpdateFromModel calls.
		gameObject.SetActive( true );
		MyUnityHelpers.SetChildrenActive( gameObject, false );
	}
	
	protected void CthluhuEnable()
	{
		isActive = true;
		
		// isActive must be set first because LoadTextures does nothing while it is false.
		LoadTextures();
		
		gameObject.SetActive( true );
		MyUnityHelpers.SetChildrenActive( gameObject, true );
		
		// When called from UpdateFromModel the model is already non-null here; the log covers
		// other callers.
		model = GameModel.Instance.Campaign as CampaignCthulhu;
		if ( model == null )
		{
			Debug.Log( "CthulhuCampaignViewController.Setup() - Model's Campaign is NOT a cthulhu campaign" );
		}
		
		InvestigationPoolGlowStop();
		
		// Die drops are routed to this controller only once the panel has been enabled.
		dieDropHandler.dropDelegate = DieDroppedOnInvestigatorPool;
	}
	
	protected void ListenerAmulets( GameNotification note )
	{
		AudioManager.Instance.PlaySFx( AudioManager.Instance.headerGlyphAdded );
		// A full refresh re-reads the amulet flags; it also removes and re-adds the listeners from
		// inside a listener call.
		UpdateFromModel();
	}
	
	protected void ListenerProgressToOcean( GameNotification note )
	{
		DialogViewController dvc = DialogViewController.Instance;
		dvc.dialogCutscene.Type = DialogCampaignCutscene.CutsceneType.CthulhuTransition;
		dvc.ShowDialog( dvc.dialogCutscene );
		
		// The cutscene is shown first, then ProgressCampaign is posted with this controller as
		// sender.
		GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.ProgressCampaign ), this );
		
	}

	/// <summary>
	/// Registers nine handlers, and RemoveEventListeners must mirror each one. Both location end
	/// results share ListenerLocationEnded.
	/// </summary>
	protected void AddEventListeners( )
	{
		GameNotificationProcessor gnp = GameNotificationProcessor.Instance;
		gnp.AddEventListener( GameNotification.GameNotificationType.DiePoolBankChanged, ListenerInvestigatorCountChanged );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.Cthulhu_RlyehAppears, ListenerRylehAppears );
		gnp.AddEventListener( GameNotification.GameNotificationType.AmuletsChanged, ListenerAmulets );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.RlyehActiveLocation, ListenerRlyehActive );
		gnp.AddEventListener( GameNotification.GameNotificationType.RlyehBecameInactive, ListenerRlyehInactive );
		gnp.AddEventListener( GameNotification.GameNotificationType.LocationFailed, ListenerLocationEnded );
		gnp.AddEventListener( GameNotification.GameNotificationType.LocationSuccess, ListenerLocationEnded );
		gnp.AddEventListener( GameNotification.GameNotificationType.DiceRollAnimationCompleted, ListenerDiceRolled );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Cthulhu_ToOcean, ListenerProgressToOcean );
	}
	
	protected void RemoveEventListeners( )
	{
		GameNotificationProcessor gnp = GameNotificationProcessor.Instance;
		gnp.RemoveEventListener( GameNotification.GameNotificationType.DiePoolBankChanged, ListenerInvestigatorCountChanged );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.Cthulhu_RlyehAppears, ListenerRylehAppears );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.AmuletsChanged, ListenerAmulets );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.RlyehActiveLocation, ListenerRlyehActive );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.RlyehBecameInactive, ListenerRlyehInactive );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.LocationFailed, ListenerLocationEnded );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.LocationSuccess, ListenerLocationEnded );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.DiceRollAnimationCompleted, ListenerDiceRolled );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Cthulhu_ToOcean, ListenerProgressToOcean );
	}
	#endregion
	
}
