using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



/// <summary>
/// A dialog that plays a cutscene and blocks the rest of the game
/// while the cutscene is playing
/// </summary>
public class DialogCampaignCutscene : DialogBase 
{
	// state
	protected CutsceneType curType;

	// animation hook
	public string currentlyRunningCutscene = string.Empty;
	/// <summary>
	/// Each value has its own coroutine name in Show. A new value needs a case there as well.
	/// </summary>
	public enum CutsceneType
	{
		CthulhuTransition,
		IthaquaLeaveMuseum,
		DarkPharaohLeaveCairo,
		DarkPharaohLeaveDesert,
		DarkPharaohLeaveTomb,
		DarkPharaohFinale
	}

	public CutsceneType Type 
	{
		get 
		{
			return curType;
		} 
		set 
		{
			curType = value;   
		}
	}

	public override void Added ()
	{
		base.Added ();
	}

	public override void Show ()
	{
		base.Show ();
		
		// Play the Cutscene... and block the gameloop
		AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.Off);
		
		// Start a coroutine for the cutscene
		currentlyRunningCutscene = string.Empty;
		// StartCoroutine takes a method name here, so every string must exactly match a coroutine
		// method on this class. A type without a case leaves the name empty.
		switch (curType)
		{
			case CutsceneType.CthulhuTransition:
			{
				currentlyRunningCutscene = "CoroutinePlayCthulhuTransition";
				break;
			}
			case CutsceneType.IthaquaLeaveMuseum:
			{
				currentlyRunningCutscene = "CoroutinePlayIthaquaMuseumTransition";
				break;
			}
			case CutsceneType.DarkPharaohLeaveCairo:
			{
				currentlyRunningCutscene = "CoroutinePlayDarkPharaohLeaveCairoTransition";
				break;
			}
			case CutsceneType.DarkPharaohLeaveDesert:
			{
				currentlyRunningCutscene = "CoroutinePlayDarkPharaohLeaveDesertTransition";
				break;
			}
			case CutsceneType.DarkPharaohLeaveTomb:
			{
				currentlyRunningCutscene = "CoroutinePlayDarkPharaohLeaveTombTransition";
				break;
			}
			case CutsceneType.DarkPharaohFinale:
			{
				currentlyRunningCutscene = "CoroutinePlayDarkPharaohFinaleTransition";
				break;
			}
		}
		
		// Set before the coroutine starts, because the Ithaqua cutscene shows another dialog while
		// this one is still open.
		DialogViewController.Instance.AllowDialogsToBeAdded = true;
		StartCoroutine(currentlyRunningCutscene);
	}
	
    /// <summary>
    /// DialogBase.Update sends Escape here, so the key cannot interrupt the video.
    /// </summary>
    public override void CancelDialog()
    {
		// Cancelling is ignored while the cutscene plays
    }

    /// <summary>
    /// Return from DialogBase.Update lands here as well and does nothing.
    /// </summary>
    public override void ConfirmDialog()
    {
		// Confirming is ignored while the cutscene plays; cleanup closes the dialog
    }

    protected IEnumerator CleanupAndCloseDialog()
    {
        // Stopping by name only affects a coroutine started with the same string, which is the one
        // stored in Show.
        StopCoroutine(currentlyRunningCutscene);

        // Close the blinds, thus ending the video
        yield return new WaitForSeconds(0.5f);
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        // The value passed sets the blinds position: 1.0 closes them, 0.0 opens them. The call
        // returns how long to wait for the blinds to finish.
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f));

        // Leave it closed for a small period so we don't see screen jumping
        yield return new WaitForSeconds(DialogBase.kDefaultShowDuration);

        // Hide the video canvas
        VideoCanvasView.Instance.ReturnToOriginalPosition();

		// Calls the base version, because this class's ConfirmDialog does nothing. The base plays
		// the confirm sound and starts the hide.
		base.ConfirmDialog(); 
    }
	
	/// <summary>
	/// Plays the Cthulhu transition video
	/// </summary>
	protected IEnumerator CoroutinePlayCthulhuTransition()
    {
		// Get the following because its a pain
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();

        // Get the blinds to close so we can put the video canvas behind everything (but above the BG)
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f));

		// Close the blinds until the video canvas is behind everything.
        VideoCanvasView.Instance.MoveToCanvas();

		// Open the blinds
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(0.0f));

        // Removing first keeps exactly one subscription if a cutscene runs again. Removing a
        // handler that was never added does nothing.
        VideoCanvasView.Instance.VideoWillReturn -= VideoDonePlaying;
        VideoCanvasView.Instance.VideoWillReturn += VideoDonePlaying;
		VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.CthulhuTransition, false);
    }
	
	protected IEnumerator CoroutinePlayIthaquaMuseumTransition()
	{
		// Get the following because its a pain
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();

        // Get the blinds to close so we can put the video canvas behind everything (but above the BG)
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f));

		// Close the blinds until the video canvas is behind everything.
        VideoCanvasView.Instance.MoveToCanvas();

		// Open the blinds
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(0.0f));

        VideoCanvasView.Instance.VideoWillReturn -= VideoDonePlaying;
        VideoCanvasView.Instance.VideoWillReturn += VideoDonePlaying;
		VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.IthaquaTransition, false);
		
		// Fire off the dialog
		DialogViewController dVC = DialogViewController.Instance;
		// The story dialog is queued right after the video starts, so it appears over the playing
		// video.
		dVC.dialogIthaquaStory.LoadModel(new GameNotification(GameNotification.GameNotificationType.ProgressCampaign_Ithaqua_LeaveMuseum));
		dVC.ShowDialog(DialogViewController.Instance.dialogIthaquaStory);
	}

    /// <summary>
    /// These wrappers exist because Show starts coroutines by name. Each one returns the shared
    /// Dark Pharaoh sequence for its video.
    /// </summary>
    IEnumerator CoroutinePlayDarkPharaohLeaveCairoTransition()
    {
        return PlayDarkPharaohCutscene(VideoCanvasView.VideoType.DPLeaveCairo);
    }

    IEnumerator CoroutinePlayDarkPharaohLeaveDesertTransition()
    {
        return PlayDarkPharaohCutscene(VideoCanvasView.VideoType.DPLeaveDesert);
    }

    IEnumerator CoroutinePlayDarkPharaohLeaveTombTransition()
    {
        return PlayDarkPharaohCutscene(VideoCanvasView.VideoType.DPLeaveTomb);
    }

    IEnumerator CoroutinePlayDarkPharaohFinaleTransition()
    {
        return PlayDarkPharaohCutscene(VideoCanvasView.VideoType.DPFinale);
    }

    IEnumerator PlayDarkPharaohCutscene(VideoCanvasView.VideoType type)
    {
        // Get the following because its a pain
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();

        // Get the blinds to close so we can put the video canvas behind everything (but above the BG)
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f));

        // Close the blinds until the video canvas is behind everything.
        VideoCanvasView.Instance.MoveToCanvas();

        // Open the blinds
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(0.0f));

        VideoCanvasView.Instance.VideoWillReturn -= VideoDonePlaying;
        VideoCanvasView.Instance.VideoWillReturn += VideoDonePlaying;
        VideoCanvasView.Instance.PlayVideo(type, false);
    }

    // The video is now done playing.  Lets close our dialog.
    public void VideoDonePlaying()
    {
        // Unsubscribing first means a second VideoWillReturn cannot start the cleanup twice.
        VideoCanvasView.Instance.VideoWillReturn -= VideoDonePlaying;
        StartCoroutine(CleanupAndCloseDialog());
    }
}
