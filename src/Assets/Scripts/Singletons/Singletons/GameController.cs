/*
 * Runs the in-game flow of a Unity scene. It sequences coroutines that switch between the
 * location-pick view, the location-play view and the midnight view behind a blinds transition, and
 * that advance turns, progress campaigns and leave the scene. Public Start… methods are the entry
 * points, and each launches a coroutine. Many coroutines nest others with yield return
 * StartCoroutine, so the outer one resumes only after the inner transition ends. The coroutines
 * share three pieces of state: currentVC, which records the view showing; endTurnProcessing, which
 * stops a second end-of-turn from starting; and a steady-frame counter that gates the game start.
 * Game notifications reach HandleNotification after Start registers it, and video start and return
 * events unload and reload textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{	
    public HeaderViewController header;
    /// <summary>
    /// Records which of the pick or play views was last made active. The midnight sequence and the
    /// texture reload read it to know which view to restore. Until a sequence sets it, it holds
    /// Pick, the first enum member.
    /// </summary>
    protected ActiveView currentVC;
    public LocationPickViewController locationPick;
    public LocationPlayViewController locationPlay;
    public MidnightViewController midnightController;
    public FadeToBlackTransition transitionBlack;
    
    /// <summary>
    /// Used as an audio fade length and also as the pause between hiding the play view and loading
    /// the pick view.
    /// </summary>
    private const float kMusicFadeDuration = 0.15f;
    /// <summary>
    /// A frame counts as steady when Time.deltaTime is below this. For example, a 0.016 s frame
    /// adds to the run, while a 0.25 s frame resets it to zero.
    /// </summary>
    private const float kFrameRateLoad = 0.2f;
    /// <summary>
    /// Upper bound in seconds on waiting for steady frames before the game starts anyway.
    /// </summary>
    private const float kWaitForSecondsMax = 10f;
	/// <summary>
	/// Number of consecutive steady frames seen by CoroutineStartGameSequence.
	/// </summary>
	private int numFramesConsistent = 0;
	private bool readyToStart = false;
    /// <summary>
    /// A value of -1 means no start wait is in progress. CoroutineStartGameSequence sets the real
    /// start time.
    /// </summary>
    private float startWaitingTimestamp = -1;
    /// <summary>
    /// The setter also clears the wait timestamp and the frame counter, so a later wait counts from
    /// zero.
    /// </summary>
    public bool ReadyToStart
    {
        get { return readyToStart; }
        set
        {
            readyToStart = value;
            startWaitingTimestamp = -1;
			numFramesConsistent = 0;
        }
    }
		
    public static string kTag = "GameController";
    public static Color kEnabledColor = new Color(1f, 1f, 1f, 1f);
    public static Color kDisableColor = new Color(.5f, .5f, .5f, 1f);
    /// <summary>
    /// Only Pick and Play are ever assigned to currentVC in this class. GetActiveViewController
    /// sends the other values to its default branch.
    /// </summary>
    public enum ActiveView
    {
        Pick,
        Play,
        Entrance,
        AncientOneBattle
    };

	// Use this for initialization
	void Start ()
    {
        // Listeners are registered before anything else, so notifications posted during the start
        // sequence reach HandleNotification. readyToStart is set true here but is reset to false
        // when the start sequence begins.
        ListenForEvents();
        FadeToBlackTransition.DisableCamera();
		readyToStart = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Keyboard shortcuts act only once the model is initialized, no dialog is open and no
        // movie is playing. Because of this, Pause or Escape cannot open the pause dialog over
        // another dialog.
        if (GameModel.Instance.GameInitialized && !DialogViewController.Instance.DialogShowing() && 
            !VideoCanvasView.Instance.PlayingMovie) 
        {
            if (Input.GetKeyDown(KeyCode.Pause))
            {
                DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogPause);
            }
            // Escape closes the innermost thing first: open help, then a depressed nameplate
            // button. It opens the pause dialog only when neither applies.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (HelpViewController.Instance.Showing)
                {
                    HelpViewController.Instance.CloseHelp();
                }
                else if (NameplateView.Instance.ButtonDepressed) {
                    NameplateView.Instance.ButtonDepressed = false;
                }
                else
                {
                    DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogPause);
                }
            }
        }
	}

    /// <summary>
    /// If the pick view has newly revealed locations, the success sequence shows them and may
    /// itself start the end of turn. Otherwise the end-of-turn coroutine starts directly.
    /// </summary>
    public void StartLocationSuccessCompleted()
    {
        if (locationPick.NewLocationsToDisplay)
        {
            StartCoroutine(CoroutineLocationSuccessSequence());
        }
        else
        {
            StartCoroutine(CoroutineEndTurn());
        }
    }

    /// <summary>
    /// The guard stops a second end-turn coroutine from starting while one is running.
    /// CoroutineEndTurn clears the flag near its end.
    /// </summary>
    public void StartAdvanceClockSequence()
    {
        if (endTurnProcessing)
        {
            return;
        }

        endTurnProcessing = true;
        StartCoroutine(CoroutineEndTurn());
    }

    public void StartGoToLocationPlaySequence()
    {
        StartCoroutine(CoroutineLocationPlaySequence());
    }

    public void ReturnToLocationPickSequence()
    {
        StartCoroutine(CoroutineReturnToLocationPickSequence());
    }

    public void StartGoToResults()
    {
        StartCoroutine(CorotuineGoToBlackAndLoadLevel(LevelLoader.Levels.Results));
    }

    public void StartGoToSaveExit()
    {
        StartCoroutine(CorotuineGoToBlackAndLoadLevel(LevelLoader.Levels.MainMenu));
    }

    /// <summary>
    /// StopAllCoroutines halts every turn or transition coroutine on this component first, so the
    /// campaign sequence is the only one moving the views.
    /// </summary>
    public void NewCampaignPhase()
    {
        StopAllCoroutines();
        StartCoroutine(CoroutineCampaignProgressSequence());
    }

    /// <summary>
    /// Input on the header, both location views and the nameplate is switched together, so no
    /// single piece stays clickable during a transition.
    /// </summary>
    public void SetAllInputAllowed(bool isAllowed)
    {
        header.SetInputEnabled(isAllowed);
        locationPick.SetInputEnabled(isAllowed);
        locationPlay.SetInputEnabled(isAllowed);
        NameplateView.Instance.InputAllowed = isAllowed;
    }

    /// <summary>
    /// Returns object, so callers must cast. Any value other than Pick or Play yields the play
    /// view.
    /// </summary>
    public object GetActiveViewController()
    {
        switch (currentVC)
        {
            case ActiveView.Pick:
                return locationPick;
            case ActiveView.Play:
                return locationPlay;
            default:
                return locationPlay;
        }
    }

    #region Coroutines

    /// <summary>
    /// True from the start of an end-of-turn or campaign sequence until its final checks. While it
    /// is true, StartAdvanceClockSequence does nothing.
    /// </summary>
    private bool endTurnProcessing;
    protected IEnumerator CoroutineEndTurn()
    {
        endTurnProcessing = true;
        header.SetInputEnabled(false);
        locationPick.SetInputEnabled(false);


        DialogViewController dVC = DialogViewController.Instance;
        // Waits for any open dialog to close, so the blinds do not close over it.
        while (dVC.DialogShowing())
        {
            yield return null;
        }

        //1. Fade existing VC's Color (pick SP, play all monster effects), clock jump head...
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
        header.HUDHide(false);

        #region new investigator
        //2. Change model (ON DIALOG)
        GameModel.Instance.NextInvestigator();
        // The new-investigator dialog appears only when the option is on. When it is off, the wait
        // loop below exits on its first check.
        if (GameOptions.Instance.ShowInvestigatorTransitions)
        {
            dVC.dialogNewInvestigator.LoadModel(GameModel.Instance.ActiveInvestigator);
            dVC.ShowDialog(DialogViewController.Instance.dialogNewInvestigator);
        }

        //3. Wait for Dialog to End (which includes pausing the game)
        while (dVC.DialogShowing())
        {
            yield return null;
        }

        // The header is reloaded after the dialog so it shows the new active investigator. Input
        // stays off until the turn is fully set up.
        header.ReloadModel();
        SetAllInputAllowed(false);
        #endregion

        //4. Determine which VC to use, prep it. Change to it.
        if (GameModel.Instance.State == GameModel.GameState.Move)
        {
            // The Move state uses the pick view and every other state uses the play view. The
            // inner coroutine finishes before the blinds are driven back with 0f.
            yield return StartCoroutine(CoroutineLocationPickSequence());
        }
        else
        {
            yield return StartCoroutine(CoroutineLocationPlaySequence());
        }
        // AnimateBlindsStandardSpeed is called with 1f and 0f to drive the blinds to opposite
        // ends. Its return value is used as the wait length, so the coroutine resumes when the
        // animation ends.
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(0f));

        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.NextInvestigatorTurnStart), this);

        // The 0.5 s wait after posting ClockAdvance gives the header time to begin animating
        // before the loop below checks IsAnimatingNotifications.
        if (GameModel.Instance.Campaign.ShouldNextInvestigatorAdvanceClock) 
        {
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.ClockAdvance), this);
            yield return new WaitForSeconds(0.5f);
        }
		
		while (header.IsAnimatingNotifications() || dVC.DialogShowing())
        {
            yield return null;
        }

        //7. MIDNIGHT CHECK - if midnight, do midnight
        if (GameModel.Instance.Campaign.CanProcessMidnight)
        {
            // The midnight sequence runs only after every turn-start notification and dialog has
            // finished.
            yield return StartCoroutine(CoroutineMidnightSequence());
        }

        while (header.IsAnimatingNotifications() || dVC.DialogShowing())
        {
            yield return null;
        }

        // The flag is cleared before the status check. Otherwise the guard would reject the
        // StartAdvanceClockSequence call below, and the turn would stall on a non-playable
        // investigator.
        endTurnProcessing = false;
        // A non-playable investigator is skipped: the blinds close again and another end-of-turn
        // starts. This repeats for each investigator until a playable one comes up.
        if (GameModel.Instance.ActiveInvestigator.Status != Investigator.InvestigatorState.Playable)
        {
            yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
            StartAdvanceClockSequence();
        }
        else
        {
            // This blinds call is not awaited. Input, ability notifications and the save all
            // proceed while the blinds open.
            header.transitionBlinds.AnimateBlindsStandardSpeed(0f);
            this.SetAllInputAllowed(true);
            GameModel.Instance.FireAbilityInventoryAvailabilityNotifications();
            yield return StartCoroutine(GameModel.Instance.GameStateSave());
        }
    }

    public void StartGoToStartGameSequence()
    {
        StartCoroutine(CoroutineStartGameSequence());
    }

    /// <summary>
    /// Waits until 16 consecutive frames each take under 0.2 s (numFramesConsistent &gt; 15 trips
    /// on the 16th), or until 10 s have passed. Only then does it load textures, show the header
    /// and open the right view. For example, a 3 s load spike resets the count each slow frame, and
    /// the game then starts 16 steady frames later.
    /// </summary>
    protected IEnumerator CoroutineStartGameSequence()
    {
		startWaitingTimestamp = Time.time;
		
		// Forced false so the loop runs even though Start already set it true.
		readyToStart = false;
		
		while (!readyToStart)
        {
			// The timeout is checked first, so a game that never reaches steady frames still
			// starts after kWaitForSecondsMax.
			if (Time.time - startWaitingTimestamp > kWaitForSecondsMax)
            {
                readyToStart = true;
            }
			else if (Time.deltaTime < kFrameRateLoad)
			{
				numFramesConsistent++;	
                if (numFramesConsistent > 15)
                {
                    readyToStart = true;
                }
			}
			else
			{
				numFramesConsistent = 0;
			}
			yield return null;			
		}

        DialogViewController.Instance.LoadTextures();

        header.SetActive(true);
        header.ReloadModel();

        PlayAppropriateGameMusic();
        yield return new WaitForSeconds(.5f);
        

        // Unpauses before any view opens.
        DialogViewController.Instance.Paused = false;
        DialogViewController dVC = DialogViewController.Instance;
        
		// A new non-Ithaqua game opens in the pick view and then shows the new-game dialog. A new
		// Ithaqua game goes straight to the play view without that dialog.
		if (GameModel.Instance.GameIsNew)
        {
            if (GameModel.Instance.Campaign.ID != CampaignBase.CampaignType.Ithaqua)
            {
                yield return StartCoroutine(CoroutineLocationPickSequence());
                dVC.ShowDialog(DialogViewController.Instance.dialogNewGame);
            }
            else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Ithaqua)
            {
                yield return StartCoroutine(CoroutineLocationPlaySequence());
            }
        }
        else if (GameModel.Instance.State == GameModel.GameState.Move)
        {
            yield return StartCoroutine(CoroutineLocationPickSequence());
        }
        else
        {
            // A saved game outside the Move state resumes in the play view without a blinds
            // transition. The pick model is still loaded so it is ready when play returns to it.
            locationPick.LoadModelPickVC();
            locationPick.SetActive(false);
            locationPlay.SetActive(true);
            currentVC = ActiveView.Play;
            locationPlay.LoadModelImmediate();
        }

        SetAllInputAllowed(true);
		
        yield return null;
    }
	
    /// <summary>
    /// Closes the blinds, swaps in the play view, collects garbage and waits for the play model to
    /// load. It never opens the blinds itself; CoroutineEndTurn opens them after this returns.
    /// </summary>
    protected IEnumerator CoroutineLocationPlaySequence()
    {
        PlayAppropriateGameMusic();
        header.SetInputEnabled(false);
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
        yield return new WaitForSeconds(.25f);

        locationPick.SetActive(false);
        locationPlay.SetActive(true);
        currentVC = ActiveView.Play;

        // The forced collection runs while the blinds cover the screen.
        System.GC.Collect();
        yield return new WaitForSeconds(.5f);
        yield return StartCoroutine(locationPlay.LoadModel());
    }

    /// <summary>
    /// Unlike the play sequence, this one opens the blinds again itself once the pick view is
    /// loaded.
    /// </summary>
    protected IEnumerator CoroutineLocationPickSequence()
    {
        PlayAppropriateGameMusic();
        header.HUDShow(false);
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));

        locationPlay.SetActive(false);
        // The play view is hidden first, and the pick model loads only after this short pause.
        yield return new WaitForSeconds(kMusicFadeDuration);
        locationPick.LoadModelPickVC();
        locationPick.SetActive(true);
        currentVC = ActiveView.Pick;

        System.GC.Collect();
        yield return new WaitForSeconds(.5f);
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(0f));
    }

    /// <summary>
    /// Input is restored only after the pick view is shown and the blinds have opened.
    /// </summary>
    protected IEnumerator CoroutineReturnToLocationPickSequence()
    {
        yield return StartCoroutine(CoroutineLocationPickSequence());

        SetAllInputAllowed(true);
    }

    /// <summary>
    /// Fades to black and waits 1.1 s so the 1 s fade completes. It then removes every notification
    /// listener and both video handlers, so nothing in this scene receives events after the load.
    /// Finally it frees textures, stops all animations and loads the requested level.
    /// </summary>
    protected IEnumerator CorotuineGoToBlackAndLoadLevel(LevelLoader.Levels lvlToLoad)
    {
        transitionBlack.FadeToBlack(1f);
        yield return new WaitForSeconds(1.1f);
        GameNotificationProcessor.Instance.RemoveAllEventListeners();
        VideoCanvasView.Instance.VideoWillStart -= VideoWillStartFreeMemory;
        VideoCanvasView.Instance.VideoWillReturn -= VideoWillReturnLoadTextures;
        VideoWillStartFreeMemory();
        System.GC.Collect();
        EZAnimator.instance.StopAll();
        LevelLoader.LoadLevel(lvlToLoad);

    }
    /// <summary>
    /// When the active investigator is playable, the end-of-turn coroutine starts here and runs
    /// alongside this one. Meanwhile the pick view appears at once with its input off, the blinds
    /// open, and LocationSucceeded runs last.
    /// </summary>
    protected IEnumerator CoroutineLocationSuccessSequence() {

        if (GameModel.Instance.ActiveInvestigator.Status == Investigator.InvestigatorState.Playable)
        {
            StartAdvanceClockSequence();
        }
        header.HUDShow(false);
        locationPlay.SetActive(false);
        locationPick.SetActive(true);
        locationPick.SetInputEnabled(false);
        currentVC = ActiveView.Pick;
        yield return new WaitForSeconds(.5f);
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(0f));
        locationPick.LocationSucceeded();
    }

    /// <summary>
    /// Waits for dialogs to close, clears monsters and both views, and moves to the next
    /// investigator. It then opens the pick or play view for the new phase and shows any
    /// phase-specific dialog before ending the turn like CoroutineEndTurn.
    /// </summary>
    protected IEnumerator CoroutineCampaignProgressSequence()
    {
        PlayAppropriateGameMusic();
        DialogViewController dVC = DialogViewController.Instance;
        while (dVC.DialogShowing())
        {
            yield return null;
        }

        GameModel model = GameModel.Instance;
        


        
        // Ithaqua map styles other than base camp and cave do not reset the board. They close the
        // blinds and hand off to the location-success path instead.
        if (model.Campaign.ID == CampaignBase.CampaignType.Ithaqua && model.Campaign.MapStyle != CampaignBase.CampaignMapType.Ithaqua_BaseCamp && model.Campaign.MapStyle != CampaignBase.CampaignMapType.Ithaqua_Cave)
        {
            yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
            StartLocationSuccessCompleted();
            yield break;
        }







        //1. Fade existing VC's Color (pick SP, play all monster effects), clock jump head...
        header.PendingPortalQty = 0;

        // Monsters are removed before the blinds close.
        model.RemoveAllMonsters();
        
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));

        yield return new WaitForSeconds(kMusicFadeDuration);

        locationPick.SetActive(false);
        locationPlay.SetActive(false);

        locationPick.ResetForNewCampaign();

        model.NextInvestigator();
        header.ReloadModel();

        yield return new WaitForSeconds(.25f);

        // Set true so that StartAdvanceClockSequence calls during this sequence, such as one from
        // a death notification, are ignored until the flag is cleared below.
        endTurnProcessing = true;
        SetAllInputAllowed(true);


        if (model.State == GameModel.GameState.Move)
        {
            yield return StartCoroutine(CoroutineLocationPickSequence());
        }
        else
        {
            yield return StartCoroutine(CoroutineLocationPlaySequence());
        }


        // Waits one frame after the view change before any phase dialog is shown.
        yield return null;

        if (model.Campaign.ID == CampaignBase.CampaignType.Cthulhu && model.Campaign.MapStyle == CampaignBase.CampaignMapType.Cthulhu_Ocean)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogOceanBegin);
        }
        // This is a separate if from the Cthulhu check, so the else-if for Nyarlathotep is tied
        // only to the Ithaqua base camp test.
        if (model.Campaign.ID == CampaignBase.CampaignType.Ithaqua && model.Campaign.MapStyle == CampaignBase.CampaignMapType.Ithaqua_BaseCamp)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTundraBegin);
        }
        else if (model.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
        {
            CampaignNyarlathotep nyarCampaign = GameModel.Instance.Campaign as CampaignNyarlathotep;
            // The progression dialog appears only in these four stages.
            if (nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.Stage2 || nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.PreStage3 ||
                nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.Finale1 || nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.Finale2)
            {
                DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogDarkPharaohProgression);
            }
        }
        while (DialogViewController.Instance.DialogShowing())
        {
            yield return null;
        }
        endTurnProcessing = false;
        // Same ending as CoroutineEndTurn: a non-playable investigator triggers another
        // end-of-turn, otherwise notifications fire and the game saves.
        if (model.ActiveInvestigator.Status != Investigator.InvestigatorState.Playable)
        {
            yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
            StartAdvanceClockSequence();
        } else {
            header.transitionBlinds.AnimateBlindsStandardSpeed(0f);
            model.FireAbilityInventoryAvailabilityNotifications();
            yield return StartCoroutine(model.GameStateSave());
        }

        // Runs in both branches, after the save or after the follow-up end-of-turn has started.
        SetAllInputAllowed(true);
    }

    /// <summary>
    /// Moves the camera's parent to the midnight controller's camera transform and hides both
    /// location views. It polls every 0.1 s until the midnight view is no longer visible, then
    /// restores the saved view, camera position and music.
    /// </summary>
    protected IEnumerator CoroutineMidnightSequence()
    {
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
        header.SetInputEnabled(true);

        // Saved so the camera can be put back exactly after midnight.
        Vector3 v3OriginalTransform = Camera.main.transform.parent.position;

        Camera.main.transform.parent.position = midnightController.transformCamera.position;

        locationPick.SetActive(false);
        locationPlay.SetActive(false);
        NameplateView.Instance.HideNameplate(false);

        midnightController.StartSequence();

        header.MidnightStart();


        while (midnightController.IsVisible)
        {
            yield return new WaitForSeconds(.1f);
        }
        // Music fades out before the blinds close and fades back in only after the correct track
        // is chosen below.
        AudioManager.Instance.FadeAudioToPause(kMusicFadeDuration, true, false);
        yield return new WaitForSeconds(header.transitionBlinds.AnimateBlindsStandardSpeed(1f));
        midnightController.Cleanup();
        NameplateView.Instance.ShowNameplate(false);

        // The view restored is whichever was current before midnight began, and its model is
        // reloaded.
        if (currentVC == ActiveView.Pick)
        {
            locationPick.SetActive(true);
            locationPick.LoadModelPickVC();
        }
        else
        {
            locationPlay.SetActive(true);
            locationPlay.LoadModelImmediate();
        }
        header.MidnightEnd();
        Camera.main.transform.parent.transform.position = v3OriginalTransform;
        PlayAppropriateGameMusic();
        AudioManager.Instance.FadeAudioToPlay(kMusicFadeDuration, true, false);

        yield return new WaitForSeconds(.5f);
    }
    #endregion

    #region Notifications
    /// <summary>
    /// The header and pick view receive every registered notification first. The switch then
    /// handles only death, campaign progression and game-over types; all other types are handled
    /// only by those two views.
    /// </summary>
    protected void HandleNotification(GameNotification toHandle)
    {        
        header.HandleEvent(toHandle);
        locationPick.HandleEvent(toHandle);
        
        switch (toHandle.ID)
        {
            case GameNotification.GameNotificationType.InvestigatorDead:
                Investigator dead = toHandle.Source as Investigator;

                
                DialogViewController.Instance.dialogInvestigatorDead.LoadModel(dead);
                DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogInvestigatorDead);

                // Only the death of the active investigator ends the turn. The death dialog is
                // shown first, and CoroutineEndTurn waits for it to close.
                if (dead == GameModel.Instance.ActiveInvestigator)
                {
                    StartAdvanceClockSequence();
                }

                break;
			case GameNotification.GameNotificationType.ProgressCampaign:
				// NewCampaignPhase stops every running coroutine on this component before the
				// campaign sequence starts.
				NewCampaignPhase();
			break;
			case GameNotification.GameNotificationType.GameOver_ElderSignVictory:
				DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogVictory);
			break;
			case GameNotification.GameNotificationType.GameOver_Resign:
				StartGoToResults();
			break;
			case GameNotification.GameNotificationType.GameOver_SaveExit:
				StartGoToSaveExit();
			break;
			
			// Filling the doom track and losing every investigator show the same dialog.
			case GameNotification.GameNotificationType.GameOver_DoomTrackFilled:
			case GameNotification.GameNotificationType.GameOver_AllDead:
				DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogAncientOneAwake);
			break;
        }
    }
    /// <summary>
    /// Every type routes to HandleNotification. Types absent from its switch, such as
    /// ProgressCampaign_Cthulhu_ToOcean, only reach the header and pick view.
    /// </summary>
    public void ListenForEvents()
    {
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorSanityChanged, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorStaminaChanged, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.TrophyCurrent, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.TrophyAll, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.NewInvestigator, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DoomClockChanged, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.AncientOneDoomChanged, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.AncientOneElderSignChanged, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DieStateChanged, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.Midnight, HandleNotification);
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorDead, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InventoryUse_Available, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InventoryUse_Unavailable, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.InvestigatorAbility_Drifter, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.LocationNew, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GameOver_ElderSignVictory, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GameOver_AllDead, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GameOver_Resign, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GameOver_SaveExit, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GameOver_DoomTrackFilled, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DieGreen, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DieYellow, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DieRed, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign_Cthulhu_ToOcean, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DiePoolBankChanged, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.LocationFailed, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DefeatAllMonsters, HandleNotification);                
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.Cthulhu_RlyehAppears, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.MonsterAppeared, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DiscardSpellOrDevoured, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.DiscardCommonOrDevoured, HandleNotification); 
        GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.MonsterLogUpdated, HandleNotification); 
		GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.ProgressCampaign, HandleNotification);



        // Removing each handler before adding it keeps at most one subscription each if this runs
        // more than once. Removing a delegate that is not subscribed leaves a C# event unchanged.
        VideoCanvasView.Instance.VideoWillStart -= VideoWillStartFreeMemory;
        VideoCanvasView.Instance.VideoWillReturn -= VideoWillReturnLoadTextures;

        VideoCanvasView.Instance.VideoWillStart += VideoWillStartFreeMemory;
        VideoCanvasView.Instance.VideoWillReturn += VideoWillReturnLoadTextures;
    }
        
    #endregion

    #region Helpers
    /// <summary>
    /// Before a video plays, every view's textures are unloaded and the shared texture cache is
    /// cleared.
    /// </summary>
    protected void VideoWillStartFreeMemory()
    {        
        header.UnloadTextures();
        locationPick.UnloadTextures();
        locationPlay.UnloadTextures();
        DialogViewController.Instance.UnloadTextures();
        ResourceWrapper.Instance.ClearAllTextures();
    }

    /// <summary>
    /// After a video, the cache is cleared again, then textures are reloaded for the dialogs, the
    /// header and only the current view. Midnight textures reload only when the pick view is
    /// current and the model state is Midnight.
    /// </summary>
    protected void VideoWillReturnLoadTextures()
    {
        ResourceWrapper.Instance.ClearAllTextures();
        DialogViewController.Instance.LoadTextures();
        header.LoadTextures();

        if (currentVC == ActiveView.Pick)
        {
            locationPick.LoadTextures();
            if (GameModel.Instance.State == GameModel.GameState.Midnight)
            {
                midnightController.LoadTextures();
            }
        }
        else if (currentVC == ActiveView.Play)
        {
            locationPlay.LoadTextures();
        }
    }

    protected void PlayAppropriateGameMusic()
    {
        // Returns without changing music when the model, its campaign or the audio manager is
        // missing, so it can be called during setup or teardown.
        if ((GameModel.Instance == null) || (GameModel.Instance.Campaign == null) || (AudioManager.Instance == null))
        {
            return;
        }

        // Checked in order: an ocean theme wins over tundra, then Nyarlathotep. Every other
        // campaign gets the museum music.
        if (GameModel.Instance.Campaign.IsOceanThemed())
        {
            AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.GameOcean);
        }
        else if (GameModel.Instance.Campaign.IsTundraThemed())
        {
            AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.GameTundra);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
        {            
            AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.Desert);
        }
        else
        {
            AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.GameMuseum);
        }
    }
    #endregion
}
