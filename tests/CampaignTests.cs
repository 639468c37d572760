using System.Linq;
using UnityEngine;
using Xunit;

// The campaigns' own rules through the Game scene; a paid pack is marked owned by the test, as the billing stand-in lets only a test do.
public class CampaignTests
{
	static TestSession NewGame(string pack, CampaignBase.CampaignType campaign, params Investigator.InvestigatorID[] team)
	{
		TestSession s = new TestSession();
		if (pack != null)
			GooglePlayBilling.MarkOwnedForTest(pack);
		s.StartNewGame(campaign, team);
		return s;
	}

	static void Post(GameNotification.GameNotificationType type, int data, object source, int times = 1)
	{
		for (int i = 0; i < times; i++)
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(type, data), source);
	}

	// On the ocean a die dragged onto the investigation pool lowers it by the die's investigation value; once the pending
	// dice cover the pool it refuses the next one, which stays in the tray.
	[Fact]
	public void TheInvestigationPoolTakesDiceUntilTheyCoverIt()
	{
		using (TestSession s = NewGame("cthulhu", CampaignBase.CampaignType.Cthulhu, Investigator.InvestigatorID.DOCTOR, Investigator.InvestigatorID.STUDENT))
		{
			s.Run("tap dialogNewGame/buttonConfirm", "wait 2");
			CampaignCthulhu cthulhu = (CampaignCthulhu)GameModel.Instance.Campaign;
			Post(GameNotification.GameNotificationType.ElderSign, 1, GameModel.Instance.ActiveInvestigator, 7);
			s.Run("wait 10", "tap dialogOceanBegin/buttonConfirm", "wait 3");
			Post(GameNotification.GameNotificationType.DiePoolBank, -28, cthulhu);
			s.Run("wait 3");
			Assert.Contains("cthulhuVC/imageInvestigatorBank/textInvestigatorBank \"2\"", s.Show());

			GameJobTests.Enter(s, Location.LocationID.ThingsOfTheDeep);
			s.Run(GameJobTests.Roll, "wait 5");
			Die two = GameModel.Instance.GetRollingDice().First(d => d.Result == Die.DieResult.INVESTIGATION2);
			Die three = GameModel.Instance.GetRollingDice().First(d => d.Result == Die.DieResult.INVESTIGATION3);
			string threeIcon = GameJobTests.DiePath(three).Replace("dieInteractArea", "dieIcon <Investigation3>");
			s.Run("drag " + GameJobTests.DiePath(two) + " Header/cthulhuVC/dieDropHandler", "wait 2");
			Assert.Equal(Die.DieState.Used, two.State);
			Assert.Contains("textInvestigatorBank \"0\"", s.Show());

			s.Run("drag " + GameJobTests.DiePath(three) + " Header/cthulhuVC/dieDropHandler", "wait 2");
			Assert.Equal(Die.DieState.Rolling, three.State);
			Assert.Equal(2, cthulhu.PendingInvestigationPoolAmountToApply);
			Assert.Contains(threeIcon, s.Show());
		}
	}

	// The investigator whose turn opens the ocean dies while its dialog shows; once the dialogs close the turn passes on.
	[Fact]
	public void AnInvestigatorWhoDiesAsTheOceanOpensPassesTheTurnOn()
	{
		using (TestSession s = NewGame("cthulhu", CampaignBase.CampaignType.Cthulhu, Investigator.InvestigatorID.DOCTOR, Investigator.InvestigatorID.STUDENT))
		{
			s.Run("tap dialogNewGame/buttonConfirm", "wait 2");
			Post(GameNotification.GameNotificationType.ElderSign, 1, GameModel.Instance.ActiveInvestigator, 7);
			s.Run("wait 10");
			Investigator student = GameModel.Instance.ActiveInvestigator;
			Assert.Equal(Investigator.InvestigatorID.STUDENT, student.ID);
			Post(GameNotification.GameNotificationType.StaminaCurrent, -student.CurrentStamina, student);
			s.Run("wait 1", "tap dialogOceanBegin/buttonConfirm", "wait 3", "tap dialogInvestigatorDead/buttonConfirm", "wait 10");
			Assert.Equal(Investigator.InvestigatorID.DOCTOR, GameModel.Instance.ActiveInvestigator.ID);
		}
	}

	// The game opens on the battle before the museum, whose win pays 2 trophies; in the museum the supplies dialog sells a
	// supply for them, refuses one more, and closes.
	[Fact]
	public void TheMuseumSellsASupplyForTwoTrophies()
	{
		using (TestSession s = NewGame("ithaqua", CampaignBase.CampaignType.Ithaqua, Investigator.InvestigatorID.DOCTOR))
		{
			CampaignIthaqua ithaqua = (CampaignIthaqua)GameModel.Instance.Campaign;
			Investigator doctor = GameModel.Instance.ActiveInvestigator;
			s.Run("tap locationPlay/playView/buttonSkipIntro", "wait 5");
			GameJobTests.PlayLocationOut(s);
			s.Run("tap dialogLocationSuccess/buttonConfirm", "wait 10", "tap dialogNewGame/buttonConfirm", "wait 10");
			Assert.Equal(CampaignIthaqua.CampaignStage.Museum, ithaqua.CurrentStage);
			Assert.Equal(2, doctor.Trophies);
			Assert.Equal(1, ithaqua.SupplyCount);

			s.Run("tap Header/ithaquaVC/buttonInteract", "wait 2");
			string show = s.Show();
			Assert.Contains("dialogIthaquaSupplyMuseum/parentMain/buttonBuySupply [tap]", show);
			Assert.DoesNotContain("parentConfirmLaunch", show);
			Assert.DoesNotContain("Dialog Supply Tundra Description", show);
			s.Run("tap dialogIthaquaSupplyMuseum/parentMain/buttonBuySupply", "wait 3");
			Assert.Equal(0, doctor.Trophies);
			Assert.Equal(2, ithaqua.SupplyCount);
			Assert.Contains("ithaquaVC/textSupplyCount \"2\"", s.Show());

			s.Run("tap dialogIthaquaSupplyMuseum/parentMain/buttonBuySupply", "wait 3");
			Assert.Equal(2, ithaqua.SupplyCount);
			s.Run("tap dialogIthaquaSupplyMuseum/buttonConfirm", "wait 3");
			Assert.DoesNotContain("dialogIthaquaSupplyMuseum", s.Show());
		}
	}

	// With both ally slots full a third ally opens the choose-ally dialog, whose two choices fill the slots and are saved;
	// the Cairo stage ends at the midnight after eight clock advances, the desert stage at six elder signs, and the battle at
	// Where Are We won begins stage 3.
	[Fact]
	public void TheDarkPharaohChoosesAlliesAndReachesStage3()
	{
		using (TestSession s = NewGame("nyarlathotep", CampaignBase.CampaignType.Nyarlathotep, Investigator.InvestigatorID.DOCTOR))
		{
			s.Run("tap dialogNewGame/buttonConfirm", "wait 2");
			CampaignNyarlathotep pharaoh = (CampaignNyarlathotep)GameModel.Instance.Campaign;
			foreach (Ally.AllyID ally in new[] { Ally.AllyID.HEALER, Ally.AllyID.PRIESTESS, Ally.AllyID.HISTORIAN })
			{
				TestSession.Live<HeaderViewController>().AnimateAndPostNotification(new GameNotification(GameNotification.GameNotificationType.Ally, (int)ally), Vector3.zero, null);
				s.Run("wait 3");
			}
			Assert.Contains("dialogChooseAlly/buttonAlly3 [tap]", s.Show());
			s.Run("tap dialogChooseAlly/buttonAlly3", "tap dialogChooseAlly/buttonAlly1", "tap dialogChooseAlly/buttonConfirm", "wait 3");
			Assert.Equal(Ally.AllyID.HISTORIAN, pharaoh.Ally1.Id);
			Assert.Equal(Ally.AllyID.HEALER, pharaoh.Ally2.Id);

			// Seven advances, and the end of this turn makes the eighth.
			Post(GameNotification.GameNotificationType.ClockAdvance, 0, pharaoh, 7);
			s.Run("tap locationPick/mapView/entranceLocation/buttonInteract", "wait 1", "tap locationPick/buttonPlay", "wait 3",
				"tap locationPick/previewView/parentEntrance/buttonTab2", "tap searchNormalView/buttonSpin", "wait 10",
				"tap dialogNewInvestigator/buttonConfirm", "wait 10", "tap midnightController/buttonNext", "wait 10", "tap midnightController/buttonNext", "wait 10");
			Assert.Equal(CampaignNyarlathotep.Stage.Stage2, pharaoh.CurrentStage);

			s.Run("tap dialogDarkPharaohProgression/buttonConfirm", "wait 5");
			Assert.Equal((int)Ally.AllyID.HISTORIAN, SaveLoadController.Instance.GetInt("Ally1"));
			Post(GameNotification.GameNotificationType.ElderSign, 1, GameModel.Instance.ActiveInvestigator, 6);
			s.Run("wait 20", "tap dialogDarkPharaohProgression/buttonConfirm", "wait 5", "tap locationPlay/playView/buttonSkipIntro", "wait 3");
			Assert.Equal(CampaignNyarlathotep.Stage.PreStage3, pharaoh.CurrentStage);
			Assert.Equal(Location.LocationID.WhereAreWe, GameModel.Instance.ActiveLocation.ID);
			GameJobTests.PlayLocationOut(s);
			Assert.Equal(CampaignNyarlathotep.Stage.Stage3, pharaoh.CurrentStage);
		}
	}

	// Tsathoggua's entrance sells at twice Yig's prices (clue 1, common 2, unique 3, spell 2, elder sign 10), and a purchase
	// spends the doubled price.
	[Fact]
	public void TsathogguasEntranceSellsAtTwiceThePrice()
	{
		using (TestSession s = NewGame(null, CampaignBase.CampaignType.Tsathoggua, Investigator.InvestigatorID.DOCTOR))
		{
			s.Run("tap dialogNewGame/buttonConfirm", "wait 2");
			Investigator doctor = GameModel.Instance.ActiveInvestigator;
			int items = doctor.GetAllInventoryItems().Count;
			Post(GameNotification.GameNotificationType.TrophyCurrent, 5, doctor);
			s.Run("wait 2", "tap locationPick/mapView/entranceLocation/buttonInteract", "wait 1", "tap locationPick/buttonPlay", "wait 3",
				"tap locationPick/previewView/parentEntrance/buttonTab3", "wait 1");
			string show = s.Show();
			Assert.Contains("shopNormalView/buttonClue [tap] \"2\"\n", show);
			Assert.Contains("shopNormalView/buttonCommon [tap] \"4\"\n", show);
			Assert.Contains("shopNormalView/buttonUnique [tap] \"6\"\n", show);
			Assert.Contains("shopNormalView/buttonSpell [tap] \"4\"\n", show);
			Assert.Contains("shopNormalView/lastItem/buttonElderSign [tap] \"20\"\n", show);

			s.Run("tap shopNormalView/buttonClue", "wait 5");
			Assert.Equal(3, doctor.Trophies);
			Assert.Equal(items + 1, doctor.GetAllInventoryItems().Count);
		}
	}
}
