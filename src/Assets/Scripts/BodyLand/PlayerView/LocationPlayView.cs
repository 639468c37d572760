/*
 * Drives the on-screen side of one location during play. It binds a Location's tasks to a fixed
 * array of TaskView slots, lays them out by how many remain, tints the background mesh and
 * animates the intro title. LoadLocation is the entry point and caches the model that LayoutTasks
 * and LoadTextures later read, so those should only run after a non-null location has been loaded.
 * The enter animation queues three tweens into a shared list. Each tween's end callback removes it
 * from the list, and when the list empties the collected EnterDoneEvent subscribers fire once and
 * are cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LocationPlayView : MonoBehaviour 
{
	/// <summary>
	/// Slots are filled in order by LoadTasks, and Task1Tapped through Task5Tapped index slots 0 to
	/// 4 directly. A location must have no more tasks (empty monster tasks excluded) than there are
	/// slots.
	/// </summary>
	public TaskView[] taskViews;
	public MeshFilter meshBG;
	/// <summary>
	/// Receives the background texture through ResourceWrapper. It is taken out of pending texture
	/// requests both in UnloadTextures and on destroy.
	/// </summary>
	public Material matBackground;
	public SpriteText textIntroText;

	/// <summary>
	/// Set by LoadLocation. LayoutTasks reads its Tasks without a null check.
	/// </summary>
	private Location modelLocation;
	
	// IENumerator strings, the coroutines they correspond to, and animation support variables
    private List<EZAnimation> locationEnterAnimations = new List<EZAnimation>();
    /// <summary>
    /// The same string both starts and stops the coroutine, because StopCoroutine by name only
    /// stops coroutines that were started by name.
    /// </summary>
    private const string kLocationEnterCoroutine = "CoroutineEnterLocation";
    
    // Intro text animation parameters
	private const float kIntroTextHideX = 31.0f;
	/// <summary>
	/// The title starts at x = 31, lands at x = -10 in 0.5 seconds, then drifts one more unit to x
	/// = -11 over 3 seconds.
	/// </summary>
	private const float kIntroTextShowX = -10.0f;
	private const float kIntroTextDriftX = -11.0f;

    // Task layout constants
    private const float kTaskOffsetZ = -2.0f;

	// Button Constants
	private const float kButtonInfoEndPosY = 6.4f;
	private const float kButtonInfoStartPosY = -3.0f;

	// The following event and several delegates are used for callbacks.  If an animation is playing
	// when stop is called, make sure to call the enter done callbacks.  This will ensure that the 
	// state's logic properly fires regardless of whether it's running or not.
    public delegate void EnterLocationDelegate();

    /// <summary>
    /// Starts as an empty delegate. FireEnterDoneCallbacks sets it to null after invoking it, which
    /// is why every invocation is null-checked.
    /// </summary>
    protected event EnterLocationDelegate EnterDoneEvent = delegate() {};

    private void OnDestroy()
    {
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBackground);
    }

    /// <summary>
    /// The matching view becomes Selected and every other view becomes NotSelected. If nothing
    /// matches, all views end up NotSelected.
    /// </summary>
    public void ActivateTask(TaskView toActivate) 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			if(curTaskView == toActivate) 
			{
				curTaskView.SetTaskSelectionState(TaskView.TaskSelectionState.Selected);
			} else {
				curTaskView.SetTaskSelectionState(TaskView.TaskSelectionState.NotSelected);
			}
		}
	}

    /// <summary>
    /// The matching view completes with both flags true. Other views go to NoneSelected rather than
    /// NotSelected.
    /// </summary>
    public void CompleteTask(Task toComplete, TaskView.TaskDelegate toCallbackWith) 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			if(curTaskView.ModelObject == toComplete) 
			{
				curTaskView.CompleteTask(toCallbackWith, true, true);
			} else {
				curTaskView.SetTaskSelectionState(TaskView.TaskSelectionState.NoneSelected);
			}
		}
	}

    /// <summary>
    /// Same as CompleteTask, but passes false for the second flag and lets the caller decide on
    /// trophies.
    /// </summary>
    public void CompleteTaskWithoutNegatives(Task toComplete, TaskView.TaskDelegate toCallbackWith, bool withTrophies)
    {
        foreach (TaskView curTaskView in taskViews)
        {
            if (curTaskView.ModelObject == toComplete)
            {
                curTaskView.CompleteTask(toCallbackWith, false, withTrophies);
            }
            else
            {
                curTaskView.SetTaskSelectionState(TaskView.TaskSelectionState.NoneSelected);
            }
        }
    }

    public void ShowAllTasks(bool animated) 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			// Views whose GameObject is inactive in the hierarchy are skipped.
			if(curTaskView.gameObject.activeInHierarchy) 
			{
				curTaskView.ShowTaskAnimated(animated);
			}
		}
	}

	public void HideAllTasks(bool animated) 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			if(curTaskView.gameObject.activeInHierarchy)
			{
				curTaskView.HideTaskAnimated(animated);
			}
		}
	}
		
	/// <summary>
	/// Callbacks are appended, so if this is called again before the animation ends, every callback
	/// gathered so far fires together, once.
	/// </summary>
	public void StartEnterLocationAnimation(EnterLocationDelegate callbackDelegate) 
	{
		EnterDoneEvent = EnterDoneEvent + callbackDelegate;
		StartCoroutine(kLocationEnterCoroutine);
	}

    public void StopEnterLocationAnimation()
    {
        StopCoroutine(kLocationEnterCoroutine);
        // Stops the tweens before fading the text so the queued fade does not fight this one.
        StopAllEnterLocationAnimations();

        FadeText.Do(textIntroText, EZAnimation.ANIM_MODE.To, new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.linear, 0.5f, 0.0f, null, null);

        // Fires directly so subscribers still run when the animation is cut short. Because the
        // event is nulled after firing, a later end callback finds nothing left to fire.
        FireEnterDoneCallbacks();
    }

    public void DarkenBackground(float animDur) 
	{
		StartCoroutine(CoroutineDarkenBackground(animDur));
	}
	
	public void DeactivateTasks() 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			curTaskView.SetTaskSelectionState(TaskView.TaskSelectionState.NoneSelected);
		}
	}

    public void SetAllTasksEnabled(bool isEnabled, bool honorOrder) 
	{
		// Used to update status on tasks so only tasks that are currently valid can
		// be tapped and tasks that are done or invalid cannot.  Set isEnabled to 
		// true to allow the buttons to accept taps.  Set to false to make the tasks
		// fall through - as in, you couldn't tap any of them.
        bool isFirstTaskFound = false;
        foreach (TaskView curTaskView in taskViews)
		{
			// With honorOrder and isEnabled, only the first ordered task still pending in slot
			// order is enabled, and later ordered ones are disabled. Views with no model, a
			// pending-complete task or a negative order fall to the else branch and get isEnabled.
			// Example: slots A (pending), B, C, all ordered, give A enabled, B enabled, C
			// disabled.
			if(honorOrder && isEnabled && curTaskView.TaskOrder >= 0 && curTaskView.ModelObject != null && curTaskView.ModelObject.IsPendingComplete == false) 
			{
				if(isFirstTaskFound == false) 
				{
					curTaskView.SetEnabled(true);
					isFirstTaskFound = true;
				} else {
					curTaskView.SetEnabled(false);
				}
			} else {
				curTaskView.SetEnabled(isEnabled);
			}
		}
	}
	
	public void LoadLocation(Location toLoad) 
	{
		if(toLoad == null)
		{
			return;
		}
		
		// Cache the location we loaded
		modelLocation = toLoad;
		
		// Load up the correct title
		textIntroText.Text = toLoad.Name;

        // Move the text to its hidden position
        Vector3 curPos = textIntroText.transform.localPosition;
        // Matches the start x of the enter animation, so the title does not show at its old
        // position first.
        curPos.x = kIntroTextHideX;
        textIntroText.transform.localPosition = curPos;

        // Load up the associated image
		this.LoadBackground(toLoad.ID);
		// Undoes any tint that DarkenBackground left on the mesh.
		this.SetBackgroundFullColor();

        // Load up the tasks and preview them
        this.LoadTasks(toLoad);
		// Places views immediately, without animating, for the new task set.
		this.LayoutTasks(false);
	}

	public TaskView FindTaskView(Task taskToFind) 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			if(curTaskView.ModelObject == taskToFind) 
			{
				return curTaskView;
			}
		}
		
		return null;
	}

	public void Task1Tapped() 
	{
		// Ignores empty slots and tasks already pending completion. The controller is looked up by
		// tag on every tap.
		if(taskViews[0].ModelObject == null || taskViews[0].ModelObject.IsPendingComplete) 
		{
			return;
		}
		
		LocationPlayViewController curController = GameObject.FindGameObjectWithTag(
			LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		curController.TaskTapped(taskViews[0]);
	}

	public void Task2Tapped() 
	{
		if(taskViews[1].ModelObject == null || taskViews[1].ModelObject.IsPendingComplete) 
		{
			return;
		}
		
		LocationPlayViewController curController = GameObject.FindGameObjectWithTag(
			LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		curController.TaskTapped(taskViews[1]);
	}

	public void Task3Tapped() 
	{
		if(taskViews[2].ModelObject == null || taskViews[2].ModelObject.IsPendingComplete) 
		{
			return;
		}
		
		LocationPlayViewController curController = GameObject.FindGameObjectWithTag(
			LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		curController.TaskTapped(taskViews[2]);
	}

	public void Task4Tapped() 
	{
		if(taskViews[3].ModelObject == null || taskViews[3].ModelObject.IsPendingComplete) 
		{
			return;
		}
		
		LocationPlayViewController curController = GameObject.FindGameObjectWithTag(
			LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		curController.TaskTapped(taskViews[3]);
	}

	public void Task5Tapped() 
	{
		if(taskViews[4].ModelObject == null || taskViews[4].ModelObject.IsPendingComplete) 
		{
			return;
		}
		
		LocationPlayViewController curController = GameObject.FindGameObjectWithTag(
			LocationPlayViewController.kTag).GetComponent<LocationPlayViewController>();
		curController.TaskTapped(taskViews[4]);
	}

    public void LoadTextures()
    {
        // The background is reloaded only if a location has been cached.
        if (modelLocation != null) { LoadBackground(modelLocation.ID); }
        foreach (TaskView curTaskView in taskViews) { curTaskView.LoadTextures(); }
    }

    public void UnloadTextures() 
	{
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBackground);
        foreach (TaskView curTaskView in taskViews) { curTaskView.UnloadTextures(); }
    }

	public void LayoutTasks(bool isAnimated) 
	{
		// Two passes. The first keeps tasks that are neither pending complete nor empty monster
		// tasks. The second walks the model list in order and gives each kept task an index within
		// that subset. Example: four tasks with the second pending gives a count of 3, and tasks
		// 1, 3 and 4 get indices 0, 1 and 2 in the three-task layout at scale 1.15. Views of
		// skipped tasks keep their current position.
		List<Task> modelTasks = modelLocation.Tasks;
		
		// First build the appropriate strict order
		List<Task> strictOrderTasks = new List<Task>();
        foreach (Task curTask in modelTasks)
        {
            if (curTask.IsPendingComplete || curTask.IsEmptyMonsterTask)
            {
                continue;
            }

            strictOrderTasks.Add(curTask);
        }

		int numTasks = 0;
		Vector3 newTaskPosition = new Vector3();
        float newTaskScale = 1.0f;
		foreach(Task curTask in modelTasks) 
		{
			if(strictOrderTasks.Contains(curTask)) 
			{
				newTaskPosition = TaskLayoutGetStartPositionForTask(strictOrderTasks.Count, numTasks);
         
                // Also handle re-scaling them
                newTaskScale = TaskLayoutGetScaleForTask(strictOrderTasks.Count, numTasks);

                foreach (TaskView curTaskView in taskViews)
				{
					// Views are matched to tasks by reference, and only the first matching view is
					// moved.
					if(curTaskView.ModelObject == curTask) 
					{
						curTaskView.SetDefaultPosition(newTaskPosition, isAnimated);
                        curTaskView.SetDefaultScale(newTaskScale, isAnimated);
						break;
					}
				}
				numTasks++;
			}
		}
	}

	protected IEnumerator CoroutineEnterLocation() 
	{
        Vector3 startPos;
        Vector3 endPos;
        Vector3 driftPos;

        // Make sure and set the alpha back to 1.0 for the text when doing an enter anim
        textIntroText.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        // Only x changes, so the title keeps its current y and z.
        startPos = textIntroText.transform.localPosition;
        startPos.x = kIntroTextHideX;

        endPos = startPos;
        endPos.x = kIntroTextShowX;

        driftPos = startPos;
        driftPos.x = kIntroTextDriftX;

        // Stop all current animations
        StopAllEnterLocationAnimations();

        // Animate the intro text landing
        locationEnterAnimations.Add(
            AnimatePosition.Do(textIntroText.gameObject, EZAnimation.ANIM_MODE.FromTo, startPos, endPos, EZAnimation.linear,
                               0.5f, 0.0f, null, AnimationDelegateRemoveEnterLocationAnimation));

        // The drift starts after 0.51 seconds, just after the 0.5-second landing ends. The fade
        // runs from 2.5 to 3.0 seconds, so the text is transparent before the drift ends at 3.51
        // seconds. The drift's end is what empties the list and fires the callbacks.
        locationEnterAnimations.Add(
            AnimatePosition.Do(textIntroText.gameObject, EZAnimation.ANIM_MODE.FromTo, endPos, driftPos, EZAnimation.linear, 3.0f, 0.51f, null,
                               AnimationDelegateRemoveEnterLocationAnimation));

        locationEnterAnimations.Add(
            FadeText.Do(textIntroText, EZAnimation.ANIM_MODE.To, new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.linear, 0.5f, 2.5f, null,
                               AnimationDelegateRemoveEnterLocationAnimation));

        // Play the sfx after the text moves in partway
        yield return new WaitForSeconds(0.45f);

        AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayEnterTextHit);
	}

    protected void FireEnterDoneCallbacks()
    {
        if (EnterDoneEvent != null)
        {
            EnterDoneEvent();
            EnterDoneEvent = null;
        }
    }

    protected IEnumerator CoroutineDarkenBackground(float animDur) 
	{
		// USES MESH COLORS
		float startTime = Time.time;
		Mesh meshImageBG = meshBG.mesh;
		
		while(Time.time - startTime < animDur) 
		{
			// Interpolates from 1 with a change of -0.5 over animDur. Example: with animDur 2 and
			// 1 second elapsed, colorVal is 0.75. The loop exits before t reaches animDur, so the
			// last frame sits just above 0.5.
			float colorVal = EZAnimation.linear(Time.time - startTime, 1, -0.5f, animDur);

			Color[] newMeshColors = null;
			// A mesh without vertex colors returns an empty array. The new array is then sized by
			// vertex count, because Mesh.colors must match the vertex count.
			if(meshImageBG.colors.Length == 0) 
			{
                newMeshColors = new Color[meshImageBG.vertices.Length];
			} 
			else
			{
                newMeshColors = new Color[meshImageBG.colors.Length];
			}
			
			for(int i = 0; i < newMeshColors.Length; i ++) 
			{
				newMeshColors[i] = new Color(colorVal, colorVal, colorVal, 1.0f);
			}
			
			meshImageBG.colors = newMeshColors;
			
			yield return null;
		}
	}

    protected void AnimationDelegateRemoveEnterLocationAnimation(EZAnimation toRemove)
    {
        locationEnterAnimations.Remove(toRemove);

        // Fires only when the last tracked tween has ended.
        if (locationEnterAnimations.Count <= 0)
        {
            FireEnterDoneCallbacks();
        }
    }

    protected void StopAllEnterLocationAnimations()
    {
        // This loop only advances if each Stop call removes element 0 from the list through its
        // end delegate.
        while (locationEnterAnimations.Count > 0)
        {
            locationEnterAnimations[0].Stop();
        }
        locationEnterAnimations.Clear();
    }

    protected void SetBackgroundFullColor() 
	{
		// USES MESH COLORS
		Mesh imageMeshBG = meshBG.mesh;
		Color[] newMeshColors = null;
		if(imageMeshBG.colors.Length == 0) 
		{
			newMeshColors = new Color[imageMeshBG.vertices.Length];
		} else {
			newMeshColors = new Color[imageMeshBG.colors.Length];
		}
		
		for(int i = 0; i < newMeshColors.Length; i ++) 
		{
			newMeshColors[i] = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		
		imageMeshBG.colors = newMeshColors;
	}
	
	protected void HideAllTasks() 
	{
		foreach(TaskView curTaskView in taskViews) 
		{
			// Unlike the public HideAllTasks, this deactivates the GameObjects outright instead of
			// animating them.
			curTaskView.gameObject.SetActive(false);
		}
	}
	
	protected void LoadBackground(Location.LocationID idToLoad) 
	{
        string bgPath = ImageDatabase.ConvertLocationToResourceBGPath(idToLoad);
        ResourceWrapper.Instance.SetMaterialTexture(bgPath, matBackground);
	}

	protected void LoadTasks(Location toLoad) 
	{
		// First hide all tasks
		HideAllTasks();
		
		int numTasksLoaded = 0;
		// Strict locations number their tasks 1, 2, 3 and so on. Otherwise the numbers run -10, -9
		// and up, staying negative for up to ten tasks, so SetAllTasksEnabled treats them as
		// unordered.
		int taskOrder = -10;
		if(toLoad.StrictOrder) 
		{
			taskOrder = 1;
		}
		List<Task> tasksToLoad = toLoad.Tasks;

		// Second, load tasks as appropriate
		foreach(Task curTask in tasksToLoad) 
		{
			if(curTask.IsEmptyMonsterTask) 
			{
				continue;
			}

			// Skipped empty monster tasks use no slot, so the loaded views stay packed at the
			// front of the array.
			TaskView curTaskView = taskViews[numTasksLoaded];
			curTaskView.LoadModel(curTask, taskOrder++);
			numTasksLoaded ++;
		}
		
		// Make sure and clear model data out of unused tasks
		for(int i = numTasksLoaded; i < taskViews.Length; i ++) 
		{
			// Clears leftover slots so they hold no task from a previously loaded location.
			taskViews[i].LoadModel(null, 0);
		}
	}

	protected float TaskLayoutGetScaleForTask(int numTasks, int taskIndex) 
	{
		// Depends only on the visible task count, from 1.45 for one task down to 1.0 for five or
		// more. taskIndex is not read.
		switch(numTasks) 
		{
        case 1:
            return 1.45f;
		case 2:
            return 1.25f;
		case 3:
            return 1.15f;
		case 4:
            return 1.05f;
		default:
			return 1.0f;
		}
	}

	/// <summary>
	/// Hand-placed positions for one to five tasks. z rises by 0.5 per index from kTaskOffsetZ, so
	/// each later task gets a larger z. A count of zero or above five, or an index past the count,
	/// returns the zero vector.
	/// </summary>
	protected Vector3 TaskLayoutGetStartPositionForTask(int numTasks, int taskIndex) 
	{
		if(numTasks == 1) 
		{
            return TaskView.selectedPosition;
		} else if(numTasks == 2) 
		{
			if(taskIndex == 0) 
			{
                return new Vector3(-5.8f, -2.0f, kTaskOffsetZ);
			} else {
				return new Vector3(4.8f, -2.0f, kTaskOffsetZ + 0.5f);
			}
		} else if(numTasks == 3) 
		{
			if(taskIndex == 0) 
			{
				return new Vector3(-6.5f, 0.5f, kTaskOffsetZ);
			} else if(taskIndex == 1) 
			{
				return new Vector3(5.5f, 0.5f, kTaskOffsetZ + 0.5f);
			} else if(taskIndex == 2) 
			{
				return new Vector3(0.0f, -4.8f, kTaskOffsetZ + 1.0f);
			}
		} else if(numTasks == 4)
		{
            if (taskIndex == 0)
            {
                return new Vector3(-3.5f, 1.0f, kTaskOffsetZ);
            }
            else if (taskIndex == 1)
            {
                return new Vector3(3.5f, 1.0f, kTaskOffsetZ + 0.5f);
            }
            else if (taskIndex == 2)
            {
                return new Vector3(-5.5f, -5.0f, kTaskOffsetZ + 1.0f);
            }
            else if (taskIndex == 3)
            {
                return new Vector3(1.5f, -5.0f, kTaskOffsetZ + 1.5f);
            }
		} else if(numTasks == 5) 
		{
            if (taskIndex == 0)
            {
                return new Vector3(-3.5f, 1.0f, kTaskOffsetZ);
            }
            else if (taskIndex == 1)
            {
                return new Vector3(3.5f, 1.0f, kTaskOffsetZ + 0.5f);
            }
            else if (taskIndex == 2)
            {
                return new Vector3(-6.5f, -5.1f, kTaskOffsetZ + 1.0f);
            }
            else if (taskIndex == 3)
            {
                return new Vector3(-0.0f, -5.1f, kTaskOffsetZ + 1.5f);
            }
            else if (taskIndex == 4)
            {
                return new Vector3(6.5f, -5.1f, kTaskOffsetZ + 2.0f);
            }
		}
		
		return new Vector3();
	}
	
	/// <summary>
	/// Gives positions only for one or two tasks. Any other count returns the zero vector.
	/// </summary>
	protected Vector3 TaskLayoutGetShrinkPositionForTask(int numTasks, int taskIndex) 
	{
		if(numTasks == 1) 
		{
            return TaskView.selectedPosition;
		} else if(numTasks == 2) 
		{
			if(taskIndex == 0) 
			{
				return new Vector3(-7.5f, 2.0f, kTaskOffsetZ);
			} else {
				return new Vector3(7.5f, 2.0f, kTaskOffsetZ);
			}
		}
		
		return new Vector3();
	}
}
