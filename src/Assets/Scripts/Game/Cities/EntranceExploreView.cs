/*
 * Offers three paid options, each adding a negative amount to the die pool bank. Start localises
 * the description and collects whichever buttons are assigned. Each purchase method builds its
 * notification and hands it, with a price and the button's world position, to the
 * LocationPickViewController found by tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntranceExploreView : MonoBehaviour
{
    public UIButton buttonExplore3;
    public UIButton buttonExplore5;
    public UIButton buttonExplore6;
    public SpriteText textDescription;
    
    /// <summary>
    /// Filled only in Start from non-null buttons, so SetControlsEnabled does nothing before Start
    /// runs.
    /// </summary>
    private List<UIButton> buttons = new List<UIButton>();
    
    void Start()
    {
        textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceOceanExplore_Description);
        
        if (buttonExplore3 != null)
            buttons.Add(buttonExplore3);
        if (buttonExplore5 != null)
            buttons.Add(buttonExplore5);
        if (buttonExplore6 != null)
            buttons.Add(buttonExplore6);
    }
    
    public void SetControlsEnabled (bool isEnabled)
    {
        foreach (UIButton button in buttons)
        {
            button.controlIsEnabled = isEnabled;
        }
    }
    
    public void Purchase3Investigate ()
    {
        // The amount is -3 but the price passed below is 2; the 5 and 6 options likewise pass
        // prices of 3 and 4.
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -3);
    
        // Looked up by tag on every purchase; no reference is kept between calls.
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, 2, buttonExplore3.transform.position);
    }

    public void Purchase5Investigate ()
    {
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -5);
    
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, 3, buttonExplore5.transform.position);
    }
    
    public void Purchase6Investigate ()
    {
        GameNotification toPurchase = new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -6);
    
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceNotificationPurchased(toPurchase, 4, buttonExplore6.transform.position);
    }
}
