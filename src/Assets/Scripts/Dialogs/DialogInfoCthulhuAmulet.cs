/*
 * Info dialog that runs the base Show and then sets the title and amulet description from
 * localized strings; this code leaves the relic text field unchanged.
 */
using UnityEngine;

public class DialogInfoCthulhuAmulet : DialogBase
{
    public SpriteText textDescriptionAmulet;
    public SpriteText textDescriptionRelic;

    override public void Show()
    {
        base.Show();

        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_CthulhuAmulet_Title);
        textDescriptionAmulet.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_CthulhuAmulet_DescriptionAmulet);
    }
}
