/*
 * Builds one location at a time: each private static method fills the class's shared toAdd fields
 * and locationEffect with that location's name, flavor text, trophy value, ordering flag, tasks,
 * rewards, fail penalties and optional effect. Every method assigns all of these fields and
 * replaces whatever the previous call left. Anything reading them must therefore do so after one
 * method runs and before the next one is called. Inside a method, tasks are built one at a time: a
 * fresh roll list and result list are filled, then passed into a new Task that is appended to
 * toAddTasks. Displayed text is fetched from Localization by key at the moment each method runs.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class LocationFactory {

	/// <summary>
	/// Sets up a two-task location with toAddStrictOrder false. The first task costs 1 current
	/// stamina in its result. The second needs a Peril, a Lore and a Terror roll together. The
	/// effect fires AtMidnight.
	/// </summary>
	private static void RagingStorm(){
		toAddName = Localization.GetString (Localization.StringKey.Location_RagingStorm_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_RagingStorm_Flavor);
		// Every method in this file sets toAddTrophy to 2 and toAddIsOtherWorld to false.
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// toAddTasks gets a new list before anything is appended, so tasks from the previously
		// built location are never mixed into this one.
		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// Investigation requirements carry a count, here 3. The Peril, Lore and Terror
		// requirements below are built without one.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		// Only the first task gets a result notification; the second task's result list stays
		// empty.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		// A new list is created instead of clearing the one just passed to the first Task, so that
		// earlier argument is not changed by the Adds that follow.
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		// Even an empty result list is a new instance, so the second Task never receives the first
		// Task's result list.
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		// The same stamina loss is added twice as separate entries rather than once with -2, so
		// the fail list holds two items.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// RandomInventoryAll with -1; RagingStorm is the only method here that uses the All
		// variant.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryAll, -1));
		// The effect text comes from its own localization key and is not derived from the event
		// list, so the event and the text must be kept in step by hand.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_AllLoseRandomInventory), toAddLocationEvents);
	}

	/// <summary>
	/// Same shape as RagingStorm, but both tasks have empty result lists. The midnight effect adds
	/// to the die pool bank instead of taking inventory.
	/// </summary>
	private static void Monsoon(){
		toAddName = Localization.GetString (Localization.StringKey.Location_Monsoon_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_Monsoon_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// A single task may mix a counted requirement (Investigation 4) with uncounted ones such
		// as this Peril roll.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// The amount 5 matches the 5 in the AddInvestigatorPool5 key used on the next line. If the
		// number changes, the text key has to change with it.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiePoolBank, 5));
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.AtMidnight, Localization.GetString (Localization.StringKey.LocationEffect_AddInvestigatorPool5), toAddLocationEvents);
	}

	/// <summary>
	/// Rewards a unique item, a spell, a clue and a monster notification instead of a relic. Its
	/// effect uses Entry timing rather than AtMidnight.
	/// </summary>
	private static void ThingsOfTheDeep(){
		toAddName = Localization.GetString (Localization.StringKey.Location_ThingsOfTheDeep_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ThingsOfTheDeep_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		// The second task is marked MonsterStatus.Full, while the first is marked None. Its only
		// requirement is one Peril roll.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		// Rewards stay in the order of these Add calls, so code walking toAddRewards meets Monster
		// last.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		// The fails combine one stamina loss and one sanity loss of 1 each.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// -999 is passed as the amount unchanged. The LoseAllTrophies text on the next line comes
		// from a separate key and is linked to this event only because both are set here together.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, -999));
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Entry, Localization.GetString (Localization.StringKey.LocationEffect_LoseAllTrophies), toAddLocationEvents);
	}

	/// <summary>
	/// Two tasks: a lone Terror roll whose result costs 1 current stamina, then three Peril rolls
	/// in one task. Failing adds a Doom notification ahead of a stamina loss.
	/// </summary>
	private static void MeasurelessToMan(){
		toAddName = Localization.GetString (Localization.StringKey.Location_MeasurelessToMan_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_MeasurelessToMan_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		// The three Perils are three separate list entries, so this task's roll list has a count
		// of three rather than one requirement with a count.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		// Doom is built here with no amount argument, whereas ShadowedReef's fail and
		// AquaticAttack's event pass 1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// RandomStaminaCurrent -3 on Entry. The LoseRandomStamina3 key names the same 3, so the
		// amount and the key must change together.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomStaminaCurrent, -3));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_LoseRandomStamina3), toAddLocationEvents);
	}

	/// <summary>
	/// First method in file order with toAddStrictOrder true. A single Lore roll that costs 1
	/// sanity comes before a task of one Peril and two Lore rolls.
	/// </summary>
	private static void AltarOfMadness(){
		toAddName = Localization.GetString (Localization.StringKey.Location_AltarOfMadness_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_AltarOfMadness_Flavor);
		toAddTrophy = 2;
		// Set true here and in MistyWaters, SailorsDoom and CoastalCave; every other method in
		// this file sets it false.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// Sanity counterpart of MeasurelessToMan's RandomStaminaCurrent -3, with the 3 repeated in
		// the LoseRandomSanity3 key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomSanityCurrent, -3));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_LoseRandomSanity3), toAddLocationEvents);
	}

	/// <summary>
	/// Strict-order location. Its first task is Investigation 5 on its own and its second is Lore
	/// plus Terror. Neither task has a result, and the Entry effect adds 3 to the die pool bank.
	/// </summary>
	private static void MistyWaters(){
		toAddName = Localization.GetString (Localization.StringKey.Location_MistyWaters_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_MistyWaters_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 5));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		// Both fail entries are sanity losses of 1, listed separately.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		// Same DiePoolBank notification as Monsoon, but with 3 instead of 5 and on Entry instead
		// of AtMidnight. The AddInvestigatorPool3 key must agree with the 3.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiePoolBank, 3));
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Entry, Localization.GetString (Localization.StringKey.LocationEffect_AddInvestigatorPool3), toAddLocationEvents);
	}

	/// <summary>
	/// Rewards two spells, a clue and a monster. Its effect uses Terror timing and holds one
	/// Monster notification.
	/// </summary>
	private static void VisionsOfCthulhu(){
		toAddName = Localization.GetString (Localization.StringKey.Location_VisionsOfCthulhu_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_VisionsOfCthulhu_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		// SpellCurrent is added twice, so the reward list has four entries, two of them identical.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		// First Terror-timed effect in file order. The MonsterAppear1 text corresponds to the
		// single Monster entry in the event list.
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Terror, Localization.GetString (Localization.StringKey.LocationEffect_MonsterAppear1), toAddLocationEvents);
	}

	/// <summary>
	/// Combines a Terror-only task that costs 1 sanity with an Investigation 4 plus Peril task. Its
	/// Terror-timed effect holds one DiscardTerrorDice notification with no amount.
	/// </summary>
	private static void OceanicAbomination(){
		toAddName = Localization.GetString (Localization.StringKey.Location_OceanicAbomination_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_OceanicAbomination_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		// Fails cost one sanity and then one stamina, in that order.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification> ();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardTerrorDice));
		locationEffect = new LocationEffect (LocationEffect.EffectTiming.Terror, Localization.GetString (Localization.StringKey.LocationEffect_DiscardTerrorDice), toAddLocationEvents);
	}

	/// <summary>
	/// Two tasks: Investigation 6 with Peril, then a lone Lore roll marked MonsterStatus.Full.
	/// Success rewards a relic.
	/// </summary>
	private static void SmokeOnTheWater(){
		toAddName = Localization.GetString (Localization.StringKey.Location_SmokeOnTheWater_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_SmokeOnTheWater_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		// 6 is the second-largest Investigation count in this file, below ObsceneStatue's 7.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// RandomInventoryCurrent rather than RagingStorm's RandomInventoryAll, with the same -1
		// amount and LoseRandomInventory text.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryCurrent, -1));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseRandomInventory), toAddLocationEvents);
	}

	/// <summary>
	/// Strict-order location whose only fail consequence is one Doom notification. Its Terror-timed
	/// effect holds a TerrorLocationFail notification.
	/// </summary>
	private static void SailorsDoom(){
		toAddName = Localization.GetString (Localization.StringKey.Location_SailorsDoom_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_SailorsDoom_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		toAddLocationEvents = new List<GameNotification>();
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TerrorLocationFail));
		// This is the only effect whose description is not fetched through Localization;
		// string.Empty is passed directly.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, string.Empty, toAddLocationEvents);
	}

	/// <summary>
	/// Rewards two unique items, a spell and a monster. The fails add a Doom without an amount,
	/// while the Terror effect adds a Doom with amount 1.
	/// </summary>
	private static void AquaticAttack(){
		toAddName = Localization.GetString (Localization.StringKey.Location_AquaticAttack_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_AquaticAttack_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		toAddLocationEvents = new List<GameNotification>();
		// Doom with 1 here, unlike the amount-less Doom in toAddFails just above. The AddDoom1 key
		// names the same 1.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1), toAddLocationEvents);
	}

	/// <summary>
	/// Three strict-order tasks, each needing Investigation 2. The first task stands alone and is
	/// marked MonsterStatus.Full; the others add Peril or Lore. This location has no effect.
	/// </summary>
	private static void CoastalCave(){
		toAddName = Localization.GetString (Localization.StringKey.Location_CoastalCave_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_CoastalCave_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// The event list is still replaced with an empty one, so events from the previously built
		// location do not linger in toAddLocationEvents.
		toAddLocationEvents = new List<GameNotification>();
		// null rather than an effect with an empty list. Code reading locationEffect after this
		// method, ObsceneStatue or ShadowedReef receives null.
		locationEffect = null;
	}

	/// <summary>
	/// Two tasks: Investigation 7, the highest count in this file, costing 1 sanity, then two Lore
	/// rolls. Success rewards a relic, failing costs two separate sanity losses, and there is no
	/// location effect.
	/// </summary>
	private static void ObsceneStatue(){
		toAddName = Localization.GetString (Localization.StringKey.Location_ObscureStatue_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ObscureStatue_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
		toAddTaskResults = new List<GameNotification>();
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Relic));

		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		toAddLocationEvents = new List<GameNotification>();
		// No effect, as in CoastalCave and ShadowedReef; the empty event list above still clears
		// the previous location's events.
		locationEffect = null;
	}

	/// <summary>
	/// Three tasks without strict order: Investigation 3 with Lore, two Perils, then a lone Terror.
	/// Rewards are a common item, a spell, a clue and a monster, and failing gives a single Doom
	/// with amount 1.
	/// </summary>
	private static void ShadowedReef(){
		toAddName = Localization.GetString (Localization.StringKey.Location_ShadowedReef_Name);
		toAddFlavor = Localization.GetString (Localization.StringKey.Location_ShadowedReef_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		toAddTasks = new List<Task>();
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		toAddFails = new List<GameNotification>();
		// Passes 1 as the Doom amount, unlike the amount-less Doom fails in MeasurelessToMan,
		// AltarOfMadness, SailorsDoom and AquaticAttack.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

		toAddLocationEvents = new List<GameNotification>();
		// Last of the three methods that leave locationEffect null.
		locationEffect = null;
	}
}
