// The Game scene's dialog manager with every dialog it shows, each a child object carrying its dialog component.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static partial class GameScene
{
	/// <summary>
	/// The DialogManager root is tagged with DialogViewController.kTag and holds two groups. Every
	/// dialog is built under one of the groups, and then the manager component is added and given a
	/// reference to each dialog. The header must already exist, because the ally dialog takes its
	/// nyarVC.
	/// </summary>
	static void BuildDialogs(HeaderViewController header)
	{
		GameObject managerObject = SceneKit.Root("DialogManager", DialogViewController.kTag);
		// Dice dialogs and full-screen dialogs sit under separate children, which the manager
		// later receives as parentDiceDialogs and parentFullDialogs.
		GameObject dice = SceneKit.Child(managerObject, "DiceDialogs");
		GameObject full = SceneKit.Child(managerObject, "FullDialogs");

		// The reroll dialog gets eight drop targets, dropTarget1 to dropTarget8. Its extra button
		// calls AllAvailableDice on the same dialog.
		DialogRerollController reroll = DieDialog<DialogRerollController>(dice, "dialogReRoll", 8);
		reroll.buttonAllDice = Button(reroll, "buttonAllDice", reroll, "AllAvailableDice");
		reroll.dialogSourceView = OriginIcon(reroll, "dialogSourceView");

		DialogDieToAnySideController toAny = DieDialog<DialogDieToAnySideController>(dice, "dialogDieToAny", 1);
		toAny.dialogSourceIcon = OriginIcon(toAny, "dialogSourceIcon");
		toAny.selectionOptions = new List<DynamicDieSideSelectionView>();
		// Six options are built, option1 to option6, each holding one radio button that reports to
		// the dialog's OptionSelected.
		for (int i = 0; i < 6; i++)
		{
			DynamicDieSideSelectionView option = SceneKit.Add<DynamicDieSideSelectionView>(toAny, "option" + (i + 1));
			option.button = Radio(option, "button", toAny, "OptionSelected", 20);
			// Each radio button sits under its own option object, so grouping by parent would not
			// link them. With this flag off, the shared group number 20 ties the six together.
			option.button.useParentForGrouping = false;
			toAny.selectionOptions.Add(option);
		}

		DialogDieToSingleController toSingle = DieDialog<DialogDieToSingleController>(dice, "dialogDieToSpecific", 1);
		toSingle.dialogSourceIcon = OriginIcon(toSingle, "dialogSourceIcon");

		DialogSpellLockController spellLock = DieDialog<DialogSpellLockController>(dice, "dialogSpellLock", 8);
		spellLock.originIconView = OriginIcon(spellLock, "originIconView");

		// This is built with Dialog, not DieDialog, so it has no drop targets. Its four radio
		// buttons share group 21, and all of them call OptionSelected.
		DialogWildDieSelection wild = Dialog<DialogWildDieSelection>(dice, "dialogWildDie");
		wild.selectionInvestigation = Radio(wild, "selectionInvestigation", wild, "OptionSelected", 21);
		wild.selectionLore = Radio(wild, "selectionLore", wild, "OptionSelected", 21);
		wild.selectionTerror = Radio(wild, "selectionTerror", wild, "OptionSelected", 21);
		wild.selectionPeril = Radio(wild, "selectionPeril", wild, "OptionSelected", 21);
		wild.prefabSparkleBlast = SparklePrefab();

		DialogAncientOneInfo aoInfo = Dialog<DialogAncientOneInfo>(full, "dialogAOInfo");
		// The Ancient One info dialog gets twenty doom track icons, doomIcon1 to doomIcon20.
		aoInfo.doomIcons = Many<DoomTrackIconView>(aoInfo, "doomIcon", 20);

		DialogInvestigators team = Dialog<DialogInvestigators>(full, "dialogInvestigators");
		// The team dialog gets one selection view per possible investigator, kMaxInvestigators,
		// which is 4. All of them are in radio group 22.
		team.investigatorSelections = new InvestigatorSelectView[kMaxInvestigators];
		for (int i = 0; i < kMaxInvestigators; i++)
			team.investigatorSelections[i] = InvestigatorSelect<InvestigatorSelectView>(team, "investigator" + (i + 1), 22);
		team.listInventoryView = BuildInventoryList(team, "listInventoryView");

		DialogLocationSuccessController success = Dialog<DialogLocationSuccessController>(full, "dialogLocationSuccess");
		// Both result dialogs take their tile prefab from ResultPrefab, which keeps it in a static
		// field.
		success.prefabLocationResultView = ResultPrefab();
		DialogLocationFailController fail = Dialog<DialogLocationFailController>(full, "dialogLocationFail");
		fail.prefabLocationResultView = ResultPrefab();

		DialogInventoryItemUseBasic instantUse = Dialog<DialogInventoryItemUseBasic>(full, "dialogInstantUse");
		instantUse.dialogIconView = OriginIcon(instantUse, "dialogIconView");

		DialogSelectInvestigatorController selectInvestigator = Dialog<DialogSelectInvestigatorController>(full, "dialogSelectInvestigator");
		selectInvestigator.dialogSourceIcon = OriginIcon(selectInvestigator, "dialogSourceIcon");
		selectInvestigator.selections = new List<InvestigatorSelectFullView>();
		for (int i = 0; i < kMaxInvestigators; i++)
		{
			InvestigatorSelectFullView choice = InvestigatorSelect<InvestigatorSelectFullView>(selectInvestigator, "investigator" + (i + 1), 23);
			// InvestigatorSelect wires the button to the view's own InvestigatorSelected. These
			// two lines must come after that call, because they redirect the button to the
			// dialog's OptionSelected.
			choice.buttonSelection.scriptWithMethodToInvoke = selectInvestigator;
			choice.buttonSelection.methodToInvoke = "OptionSelected";
			selectInvestigator.selections.Add(choice);
		}

		DialogDefeatMonsterController selectMonster = Dialog<DialogDefeatMonsterController>(full, "dialogSelectMonster");
		selectMonster.originSourceIcon = OriginIcon(selectMonster, "originSourceIcon");
		// The monster task view sits directly under the dialog's object, and the next and previous
		// buttons call the dialog's own paging handlers.
		selectMonster.taskMonster = BuildTaskView(selectMonster.gameObject, "taskMonster", null, null);
		selectMonster.buttonNext = Button(selectMonster, "buttonNext", selectMonster, "NextMonster");
		selectMonster.buttonPrev = Button(selectMonster, "buttonPrev", selectMonster, "PreviousMonster");

		DialogInvestigatorDeadController dead = Dialog<DialogInvestigatorDeadController>(full, "dialogInvestigatorDead");
		dead.meshInvestigatorImage = Mesh(dead, "meshInvestigatorImage");

		DialogAncientOneAwakeController awake = Dialog<DialogAncientOneAwakeController>(full, "dialogAncientOneAwake");

		DialogSelectInventoryType selectInventory = Dialog<DialogSelectInventoryType>(full, "dialogSelectInventoryType");
		selectInventory.originView = OriginIcon(selectInventory, "originView");

		DialogNewInvestigator newInvestigator = Dialog<DialogNewInvestigator>(full, "dialogNewInvestigator");
		newInvestigator.meshInvestigatorImage = Mesh(newInvestigator, "meshInvestigatorImage");
		// The material is read from the renderer that Mesh just created. Because it is
		// sharedMaterial, a change to it reaches every renderer that shares it.
		newInvestigator.imageMat = newInvestigator.meshInvestigatorImage.GetComponent<Renderer>().sharedMaterial;

		// The pause dialog is built by its own method, not by Dialog, because its buttons are
		// spread over four pages.
		DialogPause pause = BuildPause(full);
		DialogElderSignVictory victory = Dialog<DialogElderSignVictory>(full, "dialogVictory");

		DialogWarning1Task warning1Task = Dialog<DialogWarning1Task>(full, "dialog1TaskWarning");
		DialogWarningFirstRoll warningFirstRoll = Dialog<DialogWarningFirstRoll>(full, "dialogFirstRollWarning");
		DialogWarningVortex warningVortex = Dialog<DialogWarningVortex>(full, "dialogVortexWarning");
		DialogWarningAssist warningAssist = Dialog<DialogWarningAssist>(full, "dialogAssistWarning");
		warningAssist.meshInvestigator = Mesh(warningAssist, "meshInvestigator");
		DialogWarningTaskOrder warningTaskOrder = Dialog<DialogWarningTaskOrder>(full, "dialogTaskOrderWarning");
		DialogWarningDieLock warningDieLock = Dialog<DialogWarningDieLock>(full, "dialogDieLockWarning");
		// The ally lock warning uses the plain DialogBase, so it only has the confirm and cancel
		// buttons that Dialog adds.
		DialogBase warningAllyLock = Dialog<DialogBase>(full, "dialogAllyLockWarning");
		DialogWarningMidnight warningMidnight = Dialog<DialogWarningMidnight>(full, "dialogMidnightWarning");
		DialogWarningEntry warningEntry = Dialog<DialogWarningEntry>(full, "dialogEntryWarning");
		DialogWarningTerror warningTerror = Dialog<DialogWarningTerror>(full, "dialogTerrorWarning");
		DialogWarningStorm warningStorm = Dialog<DialogWarningStorm>(full, "dialogStormWarning");

		DialogNewGameIntro newGame = Dialog<DialogNewGameIntro>(full, "dialogNewGame");

		DialogTaskInfo taskInfo = Dialog<DialogTaskInfo>(full, "dialogTaskInfo");
		taskInfo.taskView = BuildTaskView(taskInfo.gameObject, "taskView", null, null);
		taskInfo.rewardViews = Many<HeaderNotificationView>(taskInfo, "rewardView", 6);

		DialogDarkPharaohAllyInformation allyInformation = Dialog<DialogDarkPharaohAllyInformation>(full, "dialogAllyInformation");

		DialogChooseAlly chooseAlly = Dialog<DialogChooseAlly>(full, "dialogChooseAlly");
		// The dialog shares the header's nyarVC, which is why Build creates the header before the
		// dialogs.
		chooseAlly.nyarVC = header.nyarVC;
		// The three ally buttons are exclusive through radio group 24. Each one calls its own
		// tapped handler.
		chooseAlly.buttonAlly1 = Radio(chooseAlly, "buttonAlly1", chooseAlly, "Ally1Tapped", 24);
		chooseAlly.buttonAlly2 = Radio(chooseAlly, "buttonAlly2", chooseAlly, "Ally2Tapped", 24);
		chooseAlly.buttonAlly3 = Radio(chooseAlly, "buttonAlly3", chooseAlly, "Ally3Tapped", 24);
		chooseAlly.prefabSparkleBlast = SparklePrefab();
		// The chosen ally's cost sits in its own group: the dialog hides the group as it opens, the ability view shows it on a choice.
		chooseAlly.allyAbilityView = SceneKit.Add<AllyAbilityView>(chooseAlly, "allyAbilityView");
		// The cost text sits in its own trophyCost child, and the same SpriteText is handed to the
		// ability view. That way the dialog and the view show and change one object.
		chooseAlly.textTrophyCost = SceneKit.Add<SpriteText>(SceneKit.Child(chooseAlly.gameObject, "trophyCost"), "textTrophyCost");
		chooseAlly.allyAbilityView.textTrophyCost = chooseAlly.textTrophyCost;

		DialogDarkPharaohDrPratleyMissing drPratley = Dialog<DialogDarkPharaohDrPratleyMissing>(full, "dialogDrPratleyMissing");
		drPratley.DialogIconView = OriginIcon(drPratley, "DialogIconView");
		DialogDarkPharaohDeadAlly deadAlly = Dialog<DialogDarkPharaohDeadAlly>(full, "dialogDeadAlly");
		DialogDarkPharaohProgression progression = Dialog<DialogDarkPharaohProgression>(full, "dialogDarkPharaohProgression");
		// Each act and boss section has its own parent, and its texts and icons sit under it, so
		// switching a parent on or off shows or hides the whole section.
		progression.parentAct1 = SceneKit.Child(progression.gameObject, "parentAct1");
		progression.parentAct2 = SceneKit.Child(progression.gameObject, "parentAct2");
		progression.textAct2Intro = SceneKit.Add<SpriteText>(progression.parentAct2, "textAct2Intro");
		progression.textAct2LingeringEffect = SceneKit.Add<SpriteText>(progression.parentAct2, "textAct2LingeringEffect");
		progression.textAct2LingeringDescription = SceneKit.Add<SpriteText>(progression.parentAct2, "textAct2LingeringDescription");
		progression.iconAct2LingeringEffect = SceneKit.Add<HeaderNotificationView>(progression.parentAct2, "iconAct2LingeringEffect");
		progression.parentAct3 = SceneKit.Child(progression.gameObject, "parentAct3");
		progression.textAct3 = SceneKit.Add<SpriteText>(progression.parentAct3, "textAct3");
		progression.textAct3Lingering = SceneKit.Add<SpriteText>(progression.parentAct3, "textAct3Lingering");
		progression.iconAct3Lingering = SceneKit.Add<HeaderNotificationView>(progression.parentAct3, "iconAct3Lingering");
		progression.parentBoss1 = SceneKit.Child(progression.gameObject, "parentBoss1");
		progression.textActBoss1 = SceneKit.Add<SpriteText>(progression.parentBoss1, "textActBoss1");
		progression.parentBoss2 = SceneKit.Child(progression.gameObject, "parentBoss2");
		progression.textBoss2Description = SceneKit.Add<SpriteText>(progression.parentBoss2, "textBoss2Description");
		progression.textBoss2Lingering = SceneKit.Add<SpriteText>(progression.parentBoss2, "textBoss2Lingering");
		progression.iconFinalBossLingering = SceneKit.Add<HeaderNotificationView>(progression.parentBoss2, "iconFinalBossLingering");
		DialogCampaignCutscene cutscene = Dialog<DialogCampaignCutscene>(full, "dialogCutscene");
		DialogInfoInvestigationPool investigationPool = Dialog<DialogInfoInvestigationPool>(full, "dialogInvestigationPool");
		DialogInfoRylehAppears rlyehAppears = Dialog<DialogInfoRylehAppears>(full, "dialogRlyehAppears");
		DialogInfoCthulhuAmulet infoAmulet = Dialog<DialogInfoCthulhuAmulet>(full, "dialogInfoAmulet");
		DialogCthulhuGameOcean oceanBegin = Dialog<DialogCthulhuGameOcean>(full, "dialogOceanBegin");
		DialogShakeScreen shakeScreen = Dialog<DialogShakeScreen>(full, "dialogShakeScreen");
		DialogInfoRlyehEffects rlyehEffects = Dialog<DialogInfoRlyehEffects>(full, "dialogRlyehEffects");
		DialogLightningGun lightningGun = Dialog<DialogLightningGun>(full, "dialogLightningGun");

		DialogDiscardInventory discard = Dialog<DialogDiscardInventory>(full, "dialogDiscardInventory");
		// The discard dialog splits into a dialog part and an inventory part. The list goes under
		// inventoryParent, six result tiles go on the dialog, and the chosen item's tile and
		// description go under parentDiscardedInventory.
		discard.dialogParent = SceneKit.Child(discard.gameObject, "dialogParent");
		discard.inventoryParent = SceneKit.Child(discard.gameObject, "inventoryParent");
		discard.inventoryList = BuildInventoryList(discard.inventoryParent.transform, "inventoryList");
		discard.originView = OriginIcon(discard, "originView");
		discard.results = Many<ResultView>(discard, "result", 6);
		discard.parentDiscardedInventory = SceneKit.Child(discard.gameObject, "parentDiscardedInventory");
		discard.resultSelectedInventory = SceneKit.Add<ResultView>(discard.parentDiscardedInventory, "resultSelectedInventory");
		discard.textSelectedDescription = SceneKit.Add<SpriteText>(discard.parentDiscardedInventory, "textSelectedDescription");

		DialogMonsterLog monsterLog = Dialog<DialogMonsterLog>(full, "dialogMonsterLog");
		// The empty-log text and the monster page each have their own parent. The paging buttons,
		// task view and six reward views sit under parentMonsters, so they hide along with it.
		monsterLog.parentNoMonsters = SceneKit.Child(monsterLog.gameObject, "parentNoMonsters");
		monsterLog.textNoMonsters = SceneKit.Add<SpriteText>(monsterLog.parentNoMonsters, "textNoMonsters");
		monsterLog.parentMonsters = SceneKit.Child(monsterLog.gameObject, "parentMonsters");
		monsterLog.textMonsterAppears = SceneKit.Add<SpriteText>(monsterLog.parentMonsters, "textMonsterAppears");
		monsterLog.textMonsterFlavor = SceneKit.Add<SpriteText>(monsterLog.parentMonsters, "textMonsterFlavor");
		monsterLog.buttonNext = Button(monsterLog.parentMonsters, "buttonNext", monsterLog, "NextMonster");
		monsterLog.buttonPrev = Button(monsterLog.parentMonsters, "buttonPrev", monsterLog, "PrevMonster");
		monsterLog.taskMonster = BuildTaskView(monsterLog.parentMonsters, "taskMonster", null, null);
		monsterLog.rewardViews = Many<HeaderNotificationView>(monsterLog.parentMonsters.transform, "rewardView", 6);

		DialogIthaquaSupplies supplies = Dialog<DialogIthaquaSupplies>(full, "dialogIthaquaSupplyMuseum");
		// The supplies dialog has four page parents. The launch confirm and cancel buttons are
		// stored in no field; they only call LaunchExpeditionConfirm and LaunchExpeditionCancel.
		supplies.parentMain = SceneKit.Child(supplies.gameObject, "parentMain");
		supplies.buttonBuySupply = Button(supplies.parentMain, "buttonBuySupply", supplies, "BuySupply");
		supplies.buttonLaunchExpedition = Button(supplies.parentMain, "buttonLaunchExpedition", supplies, "LaunchExpedition");
		supplies.textSupplyCost = SceneKit.Add<SpriteText>(supplies.parentMain, "textSupplyCost");
		supplies.textBuyLabel = SceneKit.Add<SpriteText>(supplies.parentMain, "textBuyLabel");
		supplies.textSupplyDescription = SceneKit.Add<SpriteText>(supplies.parentMain, "textSupplyDescription");
		supplies.parentMuseumPlay = SceneKit.Child(supplies.gameObject, "parentMuseumPlay");
		supplies.textMuseumPlay = SceneKit.Add<SpriteText>(supplies.parentMuseumPlay, "textMuseumPlay");
		supplies.parentConfirmLaunch = SceneKit.Child(supplies.gameObject, "parentConfirmLaunch");
		supplies.textLaunchDescription = SceneKit.Add<SpriteText>(supplies.parentConfirmLaunch, "textLaunchDescription");
		Button(supplies.parentConfirmLaunch, "buttonLaunchConfirm", supplies, "LaunchExpeditionConfirm");
		Button(supplies.parentConfirmLaunch, "buttonLaunchCancel", supplies, "LaunchExpeditionCancel");
		supplies.parentTundraExplanation = SceneKit.Child(supplies.gameObject, "parentTundraExplanation");
		supplies.textTundraDescription = SceneKit.Add<SpriteText>(supplies.parentTundraExplanation, "textTundraDescription");
		DialogIthaquaAshley ashley = Dialog<DialogIthaquaAshley>(full, "dialogIthaquaAshley");

		DialogIthaquaTundraStory story = Dialog<DialogIthaquaTundraStory>(full, "dialogIthaquaStory");
		// Dialog wired this confirm button to ConfirmDialog. From here on it calls NextSequence
		// instead, so this line has to follow the Dialog call.
		story.buttonConfirm.methodToInvoke = "NextSequence";
		// Each path gets five markers named by prefix and number, for example "markerPath1_" + 1
		// gives markerPath1_1.
		story.markersPath1 = Many<PackedSprite>(story, "markerPath1_", 5);
		story.markersPath2 = Many<PackedSprite>(story, "markerPath2_", 5);
		story.markersPath3 = Many<PackedSprite>(story, "markerPath3_", 5);
		story.markersPath4 = Many<PackedSprite>(story, "markerPath4_", 5);
		story.otherInvestigatorViews = new List<InvestigatorSelectFullView>();
		// This builds kMaxInvestigators - 1, which is 3, views for the other investigators, in
		// radio group 25.
		for (int i = 0; i < kMaxInvestigators - 1; i++)
			story.otherInvestigatorViews.Add(InvestigatorSelect<InvestigatorSelectFullView>(story, "otherInvestigator" + (i + 1), 25));
		story.effectViews = Many<ResultView>(story, "effectView", 6);
		story.prefabNotificationView = NotificationPrefab("StoryNotification");

		DialogIthaquaStormEffect storm = Dialog<DialogIthaquaStormEffect>(full, "dialogIthaquaStorm");
		DialogIthaquaGameTundra tundraBegin = Dialog<DialogIthaquaGameTundra>(full, "dialogTundraBegin");

		// The martial artist and trophy cost dialogs use the custom and trophy item-use dialogs,
		// each with its own origin icon.
		DialogInventoryItemUseCustom martialArtist = Dialog<DialogInventoryItemUseCustom>(full, "dialogMartialArtist");
		martialArtist.dialogIconView = OriginIcon(martialArtist, "dialogIconView");
		DialogInventoryItemUseTrophy trophyCost = Dialog<DialogInventoryItemUseTrophy>(full, "dialogTrophyCost");
		trophyCost.dialogIconView = OriginIcon(trophyCost, "dialogIconView");
		DialogDarkPharaohLingeringEffect lingering = Dialog<DialogDarkPharaohLingeringEffect>(full, "dialogLingeringEffect");
		// The lingering-effect dialog has two parents: the Act 1 texts under one, and the effect
		// text, icon and description under the other.
		lingering.Act1Parent = SceneKit.Child(lingering.gameObject, "Act1Parent");
		lingering.textAct1DrPratley = SceneKit.Add<SpriteText>(lingering.Act1Parent, "textAct1DrPratley");
		lingering.textAct1Story = SceneKit.Add<SpriteText>(lingering.Act1Parent, "textAct1Story");
		lingering.textAct1Instructions = SceneKit.Add<SpriteText>(lingering.Act1Parent, "textAct1Instructions");
		lingering.ActsWithLingeringParent = SceneKit.Child(lingering.gameObject, "ActsWithLingeringParent");
		lingering.textEffect = SceneKit.Add<SpriteText>(lingering.ActsWithLingeringParent, "textEffect");
		lingering.effectView = SceneKit.Add<HeaderNotificationView>(lingering.ActsWithLingeringParent, "effectView");
		lingering.textDescription = SceneKit.Add<SpriteText>(lingering.ActsWithLingeringParent, "textDescription");

		// The manager comes after its dialogs: they set themselves up before it puts them away.
		DialogViewController manager = managerObject.AddComponent<DialogViewController>();
		manager.parentDiceDialogs = dice;
		manager.parentFullDialogs = full;
		// Both shade sprites are created switched off.
		manager.imageShadeAll = SceneKit.Add<PackedSprite>(managerObject, "imageShadeAll");
		manager.imageShadeSansDice = SceneKit.Add<PackedSprite>(managerObject, "imageShadeSansDice");
		manager.imageShadeAll.gameObject.SetActive(false);
		manager.imageShadeSansDice.gameObject.SetActive(false);

		// Each dialog built above is handed to the manager field with the matching name.
		manager.dialogReRoll = reroll;
		manager.dialogDieToAny = toAny;
		manager.dialogDieToSpecific = toSingle;
		manager.dialogSpellLock = spellLock;
		manager.dialogWildDie = wild;
		manager.dialogAOInfo = aoInfo;
		manager.dialogInvestigators = team;
		manager.dialogLocationSuccess = success;
		manager.dialogLocationFail = fail;
		manager.dialogInstantUse = instantUse;
		manager.dialogSelectInvestigator = selectInvestigator;
		manager.dialogSelectMonster = selectMonster;
		manager.dialogInvestigatorDead = dead;
		manager.dialogAncientOneAwake = awake;
		manager.dialogSelectInventoryType = selectInventory;
		manager.dialogNewInvestigator = newInvestigator;
		manager.dialogPause = pause;
		manager.dialogVictory = victory;
		manager.dialog1TaskWarning = warning1Task;
		manager.dialogFirstRollWarning = warningFirstRoll;
		manager.dialogVortexWarning = warningVortex;
		manager.dialogAssistWarning = warningAssist;
		manager.dialogTaskOrderWarning = warningTaskOrder;
		manager.dialogDieLockWarning = warningDieLock;
		manager.dialogAllyLockWarning = warningAllyLock;
		manager.dialogMidnightWarning = warningMidnight;
		manager.dialogEntryWarning = warningEntry;
		manager.dialogTerrorWarning = warningTerror;
		manager.dialogStormWarning = warningStorm;
		manager.dialogNewGame = newGame;
		manager.dialogTaskInfo = taskInfo;
		manager.dialogAllyInformation = allyInformation;
		manager.dialogChooseAlly = chooseAlly;
		manager.dialogDrPratleyMissing = drPratley;
		manager.dialogDeadAlly = deadAlly;
		manager.dialogDarkPharaohProgression = progression;
		manager.dialogCutscene = cutscene;
		manager.dialogInvestigationPool = investigationPool;
		manager.dialogRlyehAppears = rlyehAppears;
		manager.dialogInfoAmulet = infoAmulet;
		manager.dialogOceanBegin = oceanBegin;
		manager.dialogShakeScreen = shakeScreen;
		manager.dialogRlyehEffects = rlyehEffects;
		manager.dialogLightningGun = lightningGun;
		manager.dialogDiscardInventory = discard;
		manager.dialogMonsterLog = monsterLog;
		manager.dialogIthaquaSupplyMuseum = supplies;
		manager.dialogIthaquaAshley = ashley;
		manager.dialogIthaquaStory = story;
		manager.dialogIthaquaStorm = storm;
		manager.dialogTundraBegin = tundraBegin;
		manager.dialogMartialArtist = martialArtist;
		manager.dialogTrophyCost = trophyCost;
		manager.dialogLingeringEffect = lingering;
	}

	// A dialog with its confirm and cancel buttons wired to its own handlers.
	static T Dialog<T>(GameObject parent, string name) where T : DialogBase
	{
		// Every dialog built this way gets children named buttonConfirm and buttonCancel, which
		// call ConfirmDialog and CancelDialog on the dialog itself.
		T dialog = SceneKit.Add<T>(parent, name);
		dialog.buttonConfirm = Button(dialog, "buttonConfirm", dialog, "ConfirmDialog");
		dialog.buttonCancel = Button(dialog, "buttonCancel", dialog, "CancelDialog");
		return dialog;
	}

	// A die dialog: its slots take dropped or tapped dice; Confirm sparkles the dice it applied to.
	static T DieDialog<T>(GameObject parent, string name, int numSlots) where T : DialogDieBase
	{
		// A die dialog is built with Dialog and then given numSlots drop targets, dropTarget1 to
		// dropTargetN, along with a sparkle prefab.
		T dialog = Dialog<T>(parent, name);
		dialog.dropTargets = Array<DieDropTargetView>(dialog, "dropTarget", numSlots);
		dialog.prefabSparkle = SparklePrefab();
		return dialog;
	}

	// The pause menu: the normal page, the options page, the leave page and the resign confirmation.
	static DialogPause BuildPause(GameObject parent)
	{
		// Built without Dialog, the pause dialog gets no buttonCancel, and its buttonConfirm sits
		// under NormalView rather than at the dialog root.
		DialogPause pause = SceneKit.Add<DialogPause>(parent, "dialogPause");
		pause.NormalView = SceneKit.Child(pause.gameObject, "NormalView");
		pause.buttonConfirm = Button(pause.NormalView, "buttonConfirm", pause, "ConfirmDialog");
		pause.buttonGameOptions = Button(pause.NormalView, "buttonGameOptions", pause, "GameOptionsSelected");
		pause.buttonHelpGuide = Button(pause.NormalView, "buttonHelpGuide", pause, "HelpGuideSelected");
		pause.buttonLeaveGame = Button(pause.NormalView, "buttonLeaveGame", pause, "LeaveGameSelected");

		pause.OptionsView = SceneKit.Child(pause.gameObject, "OptionsView");
		// The four option toggles are parented to the options page's transform and call their
		// toggle handlers on the pause dialog.
		pause.buttonMusic = Toggle(pause.OptionsView.transform, "buttonMusic", pause, "ToggleMusic");
		pause.buttonSFx = Toggle(pause.OptionsView.transform, "buttonSFx", pause, "ToggleSFx");
		pause.buttonSkipInvestigatorTransitions = Toggle(pause.OptionsView.transform, "buttonSkipInvestigatorTransitions", pause, "ToggleShowNewInvestigator");
		pause.buttonShowVideos = Toggle(pause.OptionsView.transform, "buttonShowVideos", pause, "ToggleShowVideos");
		// The back buttons on the options and leave pages are kept in no field; they are only
		// wired to their handlers.
		Button(pause.OptionsView, "buttonOptionsBack", pause, "OptionsCancelled");

		pause.LeaveGameView = SceneKit.Child(pause.gameObject, "LeaveGameView");
		pause.buttonSaveExit = Button(pause.LeaveGameView, "buttonSaveExit", pause, "SaveAndExitSelected");
		pause.buttonResign = Button(pause.LeaveGameView, "buttonResign", pause, "ResignSelected");
		Button(pause.LeaveGameView, "buttonLeaveBack", pause, "BackMenu");

		pause.ResignView = SceneKit.Child(pause.gameObject, "ResignView");
		pause.buttonResignConfirm = Button(pause.ResignView, "buttonResignConfirm", pause, "ResignConfirmed");
		pause.buttonResignCancel = Button(pause.ResignView, "buttonResignCancel", pause, "ResignCancelled");
		return pause;
	}

	// A reward or penalty tile, as the location result dialogs lay out nine of them.
	static GameObject resultPrefab;

	static GameObject ResultPrefab()
	{
		// The static field is passed by ref, so SharedPrefab can read and set it from both result
		// dialogs that call this.
		return SceneKit.SharedPrefab<ResultView>(ref resultPrefab, "LocationResult");
	}
}
