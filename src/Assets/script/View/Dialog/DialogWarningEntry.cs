/*
 * Shows the entry warning with localized title and description, and plays the location entry sound
 * effect each time it opens.
 */
using UnityEngine;

public class DialogWarningEntry : DialogBase 
{
	public SpriteText textDescription;

	public override void Show ()
	{
		base.Show();

		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningEntry_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningEntry_Description);
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayEntryEffect);
	}
}
