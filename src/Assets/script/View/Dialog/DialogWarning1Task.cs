/*
 * Shows the single-task warning, with localized title and description, after the base show.
 */
using UnityEngine;

public class DialogWarning1Task : DialogBase 
{
	public SpriteText textDescription;

	public override void Show ()
	{
		base.Show();

		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarning1Task_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarning1Task_Description);
	}
}
