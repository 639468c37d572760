/*
 * Fills the first-roll warning dialog's title and description with localized strings after the
 * base show.
 */
using UnityEngine;

public class DialogWarningFirstRoll : DialogBase 
{
	public SpriteText textDescription;
	
	public override void Show ()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningRollFirst_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningRollFirst_Description);
	}
}
