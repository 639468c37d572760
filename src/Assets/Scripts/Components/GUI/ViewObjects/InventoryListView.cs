/*
 * A sliding panel that lists the active investigator's inventory in a scroll list. It builds one
 * InventoryItemView per item and passes their Selected events on as ItemSelected only while the
 * panel counts as visible. ShowInventoryList slides the panel to kShowVector, sorts the inventory
 * into playable, lingering-locked and other disabled items, and rebuilds the list.
 * HideInventoryList slides it to kHideVector. Every rebuild first unsubscribes from and clears the
 * old views, and the running slide is tracked so the next one can stop it.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryListView : MonoBehaviour {
    public delegate void DelegateSelected(InventoryItem itemSelected);
    public event DelegateSelected ItemSelected = delegate {};
    public UIScrollList listItems;
    public GameObject prefabActionView;

    protected AnimatePosition animationShowHide;
    /// <summary>
    /// The local positions the panel moves between; only y differs, -13.5 when hidden and -8.0 when
    /// shown.
    /// </summary>
    protected Vector3 kHideVector = new Vector3(1.25f,-13.5f,2.8f);
    protected Vector3 kShowVector = new Vector3(1.25f,-8.0f,2.8f);
    protected const float kShowHideAnimationDuration = 0.25f;
    /// <summary>
    /// Set at the start of a show or hide, not when the slide ends. The Visible setter only stores
    /// the flag and does not move the panel.
    /// </summary>
    protected bool isVisible;

    public bool Visible {
        get {
            return isVisible;
        }
        set {
            isVisible = value;
        }
    }

    /// <summary>
    /// A null list still clears the old views but leaves the scroll list's active state unchanged.
    /// </summary>
    public void PopulateList(List<InventoryItem> items) {
        ClearInventoryList();
        if (items == null) {
            return ;
        }
        listItems.gameObject.SetActive(true);
        foreach (InventoryItem curItem in items) {
            IUIListObject actionView = listItems.CreateItem(prefabActionView);
            GameObject actionViewObject = actionView.gameObject;
            InventoryItemView itemView = actionViewObject.GetComponent<InventoryItemView>();
            itemView.LoadModel(curItem);
            itemView.Selected += InventoryViewSelected;
        }
    }

    /// <summary>
    /// Views are added in three groups in this order: active items that can be clicked, disabled
    /// items that are dimmed and cannot be clicked, and lingering-locked items that are also
    /// disabled and show the lock overlay. A null active or disabled list returns after clearing;
    /// lingeringLockedItems is enumerated directly, so callers must pass a non-null list.
    /// </summary>
    public void PopulateList(List<InventoryItem> activeItems, List<InventoryItem> disabledItems, List<InventoryItem> lingeringLockedItems) {
        ClearInventoryList();
        if (activeItems == null || disabledItems == null) return;

        listItems.gameObject.SetActive(true);
        foreach (InventoryItem curItem in activeItems) {
            IUIListObject actionView = listItems.CreateItem(prefabActionView);
            GameObject actionViewObject = actionView.gameObject;
            InventoryItemView itemView = actionViewObject.GetComponent<InventoryItemView>();
            itemView.LoadModel(curItem);
            itemView.Selected += InventoryViewSelected;
        }
        foreach (InventoryItem curItem in disabledItems) {
            IUIListObject actionView = listItems.CreateItem(prefabActionView);
            GameObject actionViewObject = actionView.gameObject;
            InventoryItemView itemView = actionViewObject.GetComponent<InventoryItemView>();
            itemView.LoadModel(curItem);
            itemView.Selected += InventoryViewSelected;
            itemView.SetItemEnabled(false);
        }
        foreach (InventoryItem curItem in lingeringLockedItems) {
            IUIListObject actionView = listItems.CreateItem(prefabActionView);
            GameObject actionViewObject = actionView.gameObject;
            InventoryItemView itemView = actionViewObject.GetComponent<InventoryItemView>();
            itemView.LoadModel(curItem);
            itemView.Selected += InventoryViewSelected;
            itemView.SetItemEnabled(false);
            itemView.SetItemLingeringLock(true);
        }
    }

    /// <summary>
    /// Stops any running slide first, so the new slide starts from where the panel is now.
    /// </summary>
    public void ToggleInventoryVisible() {
        StopCurrentAnimation();
        if (isVisible) {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.inventoryPanelHide);
            HideInventoryList();
        } else {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.inventoryPanelShow);
            ShowInventoryList();
        }
    }

    /// <summary>
    /// Changes only the tint of every view; SetAllEnabled below also switches whether clicks are
    /// accepted.
    /// </summary>
    public void SetAllDarkening(bool isEnabled) {
        int numChildrenComps = listItems.Count;
        for (int i = 0; i < numChildrenComps; i++) {
            IUIListObject uiItem = listItems.GetItem(i);
            InventoryItemView itemView = uiItem.gameObject.GetComponent<InventoryItemView>();
            itemView.SetDarkeningColor(isEnabled);
        }
    }

    public void SetAllEnabled(bool isEnabled) {
        int numChildrenComps = listItems.Count;
        for (int i = 0; i < numChildrenComps; i++) {
            IUIListObject uiItem = listItems.GetItem(i);
            InventoryItemView itemView = uiItem.gameObject.GetComponent<InventoryItemView>();
            itemView.SetItemEnabled(isEnabled);
        }
    }

    /// <summary>
    /// Views are matched to the item by reference: the match stays at full brightness and all
    /// others are dimmed. If nothing matches, every view is dimmed. Only the tint changes, not the
    /// enabled state.
    /// </summary>
    public void ShowInventoryItemSelected(InventoryItem toShowSelected) {
        int numChildrenComps = listItems.Count;
        for (int i = 0; i < numChildrenComps; i++) {
            IUIListObject uiItem = listItems.GetItem(i);
            InventoryItemView itemView = uiItem.gameObject.GetComponent<InventoryItemView>();
            if (itemView.Model == toShowSelected) {
                itemView.SetDarkeningColor(true);
            } else {
                itemView.SetDarkeningColor(false);
            }
        }
    }

    /// <summary>
    /// Clicks are dropped while the panel is hidden or sliding out, because isVisible is cleared as
    /// soon as a hide starts.
    /// </summary>
    public void InventoryViewSelected(InventoryItem selectedItem) {
        if (isVisible) {
            this.ItemSelected(selectedItem);
        }
    }

    /// <summary>
    /// isVisible is cleared at once rather than when the slide ends, so item clicks stop being
    /// passed on while the panel moves away.
    /// </summary>
    public void HideInventoryList() {
        StopCurrentAnimation();
        animationShowHide = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, 
            kHideVector, EZAnimation.linear, 
            kShowHideAnimationDuration, 0,
            null, AnimationDelegateShowHideDone);
        isVisible = false;

    }

    public void ShowInventoryList() {
        // While a dialog is open nothing happens: the panel does not move, the list is not
        // rebuilt, and isVisible keeps its value.
        if (DialogViewController.Instance.DialogShowing()) {
            return ;
        }
        animationShowHide = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.To, 
            kShowVector, EZAnimation.linear, 
                                             kShowHideAnimationDuration, 0,
            null, AnimationDelegateShowHideDone);
        GameModel gameModel = GameModel.Instance;
        // The disabled list starts as the whole inventory. Playable items are taken out of both
        // other lists, then locked items out of the disabled list. For inventory {A,B,C}, playable
        // {A} and locked {A,B}: disabled becomes {B,C} and locked becomes {B}, then disabled
        // becomes {C}. List.Remove takes out only the first equal entry each time.
        List<InventoryItem> disabledInventoryList = gameModel.ActiveInvestigator.GetAllInventoryItems();
        List<InventoryItem> activeInventoryList = gameModel.GetPlayableInventory();
        List<InventoryItem> lingeringInventoryLocked = gameModel.ActiveInvestigator.GetAllLingeringBlockInventoryItems();
        foreach (InventoryItem curItem in activeInventoryList) {
            disabledInventoryList.Remove(curItem);
            lingeringInventoryLocked.Remove(curItem);
        }
        foreach (InventoryItem curItem in lingeringInventoryLocked) {
            disabledInventoryList.Remove(curItem);
        }
            PopulateList(activeInventoryList, disabledInventoryList, lingeringInventoryLocked);
        isVisible = true;
    }

    /// <summary>
    /// The reference is cleared only if it points to the animation that just finished, so a late
    /// callback from an earlier slide cannot wipe the reference to a newer one.
    /// </summary>
    protected void AnimationDelegateShowHideDone(EZAnimation anim) {
        if (anim == animationShowHide) {
            animationShowHide = null;
        }
    }

    /// <summary>
    /// Each view is unsubscribed before the list is cleared, so removed views no longer send clicks
    /// to this panel and handlers do not pile up across rebuilds.
    /// </summary>
    protected void ClearInventoryList() {
        for (int i = 0; i < listItems.Count; i++) {
            listItems.GetItem(i).gameObject.GetComponent<InventoryItemView>().Selected -= InventoryViewSelected;
        }
        listItems.ClearList(true);
    }

    protected void StopCurrentAnimation() {
        if (animationShowHide != null) {
            animationShowHide.Stop();
        }
    }
}
