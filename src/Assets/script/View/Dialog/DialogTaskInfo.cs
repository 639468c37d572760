using System;
using System.Collections.Generic;
using UnityEngine;

// Dialog display info for a single task. Just an overview at the time. 
public class DialogTaskInfo : DialogBase 
{
	public TaskView taskView;
	public SpriteText textFlavorText;

	// Dynamically show part of the reward lists.
	public List<HeaderNotificationView> rewardViews;
	
	private Task modelToLoad;
	Vector3 startRewardPos = new Vector3(-3f, -9, 0);
	Vector3 endRewardPos = new Vector3(3, -9, 0);

	public void LoadModel(Task toLoad)
	{
		modelToLoad = toLoad;
	}
	
	public override void Show ()
	{
		base.Show();
		taskView.LoadModel(modelToLoad, -1);
		// Generic title, replaced by the monster's name for monster tasks.
		textTitle.Text = "Task Info";
		textFlavorText.Text = modelToLoad.Flavor;
		
		// Clear the reward list.
		foreach(HeaderNotificationView view in rewardViews)
		{
			view.gameObject.SetActive(false);
		}
		
		// Setup various bonuses for completing with this reward.
		if(modelToLoad as Monster != (Monster)null)
		{
            Monster converted = (Monster)modelToLoad;
			textTitle.Text = converted.Name;
			textFlavorText.Text = converted.Flavor;
			int rewardIterator = 0;
			// Trophies.
			if(converted.Trophy >= 0)
			{
				HeaderNotificationView currentView = rewardViews[rewardIterator++];
				currentView.gameObject.SetActive(true);
				currentView.LoadNotificationWithForcedText(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, converted.Trophy));
			}
			// Specific Awards.
			List<GameNotification> communityNotifications = modelToLoad.Results;
			foreach(GameNotification curNotification in communityNotifications)
			{
				// Assume positives only.
				if(curNotification.IsNegativeEffect())
				{
					continue;
				}
				
				// rewardViews needs enough entries for the trophy plus every positive result, or
				// this index goes out of range.
				HeaderNotificationView currentView = rewardViews[rewardIterator++];
				currentView.gameObject.SetActive(true);
				currentView.LoadNotification(curNotification);
			}
			
			// Modify view depending on total rewards.
			Vector2 start = new Vector2(startRewardPos.x, startRewardPos.y);
			Vector2 end = new Vector2(endRewardPos.x, endRewardPos.y);
			// Shown rewards spread over one row from x -3 to 3 at y -9.
			List<Vector2> positions = LayoutHelper.GridPyramid2DLayoutObjects(rewardIterator,start,end,1,rewardViews.Count);
			for(int i = 0; i < rewardIterator; ++i)
			{
				rewardViews[i].transform.localPosition = new Vector3(positions[i].x,positions[i].y,startRewardPos.z);
			}
			
		}
	}
	
	protected override void AnimationDelegateHideAnimationDone (EZAnimation anim)
	{
		base.AnimationDelegateHideAnimationDone (anim);
		
		// Free texture memory.
		taskView.UnloadTextures();
	}
}
