// The Game scene's header: the active investigator, the Ancient One, the doom clock, the dice pool, the campaign HUDs and the transition blinds.
using UnityEngine;
using static SceneKit;

public static partial class GameScene
{
	/// <summary>
	/// Assembles the header under a root tagged HeaderViewController.kTag and fills the
	/// controller's fields. Button handlers are given as method names, mostly on header itself. The
	/// campaign, ally and inventory buttons name methods on their own views instead.
	/// </summary>
	static HeaderViewController BuildHeader()
	{
		GameObject headerObject = SceneKit.Root("Header", HeaderViewController.kTag);
		HeaderViewController header = headerObject.AddComponent<HeaderViewController>();

		// imageBG has to exist first: the investigator and Ancient One mini views, the doom clock,
		// the pause button and the dice pool are all parented to it.
		header.imageBG = SceneKit.Add<PackedSprite>(header, "imageBG");
		header.investigatorMiniView = BuildInvestigatorHeader(header);
		header.ancientOneMiniView = BuildAncientOneHeader(header);
		header.doomMiniView = SceneKit.Add<DoomClockHeaderView>(header.imageBG, "doomMiniView");
		Button(header.imageBG, "buttonPause", header, "PausePanelShow");

		header.dicePoolMiniView = SceneKit.Add<DicePoolHeaderView>(header.imageBG, "dicePoolMiniView");
		// One indicator per die, kNumDice in all, the same count that sizes the tray in
		// BuildDiceTray.
		header.dicePoolMiniView.dieIndicators = Many<DieHeaderView>(header.dicePoolMiniView, "dieIndicator", kNumDice);

		// All three campaign controllers (Cthulhu, Ithaqua, Nyarlathotep) are built in every game,
		// as children of header rather than of imageBG.
		header.cthulhuVC = SceneKit.Add<CthulhuCampaignViewController>(header, "cthulhuVC");
		// The amulet and pool buttons call methods on cthulhuVC, not on header.
		header.cthulhuVC.buttonAmuletInfo = Button(header.cthulhuVC, "buttonAmuletInfo", header.cthulhuVC, "AmuletTapped");
		Button(header.cthulhuVC, "buttonInvestigatorPool", header.cthulhuVC, "InvestigatorPoolTapped");
		header.cthulhuVC.dieDropHandler = SceneKit.Add<DieDropHandler>(header.cthulhuVC, "dieDropHandler");
		// The pool's count and glow sit on its image, which R'lyeh hides; the amulets show once earned.
		header.cthulhuVC.imageInvestigatorBank = Picture(header.cthulhuVC, "imageInvestigatorBank", "Relic_MapAward");
		header.cthulhuVC.textInvestigatorBank = SceneKit.Add<SpriteText>(header.cthulhuVC.imageInvestigatorBank, "textInvestigatorBank");
		header.cthulhuVC.imageGlow = SceneKit.Add<SimpleSprite>(header.cthulhuVC.imageInvestigatorBank, "imageGlow");
		header.cthulhuVC.amulet1 = Picture(header.cthulhuVC, "amulet1", "Relic_Amulet1");
		header.cthulhuVC.amulet2 = Picture(header.cthulhuVC, "amulet2", "Relic_Amulet2");
		header.cthulhuVC.amulet3 = Picture(header.cthulhuVC, "amulet3", "Relic_Amulet3");

		// Of the three campaign controllers, only this one is given a tag.
		header.ithaquaVC = SceneKit.Add<IthaquaCampaignViewController>(header, "ithaquaVC", IthaquaCampaignViewController.kTag);
		header.ithaquaVC.buttonInteract = Button(header.ithaquaVC, "buttonInteract", header.ithaquaVC, "SupplyTapped");

		header.nyarVC = SceneKit.Add<NyarlathotepViewController>(header, "nyarVC");
		header.nyarVC.AllyView1 = BuildAllyView(header.nyarVC, "AllyView1");
		header.nyarVC.AllyView2 = BuildAllyView(header.nyarVC, "AllyView2");
		header.nyarVC.IconLingering = SceneKit.Add<HeaderNotificationView>(header.nyarVC, "IconLingering");
		// The button sits on the lingering icon but calls nyarVC's LingeringEffectTapped.
		Button(header.nyarVC.IconLingering, "buttonLingering", header.nyarVC, "LingeringEffectTapped");

		// The blinds start closed: the loading screen's curtains are still down when the game begins.
		header.transitionBlinds = SceneKit.Add<TransitionBlindsView>(header, "transitionBlinds");
		header.transitionBlinds.goShadeTop = SceneKit.Child(header.transitionBlinds.gameObject, "goShadeTop");
		// The top and bottom shades sit 5 units above and below the blinds' origin, mirror images
		// of each other.
		header.transitionBlinds.goShadeTop.transform.localPosition = new Vector3(0f, 5f, 0f);
		header.transitionBlinds.goShadeBottom = SceneKit.Child(header.transitionBlinds.gameObject, "goShadeBottom");
		header.transitionBlinds.goShadeBottom.transform.localPosition = new Vector3(0f, -5f, 0f);

		// The header keeps the notification prefab as a GameObject, while BuildMidnight keeps what
		// NotificationPrefab returns as it is.
		header.notificationPrefab = NotificationPrefab("HeaderNotification").gameObject;
		return header;
	}

	/// <summary>
	/// Parented to header.imageBG, so BuildHeader must set imageBG before calling this.
	/// </summary>
	static InvestigatorHeaderView BuildInvestigatorHeader(HeaderViewController header)
	{
		InvestigatorHeaderView view = SceneKit.Add<InvestigatorHeaderView>(header.imageBG, "investigatorMiniView");
		view.buttonInvestigator = Button(view, "buttonInvestigator", header, "InvestigatorPanelShow");
		view.buttonInvestigatorAbility = Button(view, "buttonInvestigatorAbility", header, "UseInvestigatorAbility");
		// Built before buttonInvestigatorInventory, because that button's target is this list.
		view.inventoryView = BuildInventoryList(view, "inventoryView");
		// The debug buttons start inactive but stay reachable through their fields.
		view.buttonDebugMinusSanity = Inactive(Button(view, "buttonDebugMinusSanity", header, "DebugMinusSanity"));
		view.buttonDebugMinusStamina = Inactive(Button(view, "buttonDebugMinusStamina", header, "DebugMinusStamina"));
		view.buttonInvestigatorInventory = Button(view, "buttonInvestigatorInventory", view.inventoryView, "ToggleInventoryVisible");
		return view;
	}

	static AncientOneHeaderView BuildAncientOneHeader(HeaderViewController header)
	{
		AncientOneHeaderView view = SceneKit.Add<AncientOneHeaderView>(header.imageBG, "ancientOneMiniView");
		view.buttonAncientOne = Button(view, "buttonAncientOne", header, "AncientOnePanelShow");
		// Tapping the doom image opens the same Ancient One panel as the portrait button.
		view.imageDoom = Button(view, "imageDoom", header, "AncientOnePanelShow");
		view.buttonMonster = Button(view, "buttonMonster", header, "ShowMonsterLogDialog");
		view.buttonPlusDoomDebug = Inactive(Button(view, "buttonPlusDoomDebug", header, "DebugAddDoom"));
		view.buttonPlusESDebug = Inactive(Button(view, "buttonPlusESDebug", header, "DebugAddES"));
		return view;
	}

	// The scrolling bag of items: each entry is a list item whose tap reaches its InventoryItemView.
	static InventoryListView BuildInventoryList(Component parent, string name)
	{
		InventoryListView list = SceneKit.Add<InventoryListView>(parent, name);
		list.listItems = SceneKit.Add<UIScrollList>(list, "listItems");
		GameObject item = SceneKit.Prefab("InventoryItem");
		UIListItem listItem = item.AddComponent<UIListItem>();
		InventoryItemView itemView = item.AddComponent<InventoryItemView>();
		listItem.scriptWithMethodToInvoke = itemView;
		listItem.methodToInvoke = "Clicked";
		// The configured item object is kept as prefabActionView, the template the list holds.
		list.prefabActionView = item;
		return list;
	}

	static AllyView BuildAllyView(Component parent, string name)
	{
		AllyView ally = SceneKit.Add<AllyView>(parent, name);
		// The ally's tap goes to the ally view itself, so each of the two allies handles its own
		// ViewTapped.
		Button(ally, "buttonAlly", ally, "ViewTapped");
		return ally;
	}
}
