/*
 * Decides whether each campaign, investigator, inventory item, location and monster can be used by
 * mapping it to one of three packs; anything that maps to no pack is usable without a purchase. A
 * pack is mapped to a store product id string, and ownership is then asked of
 * GooglePlayBilling.IsOwned, so nothing about purchases is kept here. Store requests go to
 * GooglePlayBilling with a private callback, which turns the billing response into an IAPResult
 * with localized text and raises one of the three events. The single shared object is created on
 * first read of Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Sells the expansion packs through the Google Play billing service and tells the game which content the player owns.
public class IAPManager
{
	/// <summary>
	/// None means the content belongs to no pack: IsPackAvailable treats it as available, and
	/// ProductIDForPack gives null for it.
	/// </summary>
	public enum IAPPackID
	{
		None,
		Cthulhu,
		Ithaqua,
		Nyarlathotep,
	};

	public class IAPProductInfo : IComparable<IAPProductInfo>
	{
		public IAPPackID id;
		public string name;
		public string price;

		public IAPProductInfo(IAPPackID newID, string newName, string newPrice)
		{
			id = newID;
			name = newName;
			price = newPrice;
		}

		/// <summary>
		/// Orders by the enum value of id, so sorting a product list gives Cthulhu, then Ithaqua,
		/// then Nyarlathotep; a null other sorts before this one.
		/// </summary>
		public int CompareTo(IAPProductInfo other)
		{
			if (other == null)
			{
				return 1;
			}
			return id.CompareTo(other.id);
		}
	}

	public class IAPResult
	{
		public bool isSuccess;
		/// <summary>
		/// Set to string.Empty on every success built in this class, and to localized text for the
		/// player on every failure.
		/// </summary>
		public string errorResult;

		public IAPResult(bool success, string error)
		{
			isSuccess = success;
			errorResult = error;
		}
	}

	public delegate void ProductInfoDelegate(IAPResult result, List<IAPProductInfo> products);
	public delegate void IAPResultDelegate(IAPResult result);

	/// <summary>
	/// Each event starts with an empty handler so it can be raised without a null check when
	/// nothing has subscribed.
	/// </summary>
	public event ProductInfoDelegate productInfoReceived = delegate(IAPResult result, List<IAPProductInfo> products) {};
	public event IAPResultDelegate purchasingComplete = delegate(IAPResult result) {};
	public event IAPResultDelegate transactionsRestored = delegate(IAPResult result) {};

	/// <summary>
	/// These ids are what is sent to the billing service and what PackIDForProduct matches on the
	/// way back, so a change here must also match the ids the service returns.
	/// </summary>
	private const string kProductCthulhu = "cthulhu";
	private const string kProductIthaqua = "ithaqua";
	private const string kProductNyarlathotep = "nyarlathotep";

	private static IAPManager instance;

	public static IAPManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new IAPManager();
			}
			return instance;
		}
	}

	#region Packs
	/// <summary>
	/// Campaign types not listed give None, which IsCampaignAvailable turns into true.
	/// </summary>
	public static IAPPackID PackIDForAncientOne(CampaignBase.CampaignType type)
	{
		switch (type)
		{
			case CampaignBase.CampaignType.Cthulhu:
				return IAPPackID.Cthulhu;
			case CampaignBase.CampaignType.Ithaqua:
				return IAPPackID.Ithaqua;
			case CampaignBase.CampaignType.Nyarlathotep:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}

	/// <summary>
	/// An investigator not listed gives None and is therefore available without any pack; adding a
	/// new pack investigator needs a case here or it will be free.
	/// </summary>
	public static IAPPackID PackIDForInvestigator(Investigator.InvestigatorID id)
	{
		switch (id)
		{
			case Investigator.InvestigatorID.ENTERTAINER:
			case Investigator.InvestigatorID.SOLDIER:
			case Investigator.InvestigatorID.HANDYMAN:
			case Investigator.InvestigatorID.REDEEMEDCULTIST:
			case Investigator.InvestigatorID.EXPEDITIONLEADER:
				return IAPPackID.Cthulhu;
			case Investigator.InvestigatorID.PSYCHIC:
			case Investigator.InvestigatorID.MUSICIAN:
			case Investigator.InvestigatorID.ACTRESS:
			case Investigator.InvestigatorID.BOUNTY_HUNTER:
			case Investigator.InvestigatorID.URCHIN:
			case Investigator.InvestigatorID.ITHAQUA_ASHLEY:
				return IAPPackID.Ithaqua;
			case Investigator.InvestigatorID.POLITICIAN:
			case Investigator.InvestigatorID.LIBRARIAN:
			case Investigator.InvestigatorID.REPORTER:
			case Investigator.InvestigatorID.MARTIALARTIST:
			case Investigator.InvestigatorID.DREAMER:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}

	private static IAPPackID PackIDForInventory(InventoryItem.InventoryID id)
	{
		switch (id)
		{
			case InventoryItem.InventoryID.Relic_LightningGun:
			case InventoryItem.InventoryID.Relic_CabalaOfSaboth:
			case InventoryItem.InventoryID.Investigator_Entertainer:
			case InventoryItem.InventoryID.Investigator_Handyman:
				return IAPPackID.Cthulhu;
			case InventoryItem.InventoryID.Investigator_Psychic:
			case InventoryItem.InventoryID.Investigator_Actress:
			case InventoryItem.InventoryID.Investigator_Urchin:
				return IAPPackID.Ithaqua;
			case InventoryItem.InventoryID.Investigator_MartialArtist:
			case InventoryItem.InventoryID.Investigator_Dreamer:
			case InventoryItem.InventoryID.Ally_Researcher:
			case InventoryItem.InventoryID.Ally_MonsterHunter:
			case InventoryItem.InventoryID.Ally_FortuneTeller:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}

	private static IAPPackID PackIDForMonster(Monster.MonsterID id)
	{
		switch (id)
		{
			case Monster.MonsterID.DEEPONE_HYBRID:
			case Monster.MonsterID.DEEPONE:
			case Monster.MonsterID.DEEPONE_WARRIOR:
			case Monster.MonsterID.PRIESTOFDAGON:
			case Monster.MonsterID.MARSHDESCENDANT:
			case Monster.MonsterID.FEEDINGFRENZY:
			case Monster.MonsterID.WRAITH:
			case Monster.MonsterID.SKELETON:
			case Monster.MonsterID.PROTO_SHOGGOTH:
			case Monster.MonsterID.TCHO_TCHO:
			case Monster.MonsterID.TCHO_TCHO_PRIEST:
			case Monster.MonsterID.STARSPAWN:
				return IAPPackID.Cthulhu;
			case Monster.MonsterID.AKHLUT:
			case Monster.MonsterID.ALBINO_BYAKHEE:
			case Monster.MonsterID.ANCIENT_YETI:
			case Monster.MonsterID.ITHAQUACULTIST:
			case Monster.MonsterID.DARKDRUID:
			case Monster.MonsterID.GNOPHKEH:
			case Monster.MonsterID.GRIZZLY:
			case Monster.MonsterID.STORMCROW:
			case Monster.MonsterID.WOLF_PACK:
			case Monster.MonsterID.YETI:
				return IAPPackID.Ithaqua;
			case Monster.MonsterID.BLACK_MAN:
			case Monster.MonsterID.DP_CULTIST:
			case Monster.MonsterID.DARK_ATTENDANTS:
			case Monster.MonsterID.LIVING_MUMMY:
			case Monster.MonsterID.DP_BLOATEDWOMAN:
			case Monster.MonsterID.SHUGERON:
			case Monster.MonsterID.SPAWN_OF_SEBACK:
			case Monster.MonsterID.TELLER_OF_TALES:
			case Monster.MonsterID.FATHER_OF_BATS:
			case Monster.MonsterID.SKINLESS_ONE:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}

	/// <summary>
	/// The listed ids are checked first and win over the type fallback below; an unlisted location
	/// falls back to its type, so for example any Tundra location not named here still needs the
	/// Ithaqua pack.
	/// </summary>
	private static IAPPackID PackIDForLocation(Location.LocationID id)
	{
		switch (id)
		{
			case Location.LocationID.RlyehCthulhu:
				return IAPPackID.Cthulhu;
			case Location.LocationID.Ithaqua_Start:
			case Location.LocationID.Ithaqua_Battle1:
			case Location.LocationID.Ithaqua_Battle2:
			case Location.LocationID.Ithaqua_Battle3:
				return IAPPackID.Ithaqua;
			case Location.LocationID.Vhoorl:
			case Location.LocationID.LostCarcosa:
			case Location.LocationID.VortexOfTime:
			case Location.LocationID.NyarlathotepStart:
			case Location.LocationID.TheDarkPharaohBoss:
			case Location.LocationID.GodOfTheBloodyTongue:
			case Location.LocationID.DwellerInDarkness:
			case Location.LocationID.TheCrawlingChaos:
			case Location.LocationID.TheBlackDemon:
				return IAPPackID.Nyarlathotep;
		}

		switch (Location.GetLocationTypeFromID(id))
		{
			case Location.LocationType.Ocean:
				return IAPPackID.Cthulhu;
			case Location.LocationType.Tundra:
				return IAPPackID.Ithaqua;
			case Location.LocationType.Cairo:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}

	/// <summary>
	/// Returns null for None or any other value; GetProductInformation and PurchaseIAPPack check
	/// for null before calling the billing service, and IsPackAvailable stops at None before
	/// reaching here.
	/// </summary>
	private static string ProductIDForPack(IAPPackID pack)
	{
		switch (pack)
		{
			case IAPPackID.Cthulhu:
				return kProductCthulhu;
			case IAPPackID.Ithaqua:
				return kProductIthaqua;
			case IAPPackID.Nyarlathotep:
				return kProductNyarlathotep;
		}
		return null;
	}

	/// <summary>
	/// Inverse of ProductIDForPack; any other id, including null, gives None, which
	/// ProductDetailsReceived uses to drop products it does not know.
	/// </summary>
	private static IAPPackID PackIDForProduct(string productID)
	{
		switch (productID)
		{
			case kProductCthulhu:
				return IAPPackID.Cthulhu;
			case kProductIthaqua:
				return IAPPackID.Ithaqua;
			case kProductNyarlathotep:
				return IAPPackID.Nyarlathotep;
		}
		return IAPPackID.None;
	}
	#endregion

	#region Ownership
	/// <summary>
	/// Asks the billing service on every call; this class keeps no cached ownership.
	/// </summary>
	public bool WasIAPPackPurchased(IAPPackID pack)
	{
		return GooglePlayBilling.IsOwned(ProductIDForPack(pack));
	}

	public bool IsCampaignAvailable(CampaignBase.CampaignType type)
	{
		return IsPackAvailable(PackIDForAncientOne(type));
	}

	public bool IsInvestigatorAvailable(Investigator.InvestigatorID id)
	{
		return IsPackAvailable(PackIDForInvestigator(id));
	}

	public bool IsInventoryAvailable(InventoryItem.InventoryID id)
	{
		return IsPackAvailable(PackIDForInventory(id));
	}

	public bool IsLocationAvailable(Location.LocationID id)
	{
		return IsPackAvailable(PackIDForLocation(id));
	}

	public bool IsMonsterAvailable(Monster.MonsterID id)
	{
		return IsPackAvailable(PackIDForMonster(id));
	}

	private bool IsPackAvailable(IAPPackID pack)
	{
		// The None check comes first so content outside every pack never reaches the billing
		// query; for example an unlisted monster gives None and is available.
		return pack == IAPPackID.None || WasIAPPackPurchased(pack);
	}
	#endregion

	#region Store
	/// <summary>
	/// The answer always comes through productInfoReceived: straight away with a failure and an
	/// empty list when the pack has no product id, otherwise from ProductDetailsReceived once
	/// billing answers.
	/// </summary>
	public void GetProductInformation(IAPPackID pack)
	{
		string productID = ProductIDForPack(pack);
		if (productID == null)
		{
			productInfoReceived(new IAPResult(false, Localization.GetString(Localization.StringKey.UI_MenuStore_Status_PurchaseInfoFailed)), new List<IAPProductInfo>());
			return;
		}

		GooglePlayBilling.QueryProductDetails(new List<string> { productID }, ProductDetailsReceived);
	}

	public void GetAllProductInformation()
	{
		// Lists every product constant; a new pack needs adding here as well as to the two mapping
		// methods.
		List<string> productIDs = new List<string> { kProductCthulhu, kProductIthaqua, kProductNyarlathotep };
		GooglePlayBilling.QueryProductDetails(productIDs, ProductDetailsReceived);
	}

	/// <summary>
	/// The outcome is reported only through purchasingComplete, including the case of a pack with
	/// no product id.
	/// </summary>
	public void PurchaseIAPPack(IAPPackID pack)
	{
		string productID = ProductIDForPack(pack);
		if (productID == null)
		{
			purchasingComplete(new IAPResult(false, Localization.GetString(Localization.StringKey.UI_MenuStore_Status_PurchaseFailedProductInfo)));
			return;
		}

		GooglePlayBilling.LaunchBillingFlow(productID, PurchaseFinished);
	}

	public void RestoreAllIAPPurchases()
	{
		// Only reports success or failure through transactionsRestored; afterwards, ownership is
		// read again through WasIAPPackPurchased.
		GooglePlayBilling.QueryPurchases(PurchasesRestored);
	}

	/// <summary>
	/// A failed response reports an empty list with text chosen by FailureText. On success,
	/// products whose id maps to no pack are dropped, and an OK answer that leaves the list empty
	/// is still reported as a failure. For example, an OK answer with details only for "ithaqua"
	/// gives a one-item list and success.
	/// </summary>
	private void ProductDetailsReceived(GooglePlayBilling.BillingResult billingResult, List<GooglePlayBilling.ProductDetails> details)
	{
		List<IAPProductInfo> products = new List<IAPProductInfo>();
		if (billingResult.responseCode != GooglePlayBilling.ResponseCode.OK)
		{
			productInfoReceived(new IAPResult(false, FailureText(billingResult, Localization.StringKey.UI_MenuStore_Status_PurchaseInfoFailed)), products);
			return;
		}

		foreach (GooglePlayBilling.ProductDetails product in details)
		{
			IAPPackID pack = PackIDForProduct(product.productId);
			if (pack != IAPPackID.None)
			{
				products.Add(new IAPProductInfo(pack, product.name, product.formattedPrice));
			}
		}

		if (products.Count == 0)
		{
			productInfoReceived(new IAPResult(false, Localization.GetString(Localization.StringKey.UI_MenuStore_Status_PurchaseInfoFailed)), products);
			return;
		}

		productInfoReceived(new IAPResult(true, string.Empty), products);
	}

	private void PurchaseFinished(GooglePlayBilling.BillingResult billingResult, List<string> purchasedProductIDs)
	{
		switch (billingResult.responseCode)
		{
			// ItemAlreadyOwned counts as success, because the player owns the pack either way.
			case GooglePlayBilling.ResponseCode.OK:
			case GooglePlayBilling.ResponseCode.ItemAlreadyOwned:
				purchasingComplete(new IAPResult(true, string.Empty));
				break;
			default:
				// Every other code, including a cancel by the player, is a failure; FailureText
				// picks the cancel text or falls back to the generic purchase failure text.
				purchasingComplete(new IAPResult(false, FailureText(billingResult, Localization.StringKey.UI_MenuStore_Status_PurchaseFailedUnableToPurchase)));
				break;
		}
	}

	private void PurchasesRestored(GooglePlayBilling.BillingResult billingResult, List<string> ownedProductIDs)
	{
		if (billingResult.responseCode != GooglePlayBilling.ResponseCode.OK)
		{
			// The restore failure uses the purchase failure key as its fallback text.
			transactionsRestored(new IAPResult(false, FailureText(billingResult, Localization.StringKey.UI_MenuStore_Status_PurchaseFailedUnableToPurchase)));
			return;
		}

		// The owned ids are only counted for the log.
		Debug.Log("IAPManager.PurchasesRestored: " + ownedProductIDs.Count + " purchase(s) restored");
		transactionsRestored(new IAPResult(true, string.Empty));
	}

	// The game's text for a failed answer; the service's own message goes to the log only.
	private static string FailureText(GooglePlayBilling.BillingResult billingResult, Localization.StringKey otherError)
	{
		// The raw code and the service's debug message are logged before the text is chosen.
		Debug.Log("IAPManager: " + billingResult.responseCode + " " + billingResult.debugMessage);
		// Three codes get their own text. For example, UserCanceled gives the cancelled text
		// whatever otherError is, and any other code gives the caller's otherError.
		switch (billingResult.responseCode)
		{
			case GooglePlayBilling.ResponseCode.BillingUnavailable:
				return Localization.GetString(Localization.StringKey.UI_MenuStore_Status_CanNotMakePurchases);
			case GooglePlayBilling.ResponseCode.UserCanceled:
				return Localization.GetString(Localization.StringKey.UI_MenuStore_Status_PurchaseCancelled);
			case GooglePlayBilling.ResponseCode.ItemUnavailable:
				return Localization.GetString(Localization.StringKey.UI_MenuStore_Status_PurchaseFailedProductInfo);
			default:
				return Localization.GetString(otherError);
		}
	}
	#endregion
}
