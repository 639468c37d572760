using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the shown locations sorted by map position, with curIndex as the selection; Next and Prev
/// wrap around at both ends.
/// </summary>
public class LocationPickViewController : MonoBehaviour
{	
	public static string kTag = "PickViewController";
	
	public UIButton buttonPlay;
	public UIButton buttonPrev;
	public UIButton buttonNext;
	public LocationPreviewView previewView;
	public MapView mapView;
	
	public Material matLocationPick;
	private const string kLocationPickResourceName = "Atlases/LocationPickSpriteAtlas";
	
	public Transform transformCamera;
	
	private int curIndex;
	
	// Temp
	private bool isActiveVC;
	private bool newLocationsToDisplay;
	private bool isInitialized;
	private bool isInputAllowed;
	private int numPendingHeaderAnimations;
	private List<Location> availableLocations = new List<Location>();

	public bool NewLocationsToDisplay {
		get { return newLocationsToDisplay; }
	}
	
	protected void OnDestroy()
	{
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matLocationPick);
	}
	
	public void SetActive(bool isActive)
	{
		// Unsubscribing first means repeated SetActive(true) calls never add the handler twice.
		NameplateView.Instance.StateChanged -= TogglePreviewShow;
		
		isActiveVC = isActive;
		if (isActive)
		{
			// Set camera orientation when this VC is loaded.
			UnityEngine.Camera.main.transform.parent.position = transformCamera.position;
			
			mapView.Active = true;
			NameplateView.Instance.ShowNameplate(false);
			NameplateView.Instance.StateChanged += TogglePreviewShow;
			
			LoadTextures();
		}
		else
		{
			mapView.Active = false;
			UnloadTextures();
		}
	}
	
	public void LoadModelPickVC()
	{
		// While false, LoadLocation skips the map movement sound, so the first selection is
		// silent.
		isInitialized = false;
		
		GameModel gameModel = GameModel.Instance;
		
		availableLocations.Clear();
		availableLocations.AddRange(gameModel.GetAvailableLocations());
		
		// SortLocations reads world positions from mapView, so the map receives the locations
		// first.
		mapView.LoadLocations(availableLocations, GameModel.Instance.Campaign.MapStyle);
		SortLocations();
		
		// If current location is still in available list -- jump to it
		Location activeLocation = gameModel.ActiveInvestigator.Location;
		
		// If the active location is not found, curIndex keeps its previous value.
		for (int i = 0; i < availableLocations.Count; i++)
		{
			if (activeLocation == availableLocations[i])
			{
				curIndex = i;
				break;
			}
		}
		
		// If current location has been removed, move to index 0
		if (curIndex >= availableLocations.Count)
		{
			curIndex = 0;
		}
		
		if (curIndex < availableLocations.Count)
		{
			LoadLocation(availableLocations[curIndex]);
		}
		
		isInitialized = true;
	}
	
	public float HandleEvent(GameNotification toHandle)
	{
		switch (toHandle.ID)
		{
		case GameNotification.GameNotificationType.LocationNew:
			newLocationsToDisplay = true;
			// Otherwise the flag stays set and the new locations are revealed by a later
			// CoroutineShowNewLocations run.
			if (isActiveVC && buttonPlay.controlIsEnabled)
			{
				StartCoroutine(CoroutineShowNewLocations(false));
			}
			break;

		case GameNotification.GameNotificationType.DefeatAllMonsters:
			// Show the lightning gun dialog.
			DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogLightningGun);
			
			// Reload the locations and the nameplate.
			mapView.LoadLocations(availableLocations, GameModel.Instance.Campaign.MapStyle);
			NameplateView.Instance.LoadLocationPick(availableLocations[curIndex]);
			break;
			
		default:
			// Nothing to do
			break;
		}
		
		return 0;
	}

	// Go to the next location
	public void LocationNext()
	{	
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickRightArrow);
		
		// Go to the next index
		curIndex++;
		
		// Did it go passed the range? Loop to the first model
		if (curIndex >= availableLocations.Count)
		{
			curIndex = 0;
		}
		
		// Load the model
		LoadLocation(availableLocations[curIndex]);
	}
	
	// Go to the previous location
	public void LocationPrev()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLeftArrow);
		
		// Go to the previous index
		curIndex--;
		
		// Did it go passed the range? Loop to the last model
		if (curIndex < 0)
		{
			curIndex = availableLocations.Count - 1;
		}
		
		// Load the model
		LoadLocation(availableLocations[curIndex]);
	}
	
	public void LocationPlay()
	{
		// If we are not in game, nothing should be available to the player.
		if (!isInputAllowed)
		{
			return;
		}

		Location.LocationID locationID = availableLocations[curIndex].ID;
		
		// If the player is at the entrance, show the preview
		if (locationID == Location.LocationID.Entrance)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickEntranceLoaded);
			
			// Show the preview
			ShowPreviewView();
		}
		else
		{
			// Disable input
			SetInputEnabled(false);
			
			// Tell the game model the player is going to this location (even if it's just null)
			DialogViewController.Instance.Paused = true;
			GameModel.Instance.PickLocationAsActive(locationID);
	
			StopAnimationsAndHidePreview();	
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationPlay);
			
			// Start a level
			GameController gameController = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
			gameController.StartGoToLocationPlaySequence();
		}
	}
	
	public void LocationSelected(Location locationSelected)
	{
		if (!isInputAllowed)
		{
			return;
		}

		// Matches by ID; with no match curIndex is unchanged and the current location is reloaded.
		for (int i = 0; i < availableLocations.Count; i++)
		{
			// When we find the location...
			if (availableLocations[i].ID == locationSelected.ID)
			{
				// Turn the map view and everything else towards it...
				curIndex = i;
				break;
			}
		}
		
		LoadLocation(availableLocations[curIndex]);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationTapped);
	}
	
	public void LocationSucceeded()
	{
		StartCoroutine(CoroutineLocationSuccess());
	}
	
	public void TogglePreviewShow()
	{
		if (NameplateView.Instance.ButtonDepressed)
		{
			ShowPreviewView();
		}
		else
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationPreviewHide);
			
			HidePreviewView();
		}		
	}
	
	public void ResetForNewCampaign()
	{
		newLocationsToDisplay = false;
		
		// On new campaign games, we set the locations of the current campaign
		// as having appeared to the player.
		List<Location> availableLocations = GameModel.Instance.GetAvailableLocations();
		for (int i = 0; i < availableLocations.Count; i++)
		{
			if (!availableLocations[i].InPlay)
			{
				availableLocations[i].LocationEnteredPlay();
			}
		}
	}
	
	public void StopAnimationsAndHidePreview()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationPreviewHide);
		
		// Hide the preview box
		HidePreviewView();
	}
	
	public void EntranceNotificationPurchased(GameNotification toApply, int cost, Vector3 worldPos)
	{
		List<GameNotification> notifications = new List<GameNotification>();
		notifications.Add(toApply);
		EntranceNotificationPurchased(notifications, cost, worldPos);
	}

	public void EntranceNotificationPurchased(List<GameNotification> toApply, int cost, Vector3 worldPos)
	{
		StartCoroutine(CoroutineLocationEntranceEffect(toApply, cost, worldPos));
	}
	
	public void EntranceSpinStarted()
	{
		previewView.SetControlsEnabled(false);
		SetInputEnabled(false);
	}
	
	public void SetInputEnabled(bool isEnabled)
	{
		buttonPlay.controlIsEnabled = isEnabled;
		buttonNext.controlIsEnabled = isEnabled;
		buttonPrev.controlIsEnabled = isEnabled;		
		
		// isInputAllowed changes only here, and it gates LocationPlay and LocationSelected.
		isInputAllowed = isEnabled;
	}
	
	// Handle the level resource loading, specifically on the map
	public void LoadTextures()
	{
        ResourceWrapper.Instance.SetMaterialTexture(kLocationPickResourceName, matLocationPick);

		// With no valid selection the map loads with null and the preview is closed.
		if (curIndex < availableLocations.Count && curIndex >= 0)
		{
			Location toLoad = availableLocations[curIndex];
			NameplateView.Instance.LoadLocationPick(toLoad);
			mapView.LoadTextures(toLoad);
			
			if (previewView.IsVisible)
			{
				previewView.LoadModel(toLoad);
			}
		}
		else
		{
			mapView.LoadTextures(null);
			HidePreviewView();
		}
	}
	
	public void UnloadTextures()
	{
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matLocationPick);
		
		mapView.UnloadTextures();
		previewView.UnloadTextures();
	}
	
#region HEADER_CALLBACKS
	protected void AnimationDelegatePurchasedNotificationDone()
	{
		numPendingHeaderAnimations--;
	}
#endregion

#region COROUTINES
	protected IEnumerator CoroutineLocationEntranceEffect(List<GameNotification> notesToApply, int cost, Vector3 worldPos)
	{
		GameModel game = GameModel.Instance;

		// Early exit before waiting on dialogs; the real deduction is checked again by
		// SpendTrophies below.
		if (game.ActiveInvestigator.Trophies < cost)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceNotEnoughMoney);
			yield break;
		}
		
		// We must convert the notifications correctly so that the header correctly displays the 
		// number of gems given.  In the case of an equipment discovery, no gems are given.
		game.ConvertNotificationsForDisplay(notesToApply);
		
		// Wait for the dialog to close
		while (DialogViewController.Instance.DialogShowing())
		{
			yield return null;
		}
		
		// Check to see if there are any notifications to fire and whether or not there are trophies left
		// to spend.
		bool hasNotificationsToFire = false;
		foreach (GameNotification noteToFire in notesToApply)
		{
			// A notification with Data 0 grants nothing; if all are 0, nothing is bought and the
			// not-enough-money sound plays.
			if (noteToFire.Data != 0)
			{
				hasNotificationsToFire = true;
				break;
			}
		}
		
		// If this is not the case or the player does not have a sufficient number of trophies to
		// unlock the entrance, inform the player that they don't have enough money.
		if (!hasNotificationsToFire || !game.ActiveInvestigator.SpendTrophies(cost))
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceNotEnoughMoney);
			yield break;
		}
		
		// Cache necessary fields on the way
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		game.MoveActiveInvestigatorToEntrance();
		
		// Animate trophy change
		hVC.ShowTrophyChange(-cost, true);
		SetInputEnabled(false);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceItemPurchased);
		
		previewView.SetControlsEnabled(false);
		
		// Send all of the notifications to the view.
		foreach (GameNotification toFire in notesToApply)
		{
			Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(worldPos);
			hVC.AnimateAndPostNotification(toFire, screenPos, AnimationDelegatePurchasedNotificationDone);
			yield return new WaitForSeconds(0.5f);
			numPendingHeaderAnimations++;
		}
		
		// Hide the preview box
		HidePreviewView();
		
		// AnimationDelegatePurchasedNotificationDone lowers the counter as each header animation
		// finishes.
		while (numPendingHeaderAnimations > 0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		// Wait a moment
		yield return new WaitForSeconds(0.3f);
		
		while (DialogViewController.Instance.DialogShowing())
		{
			yield return null;
		}
		
		// Recheck to see if any new locations are available to the player, including entrances.
		yield return StartCoroutine(CoroutineShowNewLocations(true));
	}
	
	protected IEnumerator CoroutineLocationSuccess()
	{
		SetInputEnabled(false);
		NameplateView.Instance.InputAllowed = false;
		buttonPlay.controlIsEnabled = false;

		// Correctly select the location we want to succeed
		mapView.ShrinkIcon();
		
		// Animate the completion of the location		
		mapView.AnimateLocationComplete(availableLocations[curIndex]);
		while (mapView.IsAnimating)
		{
			yield return null;
		}
		
		// Show the new locations
		StartCoroutine(CoroutineShowNewLocations(true));
		yield return null;
	}
	
	protected IEnumerator CoroutineShowNewLocations(bool isEndturn)
	{
		// Cache controllers
		GameModel theModel = GameModel.Instance;	
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
		
		hVC.SetInputEnabled(false);
		SetInputEnabled(false);
		
		if (NameplateView.Instance.ButtonDepressed)
		{
			NameplateView.Instance.SetButtonDepressed(false);
			previewView.HideAnimation();
		}
		
		// Add the new locations by comparing the model's list to our own
		// This arrangement was made necessary mainly so that we can revert the
		// new locations' position to our (old) current one.
		List<Location> modelLocations = theModel.GetAvailableLocations();
		List<Location> newLocations = new List<Location>();
		// New locations are those in the model but not yet in the on-screen list.
		foreach (Location l in modelLocations)
		{// Check to see if the locations are already on screen
			if (availableLocations.Contains(l))
			{
				continue;
			}
			
			newLocations.Add(l);
		}
		
		// Cache where we are starting
		Location startLocation = availableLocations[curIndex];
		// Reveals happen only when there are unseen locations and a LocationNew notification set
		// the flag.
		if (newLocations.Count > 0 && newLocationsToDisplay)
		{
			if (previewView.IsVisible)
			{
				HidePreviewView();
				yield return new WaitForSeconds(0.5f);
			}
			
			mapView.ShrinkIcon();
			while (mapView.IsAnimating)
			{
				yield return new WaitForSeconds(0.1f);
			}
			
			// Pause for a moment.
			yield return new WaitForSeconds(0.25f);
			
			// Wait while dialogs are shown
			if (DialogViewController.Instance.DialogShowing())
			{
				yield return null;
			}
		
			foreach (Location toReveal in newLocations)
			{
				// Animate the stinger
				toReveal.LocationEnteredPlay();
				
				mapView.AnimateLocationNew(toReveal);
				
				NameplateView.Instance.LoadLocationPick(toReveal);
				while (mapView.IsAnimating)
				{
					yield return null;
				}
			}
		
			availableLocations.Clear();
			availableLocations.AddRange(modelLocations);
			
			// Sort the locations so that the right one is select
			SortLocations();
			
			newLocationsToDisplay = false;
			
			// Restores the selection to the start location's new index; if it is gone, curIndex is
			// left as it was.
			for (int i = 0; i < availableLocations.Count; i++)
			{
				if (availableLocations[i] == startLocation)
				{
					curIndex = i;
					break;
				}
			}
		}
		
		buttonNext.Hide(false);
		buttonPrev.Hide(false);
		
		// At end of turn input stays disabled: the blinds close for the duration
		// AnimateBlindsStandardSpeed returns, then the clock advances.
		if (isEndturn)
		{
			// Wait a moment before closing the blinds
			yield return new WaitForSeconds(
				GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>().transitionBlinds.AnimateBlindsStandardSpeed(1f));
			
			GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>().StartAdvanceClockSequence();	
		}
		else
		{
			mapView.SelectLocation(startLocation);
			if (NameplateView.Instance.ButtonDepressed)
			{
				previewView.LoadModel(startLocation);
			}
			
			NameplateView.Instance.LoadLocationPick(startLocation);
			SetInputEnabled(true);
			hVC.SetInputEnabled(true);
			GameModel.Instance.FireAbilityInventoryAvailabilityNotifications();
		}
		
		yield return null;
	}
#endregion

#region PRIVATE_METHODS
	/// <summary>
	/// Insertion sort left to right by x; x values within 0.1 count as one column, ordered by
	/// ascending y. Example: (0,2), (5,0), (0.05,1) sort to (0.05,1), (0,2), (5,0). Equal keys keep
	/// arrival order.
	/// </summary>
	protected void SortLocations()
	{
		List<Location> sortedLocations = new List<Location>();
	
		bool isInserted = false;
		
		foreach (Location toInsert in availableLocations)
		{
			Vector3 insertLocation = mapView.LocationWorldPos(toInsert.ID);
			
			isInserted = false;
			for (int i = 0; i < sortedLocations.Count; i++)
			{
				Location compare = sortedLocations[i];
				Vector3 comparePos = mapView.LocationWorldPos(compare.ID);
				if (Mathf.Abs(insertLocation.x - comparePos.x) < 0.1f)
				{
					if (insertLocation.y < comparePos.y)
					{
						sortedLocations.Insert(i, toInsert);
						isInserted = true;
						break;
					}
				}
				else if (insertLocation.x < comparePos.x)
				{
					sortedLocations.Insert(i, toInsert);
					isInserted = true;
					break;
				}
			}
			
			if (!isInserted)
			{
				sortedLocations.Add(toInsert);
			}
		}
		
		// Replaces the list instance and leaves curIndex untouched, so callers must reselect the
		// index afterwards.
		availableLocations = sortedLocations;
	}

	protected void HidePreviewView()
	{
		previewView.HideAnimation();
		NameplateView.Instance.SetButtonDepressed(false);
	}
	
	protected void ShowPreviewView()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationPreviewShow);
		previewView.LoadModel(availableLocations[curIndex]);
		previewView.ShowAnimation();
		NameplateView.Instance.SetButtonDepressed(true);
	}
	
	protected void LoadLocation(Location toLoad)
	{
		NameplateView.Instance.LoadLocationPick(toLoad);
		
		if (previewView.IsVisible)
		{
			previewView.LoadModel(toLoad);
		}

		mapView.SelectLocation(toLoad);

        // Avoid playing the cue during initialization.
		if (isInitialized)
        {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickMapMovement);
        }

	}
#endregion
}
