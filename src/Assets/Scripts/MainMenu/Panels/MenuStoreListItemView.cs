/*
 * One store row that shows either a purchasable expansion or another product. Each Load method
 * records which id the row stands for, sets the other id to None, takes the banner material, asks
 * ResourceWrapper for a banner texture and then sets the saturation, trophy size, price and name
 * color. Tapping raises Selected with the row itself. CleanUp, called on destroy or by the owning
 * list, withdraws the material's pending texture requests.
 */
using System;
using UnityEngine;

public class MenuStoreListItemView : MonoBehaviour
{
    public SpriteText TextName;
    public SpriteText TextPrice;
    public MeshRenderer MeshBanner;
    public PackedSprite ImageTrophy;
    public UIButton buttonItem;

    private Color yellowTextColor;
    private Material ourMaterial;
    private IAPManager.IAPPackID modelID;
    private OtherProduct _otherProductId;

    /// <summary>
    /// Starts with an empty delegate so that raising it with no subscribers does not throw.
    /// </summary>
    public event MenuStoreListItemSelected Selected = delegate { };
    public delegate void MenuStoreListItemSelected(MenuStoreListItemView sourceObject);

    public IAPManager.IAPPackID ModelPackID
    {
        get
        {
            return this.modelID;
        }
    }

    public OtherProduct OtherProductId
    {
        get
        {
            return _otherProductId;
        }
    }

    void Start()
    {		
    }

    void OnDestroy()
    {
        this.CleanUp();
    }

    /// <summary>
    /// Must run before any texture or saturation call, and both Load methods call it right after
    /// setting their ids. Renderer.material gives this renderer its own material instance, so
    /// shader changes affect only this row.
    /// </summary>
    void IntializeItem() 
    {
        ourMaterial = MeshBanner.material;
        // 255/187/0 out of 255 gives roughly (1, 0.733, 0), an orange-yellow.
        yellowTextColor = new Color(255 / 255f, 187 / 255f, 0 / 255f, 1);
    }

    public void LoadOtherProduct(OtherProduct otherProduct)
    {
        modelID = IAPManager.IAPPackID.None;
        _otherProductId = otherProduct;
        IntializeItem();

        TextName.Text = string.Empty;

        ResourceWrapper.Instance.SetMaterialTexture(StoreHelper.Instance[otherProduct].BrickImagePath, ourMaterial);
        this.ourMaterial.SetFloat("_Saturation", 1.0f);

        // Size 0 by 0 hides the trophy, because other products have no purchase state.
        ImageTrophy.SetSize(0, 0);
        TextPrice.Text = string.Empty;
        TextName.SetColor(yellowTextColor);
    }

    public void LoadExpansion(IAPManager.IAPProductInfo toLoad)
    {
        _otherProductId = OtherProduct.None;
        this.modelID = toLoad.id;
        this.IntializeItem();
       
        // Pack ids other than the three listed get no banner request, and the material keeps
        // whatever texture it already had.
        switch (this.modelID)
        {
            case IAPManager.IAPPackID.Cthulhu:
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToStoreBannerFilename(CampaignBase.AncientOneImageID.Cthulhu), ourMaterial);
                break;
            case IAPManager.IAPPackID.Ithaqua:
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToStoreBannerFilename(CampaignBase.AncientOneImageID.Ithaqua), ourMaterial);
                break;
            case IAPManager.IAPPackID.Nyarlathotep:
                ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToStoreBannerFilename(CampaignBase.AncientOneImageID.Nyarlathotep), ourMaterial);
                break;
        }

        // The product name is shown in lower case.
        this.TextName.Text = toLoad.name.ToLower();

        // Purchased packs show full saturation, no trophy, no price and a yellow name. Unpurchased
        // packs show saturation 0, a 2 by 2 trophy, a price and a white name.
        if (IAPManager.Instance.WasIAPPackPurchased(this.modelID) == true)
        {
            // No Saturation
            this.ourMaterial.SetFloat("_Saturation", 1.0f);

            // No Trophy
            this.ImageTrophy.SetSize(0, 0);

            // No Price
            this.TextPrice.Text = string.Empty;

            // Yellow Text
            this.TextName.SetColor(yellowTextColor);
        }
        else
        {
            // Add Saturation
            this.ourMaterial.SetFloat("_Saturation", 0.0f);	
            // Add Trophy
            this.ImageTrophy.SetSize(2, 2);

            // Add Price
            this.TextPrice.Text = Color.white + toLoad.price;

            // Add White Text
            this.TextName.SetColor(Color.white);
        }
    }

    public void CleanUp()
    {
        ResourceWrapper resourceWrapper = ResourceWrapper.Instance;

        // CleanUp does nothing when no ResourceWrapper instance exists.
        if (resourceWrapper != null)
        {
            resourceWrapper.RemoveMaterialFromTextureRequests(ourMaterial);
        }
    }

    public void ExpansionTapped()
    {
        // Passes the row itself, so a listener can read ModelPackID or OtherProductId from it.
        this.Selected(this);
    }
}
