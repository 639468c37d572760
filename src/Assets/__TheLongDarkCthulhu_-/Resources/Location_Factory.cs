/*
 * Loads the data for one location at a time into shared static fields of LocationFactory, with one
 * static method per location. Each method looks up the localized name and flavor text, sets the
 * trophy value and the strict-order and other-world flags, and then builds a list of tasks. Each
 * task is made from its own list of roll requirements and its own list of result notifications.
 * After the tasks come the reward and failure notification lists, and some methods also build a
 * LocationEffect from a list of location events. Every method overwrites the same fields, so
 * values set by one method last only until another location method assigns them again.
 */
using System.Collections.Generic;
using System.Text;

public partial class LocationFactory
{

	/// <summary>
	/// Fills the fields for BreakOnThrough: two tasks with no monster, each with a SanityCurrent -1
	/// result, and an Immediate effect that carries one DieGreen notification of -1 under the
	/// LockGreen effect text.
	/// </summary>
	static void BreakOnThrough() {
		// Name and flavor are fetched from Localization by string key each time the method runs,
		// rather than held as literals in this class.
		toAddName = Localization.GetString(Localization.StringKey.Location_BreakOnThrough_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BreakOnThrough_Flavor);
	  	// The trophy value is 2 for every location in this class except BoneCarver and
	  	// IntoTheWild, which set it to 1.
	  	toAddTrophy = 2;
		// Only CabinFever, CallNorthernLights, CorruptedTrapper and TheMidnightSun set
		// toAddStrictOrder to true.
		toAddStrictOrder = false;
		// Every location method shown sets toAddIsOtherWorld to false, so none of these locations
		// is flagged as other-world.
		toAddIsOtherWorld = false;

	    // A new task list is made for each location, so tasks added for a previously built
	    // location are not appended to this one.
	    toAddTasks = new List<Task>();
	      // toAddTaskRoll and toAddTaskResults are reassigned to new lists before every Task is
	      // built, so no two tasks are handed the same list object.
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	      // A task's results list holds notifications tied to that task. Here the first task gets
	      // one SanityCurrent entry with amount -1.
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
	    // Task.MonsterStatus.None is used for every task in this class except the first task of
	    // CorruptedTrapper and the last task of MountainPass, which use Full.
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      // Investigation is the only roll type built with a second number in this class; Lore,
	      // Peril and Terror are always built from the type alone.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
	    // The second task repeats the first task's Lore requirement and SanityCurrent -1 result,
	    // with an Investigation 3 requirement placed before it.
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    // Rewards and fails are kept as separate lists. These two rewards carry no amount
	    // argument, while both fail entries use -1.
	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent,-1));
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

	    // The events list is rebuilt in every method, even where nothing is added, so events from
	    // an earlier location never remain in it.
	    toAddLocationEvents = new List<GameNotification>();
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieGreen, -1));
	  	// The effect combines a timing, the localized effect text and the events list.
	  	// BreakOnThrough uses Immediate timing with the LockGreen text and one DieGreen -1 event.
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockGreen), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for Avalanche, whose requirements are Peril rolls only: one Peril roll with
	/// a StaminaCurrent -1 result, then two Peril rolls with no result. It also builds an
	/// Entry-timed effect.
	/// </summary>
	static void Avalanche() {
		toAddName = Localization.GetString(Localization.StringKey.Location_Avalanche_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_Avalanche_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      // A single Peril requirement with no second argument, like every Peril requirement in
	      // this class.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      // The second task gets an empty results list rather than null, so it still holds a list
	      // object with zero entries.
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    // The two ElderSign rewards are two separate list entries, not a single entry with a count
	    // of 2.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddFails = new List<GameNotification>();
	    // Both fail entries are StaminaCurrent -1, added twice as separate items.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent,-1));
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

	    toAddLocationEvents = new List<GameNotification>();
	    // RandomInventoryCurrentRandomAmount is built with -2, which matches the RandomQty2 text
	    // key used for the effect below.
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.RandomInventoryCurrentRandomAmount, -2));
	  	// Avalanche is the only location here that uses Entry timing for its effect.
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.Entry, Localization.GetString(Localization.StringKey.LocationEffect_LoseRandomInventoryRandomQty2), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for BlackOut: three no-monster tasks with empty result lists, two rewards
	/// and one SanityCurrent -1 fail, and no location effect.
	/// </summary>
	static void BlackOut() {
		toAddName = Localization.GetString(Localization.StringKey.Location_BlackOut_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BlackOut_Flavor);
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
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      // The third task pairs a Peril roll with a Terror roll. All three BlackOut tasks leave
	      // their results list empty.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));

	    // The events list is created empty and no LocationEffect is built, so locationEffect keeps
	    // whatever value it held before this method ran.
	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for BloodInTheSnow: two two-requirement tasks with empty results, three
	/// rewards, two fails and no location effect.
	/// </summary>
	static void BloodInTheSnow() {
		toAddName = Localization.GetString(Localization.StringKey.Location_BloodInTheSnow_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BloodInTheSnow_Flavor);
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
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    // Monster is added as a reward with no amount argument, unlike MountainPass, which passes
	    // 2 for its Monster event.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

	    // As in BlackOut, only an empty events list is made here, and locationEffect is not
	    // assigned.
	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for BoneCarver, one of the two locations with trophy 1. It has two tasks,
	/// three rewards, a Doom +1 fail and an Immediate DieYellow effect.
	/// </summary>
	static void BoneCarver() {
		toAddName = Localization.GetString(Localization.StringKey.Location_BoneCarver_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_BoneCarver_Flavor);
	  	toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      // Investigation 4 is the larger of BoneCarver's two Investigation requirements; the
	      // first task asks for 2.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    // SpellCurrent appears twice, as two separate reward entries.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
	    // Doom is built with a positive 1, whereas every SanityCurrent and StaminaCurrent entry in
	    // this class uses -1.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

	    toAddLocationEvents = new List<GameNotification>();
	    // DieYellow -1 is paired with the LockYellow text, the same pattern BreakOnThrough uses
	    // with DieGreen and LockGreen.
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DieYellow, -1));
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, Localization.GetString(Localization.StringKey.LocationEffect_LockYellow), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for CabinFever: three tasks with one requirement each (Investigation 3,
	/// Lore, Terror), in strict order. Only the Lore task carries a result.
	/// </summary>
	static void CabinFever() {
		toAddName = Localization.GetString(Localization.StringKey.Location_CabinFever_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_CabinFever_Flavor);
	  	toAddTrophy = 2;
		// Strict order is set to true here, in contrast to most locations in this class.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	      // The middle task is the only CabinFever task with a result, SanityCurrent -1.
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
	    // The two fail entries are both SanityCurrent -1, kept as separate items.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

	    // No effect is built for CabinFever, so locationEffect is left as it was.
	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for CallNorthernLights: strict-order tasks of Lore, then Investigation 6,
	/// then Lore again, all with empty results, and no location effect.
	/// </summary>
	static void CallNorthernLights() {
		toAddName = Localization.GetString(Localization.StringKey.Location_CallNorthernLights_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_CallNorthernLights_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      // Investigation 6 is the highest Investigation value in this class.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
	    // GateOpens is also a reward in BreakOnThrough, FindingTheTrail and ImpossibleCavern.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
	    // The fails pair SanityCurrent -1 with Doom 1, as in BoneCarver.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for CorruptedTrapper: three strict-order tasks, the first marked
	/// MonsterStatus.Full, then four rewards and two fails. No location effect is built.
	/// </summary>
	static void CorruptedTrapper() {
		toAddName = Localization.GetString(Localization.StringKey.Location_CorruptedTrapper_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_CorruptedTrapper_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
	      toAddTaskResults = new List<GameNotification>();
	    // Full monster status on the opening task. It still carries an Investigation 2
	    // requirement, unlike the Full task in MountainPass.
	    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
	      toAddTaskResults = new List<GameNotification>();
	      // Only the last CorruptedTrapper task has a result, SanityCurrent -1.
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    // This rewards list has four entries (Monster, ElderSign, ClueCurrent, SpellCurrent), the
	    // same count as MountainPass.
	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for FindingTheTrail: two tasks with empty results, three rewards including
	/// GateOpens, one fail, and a Terror-timed clock effect.
	/// </summary>
	static void FindingTheTrail() {
		toAddName = Localization.GetString(Localization.StringKey.Location_FindingTheTrail_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_FindingTheTrail_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      // The second task needs Investigation 4 plus a Peril roll; the first needs Investigation
	      // 2 plus Lore.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));

	    toAddLocationEvents = new List<GameNotification>();
	    // ClockAdvance is built with no amount argument.
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.ClockAdvance));
	  	// Terror timing is shared with HuntingParty; these are the only two Terror-timed effects
	  	// in this class.
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_AdvanceClock), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for HuntingParty: a Lore task, then a double-Peril task with a
	/// StaminaCurrent -1 result, two item rewards, one fail, and a Terror-timed stamina effect.
	/// </summary>
	static void HuntingParty() {
		toAddName = Localization.GetString(Localization.StringKey.Location_HuntingParty_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_HuntingParty_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent,-1));

	    toAddLocationEvents = new List<GameNotification>();
	    // The location event is the same StaminaCurrent -1 notification that appears in this
	    // location's task result and fail list.
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for MountainPass: three tasks, the last with no roll requirements and Full
	/// monster status. It then adds three Supply rewards and a common item, a Doom fail, and a
	/// midnight Monster effect.
	/// </summary>
	static void MountainPass() {
		toAddName = Localization.GetString(Localization.StringKey.Location_MountainPass_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_MountainPass_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 4));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
	      // Two Terror requirements in one task, with a StaminaCurrent -1 result.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      // The third task's roll list is left empty on purpose of the data shown: it is built
	      // with no requirements and only a StaminaCurrent -1 result.
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	    // Full monster status with no roll requirements; this is the only task in the class built
	    // from an empty roll list.
	    toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    // Supply is added three times with amount 1 each, giving three entries rather than one
	    // entry of 3.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Supply, 1));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Supply, 1));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Supply, 1));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
	    toAddFails = new List<GameNotification>();
	    // Doom 1 is the only fail entry here.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

	    toAddLocationEvents = new List<GameNotification>();
	    // Monster carries an amount of 2 in this event, matching the MonsterAppear2 text key used
	    // below.
	    toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster, 2));
	  	// AtMidnight timing is used only by MountainPass in this class.
	  	locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear2), toAddLocationEvents);
		
  	}

	/// <summary>
	/// Fills the fields for IntoTheWild, the other trophy-1 location: a Lore task, a double-Peril
	/// task and a single-Peril task, all with empty results. It has one ElderSign reward, one
	/// SanityCurrent fail and no location effect.
	/// </summary>
	static void IntoTheWild() {
		toAddName = Localization.GetString(Localization.StringKey.Location_IntoTheWild_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_IntoTheWild_Flavor);
	  	toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    // ElderSign is the only reward, making this the shortest rewards list in the class.
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent,-1));

	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for TheMidnightSun: strict-order tasks of Peril (with a StaminaCurrent -1
	/// result), double Lore, and Investigation 3. It then adds three rewards and one stamina fail,
	/// with no location effect.
	/// </summary>
	static void TheMidnightSun() {
		toAddName = Localization.GetString(Localization.StringKey.Location_TheMidnightSun_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_TheMidnightSun_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
	      toAddTaskResults = new List<GameNotification>();
	      toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      // Two Lore requirements go into the same task, added as two separate entries.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddFails = new List<GameNotification>();
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent,-1));

	    // Only an empty events list is made, and locationEffect is left unassigned here.
	    toAddLocationEvents = new List<GameNotification>();
	}

	/// <summary>
	/// Fills the fields for ImpossibleCavern: three tasks with Investigation values rising 1, 2, 3,
	/// where the first also adds Lore. It then adds three rewards including GateOpens, a single
	/// Doom fail, and no location effect.
	/// </summary>
	static void ImpossibleCavern() {
		toAddName = Localization.GetString(Localization.StringKey.Location_ImpossibleCavern_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_ImpossibleCavern_Flavor);
	  	toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

	    toAddTasks = new List<Task>();
	      toAddTaskRoll = new List<RollRequirement>();
	      // Investigation 1 is the smallest Investigation value in this class.
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 1));
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 2));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));
	      toAddTaskRoll = new List<RollRequirement>();
	      toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
	      toAddTaskResults = new List<GameNotification>();
	    toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

	    toAddRewards = new List<GameNotification>();
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
	    toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
	    toAddFails = new List<GameNotification>();
	    // Doom 1 is the only fail entry, as in MountainPass.
	    toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom,1));

	    toAddLocationEvents = new List<GameNotification>();
	}

}
