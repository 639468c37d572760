/*
 * Builds the data for one location card at a time. Each static method fills the class's shared
 * static fields with a localized name and flavor text, a trophy value, two flags, a list of tasks,
 * reward and fail notification lists, and an optional location effect. The methods return nothing,
 * so a card exists only in those fields until the next such method reassigns them; its values have
 * to be read after one call and before the next. Each task pairs a monster status with a list of
 * roll requirements and a list of result notifications. Where a card has an effect, the effect
 * bundles a timing, a localized label and the location event list built just before it.
 */
using System.Collections.Generic;
using System.Text;

public partial class LocationFactory
{
	/// <summary>
	/// Fills the shared fields with three tasks, four rewards, two fails and an effect timed on
	/// Terror. Like every method here, it reassigns fields rather than returning a value.
	/// </summary>
	static void HauntedByAShadowyFigure()
	{
		// Name and flavor are fetched through Localization.GetString on every call, not cached by
		// this method, so each call fetches them again.
		toAddName = Localization.GetString(Localization.StringKey.Location_HauntedByAShadowyFigure_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_HauntedByAShadowyFigure_Flavor);
		// The trophy value is 2 here; LateNightBreakIn and RemainsOfTheHighPriest are the only
		// methods in this file that set 1.
		toAddTrophy = 2;
		toAddStrictOrder = false;
		// toAddIsOtherWorld is false in every method here except PlateauOfLeng.
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, screamers
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskResults = new List<GameNotification>();
		// Tasks 0 and 1 both get empty roll and result lists with MonsterStatus.Full; only task 2
		// carries roll requirements.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		// - Task 1, nightgaunts
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		// - Task 2, shoggoth
		toAddTaskRoll = new List<RollRequirement>();
		// A fresh list is assigned before each task instead of clearing the old one. Adding Peril
		// and Terror here therefore cannot change the lists already handed to the earlier tasks,
		// whether or not Task keeps those references.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// This task uses MonsterStatus.None, unlike the two tasks before it that use Full.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		// Rewards are kept in the order added, so the Monster entry comes before the clue, unique
		// item and ElderSign entries.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		// The two SanityCurrent entries stay separate notifications of -1 each rather than one
		// entry of -2; later methods repeat -1 entries the same way.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// The event list is built before the effect because LocationEffect takes it as its third
		// constructor argument.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Monster));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_MonsterAppear1);
		// The effect label comes from its own Localization key and is held in toAddEffectName
		// before being passed to the constructor.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Fills the card with three tasks, two ElderSign rewards, two stamina fails and no effect.
	/// Only locationEffect is cleared here; toAddLocationEvents and toAddEffectName are not
	/// assigned and keep whatever the previous call left in them.
	/// </summary>
	static void HiddenPassage()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_HiddenPassage_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_HiddenPassage_Flavor);
		toAddTrophy = 2;
		// toAddStrictOrder is true here; in this file it is set true only by HiddenPassage,
		// LightsOut, MedusaExhibit and RiotInTheStreets.
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, avoid whispering hooded figure
		toAddTaskRoll = new List<RollRequirement>();
		// Investigation requirements use the two-argument constructor, here with 3 as the second
		// value. Peril, Terror and Lore use the one-argument form throughout this file.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, give a few coins to gatekeeper
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// A single task can mix roll types: this one holds a Peril requirement followed by an
		// Investigation requirement of 3.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 2, find missing historian
		toAddTaskRoll = new List<RollRequirement>();
		// The last task needs only one Lore requirement and, like the other two, has an empty
		// result list.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Affects
		locationEffect = null;
	}

	/// <summary>
	/// Builds a card with two tasks, two rewards, four fails and an effect timed AtMidnight that
	/// carries two Doom events.
	/// </summary>
	static void HorribleVisions()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_HorribleVisions_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_HorribleVisions_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, hypnotic vision
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		// The result list is created inline instead of through toAddTaskResults. As a result, this
		// method never reassigns that field, and it keeps its prior value.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// - Task 1, monolith visions
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// Lore and Peril are listed in that order; each requirement is a separate entry in the
		// task's roll list.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		// Four fail entries are added, two SanityCurrent and two StaminaCurrent, each with -1.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// Two Doom entries of 1 each are added, matching the AddDoom2 label key used for the
		// effect below.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AddDoom2);
		// AtMidnight is used only here in this file; the other effects use Terror or Immediate.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.AtMidnight, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card with two tasks, four rewards, three fails and a Terror-timed effect whose
	/// single event is TerrorLocationFail.
	/// </summary>
	static void KoiPond()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_KoiPond_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_KoiPond_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, arm bits
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		// Task 0 needs one Terror requirement and is the only task in this card with
		// MonsterStatus.Full.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, new List<GameNotification>()));

		// - Task 1, swan of remote lakes
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// Peril is added twice, so this task holds three requirements, two of them the same type.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster)); // Enthralling Serpent Woman
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		// This card gives a common item, where HauntedByAShadowyFigure gives a unique item in the
		// same position of the reward list.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// TerrorLocationFail carries 1 and is paired with the FailLocation label and Terror
		// timing.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TerrorLocationFail, 1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_FailLocation);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a small card with a trophy value of 1, two Investigation-only tasks, one clue reward,
	/// one stamina fail and a Terror-timed effect.
	/// </summary>
	static void LateNightBreakIn()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_LateNightBreakIn_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_LateNightBreakIn_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, escape with a minimum of complications
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		// This task uses MonsterStatus.Full together with an Investigation requirement of 3.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		// - Task 1, evade the surveillance system
		toAddTaskRoll = new List<RollRequirement>();
		// The second task's Investigation requirement uses 6, double the first task's 3.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// The event is TrophyCurrent with -1, matching the LoseTrophy1 label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, -1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseTrophy1);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card with toAddStrictOrder set, three tasks of one or two requirements each, and no
	/// effect. toAddLocationEvents and toAddEffectName are left unassigned.
	/// </summary>
	static void LightsOut()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_LightsOut_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_LightsOut_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, go back in time
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, dodge the light
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// Peril appears twice; the two identical requirements remain separate entries.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 2, study the shadows
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// Two Lore requirements make up the third task.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		// This card gives an ElderSign and a spell.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		// Doom is built without a value and sits between the two stamina entries; the list keeps
		// this added order.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Affects
		locationEffect = null;
	}

	/// <summary>
	/// Builds a card with toAddStrictOrder set and three tasks. The first two are the first tasks
	/// in this file whose result lists are not empty. The effect is Terror-timed and discards
	/// terror dice.
	/// </summary>
	static void MedusaExhibit()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_MedusaExhibit_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_MedusaExhibit_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 1, feint left
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// A SanityCurrent -1 is attached to this task's own result list, separate from the
		// card-level fails below.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 2, feint right
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		// A new result list is made before this entry, so this -1 belongs only to this task and
		// does not join the previous task's list.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 3, grab the weapon
		toAddTaskRoll = new List<RollRequirement>();
		// The Investigation requirement here uses 7. Its result list is passed inline and empty,
		// so toAddTaskResults still holds the previous task's list.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 7));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster)); // Medusa
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// DiscardTerrorDice is built with the value 1.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardTerrorDice, 1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_DiscardTerrorDice);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card with two tasks, three rewards including GateOpens, a single Doom fail and no
	/// effect. toAddLocationEvents and toAddEffectName are not assigned.
	/// </summary>
	static void MysteriousTome()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_MysteriousTome_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_MysteriousTome_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, block the door
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		// This task pairs Investigation 3 with a Terror requirement.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, find properly titled book
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		// GateOpens appears among the rewards, the only such entry in this file.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.GateOpens));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		// The only fail is one Doom entry without a value.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		// Affects
		locationEffect = null;
	}

	/// <summary>
	/// Builds the only card in this file flagged as other-world. It has two tasks, four rewards
	/// including a Doom -1, two stamina fails and a Terror-timed sanity loss.
	/// </summary>
	static void PlateauOfLeng()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_PlateauOfLeng_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_PlateauOfLeng_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		// toAddIsOtherWorld is true here and false in every other method of this file.
		toAddIsOtherWorld = true;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, sermon
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// Task 0 combines Lore and Terror and uses MonsterStatus.Full.
		toAddTasks.Add(new Task(Task.MonsterStatus.Full, toAddTaskRoll, toAddTaskResults));

		// - Task 1, slow priests
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		// Terror appears twice in this task, around a Peril requirement.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		// This Doom entry carries -1 and sits among the rewards, the opposite sign to the Doom 1
		// location events used in HorribleVisions and PleaseDoNotTouchTheExhibits.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Doom, -1));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		
		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// The single event is SanityCurrent -1, matching the LoseSanity1 label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseSanity1);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card whose two tasks each carry their own result notification, plus two ElderSign
	/// rewards, three fails and a Terror-timed Doom event.
	/// </summary>
	static void PleaseDoNotTouchTheExhibits()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_PleaseDoNotTouchTheExhibits_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_PleaseDoNotTouchTheExhibits_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, whisper
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Terror));
		toAddTaskResults = new List<GameNotification>();
		// The task that needs two Terror requirements lists a SanityCurrent -1 as its result.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, arm bone
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		// The task that needs two Peril requirements lists a StaminaCurrent -1 as its result, in a
		// new list separate from the previous task's.
		toAddTaskResults.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		// The fails end with a Doom entry without a value, after one sanity and one stamina entry.
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// One Doom event of 1 is added, matching the AddDoom1 label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.Doom, 1));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AddDoom1);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card whose first two tasks have empty roll and result lists with
	/// MonsterStatus.None. Only task 2 has requirements. The effect is timed Immediate.
	/// </summary>
	static void PublicLavatory()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_PublicLavatory_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_PublicLavatory_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, survive
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskResults = new List<GameNotification>();
		// Tasks 0 and 1 are identical in content: no requirements, no results and
		// MonsterStatus.None.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, find exit
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 2, close drains
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// Task 2 holds three requirements: one Peril and two Lore.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		// Monster and ElderSign entries alternate, two of each, and keep that order in the list.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.Monster));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, -1));
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// MonsterOnLocation carries 2, matching the AtLocationMonsterAppear2 label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.MonsterOnLocation, 2));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_AtLocationMonsterAppear2);
		// Immediate is used only here in this file.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Immediate, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card with a trophy value of 1, two tasks, a clue and a spell as rewards, one
	/// stamina fail and a Terror-timed dice discard.
	/// </summary>
	static void RemainsOfTheHighPriest()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_RemainsOfTheHighPriest_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_RemainsOfTheHighPriest_Flavor);
		toAddTrophy = 1;
		toAddStrictOrder = false;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 0, hand bone
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Peril));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// - Task 1, rip off robes
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Lore));
		// Lore and Investigation 6 are required together in the second task.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 6));
		toAddTaskResults = new List<GameNotification>();
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, toAddTaskResults));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// DiscardTerrorDice is built here without a value, whereas MedusaExhibit passes 1; both
		// use the same label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.DiscardTerrorDice));

		// Affects
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_DiscardTerrorDice);
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}

	/// <summary>
	/// Builds a card with toAddStrictOrder set, two Investigation-only tasks, three rewards, one
	/// Doom fail and a Terror-timed stamina loss.
	/// </summary>
	static void RiotInTheStreets()
	{
		toAddName = Localization.GetString(Localization.StringKey.Location_RiotInTheStreets_Name);
		toAddFlavor = Localization.GetString(Localization.StringKey.Location_RiotInTheStreets_Flavor);
		toAddTrophy = 2;
		toAddStrictOrder = true;
		toAddIsOtherWorld = false;

		// Tasks
		toAddTasks = new List<Task>();

		// - Task 1, dodge bricks
		toAddTaskRoll = new List<RollRequirement>();
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 3));
		// The result list is created inline and empty, so toAddTaskResults is left holding
		// whatever the previous method assigned.
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// - Task 2, sneak away
		toAddTaskRoll = new List<RollRequirement>();
		// With 9, this is the largest second value given to an Investigation requirement in this
		// file; the others use 3, 6 or 7.
		toAddTaskRoll.Add(new RollRequirement(RollRequirement.RollType.Investigation, 9));
		toAddTasks.Add(new Task(Task.MonsterStatus.None, toAddTaskRoll, new List<GameNotification>()));

		// Rewards
		toAddRewards = new List<GameNotification>();
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.ElderSign));
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
		// The rewards are one ElderSign, one unique item and one common item, in that order.
		toAddRewards.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));

		// Fails
		toAddFails = new List<GameNotification>();
		toAddFails.Add(new GameNotification(GameNotification.GameNotificationType.Doom));

		// Location Events
		toAddLocationEvents = new List<GameNotification>();
		// The single event is StaminaCurrent -1, matching the LoseStamina1 label key.
		toAddLocationEvents.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, -1));
		
		// Passive Terror Effect
		toAddEffectName = Localization.GetString(Localization.StringKey.LocationEffect_LoseStamina1);
		// Terror timing, the same as most effects in this file.
		locationEffect = new LocationEffect(LocationEffect.EffectTiming.Terror, toAddEffectName, toAddLocationEvents);
	}
}
