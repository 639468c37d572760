/*
 * Runs the Ithaqua supply dialog, which shows one of four panels depending on campaign stage and
 * game state. In the museum during the move state it offers buying supplies for trophies and
 * launching the expedition. Launching first swaps to a confirmation panel, and the confirm step
 * tells the campaign to leave the museum. While shown, the campaign view is moved to the dialog's
 * depth, and that depth is restored once hiding finishes.
 */
using UnityEngine;

public class DialogIthaquaSupplies : DialogBase
{
    public GameObject parentMain;
    public UIButton buttonLaunchExpedition;
    public UIButton buttonBuySupply;

    public SpriteText textSupplyCost;
    public SpriteText textBuyLabel;
    public SpriteText textSupplyDescription;

    public GameObject parentMuseumPlay;
    public SpriteText textMuseumPlay;

    public GameObject parentConfirmLaunch;
    public SpriteText textLaunchDescription;

    public GameObject parentTundraExplanation;
    public SpriteText textTundraDescription;
    
    /// <summary>
    /// Trophies charged per supply; also shown as the price label and as the negative trophy
    /// change.
    /// </summary>
    private const int kSupplyCost = 2;
    private IthaquaCampaignViewController ithaquaVC;

    public override void Show()
    {
        base.Show();
        textSupplyCost.Text = kSupplyCost.ToString();
        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_Title);

        buttonLaunchExpedition.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_LaunchButton);
        textBuyLabel.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_BuyLabel);
        textSupplyDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_Description);

        textTundraDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyTundra_Description);
        
        textMuseumPlay.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_PlayDescription);

        ithaquaVC = GameObject.FindGameObjectWithTag(IthaquaCampaignViewController.kTag).GetComponent<IthaquaCampaignViewController>();
        // Puts the campaign view at the dialog's depth; reverted in
        // AnimationDelegateHideAnimationDone.
        ithaquaVC.SetZDepth(transform.position.z);

        textLaunchDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_ConfirmDescription);

        CampaignIthaqua model = GameModel.Instance.Campaign as CampaignIthaqua;
        // All panels are turned off first; at most one is turned back on, and none when the
        // campaign is not an Ithaqua one.
        parentTundraExplanation.SetActive(false);
        parentMain.SetActive(false);
        parentMuseumPlay.SetActive(false);
        parentConfirmLaunch.SetActive(false);

        if (model != null)
        {
            if (model.CurrentStage == CampaignIthaqua.CampaignStage.Museum)
            {
                // Buying and launching are offered only in the move state; any other museum state
                // gets the play description panel instead.
                if (GameModel.Instance.State == GameModel.GameState.Move)
                {
                    parentMain.SetActive(true);
                    // The trophy count is shown only with the buying panel and hidden again in
                    // AnimateHide.
                    HeaderViewController.Instance.SetTrophyCountVisible(true);
                }
                else
                {
                    parentMuseumPlay.SetActive(true);
                }
            }
            else
            {
                textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyTundra_Title);
                parentTundraExplanation.SetActive(true);
            }
        }


    }

    protected override void AnimateHide()
    {
        base.AnimateHide();
        HeaderViewController.Instance.SetTrophyCountVisible(false);
    }

    protected override void AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        base.AnimationDelegateHideAnimationDone(anim);
        ithaquaVC.RevertZDepth();
    }

    protected void BuySupply()
    {
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();

        // Short-circuit: with no header found, no trophies are spent and the failure sound plays;
        // SpendTrophies returning false, taken here as not enough trophies, plays the same sound.
        if (hVC != null && GameModel.Instance.ActiveInvestigator.SpendTrophies(kSupplyCost))
        {
            // The supply notification starts at the buy button's screen position.
            Vector3 notificationOrigin = Camera.main.WorldToScreenPoint(buttonBuySupply.transform.position);
            hVC.AnimateAndPostNotification(new GameNotification(GameNotification.GameNotificationType.Supply), notificationOrigin, null);
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceItemPurchased);
            HeaderViewController.Instance.ShowTrophyChange(-kSupplyCost, false);
        }
        else
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceNotEnoughMoney);
        }
    }

    /// <summary>
    /// Switches from the main panel to the confirmation panel without leaving the museum yet.
    /// </summary>
    protected void LaunchExpedition()
    {
        parentMain.SetActive(false);
        parentConfirmLaunch.SetActive(true);
        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_LaunchTitle);
        AudioManager.Instance.PlaySFx(AudioManager.Instance.ithaquaLeaveMuseumButton);
    }

    protected void LaunchExpeditionCancel()
    {
        parentMain.SetActive(true);
        parentConfirmLaunch.SetActive(false);
        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogSupplyMuseum_Title);
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericCloseButton);
    }

    /// <summary>
    /// Only this step calls LeaveMuseum; the dialog then closes through the cancel path whether or
    /// not the campaign was an Ithaqua one.
    /// </summary>
    protected void LaunchExpeditionConfirm()
    {
        CampaignIthaqua model = GameModel.Instance.Campaign as CampaignIthaqua;
        if (model != null)
        {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericConfirmButton);
            model.LeaveMuseum();
        }
        CancelDialog();
    }
}
