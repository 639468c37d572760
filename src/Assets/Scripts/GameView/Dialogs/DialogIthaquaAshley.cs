/*
 * Shows whether Ashley is alive or dead in the Ithaqua campaign by choosing the localized title
 * and description from the campaign's AshleyAlive flag; when the current campaign is not an
 * Ithaqua one, the dialog confirms itself straight away.
 */
using UnityEngine;

public class DialogIthaquaAshley : DialogBase
{
    public SpriteText textDescription;
 
    public override void Show()
    {
        base.Show();

        CampaignIthaqua model = GameModel.Instance.Campaign as CampaignIthaqua;
        if (model != null)
        {
            if (model.AshleyAlive)
            {
                textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogAshleyAlive_Title);
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogAshleyAlive_Description);
            }
            else
            {
                textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogAshleyDead_Title);
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogAshleyDead_Description);
            }

        }
        else
        {
            // No Ithaqua campaign means there is nothing to report, so the dialog closes through
            // the confirm path.
            ConfirmDialog();
        }
    }
}
