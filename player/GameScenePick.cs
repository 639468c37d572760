// The Game scene's location pick: the map with its location pins, the arrows and Play, and the preview pane with the entrance's shops.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static partial class GameScene
{
	// Spawn points per map; more than a map ever holds at once, as completed locations free theirs.
	const int kSpawnPointsPerMap = 12;

	/// <summary>
	/// Builds the location-pick root, tagged LocationPickViewController.kTag, with its camera, the
	/// Play and arrow buttons, the map and the preview pane. All three buttons call methods on the
	/// controller itself.
	/// </summary>
	static LocationPickViewController BuildLocationPick()
	{
		GameObject pickObject = SceneKit.Root("locationPick", LocationPickViewController.kTag);
		LocationPickViewController pick = pickObject.AddComponent<LocationPickViewController>();
		pick.transformCamera = SceneKit.Child(pickObject, "transformCamera").transform;
		// Set in world space through position, unlike the localPosition offsets used for the other
		// pieces.
		pick.transformCamera.position = kPickCameraPos;
		pick.buttonPlay = Button(pick, "buttonPlay", pick, "LocationPlay");
		pick.buttonPrev = Button(pick, "buttonPrev", pick, "LocationPrev");
		pick.buttonNext = Button(pick, "buttonNext", pick, "LocationNext");
		pick.mapView = BuildMap(pick);
		pick.previewView = BuildPreview(pick);
		return pick;
	}

	static MapView BuildMap(LocationPickViewController pick)
	{
		MapView map = SceneKit.Add<MapView>(pick, "mapView");
		// Five spawn grids, one per map prefix, each made by SpawnPoints with kSpawnPointsPerMap
		// points.
		map.spawnLocationsMuseum = SpawnPoints(map, "spawnMuseum");
		map.spawnLocationsOcean = SpawnPoints(map, "spawnOcean");
		map.spawnLocationsIthaqua = SpawnPoints(map, "spawnIthaqua");
		map.spawnLocationsCairo = SpawnPoints(map, "spawnCairo");
		map.spawnLocationsTomb = SpawnPoints(map, "spawnTomb");
		map.entranceLocationMuseum = SceneKit.Child(map.gameObject, "entranceLocationMuseum");
		map.entranceLocationOcean = SceneKit.Child(map.gameObject, "entranceLocationOcean");
		map.entranceLocationIthaqua = SceneKit.Child(map.gameObject, "entranceLocationIthaqua");
		map.entranceLocationNyar = SceneKit.Child(map.gameObject, "entranceLocationNyar");
		// All four entrance anchors share local (-12, -6), left of and below every spawn point.
		// The spawn grid spans x from -8 to 7 and y from -3 to 5.
		map.entranceLocationMuseum.transform.localPosition = new Vector3(-12f, -6f, 0f);
		map.entranceLocationOcean.transform.localPosition = new Vector3(-12f, -6f, 0f);
		map.entranceLocationIthaqua.transform.localPosition = new Vector3(-12f, -6f, 0f);
		map.entranceLocationNyar.transform.localPosition = new Vector3(-12f, -6f, 0f);

		map.entranceLocation = BuildMapLocation(SceneKit.Child(map.gameObject, "entranceLocation"));
		map.rlyehLocation = BuildMapLocation(SceneKit.Child(map.gameObject, "rlyehLocation"));
		// Only the R'lyeh pin gets a peg sprite, with the single RlyehRises clip.
		map.rlyehLocation.imagePeg = SceneKit.Add<PackedSprite>(map.rlyehLocation, "imagePeg");
		map.rlyehLocation.imagePeg.animations = new UVAnimation[] { Clip("RlyehRises", 30) };
		// The prefab goes through the same BuildMapLocation as the entrance and R'lyeh pins, so
		// the prefab pins, the entrance pin and the R'lyeh pin all get the same button and three
		// rings.
		map.prefabLocation = BuildMapLocation(SceneKit.Prefab("MapLocation"));

		GameObject selectorFrame = SceneKit.Child(map.gameObject, "selector");
		// The selected icon's mesh hangs two levels down: selector, then selectorParent.
		map.selectorParent = SceneKit.Child(selectorFrame, "selectorParent");
		map.meshSelectedIcon = Mesh(map.selectorParent, "meshSelectedIcon");
		return map;
	}

	// A grid of distinct places, so that the pick order (left to right, bottom to top) is well defined.
	static List<GameObject> SpawnPoints(MapView map, string prefix)
	{
		List<GameObject> points = new List<GameObject>();
		for (int i = 0; i < kSpawnPointsPerMap; i++)
		{
			// Names are 1-based: prefix1 to prefix12.
			GameObject point = SceneKit.Child(map.gameObject, prefix + (i + 1));
			// There are four columns five units apart and rows four units apart: x = -8 + 5 times
			// (i mod 4), y = -3 + 4 times (i div 4). For example, i = 5 gives column 1, row 1, so
			// (-3, 1), and i = 11 gives (7, 5), the top-right corner.
			point.transform.localPosition = new Vector3(-8f + (i % 4) * 5f, -3f + (i / 4) * 4f, 0f);
			points.Add(point);
		}
		return points;
	}

	static MapLocationView BuildMapLocation(GameObject holder)
	{
		MapLocationView pin = holder.AddComponent<MapLocationView>();
		// The pin handles its own tap through LocationTapped.
		pin.buttonInteract = Button(pin, "buttonInteract", pin, "LocationTapped");
		pin.imageRings = Many<PackedSprite>(pin, "imageRing", 3);
		return pin;
	}

	static LocationPreviewView BuildPreview(LocationPickViewController pick)
	{
		LocationPreviewView preview = SceneKit.Add<LocationPreviewView>(pick, "previewView");
		// The pane sits 22.5 units below the pick root.
		preview.transform.localPosition = new Vector3(0f, -22.5f, 0f);

		preview.parentEntrance = SceneKit.Child(preview.gameObject, "parentEntrance");
		// The three entrance tabs share radio group 1, so selecting one clears the others. Each
		// calls a different Entrance...Selected method on the preview.
		preview.buttonTab1 = Radio(preview.parentEntrance, "buttonTab1", preview, "EntranceMedicalSelected", 1);
		preview.buttonTab2 = Radio(preview.parentEntrance, "buttonTab2", preview, "EntranceLostAndFoundSelected", 1);
		preview.buttonTab3 = Radio(preview.parentEntrance, "buttonTab3", preview, "EntranceSouvenirsSelected", 1);
		// Each entrance kind has variants built side by side: two first-aid pages, three
		// lost-and-found pages and four shops, all children of parentEntrance.
		preview.firstAidNormalView = BuildFirstAid(preview.parentEntrance, "firstAidNormalView");
		preview.firstAidCairoView = BuildFirstAid(preview.parentEntrance, "firstAidCairoView");
		preview.searchNormalView = BuildLostAndFound(preview.parentEntrance, "searchNormalView");
		preview.searchIthaquaView = BuildLostAndFound(preview.parentEntrance, "searchIthaquaView");
		preview.searchDesertView = BuildLostAndFound(preview.parentEntrance, "searchDesertView");
		preview.shopNormalView = BuildShop(preview.parentEntrance, "shopNormalView", "PurchaseElderSign");
		// The ocean shop's last button calls PurchaseRelic but is still stored in buttonElderSign.
		preview.shopOceanView = BuildShop(preview.parentEntrance, "shopOceanView", "PurchaseRelic");
		// Passing null means BuildShop creates no lastItem child and leaves buttonElderSign unset.
		preview.shopNoElderSignView = BuildShop(preview.parentEntrance, "shopNoElderSignView", null);
		preview.shopCairoView = BuildShop(preview.parentEntrance, "shopCairoView", "PurchaseElderSign");
		preview.exploreView = SceneKit.Add<EntranceExploreView>(preview.parentEntrance, "exploreView");
		// The three explore buttons call Purchase3Investigate, Purchase5Investigate and
		// Purchase6Investigate on the explore view itself.
		preview.exploreView.buttonExplore3 = Button(preview.exploreView, "buttonExplore3", preview.exploreView, "Purchase3Investigate");
		preview.exploreView.buttonExplore5 = Button(preview.exploreView, "buttonExplore5", preview.exploreView, "Purchase5Investigate");
		preview.exploreView.buttonExplore6 = Button(preview.exploreView, "buttonExplore6", preview.exploreView, "Purchase6Investigate");

		preview.parentNormal = SceneKit.Child(preview.gameObject, "parentNormal");
		preview.imageEffect = SceneKit.Add<PackedSprite>(preview.parentNormal, "imageEffect");
		Button(preview.imageEffect, "buttonEffect", preview, "ShowLocationEffectDialog");
		// There is one card per task, named Task1 to TaskN, and card i calls "Task(i+1)Tapped" on
		// the preview, so i = 0 gives Task1Tapped. LocationPreviewView needs one such method for
		// every task up to kNumTasks.
		preview.taskViews = new TaskView[kNumTasks];
		for (int i = 0; i < kNumTasks; i++)
			preview.taskViews[i] = BuildTaskView(preview.parentNormal, "Task" + (i + 1), preview, "Task" + (i + 1) + "Tapped");

		GameObject investigators = SceneKit.Child(preview.parentNormal, "investigators");
		// There is one mesh slot per possible investigator, each under its own investigatorN
		// child, and a single assist button covers the whole group.
		preview.meshInvestigators = new MeshFilter[kMaxInvestigators];
		for (int i = 0; i < kMaxInvestigators; i++)
			preview.meshInvestigators[i] = Mesh(SceneKit.Child(investigators, "investigator" + (i + 1)), "meshInvestigator");
		Button(investigators, "buttonAssist", preview, "ShowAssistDialog");

		GameObject locks = SceneKit.Child(preview.parentNormal, "diceLocked");
		// Six die locks; the loop reads the array's Length, so the count lives only here.
		preview.imagesDiceLocked = new PackedSprite[6];
		for (int i = 0; i < preview.imagesDiceLocked.Length; i++)
			preview.imagesDiceLocked[i] = SceneKit.Add<PackedSprite>(SceneKit.Child(locks, "lock" + (i + 1)), "imageDieLocked");
		Button(locks, "buttonDieLock", preview, "ShowDieLockDialog");

		// The reward and penalty rows both come from ResultIcons, six icons each.
		preview.successes = ResultIcons(preview.parentNormal, "successes");
		preview.failures = ResultIcons(preview.parentNormal, "failures");

		// The pane opens on one page and one entrance tab at a time; the code switches them on.
		foreach (Component page in new Component[] { preview.firstAidNormalView, preview.firstAidCairoView, preview.searchNormalView, preview.searchIthaquaView, preview.searchDesertView, preview.shopNormalView, preview.shopOceanView, preview.shopNoElderSignView, preview.shopCairoView, preview.exploreView })
			Inactive(page);
		// Both parents are switched off too, so neither the entrance half nor the task half of the
		// pane shows until code enables one. Enabling parentEntrance still shows no page until a
		// page is enabled as well.
		preview.parentEntrance.SetActive(false);
		preview.parentNormal.SetActive(false);
		return preview;
	}

	static EntranceFirstAidView BuildFirstAid(GameObject parent, string name)
	{
		// All five buttons call the first-aid view's own methods, for free or full sanity, stamina
		// or both.
		EntranceFirstAidView view = SceneKit.Add<EntranceFirstAidView>(parent, name);
		view.buttonFreeSanity = Button(view, "buttonFreeSanity", view, "LocationEntranceFreeSanity");
		view.buttonFreeStamina = Button(view, "buttonFreeStamina", view, "LocationEntranceFreeStamina");
		view.buttonFullSanity = Button(view, "buttonFullSanity", view, "LocationEntranceFullSanity");
		view.buttonFullStamina = Button(view, "buttonFullStamina", view, "LocationEntranceFullStamina");
		view.buttonFullBoth = Button(view, "buttonFullBoth", view, "LocationEntranceFullStaminaSanity");
		return view;
	}

	static EntranceLostAndFoundView BuildLostAndFound(GameObject parent, string name)
	{
		EntranceLostAndFoundView view = SceneKit.Add<EntranceLostAndFoundView>(parent, name);
		// Only a spin button, which the view handles itself.
		view.buttonSpin = Button(view, "buttonSpin", view, "StartSpin");
		return view;
	}

	// The elder sign and the relic share the last button; a shop without it sells neither.
	static EntranceShopView BuildShop(GameObject parent, string name, string lastButtonMethod)
	{
		EntranceShopView view = SceneKit.Add<EntranceShopView>(parent, name);
		view.buttonClue = Button(view, "buttonClue", view, "PurchaseClueToken");
		view.buttonCommon = Button(view, "buttonCommon", view, "PurchaseCommon");
		view.buttonUnique = Button(view, "buttonUnique", view, "PurchaseUnique");
		view.buttonSpell = Button(view, "buttonSpell", view, "PurchaseSpell");
		if (lastButtonMethod != null)
			view.buttonElderSign = Button(SceneKit.Child(view.gameObject, "lastItem"), "buttonElderSign", view, lastButtonMethod);
		return view;
	}

	// A row of reward or penalty icons.
	static LocationResultView ResultIcons(GameObject parent, string name)
	{
		LocationResultView view = SceneKit.Add<LocationResultView>(parent, name);
		view.imageRewards = Array<PackedSprite>(view, "imageReward", 6);
		return view;
	}

	// A task card: the card is the drop target for dice and its tap area calls the owner's TaskNTapped.
	static TaskView BuildTaskView(GameObject parent, string name, MonoBehaviour tapTarget, string tapMethod)
	{
		GameObject card = SceneKit.Child(parent, name);
		TaskView task = card.AddComponent<TaskView>();
		// Without a tap target, the card gets no UIButton of its own, only the TaskView and its
		// children.
		if (tapTarget != null)
		{
			// The tap button sits on the card object itself, next to TaskView, and calls the
			// owner's method by name.
			UIButton tap = card.AddComponent<UIButton>();
			tap.scriptWithMethodToInvoke = tapTarget;
			tap.methodToInvoke = tapMethod;
		}
		task.icon = Mesh(card, "icon").gameObject;
		// Cancel and confirm are handled by the task view, not by the owner.
		task.buttonCancel = Button(card, "buttonCancel", task, "CancelTask");
		task.buttonComplete = Button(card, "buttonComplete", task, "ConfirmTask");
		// Ten anchors, iconLocation1 to iconLocation10, for the task's icons.
		task.taskIconLocations = new Transform[10];
		for (int i = 0; i < task.taskIconLocations.Length; i++)
			task.taskIconLocations[i] = SceneKit.Child(card, "iconLocation" + (i + 1)).transform;
		// Every task card, in the pick pane and in location play alike, gets its icon prefab from
		// TaskIconPrefab.
		task.prefabTaskIcon = TaskIconPrefab();

		// The completion burst lasts a moment: the location play goes on when it ends, after the model has taken the dice.
		task.explosion = SceneKit.Add<PackedSprite>(card, "explosion");
		task.explosion.animations = new UVAnimation[] { Clip("TaskComplete", 8) };
		task.imageOrder = SceneKit.Add<PackedSprite>(card, "imageOrder");
		task.imageOrder.animations = new UVAnimation[] { Clip("I", 1), Clip("II", 1), Clip("III", 1), Clip("IV", 1), Clip("V", 1) };
		return task;
	}

	/// <summary>
	/// Cache for the task-icon prefab, read and filled only through TaskIconPrefab.
	/// </summary>
	static GameObject taskIconPrefab;

	static GameObject TaskIconPrefab()
	{
		// The field goes by ref, so SharedPrefab can store the prefab in it and later calls can
		// find it there.
		return SceneKit.SharedPrefab<TaskIconView>(ref taskIconPrefab, "TaskIcon");
	}
}
