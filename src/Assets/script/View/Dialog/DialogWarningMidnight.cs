/*
 * Fills the midnight warning dialog's title and description with localized strings after the base
 * show.
 */
using UnityEngine;

public class DialogWarningMidnight : DialogBase 
{
	public SpriteText textDescription;
	
	public override void Show ()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningMidnight_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningMidnight_Description);
	}
}
