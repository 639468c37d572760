/*
 * Shows which of three amulets the campaign has earned. LoadModel must be called before Show,
 * because Show reads the three earned flags from modelCampaign. Each amulet's image is tinted full
 * white when earned or a dim, translucent grey when missing, and its text uses the matching earned
 * or missing localized string.
 */
using UnityEngine;

public class DialogInfoRlyehEffects : DialogBase
{
    public PackedSprite imageAmulet1;
    public SpriteText textAmulet1;
    public PackedSprite imageAmulet2;
    public SpriteText textAmulet2;
    public PackedSprite imageAmulet3;
    public SpriteText textAmulet3;

    private CampaignCthulhu modelCampaign;

    /// <summary>
    /// Earned amulets keep their original colours; missing ones are drawn at 30% brightness and
    /// half opacity.
    /// </summary>
    private Color colorAmuletEarned = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    private Color colorAmuletMissing = new Color(0.3f, 0.3f, 0.3f, 0.5f);

    public void LoadModel(CampaignCthulhu model)
    {
        modelCampaign = model;
    }

    override public void Show()
    {
        base.Show();

        // The three amulet blocks are independent, so any mix of earned and missing amulets can be
        // shown.
        if (modelCampaign.Amulet1Earned == true)
        {
            imageAmulet1.SetColor(colorAmuletEarned);
            textAmulet1.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet1Earned);
        }
        else
        {
            imageAmulet1.SetColor(colorAmuletMissing);
            textAmulet1.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet1Missing);
        }

        if (modelCampaign.Amulet2Earned == true)
        {
            imageAmulet2.SetColor(colorAmuletEarned);
            textAmulet2.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet2Earned);
        }
        else
        {
            imageAmulet2.SetColor(colorAmuletMissing);
            textAmulet2.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet2Missing);
        }

        if (modelCampaign.Amulet3Earned == true)
        {
            imageAmulet3.SetColor(colorAmuletEarned);
            textAmulet3.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet3Earned);
        }
        else
        {
            imageAmulet3.SetColor(colorAmuletMissing);
            textAmulet3.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Amulet3Missing);
        }

        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogInfo_RlyehEffects_Title);
    }
}
