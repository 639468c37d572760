using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartSceneValidatesResourcesAndOpensTheMainMenu()
	{
		using (TestSession session = new TestSession())
		{
			// StartToMainMenu fails the test unless the main menu scene is reached within 30
			// simulated seconds, so the checks below run only after the Start scene has handed
			// over.
			session.StartToMainMenu();
			Assert.Equal(Scenes.MainMenu, EngineHost.CurrentScene);
			// The result of resource validation can only be seen in the engine log, which the
			// session collects in Output.
			Assert.Contains("Resources Validated: True", session.Output.ToString());
			Assert.Contains("ButtonPlay", session.Show());
		}
	}

	// The toggles change AudioManager and GameOptions, and the choice is still there after a quit and a restart.
	[Fact]
	public void OptionsTogglesChangeTheSettingsAndSurviveARestart()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			// Music and videos start on, so one tap each turns them off, while SFx and transitions
			// keep their default of on.
			s.Run("tap ButtonOptions", "tap ToggleMusic", "tap ToggleShowVideos");
			Assert.False(AudioManager.Instance.MusicEnabled);
			Assert.True(AudioManager.Instance.SFxEnabled);
			Assert.False(GameOptions.Instance.ShowVideos);
			Assert.True(GameOptions.Instance.ShowInvestigatorTransitions);
			s.Run("quit");

			// The restart reuses this session's PlayerPrefs folder, so the options screen must
			// show the saved choices rather than the defaults.
			Restart(s);
			s.Run("tap ButtonOptions");
			string show = s.Show();
			Assert.Contains("OptionsView/ToggleMusic [tap off]", show);
			Assert.Contains("OptionsView/ToggleSFx [tap on]", show);
			Assert.Contains("OptionsView/ToggleShowVideos [tap off]", show);
			Assert.False(AudioManager.Instance.MusicEnabled);
			Assert.False(GameOptions.Instance.ShowVideos);

			// The two seconds let the options view finish closing before the panel is checked.
			s.Run("key Escape", "wait 2");
			// The trailing space matches only the OptionsView node itself, not its children such
			// as "MainPanel/OptionsView/ToggleMusic".
			Assert.DoesNotContain("MainPanel/OptionsView ", s.Show());
			Assert.Contains("MainPanel/ButtonPlay [tap]", s.Show());
		}
	}

	// The scores panel lists the saved leaderboard, Reset (confirmed) puts the default one back; Credits shows the copyright.
	[Fact]
	public void HighScoresListTheLeaderboardAndResetClearsItAndCreditsShow()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			Leaderboard.Instance.AddEntry(1234, "Ann");
			// The entry is saved before the scores view opens, so the view lists the stored
			// leaderboard.
			Leaderboard.Instance.Save();

			s.Run("tap ButtonOptions", "tap ButtonScoresView");
			string show = s.Show();
			Assert.Contains("ScoresView/Score1/TextName \"Ann\"", show);
			Assert.Contains("ScoresView/Score1/TextPts \"1234\"", show);
			// Row 10 must exist with its "10)" label even though only one entry was added.
			Assert.Contains("ScoresView/Score10/TextRank \"10)\"", show);

			// Reset takes effect only after the dialog's confirm; each wait lets the dialog open
			// or close.
			s.Run("tap ButtonResetScores", "wait 1", "tap DialogMainMenu/ButtonConfirm", "wait 1");
			show = s.Show();
			Assert.DoesNotContain("\"Ann\"", show);
			Assert.Contains("ScoresView/Score1/TextName \"Joe Diamond\"", show);
			// The model's entries are checked as well as the view, so a view that only hides the
			// row does not pass.
			Assert.DoesNotContain(Leaderboard.Instance.GetEntries(), entry => entry.name == "Ann");

			s.Run("tap ButtonCreditsView");
			show = s.Show();
			// The trailing space matches the ScoresView node itself, so this shows the scores
			// panel has closed.
			Assert.DoesNotContain("MainPanel/ScoresView ", show);
			Assert.Matches("CreditsView/TextCopyright \"Elder Sign: Omens", show);
		}
	}

	// Help opens the guide on its first topic, Next moves to the next topic, Close goes back to the main menu.
	[Fact]
	public void HelpGuideOpensPagesOnAndCloses()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			Assert.False(GameOptions.Instance.HelpGuideViewed);
			s.Run("tap ButtonHelp", "wait 2");
			string show = s.Show();
			// "#1" is the first cloned list item, and "selected" marks the topic on show.
			Assert.Contains("ListTableOfContents/HelpListItem(Clone)#1 [tap selected] \"overview\"", show);
			// Prev is off on the first topic and becomes tappable once Next has moved on.
			Assert.Contains("ParentHelp/ButtonPrev [off]", show);
			// Opening the guide is enough to set HelpGuideViewed; it was false just before.
			Assert.True(GameOptions.Instance.HelpGuideViewed);

			s.Run("tap ParentHelp/ButtonNext");
			show = s.Show();
			Assert.Contains("HelpListItem(Clone)#1 [tap] \"overview\"", show);
			// The two leading spaces are part of the label and must match exactly.
			Assert.Contains("HelpListItem(Clone)#2 [tap selected] \"  Objective\"", show);
			Assert.Contains("ParentHelp/ButtonPrev [tap]", show);

			s.Run("tap ParentHelp/ButtonClose", "wait 2");
			show = s.Show();
			Assert.DoesNotContain("ParentHelp", show);
			Assert.Contains("MainPanel/ButtonPlay [tap]", show);
		}
	}

	// The store lists the three expansions; a purchase is answered unpaid in the game's words, a restore finds nothing, and the pack stays locked.
	[Fact]
	public void StorePurchaseIsAnsweredUnpaidAndThePackStaysLocked()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			s.Run("tap ButtonStore");
			string show = s.Show();
			Assert.Contains("ListExpansions/StoreListItem(Clone)#1/TextName \"cthulhu\"", show);
			Assert.Contains("ListExpansions/StoreListItem(Clone)#2/TextName \"ithaqua\"", show);
			Assert.Contains("ListExpansions/StoreListItem(Clone)#3/TextName \"nyarlathotep\"", show);

			s.Run("tap StoreListItem(Clone)#1/ButtonItem", "wait 2");
			show = s.Show();
			Assert.Contains("ExpansionPurchaseDialog/SuccessView/TextTitle \"Cthulhu\"", show);
			Assert.Contains("SuccessView/ButtonBuy [tap]", show);

			s.Run("tap ButtonBuy", "wait 2");
			show = s.Show();
			Assert.Contains("SuccessView/TextStatus \"Menu Store Status Can Not Make Purchases\"", show);
			// Both buttons stay tappable after the refusal, so the player can try again or close.
			Assert.Contains("SuccessView/ButtonBuy [tap]", show);
			Assert.Contains("SuccessView/ButtonClose [tap]", show);
			// A refused purchase changes neither the pack record nor the campaign unlock.
			Assert.False(IAPManager.Instance.WasIAPPackPurchased(IAPManager.IAPPackID.Cthulhu));
			Assert.False(IAPManager.Instance.IsCampaignAvailable(CampaignBase.CampaignType.Cthulhu));

			s.Run("tap SuccessView/ButtonClose", "wait 2");
			Assert.DoesNotContain("ExpansionPurchaseDialog", s.Show());

			// A restore finds nothing owned: the list comes back and the pack stays locked.
			s.Run("tap ButtonReloadPurchases", "wait 2");
			Assert.Contains("StoreView/Success/ButtonReloadPurchases [tap]", s.Show());
			Assert.False(IAPManager.Instance.WasIAPPackPurchased(IAPManager.IAPPackID.Cthulhu));
		}
	}

	// A tabletop game in the store opens its page through Application.OpenURL.
	[Fact]
	public void MoreGamesOpensTheProductPage()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			s.Run("tap ButtonStore", "tap ButtonTabletopGamesView", "tap TabletopGamesView/Items/StoreListItem(Clone)#2/ButtonItem", "wait 1");
			Assert.Contains("InformationDialog/ButtonImage [tap]", s.Show());
			// Checked before the tap, so the dialog opening on its own must not open a page.
			Assert.DoesNotContain("Application.OpenURL", s.Output.ToString());

			s.Run("tap ButtonImage");
			Assert.Contains("Application.OpenURL: https://www.games.example/en/products/eldritch-horror/", s.Output.ToString());
		}
	}

	// Exit quits the application.
	[Fact]
	public void ExitQuitsTheApplication()
	{
		using (TestSession s = new TestSession())
		{
			s.StartToMainMenu();
			// Checked false first, so the true below can only come from the tap on Exit.
			Assert.False(EngineHost.QuitRequested);
			s.Run("tap ButtonExit");
			Assert.True(EngineHost.QuitRequested);
		}
	}

	// A restart of the player on the same PlayerPrefs folder.
	internal static void Restart(TestSession s)
	{
		// Unlike ModelTests.Restart, the engine is reset and the scenes start again from the Start
		// scene.
		EngineHost.Reset();
		TestSession.ForgetSingletons();
		// The folder is set after Reset, in the same order as the session constructor, so the new
		// run reads the same PlayerPrefs.
		EngineHost.PlayerPrefsFolder = s.PrefsFolder;
		s.StartToMainMenu();
	}
}
