/*
 * Lets the active investigator pick one inventory item to discard, in response to a queued game
 * notification. LoadNotification queues notifications, and each Show dequeues one.
 * SetupDialogForEffect then filters the investigator's inventory by the item types allowed for
 * that notification's ID, shows result views for its result notifications, and fills the list.
 * Picking an item updates the preview and the confirm button. ConfirmDialog applies the discard
 * through ProcessConfirmation and then animates out, and the hide animation's completion callback
 * deactivates the object and reports to DialogViewController that the dialog has ended.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogDiscardInventory : DialogBase
{
    public SpriteText textDescription;
    public InventoryListView inventoryList;
    public GameObject dialogParent;
    public GameObject inventoryParent;
    public OriginDialogIconView originView;
    public List<ResultView> results;
    public GameObject parentDiscardedInventory;
    public ResultView resultSelectedInventory;
    public SpriteText textSelectedDescription;
    /// <summary>
    /// Local positions used as animation endpoints: Show animates from hide to show, and
    /// AnimateHide animates back the other way.
    /// </summary>
    Vector3 dialogShowPos = new Vector3(0, 2.25f, 0);
    Vector3 dialogHidePos = new Vector3(0.0f, 18.5f, 0.0f);
    Vector3 inventoryShowPos = new Vector3(0, -7.9f, 0);
    Vector3 inventoryHidePos = new Vector3(0.0f, -12.5f, 0.0f);
    /// <summary>
    /// Left and right bounds passed to the layout helper when placing the result views.
    /// </summary>
    Vector2 effectsLeft = new Vector2(-4.0f, 1f);
    Vector2 effectsRight = new Vector2(4.0f, 1f);
    /// <summary>
    /// Rebuilt on every SetupDialogForEffect, so it only ever holds items allowed by the current
    /// notification.
    /// </summary>
    List<InventoryItem> discardableInventory = new List<InventoryItem>();
    private InventoryItem selectedItem;
    /// <summary>
    /// Stays false during Show's setup, so the automatic selection of the first item plays no
    /// selection sound; it is set true at the end of Show.
    /// </summary>
    private bool isInitialized = false;

    /// <summary>
    /// FIFO queue: each Show dequeues exactly one entry, so Show called without a matching
    /// LoadNotification makes Dequeue throw InvalidOperationException.
    /// </summary>
    Queue<GameNotification> modelNotifications = new Queue<GameNotification>();
    /// <summary>
    /// The notification currently on screen, read by both SetupDialogForEffect and
    /// ProcessConfirmation.
    /// </summary>
    GameNotification modelNotification = null;

    void Start()
    {
        // Subscribed once, so list selections made by the player are routed to
        // InventoryListItemSelected.
        inventoryList.ItemSelected += InventoryListItemSelected;
    }

    public void LoadNotification(GameNotification notificationToRepresent)
    {
        modelNotifications.Enqueue(notificationToRepresent);
    }

    override public void Show()
    {
        isInitialized = false;
        gameObject.SetActive(true);

        // Must run before SetupDialogForEffect, which switches on modelNotification.ID.
        modelNotification = modelNotifications.Dequeue();

        SetupDialogForEffect();

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericShow);

        originView.LoadInvestigator(GameModel.Instance.ActiveInvestigator.ID);
        // Confirm starts hidden. With a non-empty list the first item is preselected and confirm
        // is shown; with an empty list the selection is null and confirm stays hidden.
        buttonConfirm.gameObject.SetActive(false);

        if (discardableInventory.Count > 0)
        {
            InventoryListItemSelected(discardableInventory[0]);
            buttonConfirm.gameObject.SetActive(true);
        }
        else
        {
            InventoryListItemSelected(null);
        }

        // Animate dialog and inventory to view location
        AnimatePosition.Do(dialogParent, EZAnimation.ANIM_MODE.FromTo, dialogHidePos, dialogShowPos, EZAnimation.linear, kDefaultShowDuration, 0, null, null);
        AnimatePosition.Do(inventoryParent, EZAnimation.ANIM_MODE.FromTo, inventoryHidePos, inventoryShowPos, EZAnimation.linear, kDefaultShowDuration, 0, null, null);

        inventoryList.Visible = true;

        isInitialized = true;
    }

    override public void CancelDialog()
    {
        AnimateHide();
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericCloseButton);
    }

    override public void ConfirmDialog()
    {
        // The discard is applied before the hide animation starts.
        ProcessConfirmation();
        AnimateHide();
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericConfirmButton);
    }

    /// <summary>
    /// A null selection clears selectedItem and hides both the preview and confirm, so the dialog
    /// cannot be confirmed with nothing chosen. Otherwise it loads the preview, highlights the item
    /// in the list, stores it, and plays the selection sound only once Show has finished.
    /// </summary>
    protected void InventoryListItemSelected(InventoryItem selected)
    {
        if (selected == null)
        {
            buttonConfirm.gameObject.SetActive(false);
            parentDiscardedInventory.SetActive(false);
            selectedItem = selected;
            return;
        }

        parentDiscardedInventory.SetActive(true);

        resultSelectedInventory.LoadModel(selected);
        textSelectedDescription.Text = selected.GameText;
        buttonConfirm.gameObject.SetActive(true);
        inventoryList.ShowInventoryItemSelected(selected);

        selectedItem = selected;

        if (isInitialized == true)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.headerInventoryItemSelected);
        }
    }

    override protected void AnimateHide()
    {
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericHide);

        AnimatePosition.Do(dialogParent, EZAnimation.ANIM_MODE.FromTo, dialogShowPos, dialogHidePos, EZAnimation.linear, kDefaultShowDuration, 0, null, null);
        // Only this animation carries the completion callback; both animations use
        // kDefaultShowDuration, so they finish together.
        AnimatePosition.Do(inventoryParent, EZAnimation.ANIM_MODE.FromTo, inventoryShowPos, inventoryHidePos, EZAnimation.linear, kDefaultShowDuration, 0, null, AnimationDelegateHideAnimationDone);

        inventoryList.Visible = false;
    }

    override protected void AnimationDelegateHideAnimationDone(EZAnimation anim)
    {
        // Resets the position to vDefaultPos before deactivating the object, so the next Show
        // starts from the default place.
        this.gameObject.transform.localPosition = vDefaultPos;
        this.gameObject.SetActive(false);
        DialogViewController.Instance.DialogEnded(this);

    }


    protected void SetupDialogForEffect()
    {
        string sectionText = string.Empty;
        string descriptionText = string.Empty;
        discardableInventory.Clear();

        List<InventoryItem> playerInventory = GameModel.Instance.ActiveInvestigator.GetAllInventoryItems();
        List<GameNotification> destinationNotifications = new List<GameNotification>();

        // Any ID not listed here leaves both texts empty, no result views visible, an empty list,
        // and the cancel button in its previous state.
        switch (modelNotification.ID)
        {
            // Allows common items, spells and clues, shows one red die and one yellow die as
            // results, and keeps cancel available.
            case GameNotification.GameNotificationType.InvestigatorAbility_Dilettante:
                destinationNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieRed, 1));
                destinationNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1));
                sectionText = Localization.GetString(Localization.StringKey.Investigator_Dilettante_GameEffect_Title);
                descriptionText = Localization.GetString(Localization.StringKey.UI_DialogDilettante_Description);
                discardableInventory.Clear();
                foreach (InventoryItem item in playerInventory)
                {
                    if (item.Type == InventoryItem.InventoryType.CommonItem || item.Type == InventoryItem.InventoryType.Spell || item.Type == InventoryItem.InventoryType.Clue)
                        discardableInventory.Add(item);
                }
                buttonCancel.Hide(false);
                break;
            // Allows spells only and hides cancel, so the dialog can only be left by confirming.
            case GameNotification.GameNotificationType.DiscardSpellOrDevoured:
                destinationNotifications.Add(new GameNotification(GameNotification.GameNotificationType.DevourCurrentInvestigator));
                sectionText = Localization.GetString(Localization.StringKey.UI_DialogDiscardInventory_Title);
                descriptionText = Localization.GetString(Localization.StringKey.LocationEffect_DiscardSpellOrDevoured);
                foreach (InventoryItem item in playerInventory)
                {
                    if (item.Type == InventoryItem.InventoryType.Spell)
                        discardableInventory.Add(item);
                }
                buttonCancel.Hide(true);
                break;
            case GameNotification.GameNotificationType.DiscardCommonOrDevoured:
                // The result is a stamina change equal to minus the current stamina; for example,
                // stamina 4 gives -4, taking stamina to zero.
                destinationNotifications.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -GameModel.Instance.ActiveInvestigator.CurrentStamina));
                sectionText = Localization.GetString(Localization.StringKey.UI_DialogDiscardInventory_Title);
                descriptionText = Localization.GetString(Localization.StringKey.LocationEffect_DiscardCommonOrDevoured);
                foreach (InventoryItem item in playerInventory)
                {
                    if (item.Type == InventoryItem.InventoryType.CommonItem)
                        discardableInventory.Add(item);
                }
                buttonCancel.Hide(true);
                break;
        }

        // With 2 result notifications and 3 result views, views 0 and 1 are shown at layout[0] and
        // layout[1], and view 2 is hidden.
        List<Vector2> destinationLayout = LayoutHelper.GridPyramid2DLayoutObjects(destinationNotifications.Count, effectsLeft, effectsRight, 1, results.Count);
        for (int i = 0; i < results.Count; ++i)
        {
            ResultView view = results[i];
            if (i >= destinationNotifications.Count)
            {
                view.SetVisible(false);
                continue;
            }

            view.SetVisible(true);
            view.LoadModel(destinationNotifications[i]);

            view.transform.localPosition = destinationLayout[i];
        }

        textTitle.Text = sectionText;
        textDescription.Text = descriptionText;
        inventoryList.PopulateList(discardableInventory);
    }

    /// <summary>
    /// Dilettante also reports the active investigator's ability as used; every case then passes
    /// selectedItem to InventoryDiscarded.
    /// </summary>
    protected void ProcessConfirmation()
    {
        switch (modelNotification.ID)
        {
            case GameNotification.GameNotificationType.InvestigatorAbility_Dilettante:
                GameModel.Instance.InventoryItemUsedByActiveInvestigator(GameModel.Instance.GetActiveInvestigatorAbility());
                break;
            case GameNotification.GameNotificationType.DiscardSpellOrDevoured:
                // do nothing
                break;
        }

        GameModel.Instance.ActiveInvestigator.InventoryDiscarded(selectedItem);
    }
}
