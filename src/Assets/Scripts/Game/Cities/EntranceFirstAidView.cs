/*
 * Sells healing at a location entrance: one point of sanity or stamina for free, or a refill of
 * either or both for a price. ShowView recomputes the prices from base values for the current
 * campaign and stage, writes them on the buttons and rebuilds the list that SetControlsEnabled
 * acts on. Each purchase method builds one or two notifications sized from the active
 * investigator's missing points. It passes them, with the current price and the button's position,
 * to the LocationPickViewController found by tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntranceFirstAidView : MonoBehaviour
{
    public UIButton buttonFreeSanity;
    public UIButton buttonFreeStamina;
    public UIButton buttonFullSanity;
    public UIButton buttonFullStamina;
    public UIButton buttonFullBoth;
    
    public SpriteText textDescription;

    /// <summary>
    /// These are the prices shown on the buttons and passed on purchase; ShowView sets them, and
    /// the two free ones stay 0 in every case.
    /// </summary>
    private int costFreeSanity = 0;
    private int costFreeStamina = 0;
    private int costFullSanity = 2;
    private int costFullStamina = 2;
    private int costFullBoth = 4;

    /// <summary>
    /// Holds the buttons present at the last ShowView; it is empty until ShowView first runs.
    /// </summary>
    private List<UIButton> buttons = new List<UIButton>();
    
    
    public void ShowView ()
    {
        gameObject.SetActive(true);
        textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntrancePreviewMedical_Description);
        
        //reset
        costFreeSanity = 0;
        costFreeStamina = 0;
        costFullSanity = 2;
        costFullStamina = 2;
        costFullBoth = 4;
        
        // Tsathoggua doubles the refill prices to 4, 4 and 8. The reset above matters here:
        // without it, a second showing would double 4 to 8.
        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Tsathoggua)
        {
            //double the regular cost
            costFullStamina *= 2;
            costFullSanity *= 2;
            costFullBoth *= 2;
        }
        
        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
        {
            // If the campaign reports this type but the cast fails, the method returns here,
            // leaving the button texts and the button list as the previous showing left them.
            CampaignNyarlathotep camp = GameModel.Instance.Campaign as CampaignNyarlathotep;
            if (camp == null)
                return;
            // Each stage replaces the description set above; a stage matching none of the three
            // keeps the default text and the base prices.
            if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar1_Description);
                
                //reduce to 0-0-2
                costFullSanity = 0;
                costFullStamina = 0;
                costFullBoth = 2;
            }
            else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage2)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar2_Description);
                //increase to 3-3-5
                costFullSanity = 3;
                costFullStamina = 3;
                costFullBoth = 5;
            }
            else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage3)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar3_Description);
                //double to 4-4-8
                costFullSanity *= 2;
                costFullStamina *= 2;
                costFullBoth *= 2;
            }
        }
        
        
        
        //set text costs
        buttons.Clear();
        // The list was just cleared, so repeated showings never add a button twice; a button left
        // unassigned is neither listed nor labelled.
        if (buttonFreeSanity != null)
        {
            buttons.Add(buttonFreeSanity);
            buttonFreeSanity.Text = costFreeSanity.ToString();
        }
        
        if (buttonFreeStamina != null)
        {
            buttons.Add(buttonFreeStamina);
            buttonFreeStamina.Text = costFreeStamina.ToString();
        }

        if (buttonFullSanity != null)
        {
            buttons.Add(buttonFullSanity);
            buttonFullSanity.Text = costFullSanity.ToString();
        }

        if (buttonFullStamina != null)
        {
            buttons.Add(buttonFullStamina);
            buttonFullStamina.Text = costFullStamina.ToString();
        }

        if (buttonFullBoth != null)
        {
            buttons.Add(buttonFullBoth);
            buttonFullBoth.Text = costFullBoth.ToString();
        }
    }
    
    public void SetControlsEnabled (bool isEnabled)
    {
        foreach (UIButton button in buttons)
        {
            button.controlIsEnabled = isEnabled;
        }
    }

    public void LocationEntranceFreeSanity ()
    {
        // Adds one sanity at the free price, which is 0 under every campaign.
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.SanityCurrent, 1);
    
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, costFreeSanity, buttonFreeSanity.transform.position);
    }
    
    public void LocationEntranceFreeStamina ()
    {
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, 1);
    
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, costFreeStamina, buttonFreeStamina.transform.position);
    }
    
    public void LocationEntranceFullSanity ()
    {
        //consume a bunch of sanity to max out character's sanity
        GameModel gm = GameModel.Instance;
        // This is the missing sanity: a maximum of 5 and a current value of 2 gives 3, the amount
        // carried by the notification.
        int sanToGain = (gm.ActiveInvestigator.MaxSanity - gm.ActiveInvestigator.CurrentSanity);
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.SanityCurrentFull, sanToGain);
        
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, costFullSanity, buttonFullSanity.transform.position);
    }
    
    public void LocationEntranceFullStamina ()
    {
        //max out character's stamina
        GameModel gm = GameModel.Instance;
        // Here sanToGain holds the stamina shortfall, maximum minus current.
        int sanToGain = (gm.ActiveInvestigator.MaxStamina - gm.ActiveInvestigator.CurrentStamina);
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.StaminaCurrentFull, sanToGain);
        
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, costFullStamina, buttonFullStamina.transform.position);
    }
    
    public void LocationEntranceFullStaminaSanity ()
    {
        //max out character's stamina and sanity
        GameModel gm = GameModel.Instance;
        int sanToGain = (gm.ActiveInvestigator.MaxStamina - gm.ActiveInvestigator.CurrentStamina);
        // sanToGain is the stamina shortfall and wilToGain the sanity shortfall.
        int wilToGain = (gm.ActiveInvestigator.MaxSanity - gm.ActiveInvestigator.CurrentSanity);
        
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        
        // Both refills go in one list, stamina first, so one purchase call carries both with the
        // single price costFullBoth.
        var toPurchase = new List<GameNotification>();
        
        GameNotification item = new GameNotification(GameNotification.GameNotificationType.StaminaCurrentFull, sanToGain);
        toPurchase.Add(item);
        item = new GameNotification(GameNotification.GameNotificationType.SanityCurrentFull, wilToGain);
        toPurchase.Add(item);
        
        lpvc.EntranceNotificationPurchased(toPurchase, costFullBoth, buttonFullBoth.transform.position);
    }
}
