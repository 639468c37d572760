/*
 * Checks how IAPManager gates campaigns, investigators, items, monsters and locations on pack
 * ownership, which the GooglePlayBilling test hooks set per session. LoadsAfter saves a free game,
 * edits one saved value through SaveLoadController, writes it back, restarts and loads. A game
 * whose save names content from an unowned pack must fail to load.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class PurchaseTests
{
	static readonly List<Investigator.InvestigatorID> freeFour = new List<Investigator.InvestigatorID> { Investigator.InvestigatorID.NUN, Investigator.InvestigatorID.PROFESSOR, Investigator.InvestigatorID.GANGSTER, Investigator.InvestigatorID.STUDENT };

	[Fact]
	public void FreeContentIsAvailableAndPackContentIsLocked()
	{
		using (TestSession session = new TestSession())
		{
			IAPManager iap = IAPManager.Instance;
			// The four free campaigns are open and the three pack campaigns are closed when no
			// pack is owned.
			foreach (CampaignBase.CampaignType free in new[] { CampaignBase.CampaignType.Azathoth, CampaignBase.CampaignType.Yig, CampaignBase.CampaignType.Tsathoggua, CampaignBase.CampaignType.Hastur })
				Assert.True(iap.IsCampaignAvailable(free), free.ToString());
			foreach (CampaignBase.CampaignType paid in new[] { CampaignBase.CampaignType.Cthulhu, CampaignBase.CampaignType.Ithaqua, CampaignBase.CampaignType.Nyarlathotep })
				Assert.False(iap.IsCampaignAvailable(paid), paid.ToString());

			Assert.True(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.GANGSTER));
			Assert.True(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.ATHLETE));
			Assert.False(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.ENTERTAINER));
			Assert.False(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.PSYCHIC));
			Assert.False(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.DREAMER));

			Assert.True(iap.IsInventoryAvailable(InventoryItem.InventoryID.Common_Axe));
			Assert.True(iap.IsInventoryAvailable(InventoryItem.InventoryID.Unique_Necronomicon));
			Assert.False(iap.IsInventoryAvailable(InventoryItem.InventoryID.Relic_LightningGun));
			Assert.False(iap.IsInventoryAvailable(InventoryItem.InventoryID.Ally_Researcher));

			Assert.True(iap.IsMonsterAvailable(Monster.MonsterID.CULTIST));
			Assert.True(iap.IsMonsterAvailable(Monster.MonsterID.HUNTING_HORROR));
			Assert.False(iap.IsMonsterAvailable(Monster.MonsterID.DEEPONE));
			Assert.False(iap.IsMonsterAvailable(Monster.MonsterID.YETI));
			Assert.False(iap.IsMonsterAvailable(Monster.MonsterID.LIVING_MUMMY));

			Assert.True(iap.IsLocationAvailable(Location.LocationID.Archives));
			Assert.True(iap.IsLocationAvailable(Location.LocationID.Yuggoth));
			Assert.False(iap.IsLocationAvailable(Location.LocationID.TheGreatCalling));
			Assert.False(iap.IsLocationAvailable(Location.LocationID.Avalanche));
			Assert.False(iap.IsLocationAvailable(Location.LocationID.ABygoneEra));
			Assert.False(iap.IsLocationAvailable(Location.LocationID.RlyehCthulhu));

			// id 0 is what a missing save key reads as: it must not lock a saved game
			Assert.True(iap.IsInventoryAvailable((InventoryItem.InventoryID)0));
			Assert.True(iap.IsMonsterAvailable((Monster.MonsterID)0));
			Assert.True(iap.IsLocationAvailable((Location.LocationID)0));
		}
	}

	[Fact]
	public void APackOwnedByTheAccountUnlocksItsContentOnly()
	{
		using (TestSession session = new TestSession())
		{
			// Ownership is marked before IAPManager.Instance is fetched in this fresh session.
			GooglePlayBilling.MarkOwnedForTest("ithaqua");
			IAPManager iap = IAPManager.Instance;
			List<IAPManager.IAPResult> purchases = new List<IAPManager.IAPResult>();
			// Collects every result raised through purchasingComplete.
			iap.purchasingComplete += purchases.Add;

			Assert.True(iap.WasIAPPackPurchased(IAPManager.IAPPackID.Ithaqua));
			Assert.True(iap.IsCampaignAvailable(CampaignBase.CampaignType.Ithaqua));
			Assert.True(iap.IsInvestigatorAvailable(Investigator.InvestigatorID.MUSICIAN));
			// The Psychic investigator item comes with the Ithaqua pack, although the PSYCHIC
			// investigator stays locked without packs.
			Assert.True(iap.IsInventoryAvailable(InventoryItem.InventoryID.Investigator_Psychic));
			Assert.True(iap.IsMonsterAvailable(Monster.MonsterID.WOLF_PACK));
			Assert.True(iap.IsLocationAvailable(Location.LocationID.Ithaqua_Start));
			Assert.True(iap.IsLocationAvailable(Location.LocationID.BloodInTheSnow));

			// Owning one pack leaves the content of the other packs locked.
			Assert.False(iap.IsCampaignAvailable(CampaignBase.CampaignType.Cthulhu));
			Assert.False(iap.IsMonsterAvailable(Monster.MonsterID.DEEPONE));
			Assert.False(iap.IsLocationAvailable(Location.LocationID.ABygoneEra));

			iap.PurchaseIAPPack(IAPManager.IAPPackID.Ithaqua);
			// Buying a pack the account already owns raises exactly one successful result before
			// the call returns.
			Assert.True(Assert.Single(purchases).isSuccess);
		}
	}

	// Starts and saves a free game, lets change alter the save, then reloads it after a restart; true when the game loaded.
	static bool LoadsAfter(Action change)
	{
		using (TestSession session = new TestSession())
		{
			GameModel.Instance.StartNewGame(CampaignBase.CampaignType.Azathoth, freeFour);
			// A monster is placed before the save, so monster data is part of what a change can
			// edit.
			GameModel.Instance.PlaceNewMonster();
			ModelTests.Drain(GameModel.Instance.GameStateSave());
			change();
			// The edit lives only in SaveLoadController until Save writes it out, so without this
			// call the restart would read the unedited save.
			SaveLoadController.Instance.Save();
			ModelTests.Restart(session);
			ModelTests.Drain(GameModel.Instance.GameStateLoad());
			return GameModel.Instance.GameInitialized;
		}
	}

	static void Set(string key, int value)
	{
		// The key must already exist in the save, so each change replaces a value the load reads
		// instead of adding a new key.
		Assert.True(SaveLoadController.Instance.HasKey(key), key);
		SaveLoadController.Instance.SetInt(key, value);
	}

	[Fact]
	public void ASavedGameWithPackContentInItIsRefusedOnLoad()
	{
		// The unchanged save loads, so each refusal below comes from its single edit.
		Assert.True(LoadsAfter(() => { }));
		// Each edit puts one pack ID into a different part of the save: an investigator, the
		// monster cup, the location deck and the common item deck.
		Assert.False(LoadsAfter(() => Set("ESInvestigator_2" + Investigator.kKeyInvestigatorID, (int)Investigator.InvestigatorID.BOUNTY_HUNTER)));
		Assert.False(LoadsAfter(() => Set("Cam_MonsterCup_MonsterType_0", (int)Monster.MonsterID.DEEPONE)));
		Assert.False(LoadsAfter(() => Set("Cam_LocationDeck_LocID_0", (int)Location.LocationID.TheGreatCalling)));
		Assert.False(LoadsAfter(() => Set("Cam_CommonDeck0", (int)InventoryItem.InventoryID.Relic_LightningGun)));
	}
}
