/*
 * Drives the header panel for one investigator. LoadModel binds an Investigator as the model and
 * fills in the stamina and sanity numbers, the rings and the portrait texture. After that,
 * ChangeSanity and ChangeStamina answer game notifications by refreshing those values and playing
 * floating-number, pulse and blood-splatter effects, and they return how long the effect runs. The
 * ability and inventory buttons switch between enabled, dimmed and glowing looks, with the running
 * FadeSprite kept in fields so a later call can stop it first, while a trophy panel slides between
 * two fixed local positions and completion delegates clear those fields and destroy temporary text
 * clones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InvestigatorHeaderView : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance. The sanity and stamina effects use it for the floating text and,
    /// split in two halves, for the pulse, and they return it as their duration, so changing it
    /// changes what callers wait for.
    /// </summary>
    public static float kAnimateIconDuration = 1.0f;

    public UIButton buttonInvestigator;
    public Material materialInvestigator;
    public PackedSprite imageInvestigatorStatus;
    public UIButton buttonInvestigatorAbility;
    public SimpleSprite imageAbilityGlow;
    public UIButton buttonInvestigatorInventory;
    public SimpleSprite imageInventoryGlow;
    public InventoryListView inventoryView;
    public CircleProgressView progressStamina;
    public CircleProgressView progressSanity;
    public SpriteText textStamina;
    public SpriteText textSanity;
    public UIButton buttonDebugMinusSanity;
    public UIButton buttonDebugMinusStamina;
    public PackedSprite imageTrophyParent;
    public SpriteText textTrophyCount;

    /// <summary>
    /// The current trophy slide, kept so a new show or hide can stop it before starting its own.
    /// AnimationDelegateTrophyAnimComplete clears it.
    /// </summary>
    private AnimatePosition animTrophyPos;
    /// <summary>
    /// Local positions of imageTrophyParent. Only x differs, so showing or hiding slides the panel
    /// 4 units, from -1.5 to 2.5 and back, over 0.3 seconds.
    /// </summary>
    private Vector3 v3TrophyShowPos = new Vector3(2.5f, 0f, -3.2f);
    private Vector3 v3TrophyHidePos = new Vector3(-1.5f, 0f, -3.2f);
    /// <summary>
    /// Set by ShowTrophySpent for the length of its wait, so HideTrophyCount calls from elsewhere
    /// return without moving the panel.
    /// </summary>
    private bool _willHideTrophy;

    //MonoBehaviour methods.

    private void Start()
    {
        // The status image carries the blood splatter and stays hidden until ShowBloodSplatter
        // shows it.
        imageInvestigatorStatus.Hide(true);

        // TEST-ONLY section. Add immediate penalty links.
        if (buttonDebugMinusSanity != null && GlobalGameInfo.isTestEnvironment)
        {
            buttonDebugMinusSanity.gameObject.SetActive(true);
        }
        if (buttonDebugMinusStamina != null && GlobalGameInfo.isTestEnvironment)
        {
            buttonDebugMinusStamina.gameObject.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        // Drops materialInvestigator from the resource wrapper's texture requests; this is the
        // material LoadInvestigatorTexture asked it to fill.
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(materialInvestigator);
    }

    //Getters/Setters.

    public Investigator Model
    {
        get { return model; }
    }

    public Vector3 GetNotificationDestination()
    {
        // World position of the portrait button, for effects that travel to this header.
        return buttonInvestigator.transform.position;
    }

    public InventoryBagState InventoryBag
    {
        get { return curInventoryState; }
        // Goes through SetInventoryState, so assigning the current state does nothing.
        set { SetInventoryState(value); }
    }

    //Observer delegate methods.

    public float LoadModel(Investigator curInvestigator)
    {
        // Must run before ChangeSanity, ChangeStamina or the trophy methods, which read model
        // without a null check.
        model = curInvestigator;

        textStamina.Text = curInvestigator.CurrentStamina.ToString();
        textSanity.Text = curInvestigator.CurrentSanity.ToString();
        // The ring fill is the current share of the maximum, so 3 sanity of 6 gives 0.5. The casts
        // keep this from being integer division, which would give 0.
        progressSanity.SetProgress((float)curInvestigator.CurrentSanity / (float)curInvestigator.MaxSanity);
        progressStamina.SetProgress((float)curInvestigator.CurrentStamina / (float)curInvestigator.MaxStamina);

        // Both resets go through early-return checks. On a fresh view the ability call only acts
        // if the button is currently enabled, while the inventory call does act, because
        // curInventoryState starts as Glowing, the enum's first member.
        ShowAbilityEnabled(false);
        SetInventoryState(InventoryBagState.Disabled);

        LoadInvestigatorTexture(curInvestigator);

        // No animation.
        return 0f;
    }

    // returns the gui animation duration
    public float ChangeSanity(GameNotification note)
    {
        // Ignore notifications for other investigators.
        if (note.Source is Investigator && note.Source != model)
        {
            return 0f;
        }
        // The sign of Data picks the effect. Zero skips the floating text and splatter but still
        // refreshes and pulses the numbers below.
        if (note.Data < 0)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.headerSanityDamaged);
            // A clone of the sanity label, parented to it and placed on it, becomes the floating
            // number. AnimationDeleteTextSubject destroys it when its fade ends.
            SpriteText newFloatingSanityText = (Instantiate(textSanity.gameObject) as GameObject).GetComponent<SpriteText>();
            newFloatingSanityText.transform.parent = textSanity.transform;
            newFloatingSanityText.transform.position = textSanity.transform.position;
            // A negative value already prints its minus sign, so -2 shows as "-2"; the gain branch
            // adds "+" itself.
            newFloatingSanityText.Text = note.Data.ToString();
            Vector3 animPos = newFloatingSanityText.transform.localPosition;
            // A loss drifts the number 1.5 local units down while it fades to clear alpha over
            // kAnimateIconDuration. A gain drifts it up by the same amount.
            animPos.y -= 1.5f;
            AnimatePosition.Do(newFloatingSanityText.gameObject,
                               EZAnimation.ANIM_MODE.To,
                               animPos,
                               EZAnimation.linear,
                               kAnimateIconDuration,
                               0.0f);
            FadeText.Do(newFloatingSanityText,
                        EZAnimation.ANIM_MODE.To,
                        new Color(1.0f, 1.0f, 1.0f, 0.0f),
                        EZAnimation.cubicIn,
                        kAnimateIconDuration,
                        0.0f,
                        null,
                        AnimationDeleteTextSubject);
            ShowBloodSplatter();
        }
        else if (note.Data > 0)
        {
            // fancy gui
            AudioManager.Instance.PlaySFx(AudioManager.Instance.headerSanityGained);
            SpriteText newFloatingSanityText = (Instantiate(textSanity.gameObject) as GameObject).GetComponent<SpriteText>();
            newFloatingSanityText.transform.parent = textSanity.transform;
            newFloatingSanityText.transform.position = textSanity.transform.position;
            newFloatingSanityText.Text = "+" + note.Data.ToString();
            Vector3 animPos = newFloatingSanityText.transform.localPosition;
            animPos.y += 1.5f;
            AnimatePosition.Do(newFloatingSanityText.gameObject,
                               EZAnimation.ANIM_MODE.To,
                               animPos,
                               EZAnimation.linear,
                               kAnimateIconDuration,
                               0.0f);
            FadeText.Do(newFloatingSanityText,
                        EZAnimation.ANIM_MODE.To,
                        new Color(1.0f, 1.0f, 1.0f, 0.0f),
                        EZAnimation.cubicIn,
                        kAnimateIconDuration,
                        0.0f,
                        null,
                        AnimationDeleteTextSubject);
            
        }

        // Values come from the model, not from note.Data, so the model must already hold the new
        // sanity when this runs.
        textSanity.Text = model.CurrentSanity.ToString();
        progressSanity.SetProgress((float)model.CurrentSanity / (float)model.MaxSanity);
        // Scales the label to 1.2 over half the duration, and AnimationGrowComplete then shrinks
        // it back over the same half. With a duration of 1.0 the pulse takes 0.5 plus 0.5 seconds,
        // matching the value returned.
        AnimateScale.Do(textSanity.gameObject,
                        EZAnimation.ANIM_MODE.To,
                        new Vector3(1.2f, 1.2f, 1.0f),
                        EZAnimation.cubicOut,
                        kAnimateIconDuration/2.0f,
                        0.0f,
                        null,
                        AnimationGrowComplete);
        return kAnimateIconDuration;
    }

    /// <summary>
    /// Same flow as ChangeSanity, using the stamina label, ring and sounds.
    /// </summary>
    public float ChangeStamina(GameNotification note)
    {
        // Ignore notifications for other investigators.
        if (note.Source is Investigator && note.Source != model)
        {
            return 0f;
        }

        if (note.Data < 0)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.headerStaminaDamaged);
            SpriteText newFloatingStaminaText = (Instantiate(textStamina.gameObject) as GameObject).GetComponent<SpriteText>();
            newFloatingStaminaText.transform.parent = textStamina.transform;
            newFloatingStaminaText.transform.position = textStamina.transform.position;
            newFloatingStaminaText.Text = note.Data.ToString();
            Vector3 animPos = newFloatingStaminaText.transform.localPosition;
            animPos.y -= 1.5f;
            AnimatePosition.Do(newFloatingStaminaText.gameObject,
                               EZAnimation.ANIM_MODE.To,
                               animPos,
                               EZAnimation.linear,
                               kAnimateIconDuration,
                               0.0f);
            FadeText.Do(newFloatingStaminaText,
                        EZAnimation.ANIM_MODE.To,
                        new Color(1.0f, 1.0f, 1.0f, 0.0f),
                        EZAnimation.cubicIn,
                        kAnimateIconDuration,
                        0.0f,
                        null,
                        AnimationDeleteTextSubject);
            ShowBloodSplatter();
        }
        else if (note.Data > 0)
        {
            // fancy gui
            AudioManager.Instance.PlaySFx(AudioManager.Instance.headerStaminaGained);
            SpriteText newFloatingStaminaText = (Instantiate(textStamina.gameObject) as GameObject).GetComponent<SpriteText>();
            newFloatingStaminaText.transform.parent = textStamina.transform;
            newFloatingStaminaText.transform.position = textStamina.transform.position;
            newFloatingStaminaText.Text = "+" + note.Data.ToString();
            Vector3 animPos = newFloatingStaminaText.transform.localPosition;
            animPos.y += 1.5f;
            AnimatePosition.Do(newFloatingStaminaText.gameObject,
                               EZAnimation.ANIM_MODE.To,
                               animPos,
                               EZAnimation.linear,
                               kAnimateIconDuration,
                               0.0f);
            FadeText.Do(newFloatingStaminaText,
                        EZAnimation.ANIM_MODE.To,
                        new Color(1.0f, 1.0f, 1.0f, 0.0f),
                        EZAnimation.cubicIn,
                        kAnimateIconDuration,
                        0.0f,
                        null,
                        AnimationDeleteTextSubject);
        }

        // As in ChangeSanity, the model must already hold the new stamina value.
        textStamina.Text = model.CurrentStamina.ToString();
        progressStamina.SetProgress((float)model.CurrentStamina / (float)model.MaxStamina);
        AnimateScale.Do(textStamina.gameObject,
                        EZAnimation.ANIM_MODE.To,
                        new Vector3(1.2f, 1.2f, 1.0f),
                        EZAnimation.cubicOut,
                        kAnimateIconDuration/2.0f,
                        0.0f,
                        null,
                        AnimationGrowComplete);
        return kAnimateIconDuration;
    }

    // Methods.
    public void SetEnabled(bool isEnabled)
    {
        // Only the portrait button and the two number labels follow this flag; the ability and
        // inventory buttons keep their own state.
        Color buttonColor = (isEnabled ? GameController.kEnabledColor : GameController.kDisableColor);

        buttonInvestigator.controlIsEnabled = isEnabled;
        textStamina.SetColor(buttonColor);
        textSanity.SetColor(buttonColor);
    }

    public void ShowAbilityEnabled(bool isEnabled)
    {
        // Repeated calls with the same flag return here, so a glow that is already running is not
        // restarted.
        if (buttonInvestigatorAbility.controlIsEnabled == isEnabled)
        {
            return;
        }

        if (isEnabled)
        {
            // Ends any passive-ability fade first, so that fade does not keep changing the button
            // color set next.
            if (animAbility != null)
            {
                animAbility.End();
            }
            buttonInvestigatorAbility.controlIsEnabled = true;
            buttonInvestigatorAbility.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
            if (animAbilityHighlight != null)
            {
                animAbilityHighlight.Stop();
            }
            imageAbilityGlow.Hide(false);
            // The glow fades between black and white. The handle is kept so the disable branch or
            // a later enable can stop it.
            animAbilityHighlight = FadeSprite.Do(imageAbilityGlow,
                                                 EZAnimation.ANIM_MODE.FromTo,
                                                 new Color(0, 0, 0),
                                                 new Color(1.0f, 1.0f, 1.0f),
                                                 EZAnimation.cubicInOut,
                                                 -1f,
                                                 0.01f);
        }
        else
        {
            if (animAbility != null)
            {
                animAbility.End();
            }
            buttonInvestigatorAbility.controlIsEnabled = false;
            // The 0.3 gray is the dimmed look this class gives every disabled button.
            buttonInvestigatorAbility.SetColor(new Color(0.3f, 0.3f, 0.3f, 1.0f));
            if (animAbilityHighlight != null)
            {
                animAbilityHighlight.Stop();
            }
            animAbilityHighlight = null;
            imageAbilityGlow.Hide(true);
        }
    }

    public void ShowAbilityPassive()
    {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.headerAbilityUsed);
        // Lights the ability button for about 0.55 seconds, dims it again over the next 0.55, then
        // leaves it disabled. The sound plays at once.
        StartCoroutine(CoroutineShowPassiveAbilityActivation());
    }

    public void ShowInventoryButtonHighlight(bool isEnabled)
    {
        // Highlight called. Coming from a destroy modal.
        if (isEnabled)
        {
            SetInventoryState(InventoryBagState.Glowing);
        }
            // Remove highlight called. Coming from a destroy modal.
        else
        {
            // If the inventory still has items, reset back to regular.
            List<InventoryItem> invItems = GameModel.Instance.ActiveInvestigator.GetAllInventoryItems();
            // An empty list disables the bag, so an emptied inventory leaves the button dimmed and
            // unresponsive.
            if (invItems.Count > 0)
            {
                SetInventoryState(InventoryBagState.Visible);
            }
            else
            {
                SetInventoryState(InventoryBagState.Disabled);
            }
        }
    }

    //Animation data.
    protected FadeSprite animInventoryHighlight;
    /// <summary>
    /// Glow on imageAbilityGlow, set only while the ability is shown enabled and stopped before the
    /// next enable or a disable.
    /// </summary>
    protected FadeSprite animAbilityHighlight;
    /// <summary>
    /// Fade on the ability button itself. ShowAbilityEnabled ends it, and the passive-ability
    /// completion delegates clear it.
    /// </summary>
    protected FadeSprite animAbility;
    /// <summary>
    /// Non-null while a splatter is fading, which makes ShowBloodSplatter skip new splatters until
    /// AnimationDelegateBloodDone clears it.
    /// </summary>
    protected FadeSprite animBlood;

    // Data.
    protected Investigator model;

    /// <summary>
    /// Starts as Glowing, the default of the enum's first member. Reordering the members changes
    /// that starting value and what the first SetInventoryState call skips.
    /// </summary>
    protected InventoryBagState curInventoryState;
    public enum InventoryBagState
    {
        /// <summary>
        /// Glowing shows the pulsing glow over an enabled bag, Visible shows just the enabled bag,
        /// and Disabled shows the dimmed bag with input off.
        /// </summary>
        Glowing,
        Visible,
        Disabled
    }

    protected void AnimationDelegateAbilityHighlightStart(EZAnimation anim)
    {
    }

    protected void AnimationDelegateAbilityHighlightDone(EZAnimation anim)
    {
        // Clears the handle so ShowAbilityEnabled has no finished fade to end.
        animAbility = null;
    }

    protected void AnimationDeleteTextSubject(EZAnimation anim)
    {
        // The cast assumes the animation was started on a SpriteText, as the floating sanity and
        // stamina labels are.
        SpriteText subject = (SpriteText)anim.GetSubject();
        Destroy(subject.gameObject);
    }

    protected void AnimationGrowComplete(EZAnimation anim)
    {
        // The subject is the label GameObject passed to AnimateScale. Reusing anim.Duration makes
        // the shrink as long as the grow.
        AnimateScale.Do((GameObject)anim.GetSubject(),
                        EZAnimation.ANIM_MODE.To,
                        new Vector3(1.0f, 1.0f, 1.0f),
                        EZAnimation.cubicIn,
                        anim.Duration,
                        0.0f);
    }

    protected void AnimationDelegateAbilityPassiveHideComplete(EZAnimation anim)
    {
        // Leaves the button in the same dimmed, disabled look that ShowAbilityEnabled(false) gives
        // it.
        buttonInvestigatorAbility.controlIsEnabled = false;
        buttonInvestigatorAbility.SetColor(new Color(0.3f, 0.3f, 0.3f, 1.0f));
        animAbility = null;
    }

    protected void AnimationDelegateAbilityPassiveShowComplete(EZAnimation anim)
    {
        // Holds full color, then after a 2-second delay dims the button over 0.3 seconds and
        // disables it through AnimationDelegateAbilityPassiveHideComplete.
        animAbility = FadeSprite.Do(buttonInvestigatorAbility,
                                    EZAnimation.ANIM_MODE.FromTo,
                                    new Color(1.0f, 1.0f, 1.0f, 1.0f),
                                    new Color(0.3f, 0.3f, 0.3f, 1.0f),
                                    EZAnimation.linear,
                                    0.3f,
                                    2.0f,
                                    null,
                                    AnimationDelegateAbilityPassiveHideComplete);
    }

    protected void AnimationDelegateBloodDone(EZAnimation anim)
    {
        // Hides the splatter again and clears animBlood so the next damage can show one.
        imageInvestigatorStatus.Hide(true);
        animBlood = null;
    }

    protected IEnumerator CoroutineShowPassiveAbilityActivation()
    {
        // Enables the button only for the flash; it is disabled again at the end, whatever its
        // state was before.
        buttonInvestigatorAbility.controlIsEnabled = true;
        FadeSprite curAnim = FadeSprite.Do(buttonInvestigatorAbility,
                                           EZAnimation.ANIM_MODE.FromTo,
                                           new Color(0.3f, 0.3f, 0.3f, 1.0f),
                                           new Color(1.0f, 1.0f, 1.0f, 1.0f),
                                           EZAnimation.cubicOut,
                                           0.5f,
                                           0.01f);
        // The wait is 0.05 seconds longer than the 0.5-second fade, and End then forces the final
        // color in case the fade has not quite finished.
        yield return new WaitForSeconds(0.55f);
        curAnim.End();
        curAnim = FadeSprite.Do(buttonInvestigatorAbility,
                                EZAnimation.ANIM_MODE.FromTo,
                                new Color(1.0f, 1.0f, 1.0f, 1.0f),
                                new Color(0.3f, 0.3f, 0.3f, 1.0f),
                                EZAnimation.cubicIn,
                                0.5f,
                                0.01f);
        yield return new WaitForSeconds(0.55f);
        curAnim.End();
        buttonInvestigatorAbility.controlIsEnabled = false;
    }

    /// <summary>
    /// Stops and hides any current glow before applying the new state, so switching away from
    /// Glowing always removes the glow.
    /// </summary>
    protected void SetInventoryState(InventoryBagState newState)
    {
        // No need to do anything.
        if (newState == curInventoryState)
        {
            return;
        }

        // Cancel any existing highlight.
        if (animInventoryHighlight != null)
        {
            animInventoryHighlight.Stop();
        }
        imageInventoryGlow.Hide(true);
        animInventoryHighlight = null;

        switch (newState)
        {
        	case InventoryBagState.Glowing:
                buttonInvestigatorInventory.controlIsEnabled = true;
                buttonInvestigatorInventory.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
                if (animInventoryHighlight != null)
                {
                    animInventoryHighlight.Stop();
                }
                imageInventoryGlow.Hide(false);
                // Uses the same black-to-white glow settings as the ability glow and keeps the
                // handle in animInventoryHighlight so the next state change can stop it.
                animInventoryHighlight = FadeSprite.Do(imageInventoryGlow,
                                                       EZAnimation.ANIM_MODE.FromTo,
                                                       new Color(0.0f, 0.0f, 0.0f),
                                                       new Color(1.0f, 1.0f, 1.0f),
                                                       EZAnimation.cubicInOut,
                                                       -1f,
                                                       0.01f);
        	break;

            case InventoryBagState.Visible:
                buttonInvestigatorInventory.controlIsEnabled = true;
                buttonInvestigatorInventory.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
        	break;

            case InventoryBagState.Disabled:
                buttonInvestigatorInventory.controlIsEnabled = false;
                buttonInvestigatorInventory.SetColor(new Color(0.3f, 0.3f, 0.3f, 1.0f));
        	break;
        }

        // Recorded only after the visuals change, so the early return above compares against what
        // is actually shown.
        curInventoryState = newState;
    }

    protected void ShowBloodSplatter()
    {
        // Random select sprite
        int rand = UnityEngine.Random.Range(0, 2);
        string animkey = string.Empty;
        // Range with int bounds excludes the upper bound, so rand is 0 or 1 and each of the two
        // animations is equally likely.
        switch (rand)
        {
        	case 0:
        	    animkey = "Blood1";
        	break;
            case 1:
                animkey = "Blood2";
        	break;

        }
        // A splatter that is still fading blocks a new one, so rapid damage shows one splatter
        // rather than restarting it.
        if(animBlood != null)
        {
            return;
        }
        imageInvestigatorStatus.PlayAnim(animkey);
        imageInvestigatorStatus.Hide(false);
        // Resets alpha to full, since the previous splatter finished faded out.
        imageInvestigatorStatus.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
        // Fades to clear over 1 second, then AnimationDelegateBloodDone hides the image.
        animBlood = FadeSprite.Do(imageInvestigatorStatus,
                                  EZAnimation.ANIM_MODE.FromTo,
                                  new Color(1.0f, 1.0f, 1.0f, 1.0f),
                                  new Color(1.0f, 1.0f, 1.0f, 0.0f),
                                  EZAnimation.cubicIn,
                                  1f,
                                  0.01f,
                                  null,
                                  AnimationDelegateBloodDone);
    }

    protected void LoadInvestigatorTexture(Investigator toLoad)
    {
        // Picks the round icon for the investigator's ID and has it applied to
        // materialInvestigator, the material that OnDestroy releases.
        ResourceWrapper.Instance.SetMaterialTexture(
            ImageDatabase.ConvertInvestigatorToRoundIconName(toLoad.ID), materialInvestigator);
    }

    public void ShowTrophyCount()
    {
        // Stops a slide in progress, so a hide started earlier cannot finish after this show.
        if (animTrophyPos != null)
        {
            animTrophyPos.Stop();
        }
        // Reads model.Trophies, so LoadModel must have run first.
        textTrophyCount.Text = model.Trophies.ToString();
        animTrophyPos = AnimatePosition.Do(imageTrophyParent.gameObject,
                                           EZAnimation.ANIM_MODE.To,
                                           v3TrophyShowPos,
                                           EZAnimation.cubicOut,
                                           0.3f,
                                           0,
                                           null,
                                           AnimationDelegateTrophyAnimComplete);
    }

    /// <summary>
    /// Returns an IEnumerator, so it does nothing unless the caller runs it with StartCoroutine.
    /// Zero trophies ends at once with no effect.
    /// </summary>
    public IEnumerator ShowTrophySpent(int numTrophies, bool andHide)
    {
        if (numTrophies == 0)
        {
            yield break;
        }
        if (animTrophyPos != null)
        {
            animTrophyPos.Stop();
        }
        // Snaps the panel to the shown position instead of sliding it, so the cost text appears
        // next to a visible count.
        imageTrophyParent.transform.localPosition = v3TrophyShowPos;
        _willHideTrophy = andHide;
        textTrophyCount.Text = model.Trophies.ToString();

        GameObject floatingTextObj = Instantiate(textTrophyCount.gameObject) as GameObject;
        // The clone is not parented, and its z is 0.01 less than the count's, so it is drawn at a
        // separate depth from the number it copies.
        floatingTextObj.transform.position = new Vector3(textTrophyCount.transform.position.x, textTrophyCount.transform.position.y, textTrophyCount.transform.position.z - 0.01f);
        SpriteText floatTextComp = floatingTextObj.GetComponent<SpriteText>();
        floatTextComp.Text = numTrophies.ToString();
        // Moves the cost down 2 units while it fades from opaque to clear red over 1 second.
        // AnimationDelegateTrophyCostFadeDone then destroys the clone.
        AnimatePosition.Do(floatingTextObj,
                           EZAnimation.ANIM_MODE.By,
                           new Vector3(0, -2, 0),
                           EZAnimation.cubicOut,
                           1,
                           0);
        FadeTextAlpha.Do(floatTextComp,
               EZAnimation.ANIM_MODE.FromTo,
               new Color(1, 0, 0, 1),
               new Color(1, 0, 0, 0),
               EZAnimation.linear,
               1f,
               0f,
               null,
               AnimationDelegateTrophyCostFadeDone);
        if (andHide)
        {
            // Holds the panel up for 0.75 seconds, then clears the flag first, since
            // HideTrophyCount returns early while it is set.
            yield return new WaitForSeconds(0.75f);
            _willHideTrophy = false;
            HideTrophyCount();
        }
    }

    protected void AnimationDelegateTrophyCostFadeDone(EZAnimation anim)
    {
        // The subject is the SpriteText from FadeTextAlpha, so its GameObject is the clone to
        // remove.
        Destroy((anim.GetSubject() as Component).gameObject);
    }

    public void HideTrophyCount()
    {
        // Ignored while ShowTrophySpent is waiting; that coroutine hides the panel itself once the
        // wait ends.
        if (_willHideTrophy)
        {
            return;
        }
        if (animTrophyPos != null)
        {
            animTrophyPos.Stop();
        }
        textTrophyCount.Text = model.Trophies.ToString();
        animTrophyPos = AnimatePosition.Do(imageTrophyParent.gameObject,
                                           EZAnimation.ANIM_MODE.To,
                                           v3TrophyHidePos,
                                           EZAnimation.cubicIn,
                                           0.3f,
                                           0,
                                           null,
                                           AnimationDelegateTrophyAnimComplete);
    }

    private void AnimationDelegateTrophyAnimComplete(EZAnimation anim)
    {
        // Cleared so the next show or hide finds no slide to stop.
        animTrophyPos = null;
    }
}
