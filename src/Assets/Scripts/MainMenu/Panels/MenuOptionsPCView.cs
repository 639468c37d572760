/*
 * Drives the desktop options panel. Show fills the localized labels, sets each toggle from the
 * current GameOptions and AudioManager values, and finds the stored resolution in
 * Screen.resolutions to place a cursor index. DecreaseResolution and IncreaseResolution move that
 * index with wraparound. ApplyResolution writes the chosen size and fullscreen flag to
 * GameOptions, calls Screen.SetResolution and reloads the main menu. The toggle handlers copy a
 * button's state into its setting as soon as it changes. UpdateResolution is the shared refresh
 * for the size label and the apply button, and Show must run first because it fills the resolution
 * array and the apply captions those methods read.
 */
using UnityEngine;

public class MenuOptionsPCView : MonoBehaviour {
	// interface elements
	public SpriteText textTitle;
	public SpriteText txtResolutionTitle;
	public SpriteText txtResolutionValue;
	public UIStateToggleBtn toggleFullscreen;
	public UIButton buttonApply;
	
	/// <summary>
	/// Filled from Screen.resolutions in Show, and every index step below assumes it holds at least
	/// one entry.
	/// </summary>
	private Resolution[] screenResolutions;
	/// <summary>
	/// Cursor into screenResolutions that keeps its previous value (0 the first time) when the
	/// stored resolution is not in the list.
	/// </summary>
	private int curResolutionIndex = 0;

	public UIStateToggleBtn toggleMusic;
	public UIStateToggleBtn toggleSFx;
	public UIStateToggleBtn toggleNewInvestigator;
	public UIStateToggleBtn toggleShowVideos;

	public Color colApplyEnabled;
	public Color colApplyDisabled;

	/// <summary>
	/// Both apply captions are cached in Show so that UpdateResolution can switch between them on
	/// every refresh.
	/// </summary>
	private string _applyEnabled;
	private string _applyDisabled;

	// methods
	public void Show()
	{
		gameObject.SetActive(true);
	
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_Title);				
		// resolution
		screenResolutions = Screen.resolutions;
		bool foundResolution = false;
		Resolution newResolution = new Resolution();
		newResolution.width = GameOptions.Instance.ScreenResolutionWidth;
		newResolution.height = GameOptions.Instance.ScreenResolutionHeight;

		for (int res = 0; res < screenResolutions.Length; ++res)
		{
			// Only width and height are compared, so when several entries share the same size the
			// first one wins because of the break.
			if (screenResolutions[res].width == newResolution.width && screenResolutions[res].height == newResolution.height)
			{
				curResolutionIndex = res;	
				foundResolution = true;
				break;
			}
		}

		// When no entry matches, curResolutionIndex is left as it was and the panel shows whatever
		// entry that index points at.
		if (!foundResolution)
		{
			Debug.Log("Unable to find resolution in list for resolution: " + Screen.width + "x" + Screen.height);
		}

		txtResolutionTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelViewPC_Resolution);
		toggleFullscreen.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelViewPC_Fullscreen);
		// The fullscreen toggle has to be set before UpdateResolution runs below, because that
		// method reads the toggle's state to decide the apply button.
		if (GameOptions.Instance.Fullscreen)
		{
			toggleFullscreen.SetToggleState(UIStateToggleBtn.StateType.state_on);
		}
		else
		{
			toggleFullscreen.SetToggleState(UIStateToggleBtn.StateType.state_off);
		}

		_applyEnabled = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelViewPC_ApplyGraphics);
		_applyDisabled = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelViewPC_ApplyGraphicsFullscreenRequired);

		// Provisional caption: UpdateResolution may replace it straight away with the disabled
		// one.
		buttonApply.Text = _applyEnabled;
		
		UpdateResolution();
		toggleMusic.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_Music);
		
		if (AudioManager.Instance.MusicEnabled)
		{
			toggleMusic.SetToggleState(UIStateToggleBtn.StateType.state_on);
		}
		else
		{
			toggleMusic.SetToggleState(UIStateToggleBtn.StateType.state_off);
		}
		
		toggleSFx.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_Effects);
		if (AudioManager.Instance.SFxEnabled)
		{
			toggleSFx.SetToggleState(UIStateToggleBtn.StateType.state_on);
		}
		else
		{
			toggleSFx.SetToggleState(UIStateToggleBtn.StateType.state_off);
		}
		
		toggleNewInvestigator.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_ShowNewInvestigator);

		if (GameOptions.Instance.ShowInvestigatorTransitions)
		{
			toggleNewInvestigator.SetToggleState(UIStateToggleBtn.StateType.state_on);
		}
		else
		{
			toggleNewInvestigator.SetToggleState(UIStateToggleBtn.StateType.state_off);
		}

		toggleShowVideos.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_ShowVideos);

		if (GameOptions.Instance.ShowVideos)
		{
			toggleShowVideos.SetToggleState(UIStateToggleBtn.StateType.state_on);
		}
		else
		{
			toggleShowVideos.SetToggleState(UIStateToggleBtn.StateType.state_off);
		}
	}	
	
	public void Hide() 
	{
		gameObject.SetActive(false);
	}
	
	public void DecreaseResolution()
	{	
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );

		// Wraps downward, so with 5 entries a step down from index 0 lands on 4.
		curResolutionIndex--;

		if (curResolutionIndex < 0)
		{
			curResolutionIndex = screenResolutions.Length - 1;
		}
		
		UpdateResolution();
	}
	
	public void IncreaseResolution()
	{
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );

		curResolutionIndex++;
		
		// Wraps upward, so with 5 entries a step up from index 4 lands on 0.
		if (curResolutionIndex >= screenResolutions.Length)
		{
			curResolutionIndex = 0;
		}
		
		UpdateResolution();
	}
	
	public void ApplyResolution()
	{
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );

		// The choice is stored in GameOptions before the screen changes, and the main menu reload
		// at the end rebuilds the panel from these stored values.
		GameOptions.Instance.ScreenResolutionWidth = screenResolutions[curResolutionIndex].width;
		GameOptions.Instance.ScreenResolutionHeight = screenResolutions[curResolutionIndex].height;
		GameOptions.Instance.Fullscreen = (toggleFullscreen.StateNum == UIStateToggleBtn.StateType.state_on);

		UpdateResolution();
		// The fullscreen flag passed here comes from the same toggle state that was stored a few
		// lines above, so the screen and the options agree.
		Screen.SetResolution(screenResolutions[curResolutionIndex].width, screenResolutions[curResolutionIndex].height, (toggleFullscreen.StateNum == UIStateToggleBtn.StateType.state_on));
		LevelLoader.LoadLevel(LevelLoader.Levels.MainMenu);
	}
	
	public void ToggleMusic() 
	{
		// The click plays on both on and off here, while ToggleSFx only plays it when turning
		// effects on.
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
		
		if(toggleMusic.StateNum == UIStateToggleBtn.StateType.state_on)
		{
			AudioManager.Instance.MusicEnabled = true;
		}
		else
		{
			AudioManager.Instance.MusicEnabled = false;
		}
	}
	
	public void ToggleSFx() 
	{
		if(toggleSFx.StateNum == UIStateToggleBtn.StateType.state_on)
		{
			// The sound is only requested when turning effects on, and it is requested before
			// SFxEnabled is set.
			AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
			AudioManager.Instance.SFxEnabled = true;
		}
		else
		{
			AudioManager.Instance.SFxEnabled = false;
		}
	}
	
	public void ToggleShowNewInvestigator() 
	{
		switch (toggleNewInvestigator.StateNum)
		{
			case UIStateToggleBtn.StateType.state_on:
			{
				AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
				GameOptions.Instance.ShowInvestigatorTransitions = true;
			}
			break;
			
			case UIStateToggleBtn.StateType.state_off:
			{
				AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
				GameOptions.Instance.ShowInvestigatorTransitions = false;
			}
			break;
		}
	}

	public void ToggleFullscreen()
	{
		AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );

		// Fullscreen is stored at once, unlike the resolution, which waits for Apply.
		// UpdateResolution then re-checks whether Apply is allowed.
		switch (toggleFullscreen.StateNum)
		{
			case UIStateToggleBtn.StateType.state_on:
			{
				GameOptions.Instance.Fullscreen = true;
			}
			break;
			
			case UIStateToggleBtn.StateType.state_off:
			{
				GameOptions.Instance.Fullscreen = false;
			}
			break;
		}

		UpdateResolution();
	}

	public void ToggleVideos()
	{
		switch (toggleShowVideos.StateNum)
		{
			case UIStateToggleBtn.StateType.state_on:
			{
				AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
				GameOptions.Instance.ShowVideos = true;
			}
			break;
			
			case UIStateToggleBtn.StateType.state_off:
			{
				AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsSFXEnabled );
				GameOptions.Instance.ShowVideos = false;
			}
			break;
		}
	}

	private void UpdateResolution()
	{
		txtResolutionValue.Text = screenResolutions[curResolutionIndex].width + " x " + screenResolutions[curResolutionIndex].height;

		// Apply is disabled only when the cursor sits on the last entry and fullscreen is off. For
		// example, with 4 entries, index 3 while windowed shows the fullscreen-required caption,
		// and switching fullscreen on enables it again.
		if (curResolutionIndex == screenResolutions.Length - 1 && toggleFullscreen.StateNum != UIStateToggleBtn.StateType.state_on)
		{
			buttonApply.spriteText.color = colApplyDisabled;
			buttonApply.Text = _applyDisabled;
			buttonApply.controlIsEnabled = false;
		}
		else
		{
			buttonApply.spriteText.color = colApplyEnabled;
			buttonApply.Text = _applyEnabled;
			buttonApply.controlIsEnabled = true;
		}
	}
}
