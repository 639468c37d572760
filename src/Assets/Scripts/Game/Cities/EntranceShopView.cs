/*
 * Runs the entrance shop selling clues, common items, unique items, spells, and either an elder
 * sign or, on ocean-themed campaigns, a relic. ShowView restores base prices and quantities,
 * adjusts them for Tsathoggua or the Nyarlathotep stage, picks a description and writes the prices
 * on the buttons. Each purchase method passes its item type, quantity, price and a button position
 * to PurchaseItem. PurchaseItem builds one notification per unit and sends them as one list to the
 * LocationPickViewController found by tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntranceShopView : MonoBehaviour
{
    public UIButton buttonClue;
    public UIButton buttonCommon;
    public UIButton buttonUnique;
    public UIButton buttonSpell;
    public UIButton buttonElderSign;

    public SpriteText textDescription;
    /// <summary>
    /// Filled once in Start from non-null buttons; SetControlsEnabled acts on this list, and the
    /// elder sign button stands for the relic as well.
    /// </summary>
    private List<UIButton> buttons = new List<UIButton>();

    /// <summary>
    /// These are the base prices and quantities; ShowView restores the same values before adjusting
    /// them, so changes do not build up over repeated showings.
    /// </summary>
    private int costClue = 1;     private int qtyClue = 1;
    private int costCommon = 2;   private int qtyCommon = 1;
    private int costSpell = 2;    private int qtySpell = 1;
    private int costUnique = 3;   private int qtyUnique = 1;
    private int costElderSign = 10; private int qtyElderSign = 1;
    private int costRelic = 15; private int qtyRelic = 1;
    
    void Start()
    {
        if (buttonClue != null)
            buttons.Add(buttonClue);
        if (buttonCommon != null)
            buttons.Add(buttonCommon);
        if (buttonUnique != null)
            buttons.Add(buttonUnique);
        if (buttonSpell != null)
            buttons.Add(buttonSpell);
        if (buttonElderSign != null)
            buttons.Add(buttonElderSign);
    }
    
    public void ShowView ()
    {
        gameObject.SetActive(true);

        //reset
        costClue = 1;       qtyClue = 1;
        costCommon = 2;     qtyCommon = 1;
        costSpell = 2;      qtySpell = 1;
        costUnique = 3;     qtyUnique = 1;
        costElderSign = 10; qtyElderSign = 1;
        costRelic = 15;     qtyRelic = 1;
        // Records that a Nyarlathotep stage text was set, so the themed fallbacks below do not
        // replace it.
        bool stageDescriptionSet = false;
        
        // Tsathoggua doubles every price: clue 2, common 4, spell 4, unique 6, elder sign 20,
        // relic 30.
        if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Tsathoggua)
        {
            costClue *= 2;
            costCommon *= 2;
            costSpell *= 2;
            costUnique *= 2;
            costElderSign *= 2;
            costRelic *= 2;
        }
        else if (GameModel.Instance.Campaign is CampaignNyarlathotep)
        {
            CampaignNyarlathotep camp = GameModel.Instance.Campaign as CampaignNyarlathotep;
            if (camp != null)
            {
                // No stage here changes the elder sign or relic prices, and only Stage1 changes
                // quantities.
                if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
                {
                    textDescription.Text = Localization.GetString(
                        Localization.StringKey.UI_EntranceTab3_Nyar1_Description);
                    stageDescriptionSet = true;

                    //get two items of each type
                    qtyClue = 2;
                    qtyCommon = 2;
                    qtySpell = 2;
                }
                else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage2)
                {
                    textDescription.Text = Localization.GetString(
                        Localization.StringKey.UI_EntranceTab3_Nyar2_Description);
                    stageDescriptionSet = true;

                    //clues: 2 instead of 1
                    costClue++;
                    //common: 3 instead of 2
                    costCommon++;
                    //spells: 3 instead of 2
                    costSpell++;
                    //uniques: 4 instead of 3
                    costUnique++;
                }
                else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage3)
                {
                    textDescription.Text = Localization.GetString(
                        Localization.StringKey.UI_EntranceTab3_Nyar3_Description);
                    stageDescriptionSet = true;

                    //clues 3 instead 1 or 2
                    costClue = 3;
                    //common 5 instead 2 or 3
                    costCommon = 5;
                    //spell 4 instead 2 or 3
                    costSpell = 4;
                    //unique 6 instead 3 or 4
                    costUnique = 6;
                }
            }
        }

        // Ocean theme is checked before tundra, so a campaign reporting both gets the ocean text.
        // A Nyarlathotep stage that matched none of the three also falls through to these texts.
        if (!stageDescriptionSet && GameModel.Instance.Campaign.IsOceanThemed())
        {
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceOceanCargoHold_Description);
        }
        else if (!stageDescriptionSet && GameModel.Instance.Campaign.IsTundraThemed())
        {
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTundraBuy_Description);
        }
        else if (!stageDescriptionSet)
        {
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntrancePreviewSouvenirs_Description);
        }

        //set text costs
        if (buttonClue != null)
        {
            // Only the price is shown, not the quantity; in Nyarlathotep Stage1 a price of 1 buys
            // two clues.
            buttonClue.Text = costClue.ToString();
        }

        if (buttonCommon != null)
        {
            buttonCommon.Text = costCommon.ToString();
        }

        if (buttonSpell != null)
        {
            buttonSpell.Text = costSpell.ToString();
        }

        if (buttonUnique != null)
        {
            buttonUnique.Text = costUnique.ToString();
        }

        if (buttonElderSign != null)
        {
            //elder sign and relic occupy the same button location
            if (GameModel.Instance.Campaign.IsOceanThemed())
            {
                // On ocean-themed campaigns the shared button shows the relic price, 15 by
                // default.
                buttonElderSign.Text = costRelic.ToString();
            }
            else
            {
                buttonElderSign.Text = costElderSign.ToString();
            }
        }
    }
    
    /// <summary>
    /// Acts on the list built in Start, so it covers the same buttons however ShowView relabels
    /// them.
    /// </summary>
    public void SetControlsEnabled (bool isEnabled)
    {
        foreach (UIButton button in buttons)
        {
            button.controlIsEnabled = isEnabled;
        }
    }
    
    public void PurchaseClueToken ()
    {
        // Quantity and price come from the last ShowView; before any ShowView they hold the field
        // initialisers.
        PurchaseItem(GameNotification.GameNotificationType.ClueCurrent, qtyClue, costClue, buttonClue.transform.position);
    }
    
    public void PurchaseCommon ()
    {
        PurchaseItem(GameNotification.GameNotificationType.CommonItemCurrent, qtyCommon, costCommon, buttonCommon.transform.position);
    }

    public void PurchaseUnique ()
    {
        PurchaseItem(GameNotification.GameNotificationType.UniqueItemCurrent, qtyUnique, costUnique, buttonUnique.transform.position);
    }

    public void PurchaseSpell ()
    {
        PurchaseItem(GameNotification.GameNotificationType.SpellCurrent, qtySpell, costSpell, buttonSpell.transform.position);
    }
    
    public void PurchaseElderSign ()
    {
        // Elder sign and relic purchases both start from the shared button's parent position.
        PurchaseItem(GameNotification.GameNotificationType.ElderSign, qtyElderSign, costElderSign, buttonElderSign.transform.parent.position);
    }
    
    public void PurchaseRelic()
    {
        PurchaseItem(GameNotification.GameNotificationType.Relic, qtyRelic, costRelic, buttonElderSign.transform.parent.position);
    }
    
    /// <summary>
    /// Builds qty notifications with default data and passes the price once with the whole batch;
    /// for example, Stage1 clues send two notifications with one price of 1.
    /// </summary>
    private void PurchaseItem (GameNotification.GameNotificationType typeToPurchase, int qty, int cost, Vector3 worldOriginPos)
    {
        List<GameNotification> list = new List<GameNotification>();
        for (int i = 0; i < qty; i++)
        {
            list.Add(new GameNotification(typeToPurchase));
        }

        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        
        lpvc.EntranceNotificationPurchased(list, cost, worldOriginPos);
    }
 }
