/*
 * Fills the new-game intro dialog with the title and description strings for the current campaign.
 * Show first hides both special sub-views and then compares the campaign ID against each campaign
 * type in turn. Ithaqua and Nyarlathotep switch on their own sub-view and fill its three text
 * fields instead of the single description. Any other unmatched ID falls back to the generic
 * strings.
 */
using UnityEngine;

public class DialogNewGameIntro : DialogBase
{
    /// <summary>
    /// Single description text used by most campaigns; the two groups below hold the Ithaqua and
    /// Nyarlathotep text instead.
    /// </summary>
    public SpriteText textDescription;
    public GameObject viewParentItahqua;
    public SpriteText textIthaqua1;
    public SpriteText textIthaqua2;
    public SpriteText textIthaqua3;

    public GameObject viewParentNyar;
    public SpriteText textAct1DrPratley;
    public SpriteText textAct1AllyInfo;
    public SpriteText textAct1TrophyInfo;

    public override void Show()
    {
        base.Show();

	    // Both sub-views start hidden on every Show, so only the one matching the current campaign
	    // is visible, even if the dialog was shown earlier for another campaign.
	    viewParentItahqua.SetActive(false);
	    viewParentNyar.SetActive(false);

        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Cthulhu)
        {
            textTitle.Text =    Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Cthulhu);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Cthulhu);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Yig)
        {
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Yig);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Yig);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Ithaqua)
        {
	        // The plain description is emptied because the three Ithaqua texts take its place.
	        textDescription.Text = string.Empty;
	        viewParentItahqua.SetActive(true);

            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Ithaqua);

	        textIthaqua1.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Ithaqua1);
	        textIthaqua2.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Ithaqua2);
	        textIthaqua3.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Ithaqua3);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Tsathoggua)
        {
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Tsathoggua);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Tsathoggua);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Hastur)
        {
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Hastur);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Hastur);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
        {
	        // The Nyarlathotep campaign uses the DarkPharaoh string keys for its title and its
	        // three sub-view texts.
	        viewParentNyar.SetActive(true);

            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_DarkPharaoh);

	        textAct1DrPratley.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_DarkPharaoh_DrPratley);
	        textAct1AllyInfo.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_DarkPharaoh_AllyInfo);
	        textAct1TrophyInfo.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_DarkPharaoh_TrophyInfo);
        }
        else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Azathoth)
        {
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title_Azathoth);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description_Azathoth);
        }
        else 
        {
            // Fallback for any campaign type not matched above, using the keys without a campaign
            // suffix.
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Title);
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogNewGame_Description);
        }
    }
}
