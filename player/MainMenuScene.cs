// The MainMenu scene: MenuSystemViewController with its panels and dialogs, the help guide, the video canvas and the camera.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the MainMenu scene in code. Build is the entry point, and every other builder is private
/// except BuildHelpGuide.
/// </summary>
public static class MainMenuScene
{
	// Radio groups, as the editor numbered them per screen.
	const int kGroupOptionsMenu = 1;
	/// <summary>
	/// The options and store tabs use separate groups, so picking a store tab doesn't clear the
	/// options tab.
	/// </summary>
	const int kGroupStoreMenu = 2;
	const int kGroupAncientOnes = 3;
	const int kGroupInvestigators = 4;
	/// <summary>
	/// Page tabs get their own group, apart from kGroupInvestigators, so changing page leaves the
	/// portrait or slot selection alone.
	/// </summary>
	const int kGroupInvestigatorTabs = 5;

	const int kScoreRows = 10;          // Leaderboard.kNumEntries
	const int kDoomTrackIcons = 12;     // the longest doom track (Azathoth, Hastur)
	const int kInvestigatorChoices = 8; // portraits per page
	const int kInvestigatorPages = 4;   // 32 investigators
	/// <summary>
	/// Party slots, named Slot1 to Slot4 by BuildInvestigatorPanel.
	/// </summary>
	const int kPartySlots = 4;
	/// <summary>
	/// Starting-item icons, named Item1 to Item6.
	/// </summary>
	const int kStartingItemIcons = 6;

	public static void Build()
	{
		// The camera, the UIManager, the video canvas and the help guide are roots of their own,
		// built before the menu.
		SceneKit.MainCamera();
		UIManager uiManager = SceneKit.Root<UIManager>("UIManager");
		BuildVideoCanvas();
		BuildHelpGuide();

		// The panels and dialogs are built before the controller, so that their Start (a dialog hides itself) runs before its Start.
		GameObject menuObject = SceneKit.Root("MenuSystem", MenuSystemViewController.kTag);
		// The store dialog comes first because the main panel is handed its InformationDialog for
		// the app and tabletop store views.
		DialogInformation dialogStore = BuildStoreDialog(menuObject);
		MenuMainPanelView mainPanel = BuildMainPanel(menuObject, dialogStore.InformationDialog);
		MenuAncientOnePickView ancientOnePanel = BuildAncientOnePanel(menuObject);
		MenuInvestigatorPickView investigatorPanel = BuildInvestigatorPanel(menuObject);
		MainMenuDialog dialogMainMenu = BuildMainMenuDialog(menuObject);

		MenuSystemViewController menu = menuObject.AddComponent<MenuSystemViewController>();
		menu.mainPanelView = mainPanel;
		menu.investigatorPanelView = investigatorPanel;
		menu.ancientOnePanelView = ancientOnePanel;
		// The help panel is added after the controller, which the ordering above allows only
		// because the panel is made inactive at once and so runs no Start.
		menu.helpPanel = BuildHelpPanel(menuObject);
		menu.uiManager = uiManager;
		// The wipe panel's mesh is a child of the menu's own object.
		menu.meshWipePanel = SceneKit.Mesh(menu, "WipePanel");
		menu.dialogMainMenu = dialogMainMenu;
		menu.dialogStore = dialogStore;
		// dialogIAP and dialogStore.ExpansionPurchaseDialog are the same object.
		menu.dialogIAP = dialogStore.ExpansionPurchaseDialog;
	}

	// Exists from the main menu on and then keeps itself alive.
	static void BuildVideoCanvas()
	{
		VideoCanvasView video = SceneKit.Root<VideoCanvasView>("VideoCanvas", VideoCanvasView.kTag);
		// The canvas is tagged VideoCanvasView.kTag, and its loading button skips the video
		// through the canvas's own SkipVideoTapped.
		video.loadingButton = SceneKit.Control<UIButton>(video, "LoadingButton", video, "SkipVideoTapped");
		video.canvasBG = SceneKit.Child(video.gameObject, "CanvasBG");
		video.screenArea = SceneKit.Child(video.gameObject, "ScreenArea");
		// The video's audio plays from an AudioSource on its own child.
		video.sourceVideoAudio = SceneKit.Add<AudioSource>(video, "VideoAudio");
	}

	// The help guide lives in both MainMenu and Game, tagged for HelpViewController.Instance.
	public static HelpViewController BuildHelpGuide()
	{
		// The guide is a tagged root whose pages and controls hang under ParentHelp, so they can
		// be hidden without hiding the root.
		HelpViewController help = SceneKit.Root<HelpViewController>("HelpGuide", HelpViewController.kTag);
		GameObject parentHelp = SceneKit.Child(help.gameObject, "ParentHelp");
		help.parentHelp = parentHelp;

		help.sideBarParentObj = SceneKit.Child(parentHelp, "SideBar");
		help.listTableOfContents = SceneKit.Add<UIScrollList>(help.sideBarParentObj, "ListTableOfContents");
		// Selecting a table-of-contents entry calls ListItemSelected on the guide.
		help.listTableOfContents.scriptWithMethodToInvoke = help;
		help.listTableOfContents.methodToInvokeOnSelect = "ListItemSelected";
		// The list item prefab is kept as its GameObject.
		help.prefabListItem = SceneKit.Prefab<UIListItem>("HelpListItem").gameObject;

		// Prev, Next, Play video and Close all call the guide's own methods.
		help.buttonPrev = SceneKit.Control<UIButton>(parentHelp, "ButtonPrev", help, "PrevTopic");
		help.buttonNext = SceneKit.Control<UIButton>(parentHelp, "ButtonNext", help, "NextTopic");
		help.buttonPlayVideo = SceneKit.Control<UIButton>(parentHelp, "ButtonPlayVideo", help, "PlayVideoForHelp");
		help.buttonClose = SceneKit.Control<UIButton>(parentHelp, "ButtonClose", help, "CloseHelp");
		help.pageSpawnPoint = SceneKit.Child(parentHelp, "PageSpawnPoint").transform;

		// Shown by Show(); Showing reads whether it is active.
		parentHelp.SetActive(false);
		return help;
	}

	// The menu's own help panel is off: Escape closes it only while it is active, and the guide is reached through its tag.
	static HelpViewController BuildHelpPanel(GameObject menuObject)
	{
		// A second HelpViewController, a child of the menu object and separate from the tagged
		// HelpGuide root.
		HelpViewController panel = SceneKit.Add<HelpViewController>(menuObject, "HelpPanel");
		panel.gameObject.SetActive(false);
		return panel;
	}

	static MenuMainPanelView BuildMainPanel(GameObject menuObject, DialogAdditionalInformation dialogDropdown)
	{
		MenuMainPanelView panel = SceneKit.Add<MenuMainPanelView>(menuObject, "MainPanel");

		// The five main buttons call the panel's own handlers.
		panel.buttonPlay = SceneKit.Control<UIButton>(panel, "ButtonPlay", panel, "ButtonPlayPressed");
		panel.buttonStore = SceneKit.Control<UIButton>(panel, "ButtonStore", panel, "ButtonStorePressed");
		panel.buttonOptions = SceneKit.Control<UIButton>(panel, "ButtonOptions", panel, "ButtonOptionsPressed");
		panel.buttonHelp = SceneKit.Control<UIButton>(panel, "ButtonHelp", panel, "ButtonHelpPressed");
		panel.buttonExit = SceneKit.Control<UIButton>(panel, "ButtonExit", panel, "ButtonExitPressed");

		// Options, Scores and Credits form one radio group, so one of the three is selected at a
		// time. Back is a plain button outside the group.
		panel.buttonOptionsView = SceneKit.Radio(panel, "ButtonOptionsView", panel, "ButtonOptionsSelected", kGroupOptionsMenu);
		panel.buttonScoresView = SceneKit.Radio(panel, "ButtonScoresView", panel, "ButtonScoresSelected", kGroupOptionsMenu);
		panel.buttonCreditsView = SceneKit.Radio(panel, "ButtonCreditsView", panel, "ButtonCreditsSelected", kGroupOptionsMenu);
		panel.buttonBack = SceneKit.Control<UIButton>(panel, "ButtonBack", panel, "ButtonOptionsBackSelected");

		// The store's three tabs form the other group, with their own plain back button.
		panel.buttonExpansionsView = SceneKit.Radio(panel, "ButtonExpansionsView", panel, "ButtonExpansionsPressed", kGroupStoreMenu);
		panel.buttonAppGamesView = SceneKit.Radio(panel, "ButtonAppGamesView", panel, "ButtonAppGamesPressed", kGroupStoreMenu);
		panel.buttonTabletopGamesView = SceneKit.Radio(panel, "ButtonTabletopGamesView", panel, "ButtonTabletopGamesPressed", kGroupStoreMenu);
		panel.buttonStoreToMainMenu = SceneKit.Control<UIButton>(panel, "ButtonStoreToMainMenu", panel, "ButtonStoreBackPressed");

		// The side menus wait off screen until they slide in, which enables them.
		AutoSpriteControlBase[] sideMenus = {
			panel.buttonOptionsView, panel.buttonScoresView, panel.buttonCreditsView, panel.buttonBack,
			panel.buttonExpansionsView, panel.buttonAppGamesView, panel.buttonTabletopGamesView, panel.buttonStoreToMainMenu
		};
		// Only the buttons listed above are disabled; a new side-menu button has to join the list
		// or it starts enabled.
		foreach (AutoSpriteControlBase button in sideMenus)
			button.controlIsEnabled = false;

		panel.optionsView = BuildOptionsView(panel);
		panel.scoresView = BuildScoresView(panel);
		panel.creditsView = SceneKit.Add<MenuCreditsView>(panel, "CreditsView");
		panel.creditsView.textCopyright = SceneKit.Add<SpriteText>(panel.creditsView, "TextCopyright");

		// Built once and handed to all three store views, which therefore hold the same prefab
		// object.
		MenuStoreListItemView storeItemPrefab = BuildStoreListItemPrefab();
		panel.storeView = BuildStoreView(panel, storeItemPrefab);
		// The app and tabletop views share one builder and the store dialog's information
		// drop-down.
		panel.appGamesView = BuildStoreItemView<MenuAppGamesView>(panel, "AppGamesView", storeItemPrefab, dialogDropdown);
		panel.tabletopGamesView = BuildStoreItemView<MenuTabletopGamesView>(panel, "TabletopGamesView", storeItemPrefab, dialogDropdown);
		return panel;
	}

	static MenuOptionsView BuildOptionsView(MenuMainPanelView panel)
	{
		MenuOptionsView options = SceneKit.Add<MenuOptionsView>(panel, "OptionsView");
		options.textTitle = SceneKit.Add<SpriteText>(options, "TextTitle");
		// Each toggle calls a method on the options view. Some method names differ from the object
		// names, such as ToggleNewInvestigator calling ToggleShowNewInvestigator, and they must
		// match MenuOptionsView's methods.
		options.toggleMusic = SceneKit.Control<UIStateToggleBtn>(options, "ToggleMusic", options, "ToggleMusic");
		options.toggleSFx = SceneKit.Control<UIStateToggleBtn>(options, "ToggleSFx", options, "ToggleSFx");
		options.toggleNewInvestigator = SceneKit.Control<UIStateToggleBtn>(options, "ToggleNewInvestigator", options, "ToggleShowNewInvestigator");
		options.toggleShowVideos = SceneKit.Control<UIStateToggleBtn>(options, "ToggleShowVideos", options, "ToggleVideos");
		return options;
	}

	static MenuScoresView BuildScoresView(MenuMainPanelView panel)
	{
		MenuScoresView scores = SceneKit.Add<MenuScoresView>(panel, "ScoresView");
		scores.textScoresTitle = SceneKit.Add<SpriteText>(scores, "TextScoresTitle");
		scores.buttonResetScores = SceneKit.Control<UIButton>(scores, "ButtonResetScores", scores, "ShowResetDialog");
		scores.scoreViews = new List<MenuScoreItemView>();
		// Rows are 1-based: kScoreRows = 10 gives Score1 to Score10, and list index 0 holds
		// Score1.
		for (int i = 1; i <= kScoreRows; i++)
		{
			// Each row gets rank, name and points texts of its own.
			MenuScoreItemView row = SceneKit.Add<MenuScoreItemView>(scores, "Score" + i);
			row.textRank = SceneKit.Add<SpriteText>(row, "TextRank");
			row.textName = SceneKit.Add<SpriteText>(row, "TextName");
			row.textPts = SceneKit.Add<SpriteText>(row, "TextPts");
			scores.scoreViews.Add(row);
		}
		return scores;
	}

	// One brick of the store lists (expansions, app games, tabletop games).
	static MenuStoreListItemView BuildStoreListItemPrefab()
	{
		MenuStoreListItemView item = SceneKit.Prefab<MenuStoreListItemView>("StoreListItem");
		// The UIListItem goes on the prefab's root, the item view's own object.
		item.gameObject.AddComponent<UIListItem>();
		item.TextName = SceneKit.Add<SpriteText>(item, "TextName");
		item.TextPrice = SceneKit.Add<SpriteText>(item, "TextPrice");
		// The banner is kept as the MeshRenderer on the Banner mesh object.
		item.MeshBanner = SceneKit.Mesh(item, "Banner").GetComponent<MeshRenderer>();
		item.ImageTrophy = SceneKit.Add<PackedSprite>(item, "ImageTrophy");
		// Each item handles its own tap through ExpansionTapped.
		item.buttonItem = SceneKit.Control<UIButton>(item, "ButtonItem", item, "ExpansionTapped");
		return item;
	}

	static MenuStoreView BuildStoreView(MenuMainPanelView panel, MenuStoreListItemView itemPrefab)
	{
		MenuStoreView store = SceneKit.Add<MenuStoreView>(panel, "StoreView");
		store.textMenuTitle = SceneKit.Add<SpriteText>(store, "TextMenuTitle");

		// The store view has three state parents, Pending, Failure and Success, each holding only
		// that state's texts and buttons.
		store.parentPending = SceneKit.Child(store.gameObject, "Pending");
		store.textPendingLabel = SceneKit.Add<SpriteText>(store.parentPending, "TextPendingLabel");

		store.parentFailure = SceneKit.Child(store.gameObject, "Failure");
		store.textFailureLabel = SceneKit.Add<SpriteText>(store.parentFailure, "TextFailureLabel");
		store.textFailureReason = SceneKit.Add<SpriteText>(store.parentFailure, "TextFailureReason");
		// Retry calls the store view's RetryStoreConnection.
		store.buttonRetry = SceneKit.Control<UIButton>(store.parentFailure, "ButtonRetry", store, "RetryStoreConnection");

		store.parentSuccess = SceneKit.Child(store.gameObject, "Success");
		// The expansion list and the restore button exist only under Success.
		store.listExpansions = SceneKit.Add<UIScrollList>(store.parentSuccess, "ListExpansions");
		store.buttonReloadPurchases = SceneKit.Control<UIButton>(store.parentSuccess, "ButtonReloadPurchases", store, "RestorePurchases");
		store.prefabListItem = itemPrefab;
		return store;
	}

	/// <summary>
	/// The StoreItemView constraint lets one builder set Items, PrefabItem and DialogDropdown on
	/// both MenuAppGamesView and MenuTabletopGamesView.
	/// </summary>
	static T BuildStoreItemView<T>(MenuMainPanelView panel, string name, MenuStoreListItemView itemPrefab, DialogAdditionalInformation dialogDropdown) where T : StoreItemView
	{
		T view = SceneKit.Add<T>(panel, name);
		view.Items = SceneKit.Add<UIScrollList>(view, "Items");
		view.PrefabItem = itemPrefab;
		view.DialogDropdown = dialogDropdown;
		return view;
	}

	static MenuAncientOnePickView BuildAncientOnePanel(GameObject menuObject)
	{
		// The Ancient One panel is tagged with MenuAncientOnePickView.kTag, unlike the
		// investigator panel.
		MenuAncientOnePickView panel = SceneKit.Add<MenuAncientOnePickView>(menuObject, "AncientOnePanel", MenuAncientOnePickView.kTag);
		panel.listAncientOnes = SceneKit.Add<UIScrollList>(panel, "ListAncientOnes");
		// The option prefab is stored as its GameObject.
		panel.prefabMenuAOPick = BuildAncientOneOptionPrefab().gameObject;

		panel.textAncientOneName = SceneKit.Add<SpriteText>(panel, "TextAncientOneName");
		panel.textAncientOneTitle = SceneKit.Add<SpriteText>(panel, "TextAncientOneTitle");
		panel.textAncientOneDifficulty = SceneKit.Add<SpriteText>(panel, "TextAncientOneDifficulty");
		panel.textAncientOneDescription = SceneKit.Add<SpriteText>(panel, "TextAncientOneDescription");
		panel.textElderSignCount = SceneKit.Add<SpriteText>(panel, "TextElderSignCount");

		GameObject doomTrack = SceneKit.Child(panel.gameObject, "DoomTrack");
		panel.doomTrack = new List<DoomTrackIconView>();
		// Icons run from Doom1 to Doom12, and list index 0 holds Doom1. Each icon has border, main
		// and glow sprites.
		for (int i = 1; i <= kDoomTrackIcons; i++)
		{
			DoomTrackIconView icon = SceneKit.Add<DoomTrackIconView>(doomTrack, "Doom" + i);
			icon.imageBorder = SceneKit.Add<PackedSprite>(icon, "ImageBorder");
			icon.imageMain = SceneKit.Add<PackedSprite>(icon, "ImageMain");
			icon.imageGlow = SceneKit.Add<PackedSprite>(icon, "ImageGlow");
			panel.doomTrack.Add(icon);
		}

		// Back, Buy and Next are handled by the panel itself.
		panel.buttonBack = SceneKit.Control<UIButton>(panel, "ButtonBack", panel, "BackButtonPressed");
		panel.buttonBuy = SceneKit.Control<UIButton>(panel, "ButtonBuy", panel, "BuyExpansionPack");
		panel.buttonNext = SceneKit.Control<UIButton>(panel, "ButtonNext", panel, "NextButtonPressed");
		return panel;
	}

	// One Ancient One in the scroll list; its radio button raises Selected.
	static MenuAncientOnePickOptionView BuildAncientOneOptionPrefab()
	{
		MenuAncientOnePickOptionView option = SceneKit.Prefab<MenuAncientOnePickOptionView>("AncientOneOption");
		option.gameObject.AddComponent<UIListItem>();
		// Each option sits under its own list item, so grouping goes by the kGroupAncientOnes
		// number rather than by parent. That way, selecting one option clears the others.
		option.buttonSelected = SceneKit.Radio(option, "ButtonSelected", option, "OptionSelected", kGroupAncientOnes);
		option.buttonSelected.useParentForGrouping = false;
		option.imagePicture = SceneKit.Add<PackedSprite>(option, "ImagePicture");
		option.imageLock = SceneKit.Add<PackedSprite>(option, "ImageLock");
		return option;
	}

	static MenuInvestigatorPickView BuildInvestigatorPanel(GameObject menuObject)
	{
		MenuInvestigatorPickView panel = SceneKit.Add<MenuInvestigatorPickView>(menuObject, "InvestigatorPanel");

		panel.investigatorName = SceneKit.Add<SpriteText>(panel, "InvestigatorName");
		panel.sanityCount = SceneKit.Add<SpriteText>(panel, "SanityCount");
		panel.staminaCount = SceneKit.Add<SpriteText>(panel, "StaminaCount");
		panel.abilityTitle = SceneKit.Add<SpriteText>(panel, "AbilityTitle");
		panel.abilityText = SceneKit.Add<SpriteText>(panel, "AbilityText");
		panel.textStartingItems = SceneKit.Add<SpriteText>(panel, "TextStartingItems");
		panel.imageExpansionIcon = SceneKit.Add<PackedSprite>(panel, "ImageExpansionIcon");
		panel.imageTrophyAward = SceneKit.Add<PackedSprite>(panel, "ImageTrophyAward");

		panel.startingItems = SceneKit.Add<LocationResultView>(panel, "StartingItems");
		// The starting items use six icons named Item1 to Item6, filled by hand rather than
		// through Array.
		panel.startingItems.imageRewards = new PackedSprite[kStartingItemIcons];
		for (int i = 0; i < kStartingItemIcons; i++)
			panel.startingItems.imageRewards[i] = SceneKit.Add<PackedSprite>(panel.startingItems, "Item" + (i + 1));

		GameObject choices = SceneKit.Child(panel.gameObject, "Choices");
		panel.investigatorChoices = new List<MenuInvestigatorPickDragView>();
		for (int i = 1; i <= kInvestigatorChoices; i++)
		{
			// The portrait's radio button is a direct child of the drag view: a drop finds the view as its parent.
			MenuInvestigatorPickDragView choice = SceneKit.Add<MenuInvestigatorPickDragView>(choices, "Choice" + i);
			// Portraits and party slots call the same InvestigatorSelected and share
			// kGroupInvestigators with parent grouping off. One selection among all twelve
			// therefore clears the rest.
			choice.buttonSelected = SceneKit.Radio(choice, "ButtonSelected", panel, "InvestigatorSelected", kGroupInvestigators);
			choice.buttonSelected.useParentForGrouping = false;
			choice.imageLocked = SceneKit.Add<PackedSprite>(choice, "ImageLocked");
			// Each portrait also carries a lock sprite and an inactive-state mesh.
			choice.meshInactive = SceneKit.Mesh(choice, "MeshInactive");
			panel.investigatorChoices.Add(choice);
		}

		GameObject party = SceneKit.Child(panel.gameObject, "Party");
		panel.pickedInvestigators = new List<MenuInvestigatorPickDropTargetView>();
		for (int i = 1; i <= kPartySlots; i++)
		{
			// A slot's radio button sits on the slot itself: the drop target and the dragged control are one object.
			GameObject slotObject = SceneKit.Child(party, "Slot" + i);
			// Set up by hand instead of through SceneKit.Radio, with the same target, method and
			// group as the portraits.
			UIRadioBtn slotButton = slotObject.AddComponent<UIRadioBtn>();
			slotButton.scriptWithMethodToInvoke = panel;
			slotButton.methodToInvoke = "InvestigatorSelected";
			slotButton.radioGroup = kGroupInvestigators;
			slotButton.useParentForGrouping = false;
			// The drop target is added after the button and keeps it as buttonSelected.
			MenuInvestigatorPickDropTargetView slot = slotObject.AddComponent<MenuInvestigatorPickDropTargetView>();
			slot.buttonSelected = slotButton;
			panel.pickedInvestigators.Add(slot);
		}
		// PoolTarget is a separate drop target on the panel, apart from the four slots.
		panel.poolTarget = SceneKit.Add<MenuInvestigatorPickPoolTargetView>(panel, "PoolTarget");

		GameObject tabs = SceneKit.Child(panel.gameObject, "Tabs");
		panel.investigatorTabs = new List<UIRadioBtn>();
		for (int i = 1; i <= kInvestigatorPages; i++)
		{
			UIRadioBtn tab = SceneKit.Radio(tabs.transform, "Tab" + i, panel, "InvestigatorTabSelected", kGroupInvestigatorTabs);
			// Tabs are labelled by number: i = 1 gives "1", up to "4".
			tab.Text = i.ToString();
			panel.investigatorTabs.Add(tab);
		}
		// The page pips and the prev/next arrows sit beside the tabs, and the arrows call the
		// panel.
		panel.pagePips = SceneKit.Add<PipPageView>(panel, "PagePips");
		panel.buttonPrevInvestigatorPage = SceneKit.Control<UIButton>(panel, "ButtonPrevInvestigatorPage", panel, "PrevInvestigatorPage");
		panel.buttonNextInvestigatorPage = SceneKit.Control<UIButton>(panel, "ButtonNextInvestigatorPage", panel, "NextInvestigatorPage");

		panel.buttonBack = SceneKit.Control<UIButton>(panel, "ButtonBack", panel, "BackButtonPressed");
		panel.buttonBuy = SceneKit.Control<UIButton>(panel, "ButtonBuy", panel, "BuyExpansionPack");
		panel.buttonStart = SceneKit.Control<UIButton>(panel, "ButtonStart", panel, "StartButtonPressed");
		// The Random button isn't stored; it calls GetRandomInvestigator on the panel.
		SceneKit.Button(panel, "ButtonRandom", panel, "GetRandomInvestigator");
		return panel;
	}

	/// <summary>
	/// Both dialogs get their shade from here: a Darkening child with one interaction button.
	/// </summary>
	static MainMenuDialogDarkening BuildDarkening(Component dialog)
	{
		MainMenuDialogDarkening darkening = SceneKit.Add<MainMenuDialogDarkening>(dialog, "Darkening");
		// Its target and method are set in code when the shade shows.
		darkening.buttonInteraction = SceneKit.Add<UIButton>(darkening, "ButtonInteraction");
		return darkening;
	}

	static MainMenuDialog BuildMainMenuDialog(GameObject menuObject)
	{
		MainMenuDialog dialog = SceneKit.Add<MainMenuDialog>(menuObject, "DialogMainMenu");
		dialog.darkeningBG = BuildDarkening(dialog);
		dialog.imageBG = SceneKit.Add<PackedSprite>(dialog, "ImageBG");
		dialog.textDescription = SceneKit.Add<SpriteText>(dialog, "TextDescription");
		// Confirm and cancel are handled by the dialog itself.
		dialog.buttonConfirm = SceneKit.Control<UIButton>(dialog, "ButtonConfirm", dialog, "DialogConfirmed");
		dialog.buttonCancel = SceneKit.Control<UIButton>(dialog, "ButtonCancel", dialog, "DialogCancelled");
		return dialog;
	}

	// The store's drop-down: either the "more games" information or the expansion purchase dialog.
	static DialogInformation BuildStoreDialog(GameObject menuObject)
	{
		DialogInformation dialog = SceneKit.Add<DialogInformation>(menuObject, "DialogStore");
		dialog.darkeningBG = BuildDarkening(dialog);
		// The slide-out extrusion is a plain child of the store dialog.
		dialog.SlideOutExtrusion = SceneKit.Child(dialog.gameObject, "SlideOutExtrusion");

		// The dialog and its two sub-dialogs point at each other. Each sub-dialog's
		// InformationDialog is the outer dialog, and the outer dialog's InformationDialog is the
		// information sub-dialog.
		DialogAdditionalInformation information = SceneKit.Add<DialogAdditionalInformation>(dialog, "InformationDialog");
		information.InformationDialog = dialog;
		information.ImageRenderer = SceneKit.Mesh(information, "Image").GetComponent<MeshRenderer>();
		SceneKit.Control<UIButton>(information, "ButtonImage", information, "ImagePressed");
		// Close on the information page calls the outer dialog's CloseDialog, while the purchase
		// page's Close calls its own.
		SceneKit.Control<UIButton>(information, "ButtonClose", dialog, "CloseDialog");
		dialog.InformationDialog = information;

		IAPPurchaseDialog purchase = SceneKit.Add<IAPPurchaseDialog>(dialog, "ExpansionPurchaseDialog");
		purchase.InformationDialog = dialog;
		// The purchase page repeats the store view's pending, fail and success parents, with Retry
		// and Buy handled by the purchase dialog.
		purchase.parentPendingView = SceneKit.Child(purchase.gameObject, "PendingView");
		purchase.textPendingLabel = SceneKit.Add<SpriteText>(purchase.parentPendingView, "TextPendingLabel");
		purchase.parentFailView = SceneKit.Child(purchase.gameObject, "FailView");
		purchase.textFailLabel = SceneKit.Add<SpriteText>(purchase.parentFailView, "TextFailLabel");
		purchase.textFailError = SceneKit.Add<SpriteText>(purchase.parentFailView, "TextFailError");
		purchase.buttonRetry = SceneKit.Control<UIButton>(purchase.parentFailView, "ButtonRetry", purchase, "RetryStoreConnection");
		purchase.parentSuccessView = SceneKit.Child(purchase.gameObject, "SuccessView");
		purchase.textTitle = SceneKit.Add<SpriteText>(purchase.parentSuccessView, "TextTitle");
		purchase.textPrice = SceneKit.Add<SpriteText>(purchase.parentSuccessView, "TextPrice");
		purchase.textDescription = SceneKit.Add<SpriteText>(purchase.parentSuccessView, "TextDescription");
		purchase.textStatus = SceneKit.Add<SpriteText>(purchase.parentSuccessView, "TextStatus");
		purchase.buttonBuy = SceneKit.Control<UIButton>(purchase.parentSuccessView, "ButtonBuy", purchase, "PurchasePack");
		purchase.buttonClose = SceneKit.Control<UIButton>(purchase.parentSuccessView, "ButtonClose", purchase, "CloseDialog");
		// The outer dialog keeps the purchase page too, and Build hands it to the menu both as
		// dialogStore and as dialogIAP.
		dialog.ExpansionPurchaseDialog = purchase;
		return dialog;
	}
}
