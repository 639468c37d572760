/*
 * Runs the in-game pause dialog, which slides in from above, shows the current score and switches
 * among four child views: normal, options, leave game and resign. The options view reads and
 * writes audio and game option settings, with toggle state 0 meaning on and 1 meaning off. Leaving
 * the game posts a GameOver_SaveExit or GameOver_Resign notification instead of acting directly.
 * Escape goes through BackMenu, which steps back a view or closes the dialog.
 */
using UnityEngine;

public class DialogPause : DialogBase
{
	#region EDITOR VARIABLES

	public GameObject NormalView;
    
	public UIButton buttonGameOptions;
	public UIButton buttonHelpGuide;
	public UIButton buttonLeaveGame;
	
	public SpriteText textScoresLabel;
	public SpriteText textScore;
	public GameObject OptionsView;
	
	public UIStateToggleBtn buttonMusic;
	public UIStateToggleBtn buttonSFx;
	public UIStateToggleBtn buttonSkipInvestigatorTransitions;
	public UIStateToggleBtn buttonShowVideos;
    public GameObject LeaveGameView;

    public UIButton buttonSaveExit;
	public UIButton buttonResign;

	public GameObject ResignView;
	
	public SpriteText textResignTitle;
	public UIButton buttonResignConfirm;
	public UIButton buttonResignCancel;
	
	#endregion
	#region INTERNAL MEMBERS
	#endregion
	#region ACCESSORS
	#endregion	
	#region INHERITED METHODS
	
	public	override	void	Show()
	{
		gameObject.SetActive(true);
		// The current position becomes the resting position that both Show and AnimateHide offset
		// from.
		vDefaultPos = gameObject.transform.localPosition;
		
		OnEscapeKey = BackMenu;
		
		Vector3 targetStart = vDefaultPos;
		// 23 units above the resting position, used here as the off-screen start and in
		// AnimateHide as the end point.
		targetStart.y += 23;// a bit above standard off screen
		
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.From, targetStart, gameObject.transform.localPosition, EZAnimation.linear, 
			kDefaultShowDuration, 0.0f, null, null);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogPauseAppear);

		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_Title);
        
        buttonLeaveGame.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_LeaveGame);
		
		textScoresLabel.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_ScoreLabel);
		textScore.Text = ScoreKeeper.Instance.CalculateInGameScore().ToString();
		
		buttonGameOptions.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_Options);
		buttonHelpGuide.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_HelpGuide);
		
		buttonMusic.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_MusicLabel);
		// Each toggle is set from the stored setting, so state 0 means enabled and 1 disabled; the
		// toggle methods below read StateNum with the same meaning.
		if (AudioManager.Instance.MusicEnabled)
		{
			buttonMusic.SetToggleState(0);
		}
		else
		{
			buttonMusic.SetToggleState(1);
		}
		
		buttonSFx.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_SFxLabel);
		if (AudioManager.Instance.SFxEnabled)
		{
			buttonSFx.SetToggleState(0);
		}
		else
		{
			buttonSFx.SetToggleState(1);
		}
		
		buttonSkipInvestigatorTransitions.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_SkipNewInvestiatorTransition);
		if (GameOptions.Instance.ShowInvestigatorTransitions)
		{
			buttonSkipInvestigatorTransitions.SetToggleState(0);
		}
		else
		{
			buttonSkipInvestigatorTransitions.SetToggleState(1);
		}

		buttonShowVideos.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_ShowVideoContent);
		if (GameOptions.Instance.ShowVideos)
		{
			buttonShowVideos.SetToggleState(0);
		} else
		{
			buttonShowVideos.SetToggleState(1);
		}
        
        buttonResign.Text = Localization.GetString( Localization.StringKey.UI_DialogPause_LeaveGame_Resign );
        buttonSaveExit.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_LeaveGame_SaveExit);
        
        textResignTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogPause_Resign_Text);
        
        // Every Show resets to the normal view, whichever view was open when the dialog last
        // closed.
        ShowView(NormalView);
	}

	protected	override	void	AnimateHide()
	{
		Vector3 targetStart = vDefaultPos;
		targetStart.y += 23; // a bit above standard off screen
		
		// Slides back to the same offset used in Show and calls AnimationDelegateHideAnimationDone
		// when it arrives.
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, targetStart, EZAnimation.linear, kDefaultShowDuration, 0.0f, 
			null, AnimationDelegateHideAnimationDone);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogPauseHide);
	}

	#endregion
	#region PUBLIC METHODS
	
	protected	void	BackMenu()
	{
		// These checks are separate ifs run in order, so a view switched on by an earlier branch
		// is tested again. Escape in the resign view runs ResignCancelled, which activates
		// LeaveGameView, so the last branch then returns to the normal view in the same press.
		if(NormalView.activeInHierarchy)
			ConfirmDialog();

		if(ResignView.activeInHierarchy)
			ResignCancelled();

		if(OptionsView.activeInHierarchy)
			OptionsCancelled();

        if(LeaveGameView.activeInHierarchy)
        {
	        ShowView(NormalView);
	        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogResignCancelled);
	    }
	}
	
	#region Normal View
	
	public	void	HelpGuideSelected()
	{
        HelpViewController.Instance.Show();
	}
	
	public	void	GameOptionsSelected()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
		// Switches views directly rather than through ShowView, so only NormalView is turned off.
		NormalView.SetActive(false);
		OptionsView.SetActive(true);
	}			
	
	#endregion
	#region Options View
	
    public  void    ToggleMusic()
    {
        // State 0 turns music on and 1 turns it off, matching how Show set the button.
        switch (buttonMusic.StateNum)
        {
            case 0:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
                AudioManager.Instance.SetMusicEnabled(true);
                break;
                
            case 1:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
                AudioManager.Instance.SetMusicEnabled(false);
                break;
        }
    }

    public  void    ToggleSFx()
    {
        switch (buttonSFx.StateNum)
        {
            case 0:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
                AudioManager.Instance.SFxEnabled = true;
                break;
                
        	case 1:
                // No confirmation sound is played when effects are switched off.
                AudioManager.Instance.SFxEnabled = false;
                break;
        }
    }
    
    public void ToggleShowNewInvestigator()
    {
		switch (buttonSkipInvestigatorTransitions.StateNum)
		{
			case 0:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
				GameOptions.Instance.ShowInvestigatorTransitions = true;
				break;
			
			case 1:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
				GameOptions.Instance.ShowInvestigatorTransitions = false;
				break;
		}
	}

	public void ToggleShowVideos()
	{
		switch (buttonShowVideos.StateNum)
		{
			case 0:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
				GameOptions.Instance.ShowVideos = true;
				break;

			case 1:
				AudioManager.Instance.PlaySFx(AudioManager.Instance.optionsSFXEnabled);
				GameOptions.Instance.ShowVideos = false;
				break;
		}
	}
    
	public	void	OptionsCancelled()
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericSelectionMade);
		
		ShowView(NormalView);
	}
	
	#endregion
	#region Leave Game
	
	public	void	LeaveGameSelected()
	{
		ShowView(LeaveGameView);
        
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogPauseResignTapped);
	}

    public void SaveAndExitSelected()
    {
        // Both leave buttons are disabled before posting, so another tap cannot post the
        // save-and-exit notification again.
        buttonSaveExit.controlIsEnabled = false;
        buttonResign.controlIsEnabled = false;

        //Save the game and exit to splash
        GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_SaveExit), null);

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogPauseResignTapped);
    }
	
	public	void	ResignSelected()
	{
		// Confirm and cancel are re-enabled each time because ResignConfirmed disables them.
		ShowView(ResignView);
		
		buttonResignCancel.controlIsEnabled = true;
		buttonResignConfirm.controlIsEnabled = true;

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogPauseResignTapped);
	}

	public	void	ResignCancelled()
	{
		ShowView(LeaveGameView);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogResignCancelled);
	}

    public void ResignConfirmed()
    {
        buttonResignCancel.controlIsEnabled = false;
        buttonResignConfirm.controlIsEnabled = false;

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogResignConfirmed);

		// The dialog does nothing more here; the outcome is left to whatever handles
		// GameOver_Resign.
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GameOver_Resign), null);
    }
	
	#endregion
	
	protected	void	ShowView(GameObject viewToShow)
	{
		// All four child views are switched off before the requested one is switched on, so
		// viewToShow is expected to be one of them.
		NormalView.SetActive(false);
		ResignView.SetActive(false);
		OptionsView.SetActive(false);
		LeaveGameView.SetActive(false);
		
		viewToShow.SetActive(true);
	}
	
	#endregion
	#region INTERNAL METHODS
	
	#endregion
}
