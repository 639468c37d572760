/*
 * Drives the right-edge HUD panel for the Ithaqua campaign, showing either a supply crate graphic
 * with a count or an alive/dead character frame, chosen by campaign stage. UpdateFromModel is the
 * entry point. It disables the panel when the campaign is not Ithaqua; otherwise it enables the
 * panel once (textures, listeners, model) and picks the display: stage 0 hidden, stages 1 to 5
 * supplies, later stages the character. Notification listeners react to supply changes with
 * sounds, show story and storm dialogs, and at each investigator turn spend a supply or, with none
 * left, stamina. The isActive and model fields are shared by all of these, and battleDialogNeeded
 * makes the first-battle dialog fire once.
 */
using UnityEngine;
using System.Collections;

public class IthaquaCampaignViewController : MonoBehaviour 
{
	public static string kTag = "IthaquaCampaignVC";
	
	public UIButton buttonInteract;
	public SpriteText textSupplyCount;
	public PackedSprite imageGraphic;
	const string kSupplyFrame = "SupplyCrates";
	const string kAshleyAlive = "Ashley_Alive";
	const string kAshleyDead = "Ashley_Dead";
	bool inputEnabled = true;
	public Material matIthaquaAtlas;
	const string kIthaquaAtlasResource = "Atlases/IthaquaStuff";	 
	
	/// <summary>
	/// Filled in Awake by LayoutHelper.DockToRightSide and used by HUDHide and HUDShow.
	/// </summary>
	float showX, hideX;
	bool isActive = false;
	CampaignIthaqua model = null;
	/// <summary>
	/// One-shot flag for the Ithaqua_Battle1 dialog and sound; nothing here sets it back to true.
	/// </summary>
	bool battleDialogNeeded = true;
	/// <summary>
	/// World z recorded in Awake, so RevertZDepth can undo SetZDepth.
	/// </summary>
	float normalZDepth = 0;
	
	void Awake()
	{
		LayoutHelper.DockToRightSide( transform, out showX, out hideX );
		normalZDepth = transform.position.z;
	}
	
	void Start()
	{
		
	}
	
	public void EnableVC()
	{
		// isActive must be set before LoadTextures, which does nothing while it is false.
		isActive = true;
		LoadTextures();
		
		RemoveEventListeners();
		AddEventListeners();
		
		gameObject.SetActive( true );
		MyUnityHelpers.SetChildrenActive( gameObject, true );
		
		// Stays null when the campaign is not Ithaqua, and SupplyTapped then ignores taps.
		model = GameModel.Instance.Campaign as CampaignIthaqua;
	}
	
	public void DisableVC()
	{
		isActive = false;
		
		UnloadTextures();
		
		RemoveEventListeners();
		
		// The root stays active while its children are hidden, so the component can be re-enabled
		// by a later UpdateFromModel.
		gameObject.SetActive( true );
		MyUnityHelpers.SetChildrenActive( gameObject, false );
		RemoveEventListeners();
		UnloadTextures();
	}
	
	public void HUDHide( bool animated )
	{
		Vector3 newPosition = new Vector3( hideX, transform.localPosition.y, transform.localPosition.z ); 
		// Only x changes; the animated move takes 0.5 s with linear easing.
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
	
	public void SetZDepth( float newDepth )
	{
		// Temporary depth change; RevertZDepth restores the z recorded in Awake.
		LayoutHelper.SetZDepth( transform, newDepth );
	}
	
	public void RevertZDepth()
	{
		LayoutHelper.SetZDepth( transform, normalZDepth );
	}
	
	public void SetInputEnabled( bool isEnabled )
	{
		inputEnabled = isEnabled;
	}
	
	public void SupplyTapped()
	{
		// Taps are ignored with no model, with input disabled, or while any dialog is already
		// showing.
		if ( model == null || inputEnabled == false || DialogViewController.Instance.DialogShowing() )
			return;
		
		// The stage threshold matches UpdateFromModel: stages below 6 show supplies and open the
		// supply dialog, later stages open the character dialog.
		if ( (int)model.CurrentStage < 6 )
		{
			DialogViewController.Instance.ShowDialog( DialogViewController.Instance.dialogIthaquaSupplyMuseum );
		}
		else
		{
			DialogViewController.Instance.ShowDialog( DialogViewController.Instance.dialogIthaquaAshley );
		}
	}
	
	#region callbacks (layout)
	public void UpdateFromModel()
	{
		// Reads the campaign directly rather than the model field, so it works before EnableVC has
		// run.
		CampaignIthaqua campaign = GameModel.Instance.Campaign as CampaignIthaqua;
		if ( campaign == null )
		{
			DisableVC();
			return;
		}
		if ( isActive == false )
		{
			EnableVC();
		}
		
		// turn supply/ashley on/off
		if ( (int)campaign.CurrentStage == 0 )
		{
			imageGraphic.Hide( true );
			textSupplyCount.Text = string.Empty;
			buttonInteract.controlIsEnabled = false;
		}
		else if ( (int)campaign.CurrentStage <= 5 )
		{
			imageGraphic.Hide( false );
			buttonInteract.controlIsEnabled = true;
			
			imageGraphic.PlayAnim( kSupplyFrame );
			textSupplyCount.Text = campaign.SupplyCount.ToString();
		}
		else
		{
			imageGraphic.Hide( false );
			buttonInteract.controlIsEnabled = true;
			// The count is cleared in the character stages, so the supply text is empty there.
			textSupplyCount.Text = string.Empty;
			
			if ( campaign.AshleyAlive )
			{
				imageGraphic.PlayAnim( kAshleyAlive );
			}
			else
			{
				imageGraphic.PlayAnim( kAshleyDead );
			}
		}
	}
	#endregion
	
	public void LoadTextures()
	{
		// While the panel is inactive, the atlas is not assigned.
		if ( isActive )
			ResourceWrapper.Instance.SetMaterialTexture( kIthaquaAtlasResource, matIthaquaAtlas );
	}

	public void UnloadTextures()
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( matIthaquaAtlas );
	}
	
	#region callbacks
	/// <summary>
	/// Registers eleven handlers that RemoveEventListeners must mirror exactly. Four
	/// story-progression types share ListenerStoryProgression.
	/// </summary>
	protected void AddEventListeners()
	{
		GameNotificationProcessor gnp = GameNotificationProcessor.Instance;
		gnp.AddEventListener( GameNotification.GameNotificationType.SupplyChanged, ListenerSupplyCountChanged );
		gnp.AddEventListener( GameNotification.GameNotificationType.NextInvestigatorTurnStart, ListenerNewInvestigator );
		gnp.AddEventListener( GameNotification.GameNotificationType.AshlyDied, ListenerShowAshleyDied );
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum, ListenerCutsceneProgression );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_PreMuseumCompleted, ListenerPremuseumCompleted );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin, ListenerStoryProgression );
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine, ListenerStoryProgression );
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones, ListenerStoryProgression );
		gnp.AddEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle, ListenerStoryProgression );
		
		gnp.AddEventListener( GameNotification.GameNotificationType.StormEffect, ListenerStormEffect ); 
		gnp.AddEventListener( GameNotification.GameNotificationType.LocationPlayReady, ListenerBattle1Started ); 
	}
	
	protected void RemoveEventListeners()
	{
		GameNotificationProcessor gnp = GameNotificationProcessor.Instance;
		gnp.RemoveEventListener( GameNotification.GameNotificationType.SupplyChanged, ListenerSupplyCountChanged );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.NextInvestigatorTurnStart, ListenerNewInvestigator );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.AshlyDied, ListenerShowAshleyDied );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum, ListenerCutsceneProgression );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_PreMuseumCompleted, ListenerPremuseumCompleted );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin, ListenerStoryProgression );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine, ListenerStoryProgression );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones, ListenerStoryProgression );
		gnp.RemoveEventListener( GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle, ListenerStoryProgression );
		
		gnp.RemoveEventListener( GameNotification.GameNotificationType.StormEffect, ListenerStormEffect ); 
		gnp.RemoveEventListener( GameNotification.GameNotificationType.LocationPlayReady, ListenerBattle1Started ); 
	}
	
	protected void ListenerCutsceneProgression( GameNotification note )
	{
		DialogViewController dvc = DialogViewController.Instance;
		dvc.dialogCutscene.Type = DialogCampaignCutscene.CutsceneType.IthaquaLeaveMuseum;
		dvc.ShowDialog( dvc.dialogCutscene );
		
		// The cutscene is shown first, then ProgressCampaign is posted with this controller as
		// sender.
		GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.ProgressCampaign ), this );
	}
	
	protected void ListenerStoryProgression( GameNotification note )
	{
		// The dialog receives the notification itself, so it can tell which progression step
		// fired.
		DialogViewController.Instance.dialogIthaquaStory.LoadModel( note );
		DialogViewController.Instance.ShowDialog( DialogViewController.Instance.dialogIthaquaStory );
		
		GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.ProgressCampaign ), this );
	}
	
	protected void ListenerPremuseumCompleted( GameNotification note )
	{
		DialogViewController.Instance.ShowDialog( DialogViewController.Instance.dialogNewGame );
	}
	
	protected void ListenerShowAshleyDied( GameNotification note )
	{
		// Not needed for now, since the totem disappears.
	}
		
	protected void ListenerSupplyCountChanged( GameNotification note )
	{
		// The old and new counts are parsed from the displayed text around the refresh. A failed
		// parse sets the value to 0, so empty text counts as 0. For example, "4" becoming "3"
		// plays the lost sound, and empty text becoming "2" plays the gained sound.
		int oldCount = -1;
		int.TryParse( textSupplyCount.Text, out oldCount );
		
		UpdateFromModel();

		int newCount = -1;
		int.TryParse( textSupplyCount.Text, out newCount );
		if ( newCount > oldCount )
		{
			AudioManager.Instance.PlaySFx( AudioManager.Instance.ithaquaSupplyGained );
		}
		else if ( newCount < oldCount )
		{
			AudioManager.Instance.PlaySFx( AudioManager.Instance.ithaquaSupplyLost );
		}
	}
	
	protected void ListenerBattle1Started( GameNotification note )
	{
		// Runs only on LocationPlayReady for the Ithaqua_Battle1 location and only the first time.
		// SupplyTapped may still return early if a dialog is already open.
		if ( GameModel.Instance.ActiveLocation.ID == Location.LocationID.Ithaqua_Battle1 && battleDialogNeeded )
		{
			SupplyTapped();
			battleDialogNeeded = false;
			StartCoroutine( CoroutineBattle1Started() );
		}
	}
	
	protected IEnumerator CoroutineBattle1Started()
	{
		AudioClip audioClipEnter = (AudioClip)Resources.Load("Audio/SFx/ithaqua");
		AudioManager.Instance.PlaySFx( audioClipEnter );
		// The clip is unloaded only after its length plus 0.5 s, so it is not released while it is
		// playing.
		yield return new WaitForSeconds ( audioClipEnter.length + 0.5f );
		Resources.UnloadAsset( audioClipEnter );
	}
		
	protected void ListenerNewInvestigator( GameNotification note )
	{
		CampaignIthaqua campaign = GameModel.Instance.Campaign as CampaignIthaqua;
		if ( campaign == null )
			return;
		
		// prevent this routine from running during intro/outro cutscene.
		if ( campaign.CurrentStage == CampaignIthaqua.CampaignStage.Museum || (int)campaign.CurrentStage > 5 || (int)campaign.CurrentStage == 0 )
			return;
		
		HeaderViewController header = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
		
		Vector3 newPosition;
		// With supplies left, the header animates from the investigator button and posts a Supply
		// notification of -1. With none, it animates from the supply count and posts
		// StaminaCurrent of -2. Positions are converted to screen space through Camera.main.
		if ( campaign.SupplyCount > 0 )
		{
			newPosition = Camera.main.WorldToScreenPoint( header.investigatorMiniView.buttonInvestigator.transform.position );
			header.AnimateAndPostNotification( 
				new GameNotification( GameNotification.GameNotificationType.Supply, -1 ), 
				newPosition,
				null );
		}
		else
		{
			newPosition = Camera.main.WorldToScreenPoint( textSupplyCount.transform.position );
			header.AnimateAndPostNotification( 
				new GameNotification( GameNotification.GameNotificationType.StaminaCurrent, -2 ), 
				newPosition, 
				null );
		}
	}
	
	protected void ListenerStormEffect( GameNotification note )
	{
		DialogViewController.Instance.ShowDialog( DialogViewController.Instance.dialogIthaquaStorm );
	}
	#endregion
}
