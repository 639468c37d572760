/*
 * Fills the tundra-start dialog with its localized title and two descriptions, one about losing
 * supplies and one about reaching zero supplies, after the base dialog shows.
 */
using UnityEngine;

public class DialogIthaquaGameTundra : DialogBase
{

    public SpriteText textDescriptionSupply;
    public SpriteText textDescriptionSupplyStamina;

    public override void Show()
    {
        base.Show();

        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogTundraBegin_Title);
        textDescriptionSupply.Text = Localization.GetString(Localization.StringKey.UI_DialogTundraBegin_DescriptionSupplyLoss);
        textDescriptionSupplyStamina.Text = Localization.GetString(Localization.StringKey.UI_DialogTundraBegin_DescriptionSupplyZero);
    }
}
