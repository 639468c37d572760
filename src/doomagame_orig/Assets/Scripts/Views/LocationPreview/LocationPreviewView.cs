/*
 * Fills and animates the location preview panel. LoadModel is the entry point: it shows one
 * portrait per investigator at the location, then fills one of two layouts. The entrance layout
 * has three radio tabs that pick an entrance sub-view by campaign type and stage. The normal
 * layout shows effects, tasks, locked dice and the success and failure icon rows. ShowAnimation
 * and HideAnimation slide the panel vertically and track each tween in runningAnimations, so a new
 * slide first stops the old one. Start must run before any population or hiding, since both use
 * the header controller it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocationPreviewView : MonoBehaviour
{
    public GameObject parentEntrance;
    public SpriteText textEntranceDescription;
    public UIRadioBtn buttonTab1;
    public UIRadioBtn buttonTab2;
    public UIRadioBtn buttonTab3;
    /// <summary>
    /// UpdateViewForSelectedEntranceTab switches all the entrance sub-views below off, then shows
    /// the one that matches the campaign and the selected tab.
    /// </summary>
    public EntranceFirstAidView firstAidNormalView;
    public EntranceLostAndFoundView searchNormalView;
    public EntranceShopView shopNormalView;

    public EntranceShopView shopOceanView;
    public EntranceExploreView exploreView;

    public EntranceShopView shopNoElderSignView;
    public EntranceLostAndFoundView searchIthaquaView;

    public EntranceFirstAidView firstAidCairoView;
    public EntranceShopView shopCairoView;
    public EntranceLostAndFoundView searchDesertView;

    public GameObject parentNormal;
    public PackedSprite imageEffect;
    public SpriteText textEffect;
    public SpriteText textTrophy;
    /// <summary>
    /// Task slots, filled in order by LoadLayoutTasks; Task1Tapped to Task5Tapped read slots 0 to
    /// 4.
    /// </summary>
    public TaskView[] taskViews;
    /// <summary>
    /// Investigator portrait meshes; LoadModel toggles each mesh's parent object, not the mesh
    /// itself.
    /// </summary>
    public MeshFilter[] meshInvestigators;
    /// <summary>
    /// Lock icon slots: die-type locks fill them first, then ally locks, and the rest are hidden.
    /// </summary>
    public PackedSprite[] imagesDiceLocked;
    /// <summary>
    /// Icon rows for the location's Rewards and Failures notification lists.
    /// </summary>
    public LocationResultView successes;
    public LocationResultView failures;
    public PackedSprite imageMagSheen;

    /// <summary>
    /// PopulateNormalLocation sets these from the location's active effects, and
    /// ShowLocationEffectDialog reads them.
    /// </summary>
    bool isMidnightEffect;
    bool isTerrorEffect;
    bool isEntryEffect;
    bool isStormEffect;
    bool isAllyEffect;

    Color colorButtonTextSelected = new Color(0f, 0f, 0f);
    Color colorButtonTextDeselected = new Color(1f, 1f, 1f);

    /// <summary>
    /// Position tweens still running; AnimationDelegateStopped removes each one when it ends.
    /// </summary>
    List<EZAnimation> runningAnimations = new List<EZAnimation>();
    /// <summary>
    /// Local y of the panel when slid out of view and when shown.
    /// </summary>
    protected const float kHidePaneYValue = -22.5f;
    protected const float kShowPaneYValue = 0f;
    protected const float kHideIconXValue = 7f;
    protected const float kShowIconXValue = 9f;
    /// <summary>
    /// False while a location is being populated. Until it is set, entrance tab handlers skip their
    /// sound and UpdateViewForSelectedEntranceTab returns early.
    /// </summary>
    bool isInitialized = false;
    /// <summary>
    /// Target state of the last show or hide call, set when the call is made rather than when the
    /// slide ends.
    /// </summary>
    bool isVisible = false;
    private HeaderViewController _hVC;

    public bool IsVisible
    {
        get
        {
            return isVisible;
        }
    }

    public void Start()
    {
        // Needs an object with the header tag that carries a HeaderViewController; HideAnimation
        // and both populate methods use this reference.
        _hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        // Sets default tab titles; PopulateEntranceLocation rewrites them for each campaign.
        Localize();
        imageMagSheen.StopAnim();
    }

    void OnDestroy()
    {
        
    }

    public void LoadModel(Location toPreview)
    {
        int index = 0;
        // Portrait slots are filled in list order, one per investigator, and the same counter
        // carries into the loop that hides the spare slots.
        List<Investigator> investigators = GameModel.Instance.InvestigatorsAtLocation(toPreview.ID);
        foreach (Investigator i in investigators)
        {
            meshInvestigators[index].transform.parent.gameObject.SetActive(true);
            // The texture is set on the shared material, so every renderer using that material
            // shows it; UnloadTextures later releases the request.
            ResourceWrapper.Instance.
                SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(i.ID),
                meshInvestigators[index++].GetComponent<Renderer>().sharedMaterial);
        }
        //disable remaining
        while (index < meshInvestigators.Length)
        {
            meshInvestigators[index++].transform.parent.gameObject.SetActive(false);
        }
        // The entrance uses its own tabbed layout; every other location uses the normal layout.
        if (toPreview.ID == Location.LocationID.Entrance)
        {
            PopulateEntranceLocation(toPreview);
        }
        else
        {
            PopulateNormalLocation(toPreview);
        }
        // Turns all tab buttons and entrance sub-views back on, in case an earlier
        // SetControlsEnabled(false) left them off.
        SetControlsEnabled(true);

    }
    public void ShowAnimation()
    {
        // Stopping first keeps a previous hide tween from moving the panel at the same time as
        // this one.
        StopAllRunningAnimations();
        Vector3 endPosition = new Vector3(gameObject.transform.localPosition.x, kShowPaneYValue ,
                                          gameObject.transform.localPosition.z);
		// Slides the panel's local y to 0 over half a second after a 0.01 delay, keeping x and z;
		// the end delegate removes the tween from runningAnimations.
		runningAnimations.Add(AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, endPosition, EZAnimation.linear,
                                        0.5f, .01f, null, AnimationDelegateStopped));
        // isVisible still holds the state from before this call, so the sheen is restarted here
        // only when the panel was already showing.
        if (isVisible && !imageMagSheen.IsAnimating())
        {
            imageMagSheen.PlayAnim(0);
        }
        isVisible = true;
    }
    public void HideAnimation()
    {
        StopAllRunningAnimations();
        Vector3 endPosition = new Vector3(gameObject.transform.localPosition.x, kHidePaneYValue,
                                          gameObject.transform.localPosition.z);
		runningAnimations.Add(AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, endPosition, 
                                                 EZAnimation.linear, 0.5f, .01f, null, AnimationDelegateStopped));
        // The trophy counter is shown only for the entrance, so it is turned off as soon as the
        // panel starts hiding.
        _hVC.SetTrophyCountVisible(false);
        // The sheen keeps running until the slide ends; AnimationDelegateStopped then stops it
        // because this flag is false.
        isVisible = false;
    }
    /// <summary>
    /// Handlers for the three entrance tabs. Whichever tab is pressed, the shown sub-view is worked
    /// out again from all three buttons' values.
    /// </summary>
    public void EntranceMedicalSelected()
    {
        if (isInitialized)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceFirstAidSelected);
        }
        UpdateViewForSelectedEntranceTab();
    }
    public void EntranceLostAndFoundSelected()
    {
        if (isInitialized)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceLostAndFoundSelected);
        }
        UpdateViewForSelectedEntranceTab();

    }
    public void EntranceSouvenirsSelected()
    {
        if (isInitialized)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceSouvenirShopSelected);
        }
        UpdateViewForSelectedEntranceTab();
    }
    /// <summary>
    /// Applies to all three tabs and all ten entrance sub-views, whether they are active or not.
    /// </summary>
    public void SetControlsEnabled(bool isEnabled)
    {
        buttonTab1.controlIsEnabled = isEnabled;
        buttonTab2.controlIsEnabled = isEnabled;
        buttonTab3.controlIsEnabled = isEnabled;
        firstAidNormalView.SetControlsEnabled(isEnabled);
        exploreView.SetControlsEnabled(isEnabled);
        shopNormalView.SetControlsEnabled(isEnabled);
        shopOceanView.SetControlsEnabled(isEnabled);
        searchNormalView.SetControlsEnabled(isEnabled);
        shopNoElderSignView.SetControlsEnabled(isEnabled);
        searchIthaquaView.SetControlsEnabled(isEnabled);
        firstAidCairoView.SetControlsEnabled(isEnabled);
        shopCairoView.SetControlsEnabled(isEnabled);
        searchDesertView.SetControlsEnabled(isEnabled);
    }
    /// <summary>
    /// Opens the task info dialog for the task in slot 0; an empty slot does nothing. The other
    /// TaskNTapped handlers do the same for slots 1 to 4, in the order LoadLayoutTasks fills them.
    /// </summary>
    public void Task1Tapped()
    {
        if (taskViews[0].ModelObject != null)
        {
            DialogViewController.Instance.dialogTaskInfo.LoadModel(taskViews[0].ModelObject);
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);

        }
    }

    public void Task2Tapped()
    {
        if (taskViews[1].ModelObject != null)
        {
            DialogViewController.Instance.dialogTaskInfo.LoadModel(taskViews[1].ModelObject);
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);

        }
    }
    public void Task3Tapped()
    {
        if (taskViews[2].ModelObject != null)
        {
            DialogViewController.Instance.dialogTaskInfo.LoadModel(taskViews[2].ModelObject);
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);

        }
    }

    public void Task4Tapped()
    {
        if (taskViews[3].ModelObject != null)
        {
            DialogViewController.Instance.dialogTaskInfo.LoadModel(taskViews[3].ModelObject);
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);
        }
    }
    public void Task5Tapped()
    {
        if (taskViews[4].ModelObject != null)
        {
            DialogViewController.Instance.dialogTaskInfo.LoadModel(taskViews[4].ModelObject);
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTaskInfo);
        }
    }
    /// <summary>
    /// Releases the texture request for every portrait material, including slots that LoadModel
    /// left inactive.
    /// </summary>
    public void UnloadTextures()
    {
        foreach (MeshFilter i in meshInvestigators)
        {
            ResourceWrapper.Instance.
                RemoveMaterialFromTextureRequests(i.GetComponent<Renderer>().sharedMaterial);
        }
    }
    /// <summary>
    /// End delegate for the slide tweens. The sheen is stopped only when the panel is hidden, so it
    /// keeps playing after a show.
    /// </summary>
    protected void AnimationDelegateStopped(EZAnimation anim)
    {
        runningAnimations.Remove(anim);
        if (!isVisible)
        {
            imageMagSheen.StopAnim();
        }

    }
    /// <summary>
    /// End delegate that destroys the animated text object; the animation's subject must be a
    /// SpriteText or the cast throws.
    /// </summary>
    protected void AnimationDeleteTextSubject(EZAnimation anim)
    {
        SpriteText text = (SpriteText)anim.GetSubject();
        Destroy(text.gameObject);
    }
    protected void HideTasks()
    {
        foreach (TaskView t in taskViews)
        {
            t.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Default titles, which PopulateEntranceLocation also uses when no themed campaign applies.
    /// </summary>
    protected void Localize()
    {
        buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceMedical_Title);
        buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceLostAndFound_Title);
        buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceSouvenirs_Title);

    }
    /// <summary>
    /// Only one dialog opens even when several flags are set, checked in the order storm, terror,
    /// midnight, entry. The ally flag alone opens no dialog.
    /// </summary>
    protected void ShowLocationEffectDialog()
    {
        if (isStormEffect)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogStormWarning);
        }
        else if (isTerrorEffect)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogTerrorWarning);
        }
        else if (isMidnightEffect)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogMidnightWarning);
        }
        else if (isEntryEffect)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogEntryWarning);
        }
        else if (isAllyEffect)
        {
        }
    }
    protected void ShowDieLockDialog()
    {
        DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogDieLockWarning);
    }

    /// <summary>
    /// Shown only while the normal layout is active in the hierarchy.
    /// </summary>
    protected void ShowAssistDialog()
    {

        if (parentNormal.activeInHierarchy)
        {
            DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogAssistWarning);
        }
    }
    protected void PopulateEntranceLocation(Location toPreview)
    {
        // Cleared so that tab callbacks during setup neither play a sound nor switch sub-views. It
        // is set again just before the final UpdateViewForSelectedEntranceTab.
        isInitialized = false;
        parentNormal.SetActive(false);
        parentEntrance.SetActive(true);
        // The trophy count is shown only for the entrance; PopulateNormalLocation and
        // HideAnimation turn it off.
        _hVC.SetTrophyCountVisible(true);
 
        // Tab titles are chosen by stage for Nyarlathotep campaigns, then by ocean theme, then
        // tundra theme, otherwise the defaults apply. A stage outside the three cases keeps
        // whatever titles were set before.
        if (GameModel.Instance.Campaign is CampaignNyarlathotep)
        {
            CampaignNyarlathotep c = GameModel.Instance.Campaign as CampaignNyarlathotep;

            switch (c.CurrentStage)
            {
                case CampaignNyarlathotep.Stage.Stage1:
                    buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar1_Title);
                    buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar1_Title);
                    buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab3_Nyar1_Title);
                    break;
              
                case CampaignNyarlathotep.Stage.Stage2:
                    buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar2_Title);
                    buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar2_Title);
                    buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab3_Nyar2_Title);
                    break;
                case CampaignNyarlathotep.Stage.Stage3:
                    buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab1_Nyar3_Title);
                    buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab2_Nyar3_Title);
                    buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceTab3_Nyar3_Title);
                    break;
            }
        }
        else if (GameModel.Instance.Campaign.IsOceanThemed())
        {
            buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceOceanMedical_Title);
            buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceOceanExplore_Title);
            buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceOceanCargoHold_Title);
        }
        else if (GameModel.Instance.Campaign.IsTundraThemed())
        {
            buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceTundraMedical_Title);
            buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceTundraSearch_Title);
            buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceTundraBuy_Title);
        }
        else
        {
            buttonTab1.Text = Localization.GetString(Localization.StringKey.UI_EntranceMedical_Title);
            buttonTab2.Text = Localization.GetString(Localization.StringKey.UI_EntranceLostAndFound_Title);
            buttonTab3.Text = Localization.GetString(Localization.StringKey.UI_EntranceSouvenirs_Title);
        }
        isInitialized = true;
        UpdateViewForSelectedEntranceTab();
    }
    /// <summary>
    /// Hides every entrance sub-view, shows the one for the campaign and selected tab, then
    /// recolours the tab texts.
    /// </summary>
    protected void UpdateViewForSelectedEntranceTab()
    {
        if (!isInitialized)
        {
            return;
        }
        firstAidNormalView.gameObject.SetActive(false);
        searchNormalView.gameObject.SetActive(false);
        shopNormalView.gameObject.SetActive(false);
        exploreView.gameObject.SetActive(false);
        shopOceanView.gameObject.SetActive(false);
        shopNoElderSignView.gameObject.SetActive(false);
        searchIthaquaView.gameObject.SetActive(false);

        firstAidCairoView.gameObject.SetActive(false);
        shopCairoView.gameObject.SetActive(false);
        searchDesertView.gameObject.SetActive(false);

       
        CampaignBase c = GameModel.Instance.Campaign;
        CampaignNyarlathotep n = c as CampaignNyarlathotep;
        // Nyarlathotep campaigns have no case for no tab selected: anything other than tab 1 or
        // tab 2 shows the third view. Stage 1 uses the Cairo first aid and shop, stage 2 the
        // desert search, and stages 2 and 3 the shop without elder signs.
        if(n != null)
        {
            if (n.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
            {
                if (buttonTab1.Value)
                {
                    firstAidCairoView.ShowView();
                }
                else if (buttonTab2.Value)
                {
                    searchNormalView.ShowView();
                }
                else
                {
                    shopCairoView.ShowView();
                }
            }
            else if (n.CurrentStage == CampaignNyarlathotep.Stage.Stage2)
            {
                if (buttonTab1.Value)
                {
                    firstAidNormalView.ShowView();
                }
                else if (buttonTab2.Value)
                {
                    searchDesertView.ShowView();
                }
                else
                {
                    shopNoElderSignView.ShowView();
                }
            }
            else if (n.CurrentStage == CampaignNyarlathotep.Stage.Stage3)
            {
                if (buttonTab1.Value)
                {
                    firstAidNormalView.ShowView();
                }
                else if (buttonTab2.Value)
                {
                    searchNormalView.ShowView();
                }
                else
                {
                    shopNoElderSignView.ShowView();
                }
            }
           
        }
        else if (c.IsOceanThemed())
        {
            if (buttonTab1.Value)
            {
                firstAidNormalView.ShowView();
            }
            else if (buttonTab2.Value)
            {
                // The explore view is activated directly instead of through ShowView.
                exploreView.gameObject.SetActive(true);
            }
            else if (buttonTab3.Value)
            {
                shopOceanView.ShowView();
            }
            else
            {
                // With no tab selected, tab 1 is selected and first aid shown, so afterwards a tab
                // is always selected in this branch.
                buttonTab1.Value = true;
                firstAidNormalView.ShowView();
            }
        }
        else if (c.AOID == CampaignBase.AncientOneImageID.Ithaqua)
        {
            if (c.IsTundraThemed())
            {
                if (buttonTab1.Value)
                {
                    firstAidNormalView.ShowView();
                }
                else if (buttonTab2.Value)
                {
                    searchIthaquaView.ShowView();
                }
                else if (buttonTab3.Value)
                {
                    shopNoElderSignView.ShowView();
                }
                else
                {
                    buttonTab1.Value = true;
                    // This fallback activates the object directly instead of calling ShowView.
                    firstAidNormalView.gameObject.SetActive(true);
                }
            }
            else
            {
                if(buttonTab1.Value)
                {
                    firstAidNormalView.ShowView();
                }
                else if(buttonTab2.Value)
                {
                    searchNormalView.ShowView();
                }
                else if(buttonTab3.Value)
                {
                    shopNoElderSignView.ShowView();
                }
                else
                {
                    buttonTab1.Value = true;
                    firstAidNormalView.gameObject.SetActive(true);
                } 
            }
        }
        else
        {
            if (buttonTab1.Value)
            {
                firstAidNormalView.ShowView();
            }
            else if (buttonTab2.Value)
            {
                searchNormalView.ShowView();
            }
            else if (buttonTab3.Value)
            {
                shopNormalView.ShowView();
            }
            else
            {
                buttonTab1.Value = true;
                firstAidNormalView.gameObject.SetActive(true);
            }
        }
        // Recoloured after any fallback selection above, so the text matches the final button
        // values. For example, with tab 2 selected, its text turns black and the other two turn
        // white.
        ColorEntranceTabForState(buttonTab1);
        ColorEntranceTabForState(buttonTab2);
        ColorEntranceTabForState(buttonTab3);
    }
    protected void ColorEntranceTabForState(UIRadioBtn toColor)
    {
        if (toColor.Value)
        {
            toColor.spriteText.SetColor(colorButtonTextSelected);
        }
        else
        {
            toColor.spriteText.SetColor(colorButtonTextDeselected);
        }
    }
    protected void PopulateNormalLocation(Location toPreview)
    {
        // Cleared for the length of the load and set again at the end.
        isInitialized = false;
        parentEntrance.SetActive(false);
        parentNormal.SetActive(true);
        HideTasks();
        _hVC.SetTrophyCountVisible(false);
        // Effect text, icon and flags are reset so that nothing carries over from the location
        // previewed before.
        List<LocationEffect> effects = toPreview.LocationEffects;
        textEffect.Text = String.Empty;
        imageEffect.Hide(true);
        isTerrorEffect = false;
        isMidnightEffect = false;
        isEntryEffect = false;
        isStormEffect = false;
        isAllyEffect = false;
        // Flags build up over all active effects, but each icon load replaces the last one. The
        // icon shown is therefore that of the last active effect that sets one.
        foreach (LocationEffect effect in effects)
        {
            if (effect.IsActive)
            {

                if (effect.Timing == LocationEffect.EffectTiming.Terror)
                {
                    imageEffect.Hide(false);
                    ImageDatabase.LoadIcon(GameNotification.GameNotificationType.TerrorEffect,imageEffect);
                    isTerrorEffect = true;
                }
                else if (effect.Timing == LocationEffect.EffectTiming.AtMidnight)
                {
                    imageEffect.Hide(false);
                    ImageDatabase.LoadIcon(GameNotification.GameNotificationType.Midnight, imageEffect);
                    isMidnightEffect = true;
                }
                else if (effect.Timing == LocationEffect.EffectTiming.Entry)
                {
                    imageEffect.Hide(false);
                    ImageDatabase.LoadIcon(GameNotification.GameNotificationType.EntryEffect, imageEffect);
                    isEntryEffect = true;
                }
                else if (effect.Timing == LocationEffect.EffectTiming.StormEffect)
                {
                    imageEffect.Hide(false);
                    ImageDatabase.LoadIcon(GameNotification.GameNotificationType.StormEffect, imageEffect);
                    isStormEffect = true;
                }
                else if (effect.Timing == LocationEffect.EffectTiming.GainAlly)
                {
                    // The ally icon comes from the first Ally reward, whose Data is cast to the
                    // ally ID. With no Ally reward the icon and flag stay as they were.
                    foreach (GameNotification notification in toPreview.Rewards)
                    {
                        if (notification.ID == GameNotification.GameNotificationType.Ally)
                        {
                            Ally a = AllyFactory.Create((Ally.AllyID)notification.Data);
                            imageEffect.Hide(false);
                            ImageDatabase.LoadAlly(a.Id, imageEffect);
                            isAllyEffect = true;
                            break;
                        }
                    }
                }
                // Descriptions of all active effects are joined by line breaks: effects A and B
                // give A, a line break, then B.
                if (textEffect.Text == String.Empty)
                {
                    textEffect.Text += effect.EffectDescriptionWithQualifier;
                }
                else
                {
                    textEffect.Text += "\n" + effect.EffectDescriptionWithQualifier;
                }
            }
        }
        // With no active effect, the localized no-effect text is shown.
        if (textEffect.Text == String.Empty)
        {
            textEffect.Text = Localization.GetString(Localization.StringKey.LocationEffect_NoEffect);
        }
        textTrophy.Text = toPreview.TrophyReward.ToString();
        // Starting order number for the task views: 1 for strict-order locations, so tasks get 1,
        // 2, 3 in list order; otherwise -10, -9 and so on.
        int orderNumber = -10;
        if (toPreview.StrictOrder)
        {
            orderNumber = 1;
        }
        List<Task> tasks = toPreview.Tasks;
        LoadLayoutTasks(tasks, orderNumber,toPreview.ID);

        // Die-type locks fill the shared lock slots from slot 0, ally locks follow, and the rest
        // are hidden. With two die locks, one ally lock and five slots, slots 0 and 1 get die
        // icons, slot 2 an ally icon, and slots 3 and 4 are hidden.
        int currentIndex = 0;
        List<Die.DieType> dieTypes =
            GameModel.Instance.GetDieLocksForLocation(toPreview);
        foreach (Die.DieType dieType in dieTypes)
        {
            // Both the slot's parent and the sprite are toggled, here and when the spare slots are
            // hidden.
            imagesDiceLocked[currentIndex].gameObject.transform.parent.gameObject.SetActive(true);
            imagesDiceLocked[currentIndex].Hide(false);
            ImageDatabase.LoadIcon(dieType, imagesDiceLocked[currentIndex++]);
        }
        int localAllyLocks = GameModel.Instance.GetAllyLocksForLocation(toPreview);
        for (int i = 0; i < localAllyLocks; i++)
        {
            imagesDiceLocked[currentIndex + i].gameObject.transform.parent.gameObject.SetActive(true);
            imagesDiceLocked[currentIndex + i].Hide(false);
            ImageDatabase.LoadIcon(GameNotification.GameNotificationType.GlobalLockAllies, imagesDiceLocked[currentIndex + i]);
        }
        currentIndex += localAllyLocks;
        while (currentIndex < imagesDiceLocked.Length)
        {
            imagesDiceLocked[currentIndex].gameObject.transform.parent.gameObject.SetActive(false);
            imagesDiceLocked[currentIndex++].Hide(true);
        }
        List<GameNotification> rewards =
            toPreview.Rewards;
        // The success and failure rows each take their icons from the location's own notification
        // lists.
        successes.LoadModel(rewards);
        List<GameNotification> failureNotifications =
            toPreview.Failures;
        failures.LoadModel(failureNotifications);
        // Restarts the sheen for the new location if the panel is already showing.
        if (isVisible && !imageMagSheen.IsAnimating())
        {
            imageMagSheen.PlayAnim(0);
        }
        isInitialized = true;
    }
    /// <summary>
    /// Loops until the list is empty, so it depends on each Stop leading to the tween's removal.
    /// The only removal is AnimationDelegateStopped, the end delegate of every tween added.
    /// </summary>
    protected void StopAllRunningAnimations()
    {
        while (runningAnimations.Count > 0)
        {
            runningAnimations[0].Stop();
        }
    }
	/// <summary>
	/// Lays out the tasks, skipping empty monster tasks, with a fixed arrangement for each task
	/// count from 1 to 5.
	/// </summary>
	protected void LoadLayoutTasks(List<Task> allTasks, int orderNumber, Location.LocationID locID)
    {
        // The first pass counts the shown tasks to pick the layout; the second pass places them.
        int count = 0;
        foreach (Task t in allTasks)
        {
            if (t.IsEmptyMonsterTask)
            {
                continue;
            }
            ++count;
        }
        List<float> scales = new List<float>();
        List<Vector3> positions = new List<Vector3>();
        // Each layout has one shared scale and one position per task. For three tasks, scale is
        // 1.1, two tasks sit at y 1.4 and x ±4.3, and one is centred below at y -3.
        switch (count)
        {
            case 1:
                scales.Add(1.5f);
                positions.Add(new Vector3(0f, -1f, -.3f));
                break;
            case 2:
                scales.Add(1.3f);
                positions.Add(new Vector3(-3.8f, -1f, -.3f));
                positions.Add(new Vector3(3.8f, -1f, -.3f));
                break;
            case 3:
                scales.Add(1.1f);
                positions.Add(new Vector3(-4.3f, 1.4f, -.3f));
                positions.Add(new Vector3(4.3f, 1.4f, -.3f));
                positions.Add(new Vector3(0f, -3f, -.3f));
                break;
            case 4:
                scales.Add(1.1f);
                positions.Add(new Vector3(-2.0f, 1.6f, -.3f));
                positions.Add(new Vector3(4.0f, 1.6f, -.3f));
                positions.Add(new Vector3(-5.0f, -3.3f, -.3f));
                positions.Add(new Vector3(1.0f, -3.3f, -.3f));
                break;
            case 5:
                scales.Add(1f);
                positions.Add(new Vector3(-2.5f, 1.6f, -.3f));
                positions.Add(new Vector3(2.5f, 1.6f, -.3f));
                positions.Add(new Vector3(-5f, -3.5f, -.3f));
                positions.Add(new Vector3(0f, -3.5f, -.3f));
                positions.Add(new Vector3(5f, -3.5f, -.3f));
                break;
        }
        // index counts only shown tasks, so task views fill from slot 0 without gaps, whatever
        // empty tasks lie between.
        int index = 0;
        foreach (Task t in allTasks)
        {
            if (t.IsEmptyMonsterTask)
            {
                continue;
            }
            TaskView taskView = taskViews[index];
            taskView.gameObject.SetActive(true);
            // Passes orderNumber and then increments it, so each shown task gets the next number.
            taskView.LoadModel(t, orderNumber++);
            taskView.SetDefaultScale(scales[0],false);
            taskView.SetDefaultPosition(positions[index],false);
            index++;
        }
    }
}
