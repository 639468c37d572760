/*
 * Fills the vortex warning dialog's title and description with localized strings after the base
 * show.
 */
using UnityEngine;

public class DialogWarningVortex : DialogBase 
{
	public SpriteText textDescription;

	public override void Show ()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningVortex_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningVortex_Description);
	}
}
