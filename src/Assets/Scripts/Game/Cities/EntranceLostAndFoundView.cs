/*
 * Runs a one-shot spinner with six prize slots at a location entrance. ShowView picks a
 * description for the campaign and stage, turns the arrow back to its start angle and shows the
 * spin button. StartSpin hides that button, announces the spin and starts a coroutine. The
 * coroutine eases the arrow round, snaps it to a random slot and posts that slot's outcome at no
 * cost from the slot icon's position.
 */
using UnityEngine;
using System.Collections;

public class EntranceLostAndFoundView : MonoBehaviour
{
    public SpriteText textDescription;
    public UIButton buttonSpin;
    public GameObject arrowPivot;
    
    public GameObject goSanity;
    public GameObject goClue;
    public GameObject goStamina;
    public GameObject goCommon;
    public GameObject goTrophy;
    public GameObject goSpell;
    
    /// <summary>
    /// Spin length is drawn from 3 to 4 seconds and whole turns from 2 to 3, because the integer
    /// Random.Range excludes its upper bound.
    /// </summary>
    private static float kSpinTimeMin = 3.0f;
    private static float kSpinTimeMax = 4.0f;
    private static int kSpinsMin = 2;
    private static int kSpinsMax = 4;
    
    private static float kStartRotationZ = 30.0f;
    
    public void ShowView ()
    {
        gameObject.SetActive(true);

        // A Nyarlathotep stage matching none of the three leaves the previous text in place.
        if (GameModel.Instance.Campaign is CampaignNyarlathotep)
        {
            CampaignNyarlathotep camp = GameModel.Instance.Campaign as CampaignNyarlathotep;
            if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar1_Description);
            }
            else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage2)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar2_Description);
            }
            else if (camp.CurrentStage == CampaignNyarlathotep.Stage.Stage3)
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar3_Description);
            }                        
        }
        else if (GameModel.Instance.Campaign.IsTundraThemed())
        {
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntranceTundraSearch_Description);
        }
        else
        {
            textDescription.Text = Localization.GetString(Localization.StringKey.UI_EntrancePreviewLostAndFound_Description);
        }
        
        arrowPivot.transform.localRotation = Quaternion.Euler(0, 0, kStartRotationZ);
        
        buttonSpin.Hide(false);       
    }
    
    public void SetControlsEnabled (bool isEnabled)
    {
        buttonSpin.controlIsEnabled = isEnabled;
    }

    public void StartSpin ()
    {
        // Hiding the button stops a second spin from starting while this one runs; ShowView shows
        // it again.
        buttonSpin.Hide(true);
        
        AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceSpinStarted);
        
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        lpvc.EntranceSpinStarted();
        
        StartCoroutine(CoroutineSpinArrow());
    }
    
    protected IEnumerator CoroutineSpinArrow()
    {
        float startSpinTime = Time.time;
        float spinDuration = Random.Range(kSpinTimeMin, kSpinTimeMax);
        
        // This picks slot 0 to 5, since the integer Random.Range never returns 6; each slot covers
        // 60 degrees.
        int itemIndex = Random.Range(0, 6);
        
        //stop on a nice grab bag item
        float rotationAmt =
            -1 * Random.Range(kSpinsMin, kSpinsMax) * 360 -
            itemIndex * 60 -
            kStartRotationZ;

        // rotationAmt is the total change. With 2 turns and slot 1 it is -720 - 60 - 30 = -810, so
        // the eased angle runs from 30 to -780, which is the same as -60, slot 1's angle.
        float percent = 0;
        while (Time.time - startSpinTime < spinDuration)
        {
            // cubicOut returns the eased angle in degrees for the elapsed time; percent holds that
            // angle, not a fraction.
            percent = EZAnimation.cubicOut(Time.time - startSpinTime, kStartRotationZ, rotationAmt, spinDuration);
            arrowPivot.transform.localRotation = Quaternion.Euler(0, 0, percent);
        
            yield return null;
        }
        
        //clamp it to its appropriate angle
        arrowPivot.transform.localRotation = Quaternion.Euler(0, 0, itemIndex * -60);

        // The loop stops before the elapsed time reaches the duration, which is why the angle is
        // set exactly to the slot just above.
        GameNotification toPost = null;
        Vector3 worldPos = new Vector3();
        // Slots 0 and 3 post -1 sanity or stamina. Slot 4 gives 5 supply on tundra campaigns and 3
        // trophies elsewhere. Slot 5 gives a unique item on Nyarlathotep and a spell elsewhere.
        switch (itemIndex)
        {
        case 0:
            toPost = new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1);
            worldPos = goSanity.transform.position;
            break;
        case 1:
            toPost = new GameNotification(GameNotification.GameNotificationType.ClueCurrent);
            worldPos = goClue.transform.position;
            break;
        case 2:
            toPost = new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent, 1);
            worldPos = goCommon.transform.position;
            break;
        case 3:
            toPost = new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1);
            worldPos = goStamina.transform.position;
            break;
        case 4:
            if (GameModel.Instance.Campaign.IsTundraThemed())
            {
                toPost = new GameNotification(GameNotification.GameNotificationType.Supply, 5);
            }
            else
            {
                toPost = new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, 3);
            }

            worldPos = goTrophy.transform.position;
            break;
        case 5:
            if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
            {
                toPost = new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent, 1);
            }
            else
            {
                toPost = new GameNotification(GameNotification.GameNotificationType.SpellCurrent, 1);
            }
            worldPos = goSpell.transform.position;
            break;
        }
        
        LocationPickViewController lpvc =
            GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
        // The price is 0 because the outcome comes from the spin, not a purchase.
        lpvc.EntranceNotificationPurchased(toPost, 0, worldPos);
    }
    

  
}
