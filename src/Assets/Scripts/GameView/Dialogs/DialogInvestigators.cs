/*
 * Shows the team status dialog: one selectable slot per investigator, the selected investigator's
 * portrait, sanity, stamina, ability and trophies, and that investigator's inventory with a detail
 * pane for one item. Show fills the slots from the game model and loads the active investigator.
 * Tapping a slot or an inventory entry goes through the delegates wired in Start. Both paths run
 * through LoadInvestigatorAsSelected, which refills the inventory list and then calls
 * InventorySelected for the first item or for null. The initialized flag is shared across these
 * calls so that only user-driven item selections play a sound. The portrait material and slot
 * resources are released once the hide animation finishes.
 */
using UnityEngine;
using System.Collections.Generic;

// Special delegatization for when selecting ANOTHER inventory item.
// Handle showing the description

public class DialogInvestigators : DialogBase
{
    /// <summary>
    /// Slots filled in model order by Show; slots past the number of investigators receive null.
    /// </summary>
    public InvestigatorSelectView[] investigatorSelections;
    /// <summary>
    /// Receives the selected investigator's round icon texture; the request is dropped again in
    /// UnloadTextures.
    /// </summary>
    public Material matSelectedInvestigator;
    public SpriteText textInvestigatorName;
    public CircleProgressView progressSanity;
    public SpriteText textSanity;
    public CircleProgressView progressStamina;
    public SpriteText textStamina;
    public SpriteText textAbilityTitle;
    public SpriteText textAbilityDescription;
    public SpriteText textTrophyCount;

    public InventoryListView listInventoryView;

    public SpriteText textSelectedInventoryTitle;
    public SpriteText textSelectedInventoryDescription;
    public PackedSprite imageSelectedInventoryType;
    public PackedSprite imageSelectedInventoryEffectIcon;
    public SpriteText textSelectedInventoryType;
    /// <summary>
    /// False while the dialog fills itself, true otherwise; InventorySelected checks it so the
    /// automatic selection of the first item stays silent and only user picks play the selection
    /// sound.
    /// </summary>
    private bool initialized;

    private const string kBGResourcePath = "DialogBGs/TeamStatusBG";

    #region Monobehavior

    void Start()
    {
        // Both handlers are attached once here, so they stay attached across repeated Show and
        // hide cycles.
        listInventoryView.ItemSelected += InventorySelected;
        foreach (InvestigatorSelectView each in investigatorSelections)
        {
            each.Selected += InvestigatorButtonSelected;
        }
    }

    #endregion

    #region DialogBase

    public override string GetBGResourcePath()
    {
        return kBGResourcePath;
    }

    public override void Show()
    {
        // Cleared first so the item selections made while loading below play no sound.
        initialized = false;
        
        gameObject.SetActive(true);
        // The current local position is kept as the resting spot; the From animation starts 23
        // units above it and slides down into place.
        vDefaultPos = gameObject.transform.localPosition;
        Vector3 pos = vDefaultPos;
        pos.y += 23;
        AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.From, pos,
            gameObject.transform.localPosition, EZAnimation.linear, kDefaultShowDuration, 0f);

        LoadTextures();
        GameModel model = GameModel.Instance;
        List<Investigator> investigatorsInModel = model.GetAllInvestigators();
        
        // More investigators than slots: log and stop, leaving initialized false, the list hidden
        // and no appear sound, though the active investigator was already loaded above.
        if (investigatorsInModel.Count > investigatorSelections.Length)
        {
            Debug.Log ("DialogInvestigators.LoadModel() - Number of investigators in model ("
                               + investigatorsInModel.Count + ") does not match view's length ("
                               + investigatorSelections.Length + ")");
            return;
        }
        
        listInventoryView.Visible = true;
        Investigator activeInvestigator = model.ActiveInvestigator;
        for (int i = 0; i < investigatorSelections.Length; i++)
        {
            // Example: 4 slots and 3 investigators gives slots 0 to 2 loaded and slot 3 loaded
            // with null.
            if (i >= investigatorsInModel.Count)
            {
                investigatorSelections[i].LoadInvestigator(null);
            }
            else
            {
                investigatorSelections[i].LoadInvestigator(investigatorsInModel[i]);
                // Only the active investigator's slot is marked here; the loop does not set the
                // others to unselected.
                if (investigatorsInModel[i] == activeInvestigator)
                {
                    investigatorSelections[i].SetSelected(true);
                }
            }
        }
        
        LoadInvestigatorAsSelected(activeInvestigator);
        
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorsAppear);
        
        initialized = true;
    }

    protected override void AnimateHide()
    {
        base.AnimateHide();
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorsHide);
        listInventoryView.Visible = false;
    }

    protected override void AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        UnloadTextures();
        base.AnimationDelegateHideAnimationDone(anim);
    }

    #endregion

    #region Delegates

    /// <summary>
    /// Runs when a slot fires Selected; switching investigator reloads the detail area with
    /// initialized off, so its automatic first-item pick is silent.
    /// </summary>
    protected void InvestigatorButtonSelected(InvestigatorSelectView selectedView)
    {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorsSelected);
        initialized = false;
        LoadInvestigatorAsSelected(selectedView.Model);
        initialized = true;
    }

    /// <summary>
    /// The investigator must be non-null, since its ID is read at once; a null argument would
    /// throw.
    /// </summary>
    protected void LoadInvestigatorAsSelected(Investigator activeInvestigator)
    {
        string investigatorAvatarName = ImageDatabase.ConvertInvestigatorToRoundIconName(activeInvestigator.ID);
        ResourceWrapper.Instance.SetMaterialTexture(investigatorAvatarName, matSelectedInvestigator);

        textInvestigatorName.Text = activeInvestigator.Name;

        // Update sanity
        float sanityPercent = (float)activeInvestigator.CurrentSanity / (float)activeInvestigator.MaxSanity;
        // The ratio uses float division, e.g. 3 of 5 gives 0.6; a MaxSanity of 0 yields NaN or
        // infinity instead of an exception, and the same holds for stamina below.
        textSanity.Text = activeInvestigator.CurrentSanity + "/" + activeInvestigator.MaxSanity;
        progressSanity.SetProgress(sanityPercent);

        // Update stamina
        float staminaPercent = (float)activeInvestigator.CurrentStamina / (float)activeInvestigator.MaxStamina;
        textStamina.Text = activeInvestigator.CurrentStamina + "/" + activeInvestigator.MaxStamina;
        progressStamina.SetProgress(staminaPercent);

        // Update ability title and description.
        textAbilityTitle.Text = activeInvestigator.GameTextTitle;
        textAbilityDescription.Text = activeInvestigator.GameText;

        // Update trophies
        textTrophyCount.Text = activeInvestigator.Trophies.ToString();

        // The list is refilled on every investigator change so it always holds the selected
        // investigator's items.
        List<InventoryItem> inventory = activeInvestigator.GetAllInventoryItems();
        listInventoryView.PopulateList(inventory);

        // Pick the first item so the detail pane is never left on the previous investigator's
        // item; an empty inventory clears it.
        if (inventory.Count > 0)
        {
            InventorySelected(inventory[0]);
        }
        else
        {
            InventorySelected(null);
        }
    }

    /// <summary>
    /// Handles both list taps and automatic picks; null clears every detail field and hides the
    /// effect icon.
    /// </summary>
    protected void InventorySelected(InventoryItem itemSelected)
    {
        if (itemSelected == null)
        {
            textSelectedInventoryTitle.Text = string.Empty;
            textSelectedInventoryDescription.Text = string.Empty;
            imageSelectedInventoryType.PlayAnim("Nothing");
            textSelectedInventoryType.Text = string.Empty;
            imageSelectedInventoryEffectIcon.Hide(true);
            return;
        }

        // Sound plays only for selections made after loading finished.
        if (initialized)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorsInventorySelected);
        }
        
        listInventoryView.ShowInventoryItemSelected(itemSelected);

        textSelectedInventoryTitle.Text = itemSelected.Name;
        textSelectedInventoryDescription.Text = itemSelected.GameText;

        // The icon is unhidden here because the null branch above hides it.
        imageSelectedInventoryEffectIcon.Hide(false);
        ImageDatabase.LoadEffectIconForInventory(itemSelected, imageSelectedInventoryEffectIcon);

        // Each known type gets a matching sprite animation and localized label; any other type
        // shows the "Nothing" animation and an empty label, the same as no selection.
        switch (itemSelected.Type)
        {
            case InventoryItem.InventoryType.CommonItem:
                imageSelectedInventoryType.PlayAnim("Common");
                textSelectedInventoryType.Text = Localization.GetString(Localization.StringKey.Item_Common_Type);
                break;
            case InventoryItem.InventoryType.Spell:
                imageSelectedInventoryType.PlayAnim("Spell");
                textSelectedInventoryType.Text = Localization.GetString(Localization.StringKey.Item_Spell_Type);
                break;
            case InventoryItem.InventoryType.UniqueItem:
                imageSelectedInventoryType.PlayAnim("Unique");
                textSelectedInventoryType.Text = Localization.GetString(Localization.StringKey.Item_Unique_Type);
                break;
            case InventoryItem.InventoryType.Clue:
                imageSelectedInventoryType.PlayAnim("Clue");
                textSelectedInventoryType.Text = Localization.GetString(Localization.StringKey.Item_Clue_Type);
                break;
            case InventoryItem.InventoryType.Relic:
                imageSelectedInventoryType.PlayAnim("Relic");
                textSelectedInventoryType.Text = Localization.GetString(Localization.StringKey.Item_Relic_Type);
                break;
            default:
                imageSelectedInventoryType.PlayAnim("Nothing");
                textSelectedInventoryType.Text = string.Empty;
                break;
        }
    }

    #endregion

    #region Private

    /// <summary>
    /// Despite the name, this reloads the active investigator through LoadInvestigatorAsSelected,
    /// which requests the portrait texture.
    /// </summary>
    protected void LoadTextures()
    {
        LoadInvestigatorAsSelected(GameModel.Instance.ActiveInvestigator);
    }

    /// <summary>
    /// Called only after the hide animation ends, so textures stay in place while the dialog is
    /// still visible.
    /// </summary>
    protected void UnloadTextures()
    {
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matSelectedInvestigator);
        foreach (InvestigatorSelectView each in investigatorSelections)
        {
            each.Cleanup();
        }
    }

    #endregion
}
