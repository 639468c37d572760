/*
 * Store panel with three exclusive states: pending, failure and success, each a child object
 * turned on while the other two are turned off. Show localizes the labels and enters pending,
 * which subscribes StoreConnectedResult to IAPManager.productInfoReceived and requests product
 * info. That handler unsubscribes, then shows either the error text or a sorted list of rows built
 * from the products. Restoring purchases disables its button, shows a modal, waits 0.75 s in a
 * coroutine, then subscribes RestorePurchaseResult and asks IAPManager to restore. The result
 * re-enables the button, unsubscribes and dismisses the modal. Tapping a row opens the IAP dialog
 * for its pack.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class MenuStoreView : MonoBehaviour
{
    public SpriteText textMenuTitle;
    public GameObject parentPending;
    public SpriteText textPendingLabel;
    public GameObject parentFailure;
    public UIButton buttonRetry;
    public SpriteText textFailureLabel;
    /// <summary>
    /// Holds the raw errorResult text that comes back from IAPManager.
    /// </summary>
    public SpriteText textFailureReason; // not localized
    public GameObject parentSuccess;
    public UIScrollList listExpansions;
    public UIButton buttonReloadPurchases;
    public MenuStoreListItemView prefabListItem;
    public Material matExpansionsMat;
    /// <summary>
    /// Null until the first successful product fetch, and PopulateList needs it to be set.
    /// </summary>
    protected List<IAPManager.IAPProductInfo> currentProducts = null;
    private const string kExpansionsMatResourcePath = "Atlases/MainMenuExpansions";

    // methods
    public void Show()
    {
        this.gameObject.SetActive(true);

        // Removing the handlers first, which is a no-op in C# if they are not attached, stops them
        // from being added twice when Show runs again.
        IAPManager.Instance.productInfoReceived -= StoreConnectedResult;
        IAPManager.Instance.transactionsRestored -= RestorePurchaseResult;

        this.Localize();
        this.ShowPendingView();
    }

    public void Hide()
    {
        // The rows are cleared before deactivating so that each row's CleanUp and Selected removal
        // still run.
        this.ClearList();
        IAPManager.Instance.productInfoReceived -= StoreConnectedResult;
        IAPManager.Instance.transactionsRestored -= RestorePurchaseResult;

        this.gameObject.SetActive(false);
    }

    protected void RestorePurchases()
    {
        // The button stays disabled until RestorePurchaseResult re-enables it.
        this.buttonReloadPurchases.controlIsEnabled = false;
        MenuSystemViewController menuSystemViewController = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuSystemViewController.dialogMainMenu.ShowModalWithNoDismiss(Localization.GetString(Localization.StringKey.UI_MenuStore_RestorePurchases_Dialog));
        this.StartCoroutine(this.CoroutineStartRestorePurchases());
    }

    protected void ShowPendingView()
    {
        this.parentFailure.gameObject.SetActive(false);
        this.parentSuccess.gameObject.SetActive(false);
        this.parentPending.gameObject.SetActive(true);

        // The handler is subscribed before the request so that even an immediate answer reaches
        // it.
        IAPManager.Instance.productInfoReceived += StoreConnectedResult;
        IAPManager.Instance.GetAllProductInformation();
    }

    protected void StoreConnectedResult(IAPManager.IAPResult result, List<IAPManager.IAPProductInfo> productsReceived)
    {
        if (result.isSuccess == false)
        {
            this.textFailureReason.Text = result.errorResult;
            this.ShowFailedView();
        }
        else
        {
            this.currentProducts = productsReceived;
            // Sorted by IAPProductInfo's own ordering. PopulateList sorts again on each rebuild.
            this.currentProducts.Sort();
            this.ShowSuccessView();
        }

        // One-shot subscription: a retry subscribes again through ShowPendingView.
        IAPManager.Instance.productInfoReceived -= StoreConnectedResult;
    }

    protected void ShowFailedView()
    {
        this.parentFailure.gameObject.SetActive(true);
        this.parentSuccess.gameObject.SetActive(false);
        this.parentPending.gameObject.SetActive(false);
    }

    /// <summary>
    /// A retry simply re-enters the pending state, which starts a fresh product request.
    /// </summary>
    protected void RetryStoreConnection()
    {
        this.ShowPendingView();
    }

    protected void ShowSuccessView()
    {
        this.parentFailure.gameObject.SetActive(false);
        this.parentSuccess.gameObject.SetActive(true);
        this.parentPending.gameObject.SetActive(false);

        this.PopulateList();
    }

    protected IEnumerator CoroutineStartRestorePurchases()
    {
        // The restore request is made only after this 0.75 s delay, while the modal is already
        // showing.
        yield return new WaitForSeconds(0.75f);

        IAPManager.Instance.transactionsRestored += RestorePurchaseResult;
        IAPManager.Instance.RestoreAllIAPPurchases();
    }

    protected void RestorePurchaseResult(IAPManager.IAPResult result)
    {
        // success
        if (result.isSuccess == true)
        {
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceItemPurchased);
            // Rebuilding the list lets the rows redraw their purchased state, using the products
            // from the last fetch.
            this.PopulateList();
        }
        else
        {
            // error
            AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceNotEnoughMoney);
        }
        this.buttonReloadPurchases.controlIsEnabled = true;

        IAPManager.Instance.transactionsRestored -= RestorePurchaseResult;

        var menuSystemViewController = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuSystemViewController.dialogMainMenu.DismissModal();
    }

    protected void ExpansionPurchaseComplete()
    {
        var menuSystemViewController = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuSystemViewController.dialogIAP.CloseDialog();
        this.PopulateList();
    }

    protected void PopulateList()
    {
        this.ClearList();
        this.currentProducts.Sort();

        foreach (IAPManager.IAPProductInfo info in this.currentProducts)
        {
            // Each row is created from the prefab by the list. Its Selected subscription is paired
            // with the removal in ClearList.
            IUIListObject item = listExpansions.CreateItem(prefabListItem.gameObject);
            MenuStoreListItemView itemView = item.gameObject.GetComponent<MenuStoreListItemView>();
            itemView.Selected += this.ExpansionListSelected;
            itemView.LoadExpansion(info);
        }
    }

    protected void ExpansionListSelected(MenuStoreListItemView sourceItem)
    {
        // tap on navs the thing
        IAPManager.IAPPackID itemPackID = sourceItem.ModelPackID;
        var menuSystemViewController = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuSystemViewController.dialogIAP.Show(itemPackID);
        // When a purchase completes, ExpansionPurchaseComplete closes the dialog and rebuilds the
        // list.
        menuSystemViewController.dialogIAP.PurchaseCompleted += this.ExpansionPurchaseComplete;
    }

    protected void ClearList()
    {
        // This has to run while the rows still exist, before ClearList below, so that each row
        // releases its texture requests and its Selected handler.
        for (int i = 0; i < this.listExpansions.Count; i++)
        {
            IUIListObject item = this.listExpansions.GetItem(i);
            MenuStoreListItemView itemView = item.gameObject.GetComponent<MenuStoreListItemView>();
            itemView.CleanUp();
            itemView.Selected -= this.ExpansionListSelected;
        }

        this.listExpansions.ClearList(true);
    }

    protected void Localize()
    {
        this.textMenuTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Title);
        this.buttonReloadPurchases.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_RestorePurchases);
        this.buttonRetry.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_RetryConnection);
        this.textFailureLabel.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Status_UnableToConnectToStore);
        this.textPendingLabel.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Status_ConnectingStore);
    }
}
