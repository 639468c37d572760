/*
 * Shows a grid of up to nine reward results for a list of notifications, then sends each one to
 * the header on confirm. Start builds a fixed pool of nine hidden ResultView objects. Show slides
 * the dialog down into place and fills views in order from pendingNotifications. Sanity, stamina
 * and trophy amounts are summed and added as single rows after the others. OrganizeAndHideResults
 * then places the views and scales them in one after another, and the last one's completion shows
 * the confirm button. ConfirmDialog starts one header animation per view and counts them;
 * HeaderAnimationDone closes the dialog when the count drops to zero. Subclasses hook in through
 * AnimationDelegateShowItemStart and AllHeaderAnimationsDone.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogLocationResultsDialog : DialogBase 
{
	/// <summary>
	/// Cloned once per pool slot in CreateRewardsView; the clone must carry a ResultView component.
	/// </summary>
	public GameObject prefabLocationResultView;
	/// <summary>
	/// Rows times columns (3*3 = 9) sets both the pool size and the grid limits. Show takes one
	/// pool view per row by index.
	/// </summary>
	private const int numResultsRows = 3;
	private const int numResultsCols = 3;
	private const float kAppearAnimationDuration = 0.4f;
	
	/// <summary>
	/// Assigned by the subclasses' LoadModel. Show enumerates it, so it must be non-null by then.
	/// </summary>
	protected List<GameNotification> pendingNotifications;	
	/// <summary>
	/// Counts header animations still running after confirm.
	/// </summary>
	protected int numPendingAnimations;
	/// <summary>
	/// Blocks a second confirm while the results are flying to the header.
	/// </summary>
	protected bool isClosing;
	private List<ResultView> locationResults = new List<ResultView>();	
	/// <summary>
	/// Local-space rectangle the grid layout fills, running from (-3.6, 3.2) to (3.6, -4.0).
	/// </summary>
	protected Vector3 resultsAreaTopLeft = new Vector3(-3.6f,3.2f,0.0f);
	protected Vector3 resultsAreaBottomRight = new Vector3(3.6f,-4.0f,0.0f);
	/// <summary>
	/// The pool views filled by the current Show, in display order; layout and confirm both walk
	/// this list.
	/// </summary>
	private List<ResultView> usedResultViews = new List<ResultView>();	

	void Start()
	{
		// Builds the pool once, before any Show, because Show indexes locationResults directly.
		CreateRewardsView();
	}
	
	public override void Show()
	{
		gameObject.SetActive(true);
		vDefaultPos = gameObject.transform.localPosition;
		Vector3 vHidePosition = vDefaultPos;
		// The dialog starts 23 units above its resting position and slides down over
		// kDefaultShowDuration.
		vHidePosition.y+= 23.0f;
		
		AnimatePosition.Do(gameObject, 
			EZAnimation.ANIM_MODE.FromTo,
			vHidePosition, 
			gameObject.transform.localPosition, 
			EZAnimation.linear, 
			kDefaultShowDuration, 
			0.0f, 
			null,
			AnimationDelegateShowAnimationDone);

		int indexNextView = 0;
		int unlockedSanity = 0;
		int unlockedStamina = 0;
		int unlockedTrophies = 0;
		usedResultViews.Clear();
		InventoryItem pItemtoAnimate = null;
		foreach(GameNotification p in pendingNotifications)
		{		
			bool bShowAsResultRow = true;
			// Reset for each notification, so an item from an earlier notification does not leak
			// into a later row.
			pItemtoAnimate = null;

			// Check for an item to animate and store it to pass to the item view
			Investigator investigatorToAnimate = p.Target as Investigator;
			// An inventory reward whose Source is not an InventoryItem is dropped instead of
			// shown.
			if( (p.ID == GameNotification.GameNotificationType.InventoryRewardCurrent) || (p.ID == GameNotification.GameNotificationType.InventoryRewardTarget) )
			{								
				pItemtoAnimate = p.Source as InventoryItem;
				if(pItemtoAnimate == null)
				{
					bShowAsResultRow = false;
				}
			}

			// These totals are added up, not shown per notification. For example, SanityCurrent
			// with Data 1 and then 2 gives one sanity row of 3 below.
			switch(p.ID)
			{
				case GameNotification.GameNotificationType.SanityCurrent:
					unlockedSanity+= p.Data;
					bShowAsResultRow = false;
				break;
				case GameNotification.GameNotificationType.StaminaCurrent:
					unlockedStamina += p.Data;
					bShowAsResultRow = false;
				break;					
				case GameNotification.GameNotificationType.TrophyCurrent:
					unlockedTrophies += p.Data;
					bShowAsResultRow = false;
				break;
			}									

			if(bShowAsResultRow)
			{						
				ResultView pView = locationResults[indexNextView++];
				pView.gameObject.SetActive(true);					
				// Item rows show the item with the target investigator (null if Target is not an
				// Investigator); other rows show the notification itself.
				if(pItemtoAnimate != null)
				{
					pView.LoadModel(pItemtoAnimate, investigatorToAnimate != null ? investigatorToAnimate : null);
				}
				else
				{
					pView.LoadModel(p);
				}	
				usedResultViews.Add(pView);
			}
		}

		// If we have any sanity, stamina, or trophies to add, add the views for those in as well!
		if(unlockedSanity != 0)
		{
			// A total of zero adds no row, including when opposite values cancel, such as +2 and
			// -2.
			GameNotification pSanity = new GameNotification(GameNotification.GameNotificationType.SanityCurrent, unlockedSanity);
			ResultView pView = locationResults[indexNextView++];
			pView.gameObject.SetActive(true);			
			pView.LoadModel(pSanity);
			usedResultViews.Add(pView);				
		}

		if(unlockedStamina != 0)
		{
			GameNotification pStamina = new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, unlockedStamina);
			ResultView pView = locationResults[indexNextView++];
			pView.gameObject.SetActive(true);			
			pView.LoadModel(pStamina);
			usedResultViews.Add(pView);
		}
		
		if(unlockedTrophies != 0)
		{
			GameNotification pTrophies = new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, unlockedTrophies);
			ResultView pView = locationResults[indexNextView++];
			pView.gameObject.SetActive(true);
			pView.LoadModel(pTrophies);
			usedResultViews.Add(pView);
		}
			
		// Hides whichever pool views this Show did not use.
		while(indexNextView < locationResults.Count)
		{
			locationResults[indexNextView++].gameObject.SetActive(false);
		}
		
		// Init state of dialog
		isClosing = false;
		// Hidden until the last result finishes appearing, or shown at once by
		// OrganizeAndHideResults when there are no results.
		buttonConfirm.gameObject.SetActive(false);		
		OrganizeAndHideResults();		
	}

	// BUTTON CALLBACK OVERRIDES *********************************************************************************************************	

	public override void ConfirmDialog()
	{		
		if(isClosing)
		{
			return;
		}
		// Set before any work, so repeat presses return early at the check above.
		isClosing = true;
		buttonConfirm.gameObject.SetActive(false);

		GameObject headerViewGO = GameObject.FindGameObjectWithTag(HeaderViewController.kTag);		
		HeaderViewController headerView = headerViewGO.GetComponent<HeaderViewController>();
		numPendingAnimations = 0;
		buttonConfirm.controlIsEnabled = false;
		// With nothing to fly, the subclass hook and close run straight away.
		if(usedResultViews.Count == 0)
		{
			AllHeaderAnimationsDone();
			base.ConfirmDialog();
		}
		else
		{						
			foreach(ResultView p in usedResultViews)
			{					
				Camera cCamera = Camera.main;
				// The header animation starts from the view's on-screen position.
				Vector3 v3ScreenPos = cCamera.WorldToScreenPoint(p.transform.position);
				GameNotification p1 = null;
				// Item views are turned back into an InventoryRewardCurrent notification with the
				// item as its Source; other views reuse their notification.
				if(p.ModelInventory != null)
				{
					InventoryItem pItem = p.ModelInventory;
					p1 = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);					
					p1.Source = pItem;
				}
				else
				{
					p1 = p.ModelNotification;
				}					
				headerView.AnimateAndPostNotification(p1, v3ScreenPos, HeaderAnimationDone);
				numPendingAnimations++;
				// Hides the grid view, since the header now animates the reward.
				p.gameObject.SetActive(false);
			}			
		}	
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericConfirmButton);
	}

	// ANIMATION CALLBACK WRAPPERS *********************************************************************************************************	

	protected virtual void AnimationDelegateLastResultAnimated(EZAnimation anim)
	{
		// Only the last result gets this completion. It has the longest delay and the same
		// duration, so it ends last, and confirm is enabled only after every result has appeared.
		AnimationDelegateShowAnimationDone(anim);
		buttonConfirm.gameObject.SetActive(true);
		buttonConfirm.controlIsEnabled = true;
	}
	protected virtual void AnimationDelegateShowItemStart(EZAnimation anim){}

	// CALLBACK DELEGATE OVERRIDES *********************************************************************************************************
	protected virtual void AllHeaderAnimationsDone()
	{
	}
	// PROTECTED CODE *********************************************************************************************************
	protected void OrganizeAndHideResults()
	{
		// Sort our results into a grid.		
		if(usedResultViews.Count == 0)
		{	
			// With no results there is nothing to wait for, so confirm is enabled right away.
			buttonConfirm.gameObject.SetActive(true);
			buttonConfirm.controlIsEnabled = true;
			return;
		}
		Vector2 v2TopLeft,v2BotRight;
		Vector3 v3BottomRight = resultsAreaBottomRight;
		Vector3 v3TopLeft = resultsAreaTopLeft;
		v2TopLeft.x = v3TopLeft.x;v2TopLeft.y = v3TopLeft.y;	
		v2BotRight.x = v3BottomRight.x;v2BotRight.y = v3BottomRight.y;
		// Asks for one position per used view within the 3x3 limit; the loop below reads them by
		// the same index.
		List<Vector2> locationResultPositions = LayoutHelper.GridPyramid2DLayoutObjects(usedResultViews.Count, 
			v2TopLeft, 
			v2BotRight, 
			numResultsRows, 
			numResultsCols);
		
		for(int i = 0;i < usedResultViews.Count;i++)
		{
			usedResultViews[i].transform.localPosition = new Vector3(locationResultPositions[i].x,locationResultPositions[i].y,0.05f);			
			// Scale zero hides each view until its staggered scale-up starts.
			usedResultViews[i].transform.localScale = new Vector3(0.0f,0.0f,0.0f);
			if(i == (usedResultViews.Count  - 1) )
			{
				// Each view waits (i+1)*0.2 s and then grows over 0.4 s. With 3 views, the starts
				// are at 0.2, 0.4 and 0.6 s, and the last ends at 1.0 s.
				AnimateScale.Do(usedResultViews[i].gameObject,
					EZAnimation.ANIM_MODE.To,
					new Vector3(1.0f,1.0f,1.0f),
					EZAnimation.cubicOut,
					kAppearAnimationDuration,				
					((float)(i + 1) * 0.2f),
					AnimationDelegateShowItemStart,
					AnimationDelegateLastResultAnimated);
			}
			else
			{
				AnimateScale.Do(usedResultViews[i].gameObject,
					EZAnimation.ANIM_MODE.To,
					new Vector3(1.0f,1.0f,1.0f),
					EZAnimation.cubicOut,
					kAppearAnimationDuration,				
					((float)(i + 1) * 0.2f),
					AnimationDelegateShowItemStart,
					null);
			}
		}			
	}

	protected void HeaderAnimationDone()
	{
		numPendingAnimations--;
		// Closes only on the final callback. With 3 views, the first two calls return and the
		// third closes.
		if(numPendingAnimations > 0)
		{
			return;
		}
		AllHeaderAnimationsDone();
		// DialogBase's close, not this class's override, which would return early because
		// isClosing is set.
		base.ConfirmDialog();
	}

	// PROTECTED METHODS *********************************************************************************************************
	protected void CreateRewardsView()
	{	
		// Clearing first means a second call rebuilds the list with nine new views instead of
		// adding more.
		locationResults.Clear();
		for(int i = 0;i < numResultsRows * numResultsCols;i++)
		{
			GameObject goResults =  (GameObject)Object.Instantiate(prefabLocationResultView);		
			// Parented to the dialog so the views move with its slide-in.
			goResults.transform.parent = this.transform;
			ResultView pResultView = goResults.GetComponent<ResultView>();
			locationResults.Add(pResultView);				
			goResults.gameObject.SetActive(false);
		}				
	}

}
