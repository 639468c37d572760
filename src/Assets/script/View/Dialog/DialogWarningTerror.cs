/*
 * Shows the terror warning with localized title and description, and plays the terror-appears
 * sound effect each time it opens.
 */
using UnityEngine;

public class DialogWarningTerror : DialogBase 
{
	public SpriteText textDescription;

	public override void Show ()
	{
		base.Show();

		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningTerror_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningTerror_Description);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayTerrorAppears);
	}
}
