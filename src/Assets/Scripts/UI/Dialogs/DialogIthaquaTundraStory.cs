/*
 * Plays a campaign map cutscene for a queue of progress notifications. LoadModel queues them, and
 * Show caches the camera position, loads the map textures and starts a coroutine that covers the
 * screen, lays out the non-active investigators and calls ProcessNextPath. Each ProcessNextPath
 * dequeues one notification and picks its phase effect, screen positions and voice-over. It then
 * starts a named coroutine that reveals the earlier paths, animates the new path, the destination
 * marker, the flavor text and the effect views, and ends in FullyShowFinalState. NextSequence
 * jumps to that final state and runs AnimateEffectsForPlayers, which fires each visible effect as
 * header notifications, counting open animations in numPendingAnimations, then moves to the next
 * queued path or confirms the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogIthaquaTundraStory : DialogBase 
{
	public Material matMapBG;
	/// <summary>
	/// Tiled background material; Show sets its texture scale to 4 by 3 and CoroutineAnimateHide
	/// puts it back to 1 by 1.
	/// </summary>
	public Material matTiledMapBG;
	/// <summary>
	/// Receives the marker texture chosen by LoadImageForDestination for the current notification.
	/// </summary>
	public Material matDestinationBG;
	public PackedSprite spriteDarkening;
	public GameObject destinationMesh;
	/// <summary>
	/// Marker sprites for the four path segments in display order. GetMarkerPathForNotification
	/// maps ToCabin, ToMine, ToFieldOfBones and FinalBattle to lists 1 to 4, and ShowPathTraversed
	/// treats the last entry of each list as the segment's end point.
	/// </summary>
	public List<PackedSprite> markersPath1;
	public List<PackedSprite> markersPath2;
	public List<PackedSprite> markersPath3;
	public List<PackedSprite> markersPath4;

	/// <summary>
	/// Set by ProcessNextPath; the animation coroutine and FullyShowFinalState read it to choose
	/// markers and the destination image.
	/// </summary>
	private GameNotification currentPathToShow;
	/// <summary>
	/// Phase effect taken from the campaign for currentPathToShow; it supplies the voice-over clip,
	/// the flavor text and the list of effect notifications.
	/// </summary>
	private CampaignIthaqua.PhaseEffect phaseEffectToShow;

	public Transform showCameraPosition;
	/// <summary>
	/// Camera rig position captured in Show and restored in CoroutineAnimateHide, since every path
	/// animation moves the rig to showCameraPosition.
	/// </summary>
	private Vector3 v3StartCameraPosition;

	public Transform transEffectParent;

	public HeaderNotificationView prefabNotificationView;
	private const float kEffectAnimDuration = 0.5f;

	/// <summary>
	/// Shared count of running header notification animations, raised when one starts and lowered
	/// by the completion delegates. AnimateEffectsForPlayers and every concurrent
	/// CoroutineFireHeaderNotifications run wait on this one counter, so each waits until all open
	/// animations have finished, not just its own.
	/// </summary>
	private int numPendingAnimations;

	private Color colorHiddenText = new Color(1,1,1,0);
	private Color colorVisibleText = new Color(1,1,1,1);
	private Color colorHiddenBG = new Color(0,0,0,0);
	/// <summary>
	/// The darkening fades to 80% opaque black; the text fades from transparent white to opaque
	/// white.
	/// </summary>
	private Color colorVisibleBG = new Color(0,0,0,0.8f);

	/// <summary>
	/// Per-destination local positions applied in ProcessNextPath. LeaveMuseum and ToCabin share
	/// text position 1 and effects position 1, while the three later destinations share text
	/// position 2.
	/// </summary>
	private Vector3 v3DestinationPosition0 = new Vector3(1.5f,-4f,0.5f);
	private Vector3 v3TextPosition1 = new Vector3(-8,6f,0.25f);
	private Vector3 v3DestinationPosition1 = new Vector3(-5.5f,0f,0.5f);
	private Vector3 v3EffectsPosition1 = new Vector3(-5.5f,-3.5f,-0.5f);
	private Vector3 v3TextPosition2 = new Vector3(-8f,-1.75f,0.25f);
	private Vector3 v3DestinationPosition2 = new Vector3(-4.5f,4,0.5f);
	private Vector3 v3EffectsPosition2 = new Vector3(-2f,6.3f,-0.5f);
	private Vector3 v3DestinationPosition3 = new Vector3(2.6f,4.5f,0.5f);
	private Vector3 v3EffectsPosition3 = new Vector3(2.4f,1.75f,-0.5f);
	private Vector3 v3DestinationPosition4 = new Vector3(6f,3.3f,0.5f);
	private Vector3 v3EffectsPosition4 = new Vector3(6f,6.4f,-0.5f);
	private Vector3 v3DestinationScale = new Vector3(2.5f,2.5f,2.5f);

	/// <summary>
	/// Filled by LoadModel and drained one entry per ProcessNextPath; AnimateEffectsForPlayers
	/// checks its count to choose between another path and closing.
	/// </summary>
	private Queue<GameNotification> queuePendingNotifications = new Queue<GameNotification>();

	public List<InvestigatorSelectFullView> otherInvestigatorViews = new List<InvestigatorSelectFullView>();
	/// <summary>
	/// Endpoints of the row used to lay out the non-active investigators' views; both sit at y
	/// -7.8, and the views take z from the start point.
	/// </summary>
	private Vector3 v3OtherInvestigatorsStart = new Vector3(-5,-7.8f,0);
	private Vector3 v3OtherInvestigatorsEnd = new Vector3(5,-7.8f,0);
	public List<ResultView> effectViews = new List<ResultView>();
	
	/// <summary>
	/// Row endpoints for the effect views, relative to transEffectParent; the Vector3 values are
	/// narrowed to Vector2 here.
	/// </summary>
	private Vector2 effectsLeft = new Vector3(-4.0f,0.0f);
	private Vector2 effectsRight = new Vector3(4.0f,0.0f);
	/// <summary>
	/// Effect views grow from zero width and height to full size; z stays 1 throughout.
	/// </summary>
	private Vector3 effectStartScale = new Vector3(0,0,1);
	private Vector3 effectEndScale = new Vector3(1,1,1);
	
	const string kStoryEnterSFx = "Audio/SFx/worldmap";
	private AudioClip audioCutsceneVO;
	private AudioClip audioStoryEnter;
	private GameModel game;
	
	private const string kCrossAnim = "Cross";
	private const string kDotAnim = "Dot";
	private const float kNormalDotSize = 0.3f;
	private const float kSightDotSize = 0.5f;
	private const float kCrossSize = 0.8f;
	
	/// <summary>
	/// Links each notification view flying toward a team member to that member's view, so
	/// AnimationDelegateExtraNotificationDone knows where to apply the effect when the flight ends.
	/// Views flying to the active investigator are not added.
	/// </summary>
	private Dictionary<HeaderNotificationView, InvestigatorSelectFullView> teamNotifications = new Dictionary<HeaderNotificationView, InvestigatorSelectFullView>();
	/// <summary>
	/// Added to the z of every spawned notification's start and end positions, shifting them one
	/// unit toward negative z.
	/// </summary>
	private float kExtraNotificationOffsetZ = -1.0f;

	/// <summary>
	/// Only queues the notification. Show later dequeues, so at least one notification must be
	/// queued before Show or Queue.Dequeue throws.
	/// </summary>
	public void LoadModel(GameNotification toShow)
	{
		queuePendingNotifications.Enqueue(toShow);
	}
	
	public override void Show()
	{
		// Stored before any path moves the camera rig.
		v3StartCameraPosition = Camera.main.transform.parent.position;
		
		game = GameModel.Instance;
		
		gameObject.SetActive(true);
		// The dialog root becomes active, but its children stay hidden until CoroutineShowInitial
		// has run the blind transition.
		MyUnityHelpers.SetChildrenActive(gameObject,false);
		
		ResourceWrapper.Instance.SetMaterialTexture("Atlases/MapBackgroundTile", matTiledMapBG);
		matTiledMapBG.mainTextureScale = new Vector2(4, 3);
		ResourceWrapper.Instance.SetMaterialTexture("Maps/Ithaqua_World", matMapBG);
		audioStoryEnter = (AudioClip)Resources.Load(kStoryEnterSFx);
		
		StartCoroutine(CoroutineShowInitial());
	}
	
	protected IEnumerator CoroutineShowInitial()
	{
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		// AnimateBlindsStandardSpeed returns the length of the transition, and that length is used
		// as the wait, so the steps below run once the transition is over.
		yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1f));
		hVC.PendingPortalQty = 0;
		// Header input stays off for the whole sequence; CoroutineAnimateHide turns it back on.
		hVC.SetInputEnabled(false);
				
		List<Investigator> otherInvestigators = new List<Investigator>();
		List<Investigator> allInvestigators = game.GetAllInvestigators();
		// Collects every investigator except the active one, because notifications for the active
		// investigator fly to the header's mini view instead.
		foreach(Investigator curInv in allInvestigators)
		{
			if(curInv == game.ActiveInvestigator)
				continue;
			otherInvestigators.Add(curInv);
		}
		
		MyUnityHelpers.SetChildrenActive(gameObject,true);
		
		// One position per other investigator between the row endpoints; only the first
		// otherInvestigators.Count entries are read.
		List<Vector2> viewPositions = LayoutHelper.GridPyramid2DLayoutObjects(otherInvestigators.Count,v3OtherInvestigatorsStart,v3OtherInvestigatorsEnd,1,3);
		
		InvestigatorSelectFullView curView=null;
		// Views beyond the number of other investigators are deactivated. For example, with 4
		// investigators and 5 views, views 0 to 2 load investigators and views 3 and 4 are hidden.
		// CoroutineFireHeaderNotifications relies on activeInHierarchy to skip the hidden ones.
		for(int i=0;i<otherInvestigatorViews.Count;i++)
		{
			curView = otherInvestigatorViews[i];
			if(i >= otherInvestigators.Count)
			{
				curView.gameObject.SetActive(false);
			}
			else
			{
                curView.gameObject.SetActive(true);
                curView.LoadInvestigator(otherInvestigators[i]);
                curView.transform.localPosition = new Vector3(viewPositions[i].x,viewPositions[i].y, v3OtherInvestigatorsStart.z);
                // The views are display only during the cutscene.
                curView.SetButtonSelectable(false);
			}
		}
		
		NameplateView.Instance.HideNameplate(false);
		LocationPlayViewController playVC = GameObject.FindGameObjectWithTag(LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		playVC.diceView.Hide(false);
		
		Camera positionCam = Camera.main;
		if(positionCam != null)
		{
			// Takes the world x of the screen's right edge, using the button's z as the viewport
			// depth, then places the button 0.5 units inside that edge while keeping its y and z.
			Vector3 rightEdge = positionCam.ViewportToWorldPoint(new Vector3(1,0.0f,buttonConfirm.transform.position.z));
			buttonConfirm.transform.position = new Vector3(rightEdge.x - 0.5f,buttonConfirm.transform.position.y,buttonConfirm.transform.position.z);
		}
		// Starts the first path; LoadModel must already have queued a notification.
		ProcessNextPath();
	}
	
	protected override void AnimateHide()
	{
		StartCoroutine(CoroutineAnimateHide());
	}
	
	protected IEnumerator CoroutineAnimateHide()
	{
		// Waits for the blind transition before tearing down, so the cleanup happens behind it.
		float fDuration = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>().transitionBlinds.AnimateBlindsStandardSpeed(1f);
		yield return new WaitForSeconds(fDuration);
		
		// Return the camera to its starting position now that we're reloading the world map.
		Camera mainCam = Camera.main;
		mainCam.transform.parent.position = v3StartCameraPosition;
		
		HideAll();
		NameplateView.Instance.ShowNameplate(false);
		
		// The dialog controller is told the dialog ended before input is re-enabled and resources
		// are released.
		DialogViewController.Instance.DialogEnded(this);
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		hVC.SetInputEnabled(true);
		
		UnloadResources();
		matTiledMapBG.mainTextureScale = new Vector2(1, 1);
		
		// Short delay before deactivating the object; deactivation also stops any coroutine still
		// running on it.
		yield return new WaitForSeconds(0.1f);
		
		gameObject.SetActive(false);
	}
	
	protected void HideAll()
	{
		// Resets every element the path sequence shows, including all four marker lists, so each
		// path starts from an empty map.
		destinationMesh.SetActive(false);
		spriteDarkening.Hide(true);
		buttonConfirm.Hide(true);
		textTitle.Hide(true);
		spriteDarkening.Hide(true);
		foreach(ResultView resutlView in effectViews)
		{
			resutlView.SetVisible(false);
		}
		foreach(PackedSprite curSprite in markersPath1)
		{
			curSprite.Hide(true);
		}
		foreach(PackedSprite curSprite in markersPath2)
		{
			curSprite.Hide(true);
		}
		foreach(PackedSprite curSprite in markersPath3)
		{
			curSprite.Hide(true);
		}
		foreach(PackedSprite curSprite in markersPath4)
		{
			curSprite.Hide(true);
		}
	}
	
	protected void NextSequence()
	{
		// Brings the current path to its end state at once, even if the animation coroutine is
		// only partway through. FullyShowFinalState shows the confirm button, so it is hidden
		// again right after to stop it firing twice while the effects play.
		FullyShowFinalState();
		
		buttonConfirm.Hide(true);
		
		// Stopping by name works because ProcessNextPath starts this coroutine with the string
		// overload. Stopping it means none of its remaining steps, such as scaling effect views up
		// from zero, run after the final state is set.
		StopCoroutine("CoroutineAnimatePathMarkerForCurrent");
		
		StartCoroutine(AnimateEffectsForPlayers());
	}
	
	protected void ProcessNextPath()
	{
		HideAll();
		// Cast with as; each case below calls the result, so the campaign must be a
		// CampaignIthaqua.
		CampaignIthaqua toProcess = (GameModel.Instance.Campaign as CampaignIthaqua);
		
		// Throws if the queue is empty; AnimateEffectsForPlayers checks Count before calling this
		// again.
		currentPathToShow = queuePendingNotifications.Dequeue();
		// Each destination selects its phase effect and the local positions of the title, the
		// destination marker and the effects group. An ID outside these five cases leaves
		// phaseEffectToShow as it was.
		switch(currentPathToShow.ID)
		{
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum:
			phaseEffectToShow = toProcess.GetPhaseEffectArrival();
			textTitle.transform.localPosition = v3TextPosition1;
			destinationMesh.transform.localPosition = v3DestinationPosition0;
			transEffectParent.transform.localPosition = v3EffectsPosition1;
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin:
			phaseEffectToShow = toProcess.GetPhaseEffectCabin();
			textTitle.transform.localPosition = v3TextPosition1;
			destinationMesh.transform.localPosition = v3DestinationPosition1;
			transEffectParent.transform.localPosition = v3EffectsPosition1;
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine:
			phaseEffectToShow = toProcess.GetPhaseEffectForMine();
			textTitle.transform.localPosition = v3TextPosition2;
			destinationMesh.transform.localPosition = v3DestinationPosition2;
			transEffectParent.transform.localPosition = v3EffectsPosition2;
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones:
			phaseEffectToShow = toProcess.GetPhaseEffectForFoB();
			textTitle.transform.localPosition = v3TextPosition2;
			destinationMesh.transform.localPosition = v3DestinationPosition3;
			transEffectParent.transform.localPosition = v3EffectsPosition3;
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle:
			phaseEffectToShow = toProcess.GetPhaseEffectForFinalBattle();
			textTitle.transform.localPosition = v3TextPosition2;
			destinationMesh.transform.localPosition = v3DestinationPosition4;
			transEffectParent.transform.localPosition = v3EffectsPosition4;
			break;
		}
		
		// Needs phaseEffectToShow to be set by the switch above.
		LoadVoiceOverForPhaseEffect();
		
		// Started by name so NextSequence can stop it with StopCoroutine(string).
		StartCoroutine("CoroutineAnimatePathMarkerForCurrent");
	}
	
	protected CampaignIthaqua.PhaseEffect GetPhaseEffectForNotification(GameNotification curPhaseNotification)
	{
		CampaignIthaqua toProcess = (GameModel.Instance.Campaign as CampaignIthaqua);
		
		if(toProcess == null)
			return null;
		
		return null;
	}
	
	protected void LoadVoiceOverForPhaseEffect()
	{
		// Releases the previous path's clip before loading the next one, so only one voice-over is
		// held at a time.
		if(audioCutsceneVO != null)
		{
			Resources.UnloadAsset(audioCutsceneVO);
			audioCutsceneVO = null;
		}
		
		const string kPhaseEffectFileLocationBase = "Audio/Cutscenes/Ithaqua/";
		string kFileNameToLoad = kPhaseEffectFileLocationBase;
		// Appends a clip name for each phase effect to the folder path; for example, Mine2 gives
		// Audio/Cutscenes/Ithaqua/MineBear. Start appends nothing.
		switch(phaseEffectToShow.id)
		{
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Start:
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Cabin1:
			kFileNameToLoad +="CabinNoEffect";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Cabin2:
			kFileNameToLoad +="CabinSupply13";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Cabin3:
			kFileNameToLoad +="CabinSupply46";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Cabin4:
			kFileNameToLoad +="CabinAdvanceClock";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Cabin5:
			kFileNameToLoad +="CabinElderSign";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Mine1:
			kFileNameToLoad +="MineNoEffect";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Mine2:
			kFileNameToLoad +="MineBear";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Mine3:
			kFileNameToLoad +="MineSupply13";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.Mine4:
			kFileNameToLoad +="MineElderSign";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.FoB1:
			kFileNameToLoad +="FieldNoEffect";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.FoB2:
			kFileNameToLoad +="FieldReset8";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.FoB3:
			kFileNameToLoad +="FieldWolves";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.FoB4:
			kFileNameToLoad +="FieldLoseAll";
			break;
		case CampaignIthaqua.PhaseEffect.PhaseEffectID.End:
			kFileNameToLoad +="IthaquaCave";
			break;
		}
		
		// Resources.Load returns null when no asset exists at the path.
		audioCutsceneVO = (AudioClip)Resources.Load(kFileNameToLoad);
	}
	
	protected void PrepareMapForCurrent()
	{
		// Shows, without animation, every segment before the current one; for example,
		// ToFieldOfBones reveals paths 2 and 1. LeaveMuseum and ToCabin have no earlier segment,
		// so nothing is shown for them here.
		switch(currentPathToShow.ID)
		{
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle:
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones));
			
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine));
			
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin));
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones:
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine));
			
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin));
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine:
			ShowPathTraversed(GetMarkerPathForNotification (GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin));
			break;
		}
	}
	
	/// <summary>
	/// Expects a non-empty list, since the last marker is read by index; PrepareMapForCurrent
	/// passes only the four mapped lists. The last marker is switched to the dot animation at size
	/// 0.5 to mark the reached point.
	/// </summary>
	protected void ShowPathTraversed(List<PackedSprite> travelMarkers)
	{
		foreach(PackedSprite curMarker in travelMarkers)
		{
			curMarker.Hide(false);
		}
		PackedSprite endMarker = travelMarkers[travelMarkers.Count-1];
		endMarker.PlayAnim(kDotAnim);
		endMarker.SetSize(kSightDotSize,kSightDotSize);
	}
	
	protected List<PackedSprite> GetMarkerPathForNotification(GameNotification.GameNotificationType notificationToGetPathFor)
	{
		switch(notificationToGetPathFor)
		{
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin:
			return markersPath1;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine:
			return markersPath2;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones:
			return markersPath3;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle:
			return markersPath4;
		}
		// Any other notification, such as LeaveMuseum, gets an empty list, so the marker loops
		// that use it do nothing.
		return new List<PackedSprite>() ;
	}
	
	protected void LoadImageForDestination(GameNotification pathDestination)
	{
		string kResourcePath = "Maps/Markers/";
		switch(pathDestination.ID)
		{
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum:
			kResourcePath += "MarkerCamp";
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToCabin:
			kResourcePath += "MarkerCabin";
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToMine:
			kResourcePath += "MarkerMine";
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_ToFieldOfBones:
			kResourcePath += "MarkerBones";
			break;
		case GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_FinalBattle:
			kResourcePath += "MarkerCave";
			break;
		// For an unlisted ID, matDestinationBG keeps its current texture.
		default:
			return;
		}
		
		ResourceWrapper.Instance.SetMaterialTexture(kResourcePath, matDestinationBG);
	}
	
	protected IEnumerator CoroutineAnimatePathMarkerForCurrent()
	{
		// Rebuilds the scene while the first blind transition runs. It repeats the layout from
		// CoroutineShowInitial so each path starts from the current investigator list.
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1f));
		
		List<Investigator> otherInvestigators = new List<Investigator>();
		List<Investigator> allInvestigators = game.GetAllInvestigators();
		foreach(Investigator curInv in allInvestigators)
		{
			if(curInv == game.ActiveInvestigator)
				continue;
			otherInvestigators.Add(curInv);
		}
		
		gameObject.SetActive(true);

		
		List<Vector2> viewPositions = LayoutHelper.GridPyramid2DLayoutObjects(otherInvestigators.Count,v3OtherInvestigatorsStart,v3OtherInvestigatorsEnd,1,3);
		
		InvestigatorSelectFullView curView=null;
		for(int i=0;i<otherInvestigatorViews.Count;i++)
		{
			curView = otherInvestigatorViews[i];
			if(i >= otherInvestigators.Count)
			{
				curView.gameObject.SetActive(false);
			}
			else
			{
                curView.gameObject.SetActive(true);
                curView.LoadInvestigator(otherInvestigators[i]);
                curView.transform.localPosition = new Vector3(viewPositions[i].x,viewPositions[i].y, v3OtherInvestigatorsStart.z);
                curView.SetButtonSelectable(false);
			}
		}
		NameplateView.Instance.HideNameplate(false);
		// HideAll clears the previous path before PrepareMapForCurrent reveals the earlier
		// segments again.
		HideAll();
		
		PrepareMapForCurrent();
		
		Camera mainCam = Camera.main;
		// Moves the camera rig to the map view; CoroutineAnimateHide moves it back.
		mainCam.transform.parent.position = showCameraPosition.position;
		
		// The second blind transition, with argument 0, runs only after the map is fully prepared.
		yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(0));
		AudioManager.Instance.PlaySFx(audioStoryEnter);
		
		List<PackedSprite> pathToShow = GetMarkerPathForNotification(currentPathToShow.ID);
		// Markers appear one at a time, each scaling up over 0.1 seconds with a 0.1 second wait.
		// For example, 6 markers take 0.6 seconds, and another 0.5 seconds pass before the
		// destination appears.
		foreach(PackedSprite toShowAnimated in pathToShow)
		{
			toShowAnimated.Hide(false);
			AnimateScale.Do(toShowAnimated.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0,0,0), new Vector3(1.0f,1.0f,1.0f), EZAnimation.cubicOut, 0.1f, 0.0f, null, null);
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return new WaitForSeconds(0.5f);
		
		LoadImageForDestination(currentPathToShow);
		destinationMesh.SetActive(true);
		// The destination grows from zero to 2.5 scale over 0.5 seconds, followed by a 2 second
		// hold before the voice-over starts.
		AnimateScale.Do(destinationMesh, EZAnimation.ANIM_MODE.FromTo, new Vector3(0,0,0), v3DestinationScale, EZAnimation.cubicOut, 0.5f, 0.0f, null, null);
		
		yield return new WaitForSeconds(2f);
		
		AudioManager.Instance.PlaySFx(audioCutsceneVO);
		
		textTitle.Hide(false);
		textTitle.Text = phaseEffectToShow.flavor;
		spriteDarkening.Hide(false);
		// The text and the darkening fade in together over 0.5 seconds, and the effects start one
		// second later.
		FadeText.Do(textTitle, EZAnimation.ANIM_MODE.FromTo, colorHiddenText, colorVisibleText, EZAnimation.linear, 0.5f, 0.0f, null, null);
		FadeSprite.Do(spriteDarkening, EZAnimation.ANIM_MODE.FromTo, colorHiddenBG, colorVisibleBG, EZAnimation.linear, 0.5f, 0.0f, null, null);
		
		yield return new WaitForSeconds(1f);
		
		// With no effects, the effect views stay hidden as HideAll left them.
		if(phaseEffectToShow.effects.Count >= 1)
		{
			// One layout position per effect; views past the effect count are hidden. For example,
			// with 2 effects and 3 views, views 0 and 1 load effects 0 and 1 and view 2 is hidden.
			List<Vector2> layoutPoints = LayoutHelper.GridPyramid2DLayoutObjects(phaseEffectToShow.effects.Count,effectsLeft,effectsRight,1,effectViews.Count);
			
			for(int i=0;i<effectViews.Count;i++)
			{
				ResultView curEffectView = effectViews[i] ;
				if(i >= phaseEffectToShow.effects.Count)
				{
					curEffectView.SetVisible(false);
				}
				else
				{
					curEffectView.SetVisible(true);
					GameNotification toPost = phaseEffectToShow.effects[i];
					// Sets the campaign as the notification's source before the view loads it.
					toPost.Source = game.Campaign;
					curEffectView.LoadModel(toPost);
					
					curEffectView.transform.localPosition = layoutPoints[i];
					
					AnimateScale.Do(curEffectView.gameObject, EZAnimation.ANIM_MODE.FromTo, effectStartScale, effectEndScale, EZAnimation.linear, 0.5f, 0.0f, null, null);
					// Each visible effect finishes its 0.5 second scale-in before the next one
					// begins.
					yield return new WaitForSeconds(0.5f);
				}
			}
		}
		// Applies the same end state as NextSequence, so the screen matches whether the animation
		// ran to the end or was cut short.
		FullyShowFinalState();
	}
	
	/// <summary>
	/// Sets every element of the current path to its final value with no animation. It repeats the
	/// effect view loading so it gives the same result at whatever point the coroutine was stopped.
	/// </summary>
	protected void FullyShowFinalState()
	{
		//Reveal the untraveled paths
		List<PackedSprite> pathToShow = GetMarkerPathForNotification(currentPathToShow.ID);
		foreach(PackedSprite toShowAnimated in pathToShow)
		{
			toShowAnimated.Hide(false);
		}
		
		if(phaseEffectToShow.effects.Count >= 1)
		{
			List<Vector2> layoutPoints = LayoutHelper.GridPyramid2DLayoutObjects(phaseEffectToShow.effects.Count,effectsLeft,effectsRight,1,effectViews.Count);
			
			for(int i=0;i<effectViews.Count;i++)
			{
				ResultView curEffectView = effectViews[i] ;
				if(i >= phaseEffectToShow.effects.Count)
				{
					curEffectView.SetVisible(false);
				}
				else
				{
					curEffectView.SetVisible(true);
					GameNotification toPost = phaseEffectToShow.effects[i];
					toPost.Source = game.Campaign;
					curEffectView.LoadModel(toPost);
					// The scale is set directly, because an interrupted scale-in may have left the
					// view smaller.
					curEffectView.gameObject.transform.localScale = effectEndScale;
					curEffectView.transform.localPosition = layoutPoints[i];
				}
			}
		}
		
		destinationMesh.SetActive(true);
		destinationMesh.transform.localScale = v3DestinationScale;
		LoadImageForDestination(currentPathToShow);
		
		buttonConfirm.Hide(false);
		spriteDarkening.Hide(false);
		// Colors are set directly to the fade targets in case the fades had not finished or had
		// not started.
		spriteDarkening.color = colorVisibleBG;
		textTitle.Hide(false);
		textTitle.color = colorVisibleText;
	}
	
	protected IEnumerator AnimateEffectsForPlayers()
	{        
		List<GameNotification> convertedEffects = new List<GameNotification>(phaseEffectToShow.effects);
		GameModel.Instance.ConvertNotificationsForDisplay(convertedEffects);
		// Reset before any notification coroutine starts, so the wait below counts only this
		// round.
		numPendingAnimations = 0;
		foreach(ResultView curView in effectViews)
		{
			// Only the views made visible by FullyShowFinalState, one per effect, fire
			// notifications.
			if(curView.IsVisible)
			{
				StartCoroutine(CoroutineFireHeaderNotifications(curView));
			}
		}
		
		// Polls every frame until every header animation from every view has finished.
		while(numPendingAnimations > 0)
		{
			yield return 0;
		}
		
		yield return new WaitForSeconds(0.5f);
		// Shows the next queued path if there is one; otherwise the base dialog confirms and
		// closes.
		if(queuePendingNotifications.Count > 0)
		{
			ProcessNextPath();
		}
		else
		{
			base.ConfirmDialog();
		}
	}

	protected void AnimationDelegateHeaderAnimationDone()
	{
		numPendingAnimations--;
	}

	/// <summary>
	/// Lets the counter decrement be passed as an EZAnimation completion callback, which
	/// CreateHeaderNotificationToScaleZero does.
	/// </summary>
	protected void AnimationDelegateHeaderAnimationDone(EZAnimation anim)
	{
		AnimationDelegateHeaderAnimationDone();
	}
	
	private IEnumerator CoroutineFireHeaderNotifications(ResultView toPostNotification)
	{        
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		// Hides the source effect view; the spawned notification view takes its place on screen.
		toPostNotification.SetVisible(false);
		
		GameNotification notificationToFire = toPostNotification.ModelNotification;
		if(!notificationToFire.IsTeamEffect())
		{
			// Only animate the normal status notification if the value is not zero
			if(notificationToFire.Data != 0)
			{
				// The header controller is given a screen point, so the effect view's world
				// position is converted first.
				Vector3 screenPointOfnotification = Camera.main.WorldToScreenPoint(toPostNotification.transform.position);
				hVC.AnimateAndPostNotification(notificationToFire,screenPointOfnotification,AnimationDelegateHeaderAnimationDone);
			}
			else
			{
				CreateHeaderNotificationToScaleZero(notificationToFire,toPostNotification.transform.position);
			}
			// Counted after the animation starts; the wait below then covers this animation and
			// every other open one.
			numPendingAnimations++;
			while(numPendingAnimations > 0)
			{
				yield return 0;
			}
		}
		else
		{
			// Animate the one for the active Investigator.
			if(GameModel.Instance.ActiveInvestigator.CanApplyNotification(notificationToFire))
			{
				// Flies from the effect view to the header's investigator button. This view is not
				// added to teamNotifications, so on arrival it is only destroyed.
				CreateHeaderNotificationAnimation(notificationToFire,toPostNotification.transform.position,hVC.investigatorMiniView.buttonInvestigator.transform.position);
				numPendingAnimations += 1;
			}
			
			//Fire an extra notification for each team member
			foreach(InvestigatorSelectFullView otherInvView in otherInvestigatorViews)
			{
				// Skips views the layout hid because there were fewer other investigators.
				if(!otherInvView.gameObject.activeInHierarchy)
					continue;
				
				if(!otherInvView.CanApplyNotification(notificationToFire))
					continue;
				
				HeaderNotificationView animatedView = CreateHeaderNotificationAnimation(notificationToFire,toPostNotification.transform.position,otherInvView.transform.position);
				// Registered so the completion delegate can apply the effect to this member's
				// view.
				teamNotifications.Add(animatedView,otherInvView);
				numPendingAnimations += 1;
			}
			
			// When no investigator accepted the effect, a shrink-in-place is run and counted
			// instead, so the effect still visibly disappears.
			if(numPendingAnimations == 0)
			{
				CreateHeaderNotificationToScaleZero(notificationToFire,toPostNotification.transform.position);
				numPendingAnimations += 1;
			}
			
			while(numPendingAnimations > 0)
			{
				yield return 0;
			}
			
			// Posts the notification to the game only after the flights have ended, then yields a
			// frame and checks the shared counter again.
			GameNotificationProcessor.Instance.PostNotification(notificationToFire,game.Campaign);
			yield return null;
			
			// Wait until all animations are done before continuing
			while(numPendingAnimations > 0)
			{
				yield return 0;
			}
			// Reloads every other investigator view, hidden or not, once the notification has been
			// posted.
			foreach(InvestigatorSelectFullView otherInvView in otherInvestigatorViews)
			{
				otherInvView.ReloadInvestigator();
			}
		}
	}
	
	/// <summary>
	/// Spawns a notification view at the effect's position and shrinks it to zero over
	/// kHeadernotificationScaleDur, then calls AnimationDelegateHeaderAnimationDone to lower the
	/// counter.
	/// </summary>
	private HeaderNotificationView CreateHeaderNotificationToScaleZero(GameNotification noteToAnimate,Vector3 startPos)
	{
		GameObject toAnim = Instantiate(prefabNotificationView.gameObject) as GameObject;
		startPos.z += kExtraNotificationOffsetZ;
		toAnim.transform.position = startPos;
		HeaderNotificationView animatedView = toAnim.GetComponent<HeaderNotificationView>();
		animatedView.LoadNotification(noteToAnimate);
		AnimateScale.Do(toAnim, EZAnimation.ANIM_MODE.To, new Vector3(0,0,0), EZAnimation.cubicIn, HeaderViewController.kHeadernotificationScaleDur, 0.0f, null, AnimationDelegateHeaderAnimationDone);
		
		return animatedView;
	}
	
	/// <summary>
	/// Spawns a notification view that flies from startPos to endPos over
	/// kHeaderNotificationPosDur, then, after a delay of that same duration, shrinks to zero. The
	/// shrink's completion runs AnimationDelegateExtraNotificationDone, and the FromTo animation
	/// supplies the start position.
	/// </summary>
	private HeaderNotificationView CreateHeaderNotificationAnimation(GameNotification noteToAnimate,Vector3 startPos, Vector3 endPos)
	{
		GameObject toAnim = Instantiate(prefabNotificationView.gameObject) as GameObject;
		startPos.z += kExtraNotificationOffsetZ;
		endPos.z += kExtraNotificationOffsetZ;
		HeaderNotificationView animatedView = toAnim.GetComponent<HeaderNotificationView>();
		animatedView.LoadNotification(noteToAnimate);
		AnimatePosition.Do(toAnim, EZAnimation.ANIM_MODE.FromTo, startPos, endPos, EZAnimation.cubicIn, HeaderViewController.kHeaderNotificationPosDur, 0.0f, null, null);
		AnimateScale.Do(toAnim, EZAnimation.ANIM_MODE.To, new Vector3(0,0,0), EZAnimation.cubicIn, HeaderViewController.kHeadernotificationScaleDur, HeaderViewController.kHeaderNotificationPosDur,null, AnimationDelegateExtraNotificationDone);

		return animatedView;
	}
	
	protected void AnimationDelegateExtraNotificationDone(EZAnimation anim)
	{
		// The animation's subject is the spawned object; its view is looked up to find the team
		// member it was flying to, if any.
		GameObject toAnim = (anim.GetSubject() as GameObject);
		HeaderNotificationView animatedView = toAnim.GetComponent<HeaderNotificationView>();
		if(teamNotifications.ContainsKey(animatedView))
		{
			InvestigatorSelectFullView curView = teamNotifications[animatedView];
			curView.TempApplyNotification(animatedView.ModelObject);
		}
		// Every flown view is destroyed on arrival, whether or not it was mapped to a team member,
		// and the counter is lowered after.
		Destroy(animatedView.gameObject);
		
		numPendingAnimations--;
	}
	
	protected void UnloadResources()
	{
		// Releases the texture requests for the three materials and unloads both audio clips;
		// CoroutineAnimateHide calls this after the sequence ends.
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matMapBG);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDestinationBG);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matTiledMapBG);
		Resources.UnloadAsset(audioCutsceneVO);
		Resources.UnloadAsset(audioStoryEnter);
	}
}
