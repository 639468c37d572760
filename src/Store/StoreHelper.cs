/*
 * Keeps a lazily built singleton table of other games shown in a more-games view, each entry
 * holding a localized name, two image paths and a store or web link. The first read of Instance
 * creates the object and fills the table once; later reads return the same object. The indexer
 * reads the table directly and throws on a missing key, while GetProductInfo logs a warning and
 * returns null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the information shown for other games in the "more games" view.
/// </summary>
public class StoreHelper
{
    /// <summary>
    /// Prefixes added in front of short names to form relative image paths; the resulting paths
    /// have no file extension.
    /// </summary>
    const string kLargeImagePathPrefix = "Ads/Large/";
    const string kBrickImagePathPrefix = "Ads/Bricks/";
    Dictionary<OtherProduct, ProductInfo> _dictOtherProducts;
    static StoreHelper _instance;

    /// <summary>
    /// Names are localized when the table is filled on first access, so later language changes do
    /// not update them.
    /// </summary>
    public static StoreHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StoreHelper();
                _instance.InitializeOtherProducts();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for any ID not in the table, None included; GetProductInfo
    /// returns null for the same case.
    /// </summary>
    public ProductInfo this[OtherProduct id] { get { return _dictOtherProducts[id]; } }

    public ProductInfo GetProductInfo(OtherProduct id)
    {
        // None is rejected before the lookup, and any ID that was never added gives the same
        // warning and a null result.
        if (id == OtherProduct.None || !_dictOtherProducts.ContainsKey(id))
        {
            Debug.LogWarning(string.Format("OtherProduct ID = {0} not found.  Consider adding to StoreHelper.", id.ToString()));
            return null;
        }
        return _dictOtherProducts[id];
    }

    void InitializeOtherProducts()
    {
        // Each ID is added once; adding the same ID again would throw ArgumentException.
        _dictOtherProducts = new Dictionary<OtherProduct, ProductInfo>();

        // Id repeats the dictionary key, so a ProductInfo passed around on its own still
        // identifies its product.
        _dictOtherProducts.Add(OtherProduct.HTMF, new ProductInfo
        {
            Id = OtherProduct.HTMF,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_HeyThatsMyFish),
            BrickImagePath = kBrickImagePathPrefix + "htmf",
            LargeImagePath = kLargeImagePathPrefix + "AdHTMF",
            URL = "market://details?id=com.example.htmf"
        });
        _dictOtherProducts.Add(OtherProduct.BattleloreCommand, new ProductInfo
        {
            Id = OtherProduct.BattleloreCommand,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_BattleloreCommand),
            BrickImagePath = kBrickImagePathPrefix + "blc",
            LargeImagePath = kLargeImagePathPrefix + "AdBattleloreCommand",
            URL = "market://details?id=com.example.BattleLore"
        });
        _dictOtherProducts.Add(OtherProduct.ArkhamHorror, new ProductInfo
        {
            Id = OtherProduct.ArkhamHorror,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_ArkhamHorror),
            BrickImagePath = kBrickImagePathPrefix + "eh",
            LargeImagePath = kLargeImagePathPrefix + "AdEldritchHorror",
            URL = "https://www.games.example/en/products/eldritch-horror/"
        });
        _dictOtherProducts.Add(OtherProduct.CallOfCthulhu, new ProductInfo
        {
            Id = OtherProduct.CallOfCthulhu,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_CallOfCthulhu),
            BrickImagePath = kBrickImagePathPrefix + "ahtcg",
            LargeImagePath = kLargeImagePathPrefix + "AdArkhamHorrorTheCardGame",
            URL = "https://www.games.example/en/products/arkham-horror-the-card-game/"
        });
        _dictOtherProducts.Add(OtherProduct.MansionsOfMadness, new ProductInfo
        {
            Id = OtherProduct.MansionsOfMadness,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_MansionsOfMadness),
            BrickImagePath = kBrickImagePathPrefix + "mom",
            LargeImagePath = kLargeImagePathPrefix + "AdMansionsOfMadness",
            URL = "https://www.games.example/en/products/mansions-of-madness-second-edition/"
        });
        _dictOtherProducts.Add(OtherProduct.ElderSignBoardGame, new ProductInfo
        {
            Id = OtherProduct.ElderSignBoardGame,
            Name = Localization.GetString(Localization.StringKey.UI_MoreGamesView_ElderSign),
            BrickImagePath = kBrickImagePathPrefix + "eldersign",
            LargeImagePath = kLargeImagePathPrefix + "AdElderSign",
            URL = "http://www.games.example/edge_minisite.asp?eidm=168"
        });
    }

    /// <summary>
    /// Plain data holder with public fields, filled by the object initializers above; nothing here
    /// checks the paths or links.
    /// </summary>
    public class ProductInfo
    {
        public OtherProduct Id;
        public string Name;
        public string LargeImagePath;
        public string BrickImagePath;
        public string URL;
    }
}
