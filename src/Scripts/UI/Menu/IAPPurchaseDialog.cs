/*
 * Runs the store dialog for one expansion pack inside the shared information frame. Show records
 * the pack, switches to a pending view and asks the IAP manager for product data; the reply either
 * fills the success view with name, price, description and artwork or shows the fail view with the
 * error. Buying hides the buttons, shows a status line and the extrusion, then the purchase
 * callback restores the close button and redraws the pack as purchased or shows the error. When
 * the frame finishes closing, textures on the six materials are released, PurchaseCompleted
 * listeners are dropped and the object deactivates.
 */
using UnityEngine;
using System.Collections.Generic;

public class IAPPurchaseDialog : MonoBehaviour {
	public	delegate void	IAPDialogDelegate();
	
    public event IAPDialogDelegate PurchaseCompleted    = delegate() {};

    public GameObject parentFailView;
    public SpriteText textFailLabel;
    public SpriteText textFailError;
    public UIButton buttonRetry;

    public GameObject parentPendingView;
    public SpriteText textPendingLabel;

    public GameObject parentSuccessView;
    public SpriteText textTitle;
    public SpriteText textPrice;
    public SpriteText textDescription;
    public SpriteText textStatus;
    public UIButton buttonClose;
    public UIButton buttonBuy;

    public GameObject parentDialogObj;

    public DialogInformation InformationDialog;

    public Material matMain;

    public Material matIcon1;
    public Material matIcon2;
    public Material matIcon3;
    public Material matIcon4;
    public Material matIcon5;

    /// <summary>
    /// Pack chosen in Show; used both to match the product reply and to start the purchase.
    /// </summary>
    IAPManager.IAPPackID toLoadPackID;
    /// <summary>
    /// Product data kept from the last successful reply, read again after a purchase to redraw the
    /// dialog and the buy button.
    /// </summary>
    IAPManager.IAPProductInfo retrievedProductInfo = null;

	private const string kNyarlathotepStoreBG		= "Ads/Large/AdDarkPharaoh";
	
	/// <summary>
	/// Subscriptions to the frame's events only exist while this object is active; PreShow in the
	/// frame activates it only when this dialog is the one being shown.
	/// </summary>
	private void OnEnable()
	{
		InformationDialog.AnimationOpenFinished		+= OnAnimationOpenFinished;
		InformationDialog.AnimationCloseFinished	+= OnAnimationCloseFinished;
	}
	
	private void OnDisable()
	{
		InformationDialog.AnimationOpenFinished		-= OnAnimationOpenFinished;
		InformationDialog.AnimationCloseFinished	-= OnAnimationCloseFinished;
	}
	
	public void Show(IAPManager.IAPPackID toLoadID)
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGenericShow);
		
		toLoadPackID = toLoadID;
		
		ShowPendingView();
		
		InformationDialog.Show(this);
	}
	
	/// <summary>
	/// The product-info handler is removed before closing so a late reply cannot switch views on a
	/// closing dialog.
	/// </summary>
	public void CloseDialog()
	{
		IAPManager.Instance.productInfoReceived -= ProductInformationRetreived;
		
		InformationDialog.CloseDialog();
	}

    protected void ShowPendingView()
    {
        parentFailView.gameObject.SetActive(false);
        parentSuccessView.gameObject.SetActive(false);
        parentPendingView.gameObject.SetActive(true);

        // Removing before adding keeps exactly one subscription even when RetryStoreConnection
        // calls this again.
        IAPManager.Instance.productInfoReceived -= ProductInformationRetreived;
        IAPManager.Instance.productInfoReceived += ProductInformationRetreived;

        IAPManager.Instance.GetProductInformation(toLoadPackID);
    }

    protected void ProductInformationRetreived(IAPManager.IAPResult result, List<IAPManager.IAPProductInfo> products)
    {
        // Unsubscribed at once so any later reply does not run this handler again.
        IAPManager.Instance.productInfoReceived -= ProductInformationRetreived;

        // An unsuccessful result and an empty product list both lead to the fail view, showing the
        // result's error text.
        if (result.isSuccess && products.Count > 0)
        {
			foreach(IAPManager.IAPProductInfo info in products)
			{
				// The reply may list several products; only the one whose id equals the requested
				// pack is used.
				if(info.id == toLoadPackID)
				{
		            retrievedProductInfo = info;
		            ShowSuccessView();
					return;
				}
			}
        }
        else
        {
            textFailError.Text = result.errorResult;
            ShowFailView();
		}
    }

    protected void ShowFailView()
    {
        parentFailView.gameObject.SetActive(true);
        parentSuccessView.gameObject.SetActive(false);
        parentPendingView.gameObject.SetActive(false);
    }

    protected void RetryStoreConnection()
    {
        ShowPendingView();
    }

    protected void ShowSuccessView()
    {
        parentFailView.gameObject.SetActive(false);
        parentSuccessView.gameObject.SetActive(true);
        parentPendingView.gameObject.SetActive(false);

        textStatus.Hide(true);
        // Retracts any extrusion left open, such as after a failed purchase.
        InformationDialog.CloseExtrusion();
		
        // The buy button is hidden when the pack was already purchased, so only unbought packs
        // offer it.
        buttonBuy.Hide(IAPManager.Instance.WasIAPPackPurchased(retrievedProductInfo.id));

        LoadDialogForProductInfo(retrievedProductInfo);
    }

    public void PurchasePack()
    {
        // Both buttons stay hidden until PurchasePackCallback runs, which shows the close button
        // again on either outcome.
        buttonBuy.Hide(true);
        buttonClose.Hide(true);
        textStatus.Hide(false);
        textStatus.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Status_Purchasing);
		
        InformationDialog.ShowExtrusion();
		
        IAPManager.Instance.purchasingComplete += PurchasePackCallback;
        IAPManager.Instance.PurchaseIAPPack(toLoadPackID);
    }

    /// <summary>
    /// On success, listeners of PurchaseCompleted run before the dialog is redrawn; on failure the
    /// error replaces the status text and the buy button returns unless the manager now reports the
    /// pack as bought. Either way the dialog is reloaded so the price line reflects the current
    /// purchase state.
    /// </summary>
    protected void PurchasePackCallback(IAPManager.IAPResult result)
    {
        if (result.isSuccess)
        {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationEntranceItemPurchased);
			
			PurchaseCompleted();
			
            textStatus.Text = string.Empty;
        }
        else
        {
            textStatus.Hide(false);
            textStatus.Text = result.errorResult;
            buttonBuy.Hide(IAPManager.Instance.WasIAPPackPurchased(retrievedProductInfo.id));
            InformationDialog.ShowExtrusion();
        }

        LoadDialogForProductInfo(retrievedProductInfo);

        IAPManager.Instance.purchasingComplete -= PurchasePackCallback;

        buttonClose.Hide(false);
    }
	
	private void OnAnimationOpenFinished()
	{
	}
	
	private void OnAnimationCloseFinished()
	{
        // Releases the texture requests made by LoadDialogForProductInfo for the background and
        // the five icons.
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matMain);

        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIcon1);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIcon2);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIcon3);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIcon4);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matIcon5);
		
		// Assigning a new empty delegate drops every listener added for this showing, so they
		// cannot fire during a later one.
		PurchaseCompleted 	= delegate() {};
            
        gameObject.SetActive(false);
	}
	
    protected void LoadDialogForProductInfo(IAPManager.IAPProductInfo toLoad)
    {
        if (toLoad == null)
        {
            ShowFailView();
        }
		
        textTitle.Text = toLoad.name;
		
        // A bought pack shows the purchased label in place of its price.
        if (IAPManager.Instance.WasIAPPackPurchased(toLoad.id))
        {
            textPrice.Text = Color.red + Localization.GetString(Localization.StringKey.UI_MenuStore_ExpansionPurchased);
        }
        else
		{
            textPrice.Text = Color.white + toLoad.price;
		}

        // Each known pack sets its description, a background texture and five icon textures, the
        // fifth always the locked icon; any other id leaves the previous text and textures in
        // place.
        switch (toLoad.id)
        {
            case IAPManager.IAPPackID.Cthulhu:
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Cthulhu_Description);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToBGFilename(CampaignBase.AncientOneImageID.Cthulhu), matMain);
				
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.ENTERTAINER), matIcon1);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.HANDYMAN), matIcon2);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.REDEEMEDCULTIST), matIcon3);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.SOLDIER), matIcon4);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.LOCKED), matIcon5);
            }
                break;
            case IAPManager.IAPPackID.Ithaqua:
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Ithaqua_Description);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToBGFilename(CampaignBase.AncientOneImageID.Ithaqua), matMain);
				
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.ACTRESS), matIcon1);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.MUSICIAN), matIcon2);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.BOUNTY_HUNTER), matIcon3);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.PSYCHIC), matIcon4);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.LOCKED), matIcon5);
            }
                break;
            // This pack takes its background from a fixed resource path instead of an ancient-one
            // image id.
            case IAPManager.IAPPackID.Nyarlathotep:
            {
                textDescription.Text = Localization.GetString(Localization.StringKey.UI_MenuStore_Nyarlathotep_Description);
                ResourceWrapper.Instance.SetMaterialTexture(kNyarlathotepStoreBG, matMain);
				
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.POLITICIAN), matIcon1);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.LIBRARIAN), matIcon2);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.MARTIALARTIST), matIcon3);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.REPORTER), matIcon4);
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.LOCKED), matIcon5);
            }
                break;
        }
    }
}
