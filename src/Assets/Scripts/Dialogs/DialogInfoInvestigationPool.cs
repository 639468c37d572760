/*
 * Info dialog that runs the base Show and then sets its title and description from localized
 * strings.
 */
using UnityEngine;

public class DialogInfoInvestigationPool : DialogBase
{
	public SpriteText textDescription;

	override public void Show()
	{
	    base.Show();

        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_InvestigationPool_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_InvestigationPool_Description);
	}
}
