/*
 * Shows the ocean-start dialog: after the base slide-in, it fills the title and the investigation
 * and amulet descriptions from localized strings.
 */
using UnityEngine;

public class DialogCthulhuGameOcean : DialogBase
{
    public SpriteText textDescriptionPool;
    public SpriteText textDescriptionAmulet;

    // ui
    public override void Show()
    {
        base.Show();

        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogOceanBegin_Title);
		textDescriptionPool.Text = Localization.GetString(Localization.StringKey.UI_DialogOceanBegin_DescriptionInvestigation);
        textDescriptionAmulet.Text = Localization.GetString(Localization.StringKey.UI_DialogOceanBegin_DescriptionAmulet);

    }

}
