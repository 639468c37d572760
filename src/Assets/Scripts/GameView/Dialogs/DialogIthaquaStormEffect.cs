/*
 * Plays the Ithaqua storm sequence for the active location. Show hides every element and disables
 * header input. When the show animation ends, the storm type and notifications are read from the
 * campaign and CoroutineRuntime runs the intro. That intro fits a frost frame to the camera, plays
 * wind and snow, fades in the title and flavor text, reveals the first notification and places the
 * confirm button. ConfirmDialog then starts CoroutineEnding, which fades everything out, releases
 * the sound and frost texture, posts the notification to the header and re-enables input before
 * closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogIthaquaStormEffect : DialogBase
{
    public ParticleSystem particlesSnow;
    public SpriteText textFlavor;
    public ResultView effectView;
    public SimpleSprite imageFrosting;
    public Material matFrostMaterial;

    /// <summary>
    /// Set each time the show animation finishes; picks the flavor text in CoroutineRuntime.
    /// </summary>
    private CampaignIthaqua.StormEffectType stormToDisplay;
    /// <summary>
    /// Refilled on each showing; only the first entry is displayed and posted.
    /// </summary>
    private readonly List<GameNotification> notificationToPost = new List<GameNotification>();
    private AudioClip dialogSoundEffect;

    private const string kWindSFxPath = "Audio/SFx/IcyWinds";
    private const string kFrostTexturePath = "Atlases/FrostFrame";

    public override void Show()
    {
        base.Show();
        // Everything starts hidden; CoroutineRuntime reveals each piece in turn.
        imageFrosting.Hide(true);
        textTitle.Hide(true);
        textFlavor.Hide(true);
        effectView.SetVisible(false);
        buttonConfirm.Hide(true);        
        textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Title);

        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        // Header input stays off until CoroutineEnding turns it back on, so the header cannot be
        // used during the storm.
        hVC.SetInputEnabled(false);
    }

    protected override void AnimationDelegateShowAnimationDone(EZAnimation anim)
    {
        base.AnimationDelegateShowAnimationDone(anim);
        CampaignIthaqua campaign = GameModel.Instance.Campaign as CampaignIthaqua;

        // Defaults to Nothing with no notifications, which gives the no-effect text when the
        // campaign is not an Ithaqua one.
        stormToDisplay = CampaignIthaqua.StormEffectType.Nothing;
        notificationToPost.Clear();

        if (campaign != null)
        {
            Location.LocationID activeLocationId = GameModel.Instance.ActiveLocation.ID;
            stormToDisplay = campaign.GetStormEffectTypeForLocation(activeLocationId);
            notificationToPost.AddRange(campaign.GetStormNotificationsForLocation(activeLocationId));            
        }

        buttonConfirm.Hide(true);

        StartCoroutine(CoroutineRuntime());
    }

    protected IEnumerator CoroutineRuntime()
    {
        // Fitting the frost first means it covers the screen before it is unhidden and faded in.
        PrepareFrosting();

        float kStormIntroTime = 0.5f;
        float kStormFullTime = 0.5f;
        
        dialogSoundEffect = Resources.Load(kWindSFxPath) as AudioClip;
        AudioManager.Instance.PlaySFx(dialogSoundEffect);        
        
        imageFrosting.Hide(false);
        // From mode fades the frost from transparent to opaque over the intro time while snow
        // starts.
        FadeSprite.Do(imageFrosting, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.cubicOut, kStormIntroTime);
        particlesSnow.Play();

        yield return new WaitForSeconds(kStormIntroTime);
                
        if (stormToDisplay == CampaignIthaqua.StormEffectType.Sanity)
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Sanity);
        }
        else if (stormToDisplay == CampaignIthaqua.StormEffectType.Stamina)
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Stamina);
        }
        else if (stormToDisplay == CampaignIthaqua.StormEffectType.Item)
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Item);
        }
        else if (stormToDisplay == CampaignIthaqua.StormEffectType.Supply1 || stormToDisplay == CampaignIthaqua.StormEffectType.Supply2 || stormToDisplay == CampaignIthaqua.StormEffectType.Supply3)
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Supply);
        }
        else if (stormToDisplay == CampaignIthaqua.StormEffectType.Devoured)
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_Devoured);
        }
        else
        {
            textFlavor.Text = Localization.GetString(Localization.StringKey.UI_DialogIthaquaStorm_NoEffect);
        }

        textTitle.Hide(false);
        FadeText.Do(textTitle, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.linear, kStormFullTime);

        textFlavor.Hide(false);
        FadeText.Do(textFlavor, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.linear, kStormFullTime);

        yield return new WaitForSeconds(kStormFullTime);
        
        if (notificationToPost.Count > 0)
        {
            effectView.SetVisible(true);
            effectView.LoadModel(notificationToPost[0]);            
            // The effect view grows from zero to full scale over 0.75 seconds; with no
            // notifications it stays hidden.
            AnimateScale.Do(effectView.gameObject, EZAnimation.ANIM_MODE.From, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), EZAnimation.cubicOut, 0.75f);
        }

        yield return new WaitForSeconds(0.5f);

        Camera positionCam = Camera.main;
        if (positionCam != null)
        {
            // Viewport x of 1 at the button's own depth gives the world x of the screen's right
            // edge; the button is set 0.5 units in from it, e.g. an edge at x 6 puts it at 5.5.
            Vector3 positionRelativeToCamera = positionCam.ViewportToWorldPoint(new Vector3(1, 0f, buttonConfirm.transform.position.z));
            buttonConfirm.transform.position = new Vector3(positionRelativeToCamera.x - 0.5f, buttonConfirm.transform.position.y, buttonConfirm.transform.position.z);
        }

        buttonConfirm.Hide(false);     
    }

    public override void ConfirmDialog()
    {
        // Hidden first so a second press cannot start another ending.
        buttonConfirm.Hide(true);
        StartCoroutine(CoroutineEnding());
    }

    protected IEnumerator CoroutineEnding()
    {
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();

        float kStormEndingTime = 0.5f;
        float kStormPeakTime = 0.1f;

        // Same fades as the intro in reverse: opaque to transparent.
        FadeSprite.Do(imageFrosting, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.cubicIn, kStormEndingTime);
        FadeText.Do(textTitle, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.linear, kStormEndingTime);
        FadeText.Do(textFlavor, EZAnimation.ANIM_MODE.From, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.linear, kStormEndingTime);

        // Waits for the fade plus a short pause before freeing resources, 0.5 plus 0.1 seconds.
        yield return new WaitForSeconds(kStormEndingTime + kStormPeakTime);

        // Garbage Collection time.
        Resources.UnloadAsset(dialogSoundEffect);        
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matFrostMaterial);
        
        yield return new WaitForSeconds(0.1f);
        
        if (notificationToPost.Count > 0)
        {
            // The notification flies from the effect view's screen position, the spot where the
            // player saw it.
            hVC.AnimateAndPostNotification(effectView.ModelNotification, Camera.main.WorldToScreenPoint(effectView.transform.position), null);
            effectView.SetVisible(false);
        }

        particlesSnow.Stop();
        particlesSnow.Clear();

        hVC.SetInputEnabled(true);
        base.ConfirmDialog();
    }

    /// <summary>
    /// With no main camera this logs and returns before the frost texture is requested, so the
    /// frame stays unsized.
    /// </summary>
    protected void PrepareFrosting()
    {
        if (Camera.main == null)
        {
            Debug.Log("Unable to fit frost to camera... camera is null");
            return;
        }

        Camera positionCam = Camera.main;

        ResourceWrapper.Instance.SetMaterialTexture(kFrostTexturePath, matFrostMaterial);
        
        // Both viewport corners are taken at the camera-to-dialog distance, so the size matches
        // the visible area at the dialog's depth.
        Vector3 worldPos = positionCam.ViewportToWorldPoint(new Vector3(0f, 0f, (transform.position - positionCam.transform.position).magnitude));
        Vector3 worldPos2 = positionCam.ViewportToWorldPoint(new Vector3(1f, 1f, (transform.position - positionCam.transform.position).magnitude));

        Vector3 camSize = new Vector3();
        // Adds 0.5 world units of margin, e.g. corners at x -4 and 4 give a width of 8.5.
        camSize.x = (worldPos2.x - worldPos.x) + 0.5f;
        camSize.y = (worldPos2.y - worldPos.y) + 0.5f;
        camSize.z = 1f;
        imageFrosting.SetSize(camSize.x, camSize.y);
    }
}
