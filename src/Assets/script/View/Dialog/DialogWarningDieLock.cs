/*
 * Fills the die-lock warning dialog's title and description with localized strings once the base
 * dialog has shown.
 */
using UnityEngine;

public class DialogWarningDieLock : DialogBase 
{
	public SpriteText textDescription;

	public override void Show ()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningDieLock_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningDieLock_Description);
	}
}
