/*
 * Mobile-style options panel with no resolution controls. Show localizes the labels and sets four
 * toggles from AudioManager and GameOptions. Each toggle handler reads its button's state after a
 * tap and writes it straight back to the matching setting, so there is no apply step. Hide only
 * deactivates the panel.
 */
using UnityEngine;

public class MenuOptionsView : MonoBehaviour {
	// interface elements
	public SpriteText textTitle;
	
	public UIStateToggleBtn toggleMusic;
	public UIStateToggleBtn toggleSFx;
	public UIStateToggleBtn toggleNewInvestigator;	
	public UIStateToggleBtn toggleShowVideos;

	// methods
	public void Show()
	{
		gameObject.SetActive(true);
	
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_Title);
				
		// audio scene
		toggleMusic.Text = Localization.GetString(Localization.StringKey.UI_MenuOptionsPanelView_Music);
		// Each toggle is set from the live value so that the handlers below, which read StateNum,
		// start from the real setting.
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
	
	public void ToggleMusic() 
	{
		// No click sound here, whereas the PC panel's ToggleMusic plays one.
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
		// The sound is only requested when turning effects on, and it is requested before the flag
		// is set.
		if(toggleSFx.StateNum == UIStateToggleBtn.StateType.state_on)
		{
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
		// Only state_on and state_off change the setting; any other state leaves
		// ShowInvestigatorTransitions as it was.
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

	public void ToggleVideos()
	{
		// Same pattern as above: the click plays for both states and only those two states write
		// ShowVideos.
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
}
