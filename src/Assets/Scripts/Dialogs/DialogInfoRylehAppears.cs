/*
 * Info dialog that runs the base Show and then fills one description and three effect lines from
 * fixed localized keys; this code does not set the title.
 */
using UnityEngine;

public class DialogInfoRylehAppears : DialogBase
{
    public SpriteText textDescription;
    public SpriteText effectDescription1;
    public SpriteText effectDescription2;
    public SpriteText effectDescription3;

	override public void Show()
	{
        base.Show();

        textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehFound_Description);
        effectDescription1.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehFound_Effect1);
        effectDescription2.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehFound_Effect2);
        effectDescription3.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehFound_Effect3);
	}
}
