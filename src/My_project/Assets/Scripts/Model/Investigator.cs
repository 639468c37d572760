/*
 * Models one party investigator: sanity and stamina with their maximums, trophies, inventory
 * stacks, location, and the per-investigator ability rules, all driven through
 * GameNotificationProcessor. EnteredGame and LeftGame register the party-wide "All" listeners for
 * as long as the investigator is played, while InvestigatorBecameActive and
 * InvestigatorBecameInactive add the "Current" listeners only during that investigator's turn.
 * Listeners change state through AffectSanity, AffectStamina, the trophy count and the inventory
 * list, and each change posts an Investigator...Changed notification back out.
 * ModifyPendingNotifications and CanApplyNotification let the processor trim or veto effects
 * before they apply, and the GetInvestigator...Ability methods wrap an unspent ability as an
 * InventoryItem that InventoryUsed later consumes, with the abilityUsed flag reset by
 * timing-specific listeners. Save and Load persist the changing state under keys built from a
 * caller prefix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// A class to represent any investigator within the player's party and is not only based on the Arkham Horror
/// board game concept/class base but is also available to story designers to help tailor the game experience
/// of a party of investigators through player selectable, character-based effects.
/// </summary>
public class Investigator 
{
	#region Class Members

	/**
	 * Enumeration is based on InvestigatorID
	 */
	public enum InvestigatorID
	{
		/// <summary>
		/// Save writes an ID as its integer position and Load casts that integer back, so inserting
		/// or reordering members shifts the meaning of games that are already saved.
		/// </summary>
		NUN,
		PROFESSOR,
		AUTHOR,
		DILETTANTE,
		PRIVATE_EYE,
		MAGICIAN,
		PSYCHOLOGIST,
		PHOTOGRAPHER,
		SALESMAN,
		STUDENT,
		DOCTOR,
		RESEARCHER,
		SCIENTIST,
		DRIFTER,
		GANGSTER,
		ARCHAEOLOGIST,
		ATHLETE,
		ENTERTAINER,
		SOLDIER,
		HANDYMAN,
		REDEEMEDCULTIST,
		EXPEDITIONLEADER,
		PSYCHIC,
		MUSICIAN,
		ACTRESS,
		BOUNTY_HUNTER,
		URCHIN,
		ITHAQUA_ASHLEY,
		POLITICIAN,
		LIBRARIAN,
		REPORTER,
		MARTIALARTIST,
		DREAMER,
		LOCKED,
		INVALID
	};

	/// <summary>
	/// Insane and Deceased both take an investigator out of play: CanApplyNotification rejects
	/// every effect for either, and AffectSanity and AffectStamina never move an investigator from
	/// one of them to the other.
	/// </summary>
	public enum InvestigatorState
	{
		Playable,
		Insane,
		Deceased
	};

	/// <summary>
	/// Decides when abilityUsed is cleared: PerDay by the Midnight listener, PerTurn when the
	/// investigator becomes active, PerRoll on every DiceRolled, AfterClue on ClueUsed, and Anytime
	/// straight after the ability is used in InventoryUsed.
	/// </summary>
	public enum InvestigatorAbilityResetTiming
	{
		PerDay,
		PerTurn,
		PerRoll,
		AfterClue,
		Anytime
	};

	#endregion // Class Members

	#region Instance Members
	private InvestigatorID id;
	/// <summary>
	/// AffectSanity keeps this within 0..maxSanity; Load and the Martial Artist swap write it
	/// directly.
	/// </summary>
	private int currentSanity;
	private int maxSanity;
	private string name;
	private string title;
	private string gameTextTitle;
	private string gameText;
	/// <summary>
	/// AffectStamina keeps this within 0..maxStamina; Load and the Martial Artist swap write it
	/// directly.
	/// </summary>
	private int currentStamina;
	private int maxStamina;
	/// <summary>
	/// The trophy listeners floor this at 0, and SpendTrophies refuses to spend more than it holds.
	/// </summary>
	protected int trophyCount;
	/// <summary>
	/// Starts false and is set true only by SetLockedOut.
	/// </summary>
	protected bool isLockedOut;
	/// <summary>
	/// Playable from construction; becomes Deceased or Insane when stamina or sanity reaches 0,
	/// either in AffectStamina and AffectSanity or in Load.
	/// </summary>
	protected InvestigatorState curState;
	/// <summary>
	/// Cleared by every successful MoveInvestigatorToLocation; otherwise set from outside through
	/// Stuck or restored by Load.
	/// </summary>
	protected bool isStuck;
	/// <summary>
	/// Null until the first move, or until a Load finds the saved location; Save reads its ID, so
	/// it must be set before saving.
	/// </summary>
	protected Location currentLocation;
	/// <summary>
	/// Records where the investigator stood when their turn ended; written by
	/// InvestigatorBecameInactive.
	/// </summary>
	protected Location.LocationID previousLocation;
	/// <summary>
	/// True once the ability has been spent; each GetInvestigator...Ability method returns null
	/// while it is set.
	/// </summary>
	protected bool abilityUsed;
	/// <summary>
	/// Tracks whether the turn listeners added in InvestigatorBecameActive are currently
	/// registered.
	/// </summary>
	protected bool isActive;

	/// <summary>
	/// These costs decide when the Entertainer, Dreamer and Actress abilities are offered and are
	/// reported by GetAbilityTrophyCost; nothing in this class deducts them.
	/// </summary>
	private  const int kEntertainerAbilityCost = 4;
	private  const int kDreamerAbilityCost = 4;
	private  const int kActressAbilityCost = 2;


	/// <summary>
	/// Trophy amounts placed in the TrophyCurrent notifications built by
	/// GetLocationSuccessNotifications.
	/// </summary>
	private  const int kPoliticianReward = 2;	// Politician gets +2 trophies
	private const int kExpeditionLeaderReward = 1;	// Expedition Leader gets +1 trophy

	/// <summary>
	/// Each save key is the caller's prefix followed by one of these, so several investigators can
	/// be stored side by side by passing different prefixes.
	/// </summary>
	private const string kKeyInvestigatorStamina = "ESInvestigatorStamina";
	private const string kKeyInvestigatorSanity = "ESInvestigatorSanity";
	private const string kKeyInvestigatorLocation = "ESInvestigatorLocation";
	private const string kKeyInvestigatorPrevLocation = "ESInvestigatorPrevLocation";
	private const string kKeyInvestigatorTrophies = "ESInvestigatorTrophies";
	private const string kKeyInvestigatorAbilityUsed = "ESInvestigatorAbilityUsed";
	private const string kKeyInvestigatorStuck = "ESInvestigatorStuck";
	private const string kKeyInvestigatorInventoryCount = "ESInvestigatorInventoryCount";
	/// <summary>
	/// Each saved stack uses prefix + kPrefixInventory + its index + kKeyInventoryID or
	/// kKeyInventoryQty; for prefix "P0" the first stack's quantity key is
	/// P0ESInventoryPrefix0_ESInventoryQty.
	/// </summary>
	private const string kPrefixInventory = "ESInventoryPrefix";
	private const string kKeyInventoryID = "_ESInventoryID";
	private const string kKeyInventoryQty = "_ESInventoryQty";

	/// <summary>
	/// One entry per InventoryItem.ID: InventoryAdded merges duplicates by adding NumberUses, so an
	/// entry's NumberUses is the size of that stack.
	/// </summary>
	private List<InventoryItem> inventory = new List<InventoryItem>();
	/// <summary>
	/// Maps each blocked inventory type to the sources blocking it; a type is unusable while it has
	/// a key, and its key is dropped once the last source is removed.
	/// </summary>
	private Dictionary<InventoryItem.InventoryType, List<object>> inventoryPreventedFromUse = new Dictionary<InventoryItem.InventoryType, List<object>>();
	/// <summary>
	/// Filled from the constructor argument and not changed by this class.
	/// </summary>
	private List<InventoryItem.InventoryType> startingItems = new List<InventoryItem.InventoryType>();

	#endregion // Instance Members

	#region Constructor

	/// <summary>
	/// Both current values start at their maximums and the state starts Playable; starting items
	/// are copied into this instance's own list, so later changes to the caller's list do not reach
	/// it.
	/// </summary>
	public Investigator (InvestigatorID newID, string newName, string newTitle, string newGameTextTitle, string newGameText, int newMaxSanity, int newMaxStamina, List<InventoryItem.InventoryType> newStartingItems)
	{
		id = newID;
		name = newName;
		title = newTitle;
		gameTextTitle = newGameTextTitle;
		gameText = newGameText;
		currentSanity = maxSanity = newMaxSanity;
		currentStamina = maxStamina = newMaxStamina;
		startingItems.AddRange(newStartingItems);
		curState = InvestigatorState.Playable;
		isLockedOut = false;
	}

	#endregion // Constructor

	#region Instance Methods

#region Properties

	public InvestigatorID ID
	{
		get { return id; }
	}

	public int CurrentSanity
	{
		get { return currentSanity; }
	}

	public int MaxSanity
	{
		get { return maxSanity; }
	}

	public string Name
	{
		get { return name; }
	}

	public string Title
	{
		get { return title; }
	}

	public string GameTextTitle
	{
		get { return gameTextTitle; }
	}

	public string GameText
	{
		get { return gameText; }
	}

	public int CurrentStamina
	{
		get { return currentStamina; }
	}

	public int MaxStamina
	{
		get { return maxStamina; }
	}

	public int Trophies
	{
		get { return trophyCount; }
	}

	public bool LockedOut
	{
		get { return isLockedOut; }
	}

	public InvestigatorState Status
	{
		get { return curState; }
	}

	/// <summary>
	/// The only stat with a public setter; MoveInvestigatorToLocation clears it on each move.
	/// </summary>
	public bool Stuck 
	{
		get { return isStuck; }
		set { isStuck = value; }
	}

	public Location Location
	{
		get { return currentLocation; }
	}
	public Location.LocationID PreviousLocation
	{
		get { return previousLocation; }
	}

	/// <summary>
	/// Returns the internal list itself, not a copy, so a caller that edits it changes this
	/// investigator's starting items.
	/// </summary>
	public List<InventoryItem.InventoryType> StartingItems
	{
		get { return startingItems; }
	}

#endregion // Properties

	/// <summary>
	/// Called when this investigator's turn begins: it registers the "Current" listeners that only
	/// the acting investigator should answer, then applies turn-start ability rules. The listeners
	/// added here stay registered until InvestigatorBecameInactive removes them.
	/// </summary>
	public void InvestigatorBecameActive()
	{
		GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
		// Add all event listeners here so that this Investigator responds to the correct events
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SanityCurrent, 		new GameNotificationProcessor.GameNotificationListener(ListenerSanity));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SanityCurrentFull, 	new GameNotificationProcessor.GameNotificationListener(ListenerSanityFull));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.StaminaCurrent, 		new GameNotificationProcessor.GameNotificationListener(ListenerStamina));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.StaminaCurrentFull, 	new GameNotificationProcessor.GameNotificationListener(ListenerStaminaFull));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.TrophyCurrent, 		new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.DiceRolled, 			new GameNotificationProcessor.GameNotificationListener(ListenerDiceRolled));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.ClueUsed, 				new GameNotificationProcessor.GameNotificationListener(ListenerClueUsed));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SpellUsed, 			new GameNotificationProcessor.GameNotificationListener(ListenerSpellUsed));
		// TrophyTarget also goes to ListenerTrophy, which applies it to the notification's Target
		// rather than to this investigator.
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.TrophyTarget, 		new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.RandomInventoryCurrent, new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.ClueCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.CommonItemCurrent, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.UniqueItemCurrent, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SpellCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));

		isActive = true;

		// PerTurn abilities (Dilettante, Actress) become available again at the start of each of
		// this investigator's turns.
		if (GetInvestigatorAbilityResetTiming(id) == InvestigatorAbilityResetTiming.PerTurn)
		{
			abilityUsed = false;
		}

		// Special case - the Nun overrides the global locked state
		if (id == InvestigatorID.NUN)
		{
			// The Nun's turn posts a release of global locks; InvestigatorBecameInactive posts the
			// matching reestablish when a turn ends.
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalReleaseLocks), this);
		}
		else if (id == InvestigatorID.PRIVATE_EYE)
		{
			// The Private Eye starts each turn with the ability spent; only a ClueUsed
			// notification, through ListenerClueUsed, makes it available.
			abilityUsed = true;
		}
	}

	/// <summary>
	/// Undoes InvestigatorBecameActive. A newly built delegate over the same method and this same
	/// instance compares equal to the one that was added, so a removal that compares delegates for
	/// equality matches each registration.
	/// </summary>
	public void InvestigatorBecameInactive()
	{
		// Remove all event listeners here
		GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SanityCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerSanity));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SanityCurrentFull, 		new GameNotificationProcessor.GameNotificationListener(ListenerSanityFull));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.StaminaCurrent, 		new GameNotificationProcessor.GameNotificationListener(ListenerStamina));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.StaminaCurrentFull, 	new GameNotificationProcessor.GameNotificationListener(ListenerStaminaFull));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.DiceRolled, 			new GameNotificationProcessor.GameNotificationListener(ListenerDiceRolled));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.ClueUsed, 				new GameNotificationProcessor.GameNotificationListener(ListenerClueUsed));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SpellUsed, 				new GameNotificationProcessor.GameNotificationListener(ListenerSpellUsed));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.TrophyCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.TrophyTarget, 			new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.RandomInventoryCurrent, new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.ClueCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.CommonItemCurrent, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.UniqueItemCurrent, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SpellCurrent, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));

		isActive = false;

		// The location is recorded only when one is set, so an investigator who never moved keeps
		// the earlier value.
		if (currentLocation != null)
		{
			previousLocation = currentLocation.ID;
		}

		// Posted whatever the ID; it is the counterpart of the GlobalReleaseLocks the Nun posts on
		// becoming active.
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GlobalReestablishLocks), this);
	}

	/// <summary>
	/// Drops the investigator from play: trophies and inventory are cleared, then the party-wide
	/// listeners from EnteredGame are removed. Sanity, stamina, state, location and starting items
	/// are left as they are.
	/// </summary>
	public void LeftGame() // When player decides to not play this investigator, no need to listen for events anymore
	{
		trophyCount  = 0;
		inventory.Clear();
		GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SanityAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerSanity));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.StaminaAll, 		new GameNotificationProcessor.GameNotificationListener(ListenerStamina));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.TrophyAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.TrophyTarget, 		new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.Midnight, 			new GameNotificationProcessor.GameNotificationListener(ListenerMidnight));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.ClueAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SpellAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.CommonItemAll, 		new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.UniqueItemAll, 		new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.RandomInventoryAll, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.UniqueItemsUsable,  new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.ClueItemsUsable,  	new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.CommonItemsUsable,  new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.SpellItemsUsable,  	new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));

		// The lingering-effect listeners exist only in the Nyarlathotep campaign, so this check
		// must match the one in EnteredGame for removal to mirror registration.
		if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
		{
			notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeLock, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeUnlock, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnly, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		}

		notificationProcessor.RemoveEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, new GameNotificationProcessor.GameNotificationListener(ListenerRemoveEffectWithSource));
	}

	/// <summary>
	/// Registers listeners for the party-wide "All" notifications, Midnight and inventory blocking;
	/// they stay for as long as the investigator is in the game, whether or not it is their turn,
	/// until LeftGame removes them.
	/// </summary>
	public void EnteredGame() // When player selects this investigator, need to listen for events
	{
		GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SanityAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerSanity));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.StaminaAll, 		new GameNotificationProcessor.GameNotificationListener(ListenerStamina));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.TrophyAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerTrophy));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.Midnight, 			new GameNotificationProcessor.GameNotificationListener(ListenerMidnight));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.ClueAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SpellAll, 			new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.CommonItemAll, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.UniqueItemAll, 	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.RandomInventoryAll,	new GameNotificationProcessor.GameNotificationListener(ListenerLoseInventory));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.UniqueItemsUsable,  new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.ClueItemsUsable,  	new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.CommonItemsUsable,  new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.SpellItemsUsable,  	new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));

		if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
		{
			notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeLock, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeUnlock, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnly, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
			notificationProcessor.AddEventListener(GameNotification.GameNotificationType.LingeringInventoryTypeOnlyUndo, new GameNotificationProcessor.GameNotificationListener(ListenerBlockInventoryType));
		}

		// GlobalRemoveWithSource lets any source lift, in one notification, every inventory block
		// it placed on this investigator.
		notificationProcessor.AddEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, new GameNotificationProcessor.GameNotificationListener(ListenerRemoveEffectWithSource));
	}

	/// <summary>
	/// Adds amt to current stamina and clamps the result to 0..maxStamina. Notifications fire only
	/// when the clamped value actually changes, and they carry the requested amt, not the change
	/// applied: at 3/5, amt -5 gives -2, clamped to 0, posts StaminaChanged with -5, then marks the
	/// investigator Deceased and posts InvestigatorDead; at 5/5, amt +2 clamps back to 5 and posts
	/// nothing.
	/// </summary>
	public void AffectStamina(int amt)
	{
		// Zero returns at once, so no notification is posted for it.
		if (amt == 0)
		{
			return;
		}

		int currStamina = currentStamina;
		currentStamina = currentStamina + amt;
		if (currentStamina > maxStamina)
		{
			currentStamina = maxStamina;
		}

		if (currentStamina <= 0)
		{
			currentStamina = 0;
		}

		if (currentStamina != currStamina)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorStaminaChanged, amt), this);

			if (currentStamina <= 0)
			{
				// Death is set only once: an investigator already Deceased or Insane keeps that
				// state and no second InvestigatorDead is posted.
				if (curState != InvestigatorState.Deceased && curState != InvestigatorState.Insane)
				{
					curState = InvestigatorState.Deceased;
					currentStamina = 0;
					GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorDead, amt), this);
				}
			}
		}
	}

	/// <summary>
	/// Mirror of AffectStamina for sanity: clamp to 0..maxSanity, post SanityChanged with the
	/// requested amt only if the value moved, and at 0 switch a Playable investigator to Insane. It
	/// posts the same InvestigatorDead notification as stamina loss, so listeners can tell the two
	/// cases apart only through Status.
	/// </summary>
	public void AffectSanity(int amt)
	{
		if (amt == 0)
		{
			return;
		}

		int currSanity = currentSanity;
		currentSanity = currentSanity + amt;
		if (currentSanity > maxSanity)
		{
			currentSanity = maxSanity;
		}

		if (currentSanity <= 0)
		{
			currentSanity = 0;
		}

		if (currentSanity != currSanity)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorSanityChanged, amt), this);

			if (currentSanity <= 0)
			{
				if (curState != InvestigatorState.Deceased && curState != InvestigatorState.Insane)
				{
					curState = InvestigatorState.Insane;
					currentSanity = 0;
					GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorDead, amt), this);
				}
			}
		}
	}

	/// <summary>
	/// Returns a new list holding the same InventoryItem objects: adding or removing entries in it
	/// leaves this inventory alone, but a change to an item's NumberUses is shared.
	/// </summary>
	public List<InventoryItem> GetAllInventoryItems()
	{
		return new List<InventoryItem>(inventory);
	}

	/// <summary>
	/// Returns the held items whose type the current Nyarlathotep lingering effect targets, matched
	/// by converting each item's type to an effect id; in any other campaign, or once the effect is
	/// cancelled, the list is empty.
	/// </summary>
	public List<InventoryItem> GetAllLingeringBlockInventoryItems()
	{
		List<InventoryItem> toReturn = new List<InventoryItem>();

		CampaignNyarlathotep nyarlCampaign = GameModel.Instance.Campaign as CampaignNyarlathotep;

		if (nyarlCampaign != null && !nyarlCampaign.CancelledLingeringEffect)
		{
			foreach (InventoryItem item in inventory)
			{
				// If this item would be blocked by the Lingering Effect, add it to the list
				if (LingeringEffect.ConvertInventoryTypeToLingeringEffect(item.Type) == nyarlCampaign.CurrentLingeringEffect.Id)
				{
					toReturn.Add(item);
				}
			}
		}

		return toReturn;
	}

	/// <summary>
	/// Items usable in the given timing phase: an item is left out if its timing differs or if its
	/// type has any entry in inventoryPreventedFromUse, whatever source placed it.
	/// </summary>
	public List<InventoryItem> GetInventory(InventoryItem.InventoryTiming timingPhase)
	{
		List<InventoryItem> toReturn = new List<InventoryItem>();
		foreach(InventoryItem item in inventory)
		{
			if (item.Timing == timingPhase && (!inventoryPreventedFromUse.ContainsKey(item.Type)))
			{
				toReturn.Add(item);
			}
		}

		return toReturn;
	}

	/// <summary>
	/// Decides whether an effect can target this investigator. Insane or Deceased investigators and
	/// Nun-blocked negative Mythos effects always fail; otherwise only the listed types can pass:
	/// full heals and the Doctor or Psychologist abilities need the stat below its maximum,
	/// SanityAll and StaminaAll need nonzero Data, TrophyAll losses need at least one trophy, and
	/// random inventory loss needs a non-empty inventory. Every other type returns false.
	/// </summary>
	public bool CanApplyNotification(GameNotification toApply)
	{
		if (curState == InvestigatorState.Deceased || curState == InvestigatorState.Insane)
		{
			return false;
		}

		// DoesNunBlockEffect posts a passive-activation notification each time it blocks, so this
		// check already announces the Nun's ability.
		if (DoesNunBlockEffect(toApply))
		{
			return false;
		}

		switch (toApply.ID)
		{
			case GameNotification.GameNotificationType.StaminaAnyFull:
			case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
				if (currentStamina < maxStamina)
				{
					return true;
				}
				
				break;
			case GameNotification.GameNotificationType.SanityAnyFull:
			case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
				if (currentSanity < maxSanity)
				{
					return true;
				}
				
				break;
			case GameNotification.GameNotificationType.SanityAll:
			case GameNotification.GameNotificationType.StaminaAll:
				if (toApply.Data != 0)
				{
					return true;
				}

				break;
			// A gain or zero always passes; a loss passes only if there is a trophy to lose, so
			// Data -2 passes with 1 trophy and fails with 0.
			case GameNotification.GameNotificationType.TrophyAll:
				if (toApply.Data < 0)
				{
					return (trophyCount > 0);
				}
				return true;
			case GameNotification.GameNotificationType.RandomInventoryAll:
				return (inventory.Count > 0);
		}
		return false;
	}

	/// <summary>
	/// Builds the rewards this investigator earns on succeeding at a location. The Expedition
	/// Leader always gains a trophy; the Politician gains two trophies and the Reporter a clue only
	/// when the model reports more than one investigator at that location. If any reward is
	/// produced, a passive-activation notification is posted before the array is returned; other
	/// IDs get an empty array.
	/// </summary>
	public GameNotification[] GetLocationSuccessNotifications(Location successfulLocation)
	{
		List<GameNotification> toReturn = new List<GameNotification>();
		switch (ID)
		{
			case InvestigatorID.EXPEDITIONLEADER:
				toReturn.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, kExpeditionLeaderReward));
				break;
			case InvestigatorID.POLITICIAN:
				if (GameModel.Instance.InvestigatorsAtLocation(successfulLocation.ID).Count > 1)
				{
					toReturn.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, kPoliticianReward));
				}

				break;
			case InvestigatorID.REPORTER:
				if (GameModel.Instance.InvestigatorsAtLocation(successfulLocation.ID).Count > 1)
				{
					toReturn.Add(new GameNotification(GameNotification.GameNotificationType.ClueCurrent));
				}
				break;
		}

		if (toReturn.Count > 0)
		{
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
		}
		return toReturn.ToArray();
	}

	/// <summary>
	/// Lets this investigator rewrite the queue of pending notifications before they apply. It
	/// first sums NumberUses per inventory type, then records replacements for each pending
	/// notification in toAdd and toRemove, applying both only after the loop because the list
	/// cannot change while foreach walks it. Losses larger than what is held are cut to what is
	/// held, gains to a full stat are dropped, and the "to 1" and "discard or be devoured" effects
	/// become plain stamina, sanity or clue changes. Returns false only when the Drifter must let
	/// the player choose first.
	/// </summary>
	public bool ModifyPendingNotifications(List<GameNotification> pendingNotifications)
	{
		bool spellIncreased = false;
		bool commonIncreased = false;
		bool uniqueIncreased = false;

		List<GameNotification> toRemove = new List<GameNotification>();
		List<GameNotification> toAdd = new List<GameNotification>();

		GameNotification temp = null;

		int numSpell = 0;
		int numCommon = 0;
		int numUnique = 0;
		int numClues = 0;

		// The totals count uses, not stacks: two Spell entries with 2 and 1 uses give numSpell 3.
		foreach (InventoryItem item in inventory)
		{
			if (item.Type == InventoryItem.InventoryType.Spell)
			{
				numSpell = numSpell + item.NumberUses;
			}
			else if (item.Type == InventoryItem.InventoryType.CommonItem)
			{
				numCommon = numCommon + item.NumberUses;
			}
			else if (item.Type == InventoryItem.InventoryType.Clue)
			{
				numClues = numClues + item.NumberUses;
			}
			else if (item.Type == InventoryItem.InventoryType.UniqueItem)
			{
				numUnique = numUnique + item.NumberUses;
			}
		}

		foreach (GameNotification pending in pendingNotifications)
		{
			temp = null;

			switch (pending.ID)
			{
				case GameNotification.GameNotificationType.ClueCurrent:
					// Only losses are cut: with 1 clue a pending -3 is replaced by -1 from the
					// same source, while gains and affordable losses pass unchanged.
					if (pending.Data < 0)
					{
						if (Mathf.Abs(pending.Data) > numClues)
						{
							temp = new GameNotification(pending.ID, -numClues);
							temp.Source = pending.Source;
							toAdd.Add(temp);
							toRemove.Add(pending);
						}
					}

					break;
				case GameNotification.GameNotificationType.Monster:
					// The Scientist cancels a Monster effect outside the Midnight phase by
					// swapping in a copy with Data 0 from the same source.
					if (id == InvestigatorID.SCIENTIST && GameModel.Instance.State != GameModel.GameState.Midnight)
					{
						// Cancel this effect
						temp = new GameNotification(pending.ID, 0);
						temp.Source = pending.Source;
						toAdd.Add(temp);
						toRemove.Add(pending);
						GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
					}
					break;
				case GameNotification.GameNotificationType.CommonItemCurrent:
					// A gain only sets a flag used later for the Salesman and the Drifter; a loss
					// larger than numCommon is cut to -numCommon.
					if (pending.Data > 0)
					{
						commonIncreased = true;
					}
					else if (Mathf.Abs(pending.Data) > numCommon)
					{
						// Trim me down to size
						temp = new GameNotification(pending.ID, -numCommon);
						temp.Source = pending.Source;
						toAdd.Add(temp);
						toRemove.Add(pending);
					}
					
					break;
				case GameNotification.GameNotificationType.SpellCurrent:
					// Same rule for spells, with the flag used for the Magician and the Drifter.
					if (pending.Data > 0)
					{
						spellIncreased = true;
					}
					else if (Mathf.Abs(pending.Data) > numSpell)
					{
						temp = new GameNotification(pending.ID, -numSpell);
						temp.Source = pending.Source;
						toAdd.Add(temp);
						toRemove.Add(pending);
					}
					break;
				case GameNotification.GameNotificationType.UniqueItemCurrent:
					// Same rule for unique items, with the flag used for the Archaeologist and the
					// Drifter.
					if (pending.Data > 0)
					{
						uniqueIncreased = true;
					}
					else if (Mathf.Abs(pending.Data) > numUnique)
					{
						temp = new GameNotification(pending.ID, -numUnique);
						temp.Source = pending.Source;
						toAdd.Add(temp);
						toRemove.Add(pending);
					}
					break;
				case GameNotification.GameNotificationType.TrophyCurrent:
					// A loss larger than the trophy count becomes -trophyCount, or 0 when none are
					// held; -3 with 2 trophies becomes -2.
					if (pending.Data < 0 && Mathf.Abs(pending.Data) > trophyCount)
					{
						if (trophyCount > 0)
						{
							temp = new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, -trophyCount);
							temp.Source = pending.Source;
							toAdd.Add(temp);
						}
						else
						{
							temp = new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, 0); // This will pass validation without affecting the trophy number
							temp.Source = pending.Source;
							toAdd.Add(temp);
						}						
						toRemove.Add(pending);
					}
					break;
				case GameNotification.GameNotificationType.StaminaCurrentFull:
				case GameNotification.GameNotificationType.StaminaCurrent:
					// A gain while stamina is already at its maximum is taken out of the queue
					// with no replacement; the copy built in temp is never added to toAdd.
					if (pending.Data > 0 && currentStamina >= maxStamina)
					{
						temp = new GameNotification(pending.ID, 0);
						temp.Source = pending.Source;
						toRemove.Add(pending);
					}
					break;
				case GameNotification.GameNotificationType.SanityCurrentFull:
				case GameNotification.GameNotificationType.SanityCurrent:
					// Same as the stamina case: a sanity gain at maximum is dropped without a
					// replacement.
					if (pending.Data > 0 && currentSanity >= maxSanity)
					{
						temp = new GameNotification(pending.ID, 0);
						temp.Source = pending.Source;
						toRemove.Add(pending);
					}
					break;
				// Replaces the effect with the changes that set both stats to exactly 1: at
				// stamina 4 and sanity 1 it queues StaminaCurrent -3 and SanityCurrent 0.
				case GameNotification.GameNotificationType.SanityStaminaTo1:
					// Calculate adjustments to Stamina and Sanity that would be required
					toRemove.Add(pending);  // Remove this pending generic effect
					temp = new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, (1 - currentStamina));
					temp.Source = pending.Source;
					toAdd.Add(temp);
					temp = new GameNotification(GameNotification.GameNotificationType.SanityCurrent, (1 - currentSanity));
					temp.Source = pending.Source;
					toAdd.Add(temp);  // Add these new effects
					break;
				case GameNotification.GameNotificationType.DiscardSpellOrDevoured:
					// With fewer spell uses than Data asks for, the discard becomes a stamina loss
					// equal to all current stamina; otherwise the pending notification stays as it
					// is. The replacement is built without a Source.
					if (numSpell < Mathf.Abs(pending.Data))
					{
						toRemove.Add(pending);  // Eliminate the original pending discard Event
						// Check for the negative effect of being devoured
						toAdd.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, (-1 * currentStamina)));
					}
					break;
				case GameNotification.GameNotificationType.DiscardClueOrDevoured:
					// Same rule for clues, except that when enough are held the effect is
					// rewritten as an ordinary ClueCurrent with the same Data and Source.
					if (numClues < Mathf.Abs(pending.Data))
					{
						toRemove.Add(pending);  // Eliminate the original pending discard Event
						// Check for the negative effect of being devoured
						toAdd.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, (-1 * currentStamina)));
					}
					else
					{
						toRemove.Add(pending);  // Eliminate the original pending discard Event
						temp = new GameNotification(GameNotification.GameNotificationType.ClueCurrent, pending.Data);
						temp.Source = pending.Source;
						toAdd.Add(temp);  // Add the new modified discard Clue Event
					}
					
					break;
				case GameNotification.GameNotificationType.DiscardCommonOrDevoured:
					// Common-item version of the spell rule: too few uses costs all stamina,
					// otherwise the notification is kept unchanged.
					if (numCommon < Mathf.Abs(pending.Data))
					{
						toRemove.Add(pending);  // Eliminate the original pending discard Event
						// Check for the negative effect of being devoured
						toAdd.Add(new GameNotification(GameNotification.GameNotificationType.StaminaCurrent, (-1 * currentStamina)));
					}
					break;
			}
		}

		// Only one branch can match because the ID is fixed; each of the first three adds one
		// extra pending gain, built with the default value, of the type that was increased and
		// announces the passive ability.
		if (ID == InvestigatorID.MAGICIAN && spellIncreased) // Add another pending spell
		{
			toAdd.Add(new GameNotification(GameNotification.GameNotificationType.SpellCurrent));
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
		}
		else if (ID == InvestigatorID.SALESMAN && commonIncreased) // Add another pending common item
		{
			toAdd.Add(new GameNotification(GameNotification.GameNotificationType.CommonItemCurrent));
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
		}
		else if (ID == InvestigatorID.ARCHAEOLOGIST && uniqueIncreased) // Add another pending unique item
		{
			toAdd.Add(new GameNotification(GameNotification.GameNotificationType.UniqueItemCurrent));
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
		}
		else if (ID == InvestigatorID.DRIFTER)
		{
			// With the ability unspent and an item gain pending, the Drifter hands the whole
			// pending list to the InvestigatorAbility_Drifter notification and returns before
			// toRemove and toAdd are applied, so none of the changes collected above are made on
			// this path.
			if ((spellIncreased || commonIncreased || uniqueIncreased))
			{
				if (!abilityUsed)
				{
					GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
					GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Drifter), pendingNotifications);
					return false; // Tell GameNotificationProcessor to wait to finish, until the player has selected the modifier
				}
			}
		}
		
		// List.Remove deletes the first matching entry, so each replaced notification is taken out
		// once.
		foreach (GameNotification remove in toRemove)
		{
			pendingNotifications.Remove(remove);
		}

		pendingNotifications.AddRange(toAdd);

		return true; // Everything is already done
	}

	/**
     * Simply moves the Investigator to the given specified Location.
     * 
     * @param newLocation	The location to which this Investigator should be moved.
     */
    public void MoveInvestigatorToLocation (Location newLocation)
	{
		// A null location leaves both the current location and the stuck flag unchanged.
		if (newLocation == null)
		{
			return;
		}
		
		currentLocation = newLocation;
		// Any successful move frees a stuck investigator.
		isStuck = false;
		// The Author gains a red and a yellow die on entering an Other World and returns the dice
		// tied to this source on moving anywhere else; the else-if test is the exact opposite of
		// the if, so one of the two always runs for the Author.
		if (ID == InvestigatorID.AUTHOR)
		{
			if (newLocation.IsOtherWorld)
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieRed, 1), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1), this);
			}
			else if (!newLocation.IsOtherWorld)
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieReturnWithSource), this);
			}
		}
	}

	/// <summary>
	/// Spends only when enough are held: with 5 trophies, spending 4 leaves 1 and returns true,
	/// while 6 returns false and changes nothing. A successful spend posts
	/// InvestigatorTrophyChanged.
	/// </summary>
	public bool SpendTrophies(int numTrophies)
	{
		if (numTrophies <= trophyCount)
		{
			trophyCount = trophyCount - numTrophies;
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorTrophyChanged), this);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Each GetInvestigator...Ability method follows one pattern: return null while abilityUsed is
	/// set, otherwise wrap the matching ability notification in an InventoryItem of type
	/// InvestigatorAbility with localized title and text, or return null if this ID has no ability
	/// at that phase or its condition fails. The Dreamer's move ability needs at least
	/// kDreamerAbilityCost trophies; none are taken here.
	/// </summary>
	public InventoryItem GetInvestigatorMoveAbility()
	{
		if (abilityUsed)
		{
			return null;
		}

		InventoryItem toReturn = null;
		List<GameNotification> temp = new List<GameNotification>();
		switch (id)
		{
			case InvestigatorID.DREAMER:
				if (trophyCount >= kDreamerAbilityCost)
				{
					temp.Add(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Dreamer));
					toReturn = new InventoryItem(InventoryItem.InventoryID.Investigator_Dreamer,
						                     InventoryItem.InventoryType.InvestigatorAbility,
						                     Localization.GetString(Localization.StringKey.Investigator_Dreamer_GameEffect_Title),
					                         Localization.GetString(Localization.StringKey.Investigator_Dreamer_GameEffect_Text),
					                         temp);
				}
				break;
		}

		return toReturn;
	}

	/// <summary>
	/// Start-of-turn abilities. The Doctor and Psychologist are always offered here; whether the
	/// heal can land is left to CanApplyNotification. The Dilettante needs at least one Clue, Spell
	/// or CommonItem, and the Martial Artist needs sanity and stamina to differ, since swapping
	/// equal values would change nothing.
	/// </summary>
	public InventoryItem GetInvestigatorStartTurnAbility()
	{
		if (abilityUsed)
		{
			return null;
		}

		InventoryItem toReturn = null;
		List<GameNotification> temp = new List<GameNotification>();
		switch (id)
		{
			case InvestigatorID.DOCTOR:
				GameNotification notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Doctor);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Doctor,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Doctor_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Doctor_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.PSYCHOLOGIST:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Psychologist);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Psychologist,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Psychologist_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Psychologist_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.DILETTANTE:
				foreach (InventoryItem item in inventory)
				{
					// The first qualifying item is enough; the inner break stops after one ability
					// is built, so temp never holds more than one notification.
					if (item.Type == InventoryItem.InventoryType.Clue ||
					    item.Type == InventoryItem.InventoryType.Spell ||
					    item.Type == InventoryItem.InventoryType.CommonItem)
					{
						notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Dilettante);
						temp.Add(notification);
						toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Dilettante,
						                             	InventoryItem.InventoryType.InvestigatorAbility,
						                             	Localization.GetString(Localization.StringKey.Investigator_Dilettante_GameEffect_Title),
						                             	Localization.GetString(Localization.StringKey.Investigator_Dilettante_GameEffect_Text),
						                             	temp);
						break;
					}
				}
				break;
			case InvestigatorID.MARTIALARTIST:
				if (currentSanity != currentStamina)
				{
					notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist);
					temp.Add(notification);
					toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_MartialArtist,
					                             	InventoryItem.InventoryType.InvestigatorAbility,
					                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Title),
					                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Text),
					                             	temp);
				}
				break;
		}

		return toReturn;
	}

	/// <summary>
	/// Post-roll abilities, most offered with no condition. The Entertainer needs
	/// kEntertainerAbilityCost trophies and returns null early otherwise; the Martial Artist swap
	/// is offered here too under the same unequal-stats rule.
	/// </summary>
	public InventoryItem GetInvestigatorPostRollAbility()
	{
		if (abilityUsed)
		{
			return null;
		}

		InventoryItem toReturn = null;
		GameNotification notification = null;
		List<GameNotification> temp = new List<GameNotification>();
		switch (id)
		{
			case InvestigatorID.PROFESSOR:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Professor);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Professor,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Professor_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Professor_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.GANGSTER:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Gangster);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Gangster,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Gangster_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Gangster_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.PHOTOGRAPHER:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Photographer);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Photographer,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Photographer_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Photographer_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.RESEARCHER:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Researcher);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Researcher,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Researcher_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Researcher_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.PRIVATE_EYE:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PrivateEye);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_PrivateEye,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_PrivateEye_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_PrivateEye_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.HANDYMAN:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Handyman);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Handyman,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Handyman_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Handyman_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.ENTERTAINER:
				if (trophyCount < kEntertainerAbilityCost)
				{
					return null;
				}
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Entertainer);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Entertainer,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Entertainer_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Entertainer_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.URCHIN:
				notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Urchin);
				temp.Add(notification);
				toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Urchin,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_Urchin_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_Urchin_GameEffect_Text),
				                             	temp);
				break;
			case InvestigatorID.MARTIALARTIST:
				if (currentSanity != currentStamina)
				{
					notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist);
					temp.Add(notification);
					toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_MartialArtist,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Text),
				                             	temp);
				}
				break;
		}

		return toReturn;
	}

	/// <summary>
	/// Pre-roll abilities: the Actress needs kActressAbilityCost trophies, and the Martial Artist
	/// swap is offered again under the unequal-stats rule.
	/// </summary>
	public InventoryItem GetInvestigatorPreRollAbility()
	{
		if (abilityUsed)
		{
			return null;
		}

		InventoryItem toReturn = null;
		GameNotification notification = null;
		List<GameNotification> temp = new List<GameNotification>();
		switch (id)
		{
			case InvestigatorID.ACTRESS:
				if (trophyCount >= kActressAbilityCost)
				{
					temp.Add(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Actress));
					toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Actress,
					                             	InventoryItem.InventoryType.InvestigatorAbility,
					                             	Localization.GetString(Localization.StringKey.Investigator_Actress_GameEffect_Title),
					                             	Localization.GetString(Localization.StringKey.Investigator_Actress_GameEffect_Text),
					                             	temp);
				}
				break;
			case InvestigatorID.MARTIALARTIST:
				if (currentSanity != currentStamina)
				{
					notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist);
					temp.Add(notification);
					toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_MartialArtist,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Text),
				                             	temp);
				}
				break;
		}

		return toReturn;
	}

	/// <summary>
	/// Midnight abilities: the Psychic needs at least one Clue stack, the one InventoryUsed later
	/// takes a use from.
	/// </summary>
	public InventoryItem GetInvestigatorMidnightAbility()
	{
		if (abilityUsed)
		{
			return null;
		}

		InventoryItem toReturn = null;
		GameNotification notification = null;
		List<GameNotification> temp = new List<GameNotification>();
		switch (id)
		{
			case InvestigatorID.PSYCHIC:
				foreach(InventoryItem item in inventory)
				{
					if (item.Type == InventoryItem.InventoryType.Clue)
					{
						notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_Psychic);
						temp.Add(notification);
						toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_Psychic,
						                             	InventoryItem.InventoryType.InvestigatorAbility,
						                             	Localization.GetString(Localization.StringKey.Investigator_Psychic_GameEffect_Title),
						                             	Localization.GetString(Localization.StringKey.Investigator_Psychic_GameEffect_Text),
						                             	temp);
						break;
					}
				}
				break;
			case InvestigatorID.MARTIALARTIST:
				if (currentSanity != currentStamina)
				{
					notification = new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_MartialArtist);
					temp.Add(notification);
					toReturn = new InventoryItem(	InventoryItem.InventoryID.Investigator_MartialArtist,
				                             	InventoryItem.InventoryType.InvestigatorAbility,
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Title),
				                             	Localization.GetString(Localization.StringKey.Investigator_MartialArtist_GameEffect_Text),
				                             	temp);
				}
				break;
		}

		return toReturn;
	}

	/// <summary>
	/// Adds an item, or merges it into an existing stack with the same ID: holding a Clue with 2
	/// uses, adding a Clue with 1 leaves one entry with 3. Only a new entry posts
	/// InvestigatorInventoryChanged; a merge changes NumberUses without posting. The passed object
	/// is kept only when it starts a new stack.
	/// </summary>
	public void InventoryAdded(InventoryItem toAdd)
	{
		bool added = false;
		foreach (InventoryItem item in inventory)
		{
			if (item.ID == toAdd.ID)
			{
				item.NumberUses += toAdd.NumberUses;
				added = true;
				break;
			}
		}

		if (!added)
		{
			inventory.Add(toAdd);

			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorInventoryChanged), this);
		}
	}

	/// <summary>
	/// Takes one use from a held item, found by reference; the last use removes the entry. Items
	/// not in the inventory are ignored and nothing is posted for them.
	/// </summary>
	public void InventoryDiscarded(InventoryItem toDiscard)
	{
		if (inventory.Contains(toDiscard))
		{
			if (toDiscard.NumberUses <= 1)
			{
				inventory.Remove(toDiscard);
			}
			else
			{
				--toDiscard.NumberUses;
			}

			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorInventoryChanged), this);
		}
	}

	/// <summary>
	/// Does the bookkeeping after an item is used. For ability items it marks the ability spent and
	/// posts the follow-up effects for that ID; because both the item and the investigator ID are
	/// checked, another investigator's ability item only sets abilityUsed through the final else.
	/// For ordinary items it decrements nothing; it only removes an item whose NumberUses is
	/// already 0 or less.
	/// </summary>
	public void InventoryUsed(InventoryItem used)
	{
		if (used.Type == InventoryItem.InventoryType.InvestigatorAbility)
		{
			if (used.ID == InventoryItem.InventoryID.Investigator_Dilettante && id == InvestigatorID.DILETTANTE)
			{
				abilityUsed = true;
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieRed, 1), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieYellow, 1), this);
			}
			else if (used.ID == InventoryItem.InventoryID.Investigator_Entertainer && id == InvestigatorID.ENTERTAINER)
			{
				abilityUsed = true;
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), this);
			}
			else if (used.ID == InventoryItem.InventoryID.Investigator_Actress && id == InvestigatorID.ACTRESS)
			{
				abilityUsed = true;
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.DieGreenRecover), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable), this);
			}
			else if (used.ID == InventoryItem.InventoryID.Investigator_Dreamer && id == InvestigatorID.DREAMER)
			{
				abilityUsed = true;
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.GateOpens), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), this);
			}
			else if (used.ID == InventoryItem.InventoryID.Investigator_Psychic && id == InvestigatorID.PSYCHIC)
			{
				// The Psychic pays with one use of the first Clue stack; with no Clue held nothing
				// is spent and abilityUsed stays as it was.
				InventoryItem toRemove = null;
				foreach(InventoryItem item in inventory)
				{
					if (item.Type == InventoryItem.InventoryType.Clue)
					{
						--item.NumberUses;
						if (item.NumberUses <= 0)
						{
							toRemove = item;
						}
						abilityUsed = true;
						break;
					}
				}

				// Removal waits until after the loop because the list cannot change while foreach
				// walks it.
				if (toRemove != null)
				{
					inventory.Remove(toRemove);
				}
			}
			else if (used.ID == InventoryItem.InventoryID.Investigator_MartialArtist && id == InvestigatorID.MARTIALARTIST)
			{
				// Swaps the raw values, so sanity 2 and stamina 5 become sanity 5 and stamina 2;
				// the change notifications carry Data 0 because no amount was added, and neither
				// stat goes through AffectSanity or AffectStamina here.
				abilityUsed = true;
				int tempSanity = currentSanity;
				currentSanity = currentStamina;
				currentStamina = tempSanity;

				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorSanityChanged, 0), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorStaminaChanged, 0), this);
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable), this);
			}
			else
			{
				abilityUsed = true;
			}

			// Abilities with Anytime timing, meaning every ID not listed in
			// GetInvestigatorAbilityResetTiming, are re-enabled at once, so the flag set above
			// does not last for them.
			if (GetInvestigatorAbilityResetTiming(id) == InvestigatorAbilityResetTiming.Anytime)
			{
				abilityUsed = false;
			}
		}
		else if (used.NumberUses <= 0)
		{
			inventory.Remove(used);

			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorInventoryChanged), this);
		}
	}

	/// <summary>
	/// Discards amount uses from the first Clue stack, one InventoryDiscarded call each; once the
	/// stack is removed the remaining calls find nothing. With a 2-use stack and amount 3, the
	/// stack drops to 1, is removed, and the third call is ignored.
	/// </summary>
	public void RemoveClues(int amount)
	{
		foreach (InventoryItem item in inventory)
		{
			if (item.Type == InventoryItem.InventoryType.Clue)
			{
				for (int i = 0; i < amount; ++i)
				{
					InventoryDiscarded(item);
				}
				// Returning here also keeps the foreach from advancing after InventoryDiscarded
				// may have removed an entry, which would throw.
				return; // Should only be one clue stack listed, but return to be safe
			}
		}
	}

	/// <summary>
	/// Counts entries (stacks) of a type, not uses: one Clue stack with 3 uses counts as 1, unlike
	/// the use totals in ModifyPendingNotifications.
	/// </summary>
	public int NumberOfInventoryType(InventoryItem.InventoryType typeToCheck)
	{
		int total = 0;
		foreach (InventoryItem item in inventory)
		{
			if (item.Type == typeToCheck)
			{
				++total;
			}
		}

		return total;
	}

	/// <summary>
	/// Resets all investigator variables back to default values.
	/// </summary>
	public void ResetToDefaults()
	{
		// Inventory, location, state, the stuck flag and inventory blocks are left untouched.
		currentStamina = maxStamina;
		currentSanity = maxSanity;
		trophyCount = 0;
		abilityUsed = false;
	}

	public void ResetAbilityUsed()
	{
		abilityUsed = false;
	}

	/// <summary>
	/// Debug text: a header line with sanity and stamina, then the inventory count and one line per
	/// item.
	/// </summary>
	public override string ToString()
	{
		string str = string.Format("Investigator: ID={0}, Sanity:{1}/{2}, Stamina:{3}/{4}\n", ID, CurrentSanity, MaxSanity, CurrentStamina, MaxStamina);
		str += "INVENTORY: " + inventory.Count;
		foreach (InventoryItem item in inventory)
		{
			str += "\n-" + item.ToString();
		}
		return str;
	}

	/// <summary>
	/// Lowering the maximum below current stamina routes the cut through AffectStamina so the
	/// change notification is posted: with max 5 and current 5, a new value of 3 calls
	/// AffectStamina(-2). Raising the maximum leaves current stamina unchanged, and a new maximum
	/// of 0 or less also marks a Playable investigator Deceased.
	/// </summary>
	public void SetMaxStamina(int newValue)
	{
		maxStamina = newValue;
		if (currentStamina > maxStamina) // This will cause the display to reset
		{
			AffectStamina(maxStamina - currentStamina);
		}
	}
	
	/// <summary>
	/// Same rule for sanity; a new maximum of 0 or less makes a Playable investigator Insane.
	/// </summary>
	public void SetMaxSanity(int newValue)
	{
		maxSanity = newValue;
		if (currentSanity > maxSanity) // This will cause the display to reset
		{
			AffectSanity(maxSanity - currentSanity);
		}
	}

	/// <summary>
	/// Marks the investigator locked out and replaces the ability text returned by GameText;
	/// nothing in this class restores either.
	/// </summary>
	public void SetLockedOut(string newAbilityText)
	{
		isLockedOut = true;
		gameText = newAbilityText;
	}
	#endregion // Instance Methods

	#region Save & Load
	/// <summary>
	/// A public static field rather than a const, and unlike the other save keys it is visible
	/// outside the class.
	/// </summary>
	public static string kKeyInvestigatorID = "ESInvestigatorID";

	/// <summary>
	/// Writes the ID, both current stats, the location, the previous location, trophies, the used
	/// and stuck flags, and every inventory stack under prefix-based keys. currentLocation must be
	/// set, because its ID is read with no check. The blocked-type map and the state are not
	/// written; Load rebuilds the state from the stats.
	/// </summary>
	public void Save(string investigatorPrefix)
	{
		// Save this investigator
		string keyID = investigatorPrefix + kKeyInvestigatorID;
		SaveLoadController.Instance.SetInt(keyID, (int)id);
		
		string keyStamina = investigatorPrefix + kKeyInvestigatorStamina;
		SaveLoadController.Instance.SetInt(keyStamina, currentStamina);
		
		string keySanity = investigatorPrefix + kKeyInvestigatorSanity;
		SaveLoadController.Instance.SetInt(keySanity, currentSanity);
		
		string keyLocation =  investigatorPrefix + kKeyInvestigatorLocation;
		SaveLoadController.Instance.SetInt(keyLocation, (int)currentLocation.ID);
		
		string keyPrevLocation = investigatorPrefix + kKeyInvestigatorPrevLocation;
		SaveLoadController.Instance.SetInt(keyPrevLocation, (int)previousLocation);
		
		string keyTrophies = investigatorPrefix + kKeyInvestigatorTrophies;
		SaveLoadController.Instance.SetInt(keyTrophies, trophyCount);	
		
		string keyUsed = investigatorPrefix + kKeyInvestigatorAbilityUsed;
		SaveLoadController.Instance.SetInt(keyUsed, (abilityUsed ? 1 : 0));
		
		string keyStuck = investigatorPrefix + kKeyInvestigatorStuck;
		SaveLoadController.Instance.SetInt(keyStuck, (isStuck ? 1 : 0));
		
		string keyInventoryCount = investigatorPrefix + kKeyInvestigatorInventoryCount;
		SaveLoadController.Instance.SetInt(keyInventoryCount, inventory.Count);
		
		// The index numbers the stacks from 0, so Load can read them back with a plain for loop up
		// to the saved count.
		int i = 0;
		foreach(InventoryItem item in inventory)
		{
			string keyInventoryLoop = investigatorPrefix + kPrefixInventory + i.ToString();
			
			string keyInventoryLoopID = keyInventoryLoop + kKeyInventoryID;
			SaveLoadController.Instance.SetInt(keyInventoryLoopID, (int)item.ID);
			
			string keyInventoryLoopQty = keyInventoryLoop + kKeyInventoryQty;
			SaveLoadController.Instance.SetInt(keyInventoryLoopQty, item.NumberUses);
			i++;
		}
	}
	
	/// <summary>
	/// Reads back what Save wrote into an instance built for the same ID; a mismatch is only logged
	/// and loading carries on. Loaded stacks are appended to the current inventory, which is not
	/// cleared first. Stamina or sanity of 0 or less sets Deceased or Insane, and when both are,
	/// Insane wins because sanity is read second.
	/// </summary>
	public void Load(string investigatorPrefix)
	{
		// Load this investigator
		string keyID = investigatorPrefix + kKeyInvestigatorID;
		InvestigatorID savedID = (InvestigatorID)SaveLoadController.Instance.GetInt(keyID);
		if (savedID != id)
		{
			Debug.LogError("Unable to load the investigator saved as the ids do not match. CreatedID: " + id + " SavedID: " + savedID);
		}
		
		string keyStamina = investigatorPrefix + kKeyInvestigatorStamina;
		currentStamina = SaveLoadController.Instance.GetInt(keyStamina);
		// The state is only ever set here, never reset to Playable, so a positive value leaves
		// whatever state the instance already had.
		if (currentStamina <= 0)
		{
			curState = InvestigatorState.Deceased;
		}
		
		string keySanity = investigatorPrefix + kKeyInvestigatorSanity;
		currentSanity = SaveLoadController.Instance.GetInt(keySanity);
		if (currentSanity <= 0)
		{
			curState = InvestigatorState.Insane;
		}
		
		string keyLocation = investigatorPrefix + kKeyInvestigatorLocation;
		Location.LocationID locationId = (Location.LocationID)SaveLoadController.Instance.GetInt(keyLocation);
		// If no available location has the saved ID, currentLocation keeps its earlier value.
		List<Location> listLocations = GameModel.Instance.GetAvailableLocations();
		foreach(Location loc in listLocations)
		{
			if (loc.ID == locationId)
			{
				currentLocation = loc;
				break;
			}
		}
		
		string keyPrevLocation = investigatorPrefix + kKeyInvestigatorPrevLocation;
		// Missing keys for the previous location and the used and stuck flags fall back to the
		// default passed here, which gives 0 or false.
		previousLocation = (Location.LocationID)SaveLoadController.Instance.GetInt(keyPrevLocation, 0);
		
		string keyTrophies = investigatorPrefix + kKeyInvestigatorTrophies;
		trophyCount = SaveLoadController.Instance.GetInt(keyTrophies);
		
		string keyUsed = investigatorPrefix + kKeyInvestigatorAbilityUsed;
		abilityUsed = (SaveLoadController.Instance.GetInt(keyUsed, 0) != 0);
		
		string keyStuck = investigatorPrefix + kKeyInvestigatorStuck;
		isStuck = (SaveLoadController.Instance.GetInt(keyStuck, 0) != 0);
		
		string keyInventoryCount = investigatorPrefix + kKeyInvestigatorInventoryCount;
		int invCount = SaveLoadController.Instance.GetInt(keyInventoryCount);
		
		for (int i = 0; i < invCount; ++i)
		{
			string keyInventoryLoop = investigatorPrefix + kPrefixInventory + i.ToString();
			
			string keyInventoryLoopID = keyInventoryLoop + kKeyInventoryID;
			InventoryItem.InventoryID itemId = (InventoryItem.InventoryID)SaveLoadController.Instance.GetInt(keyInventoryLoopID);

			// Only add the item to the inventory if the package to which it belongs is available
			if (IAPManager.Instance.IsInventoryAvailable(itemId))
			{
				// The factory builds a new item and the saved quantity then overwrites its
				// NumberUses; items whose package is unavailable are skipped, so the loaded
				// inventory can be shorter than the saved count.
				InventoryItem item = ModelFactory.CreateInventoryItem(itemId);
				
				string keyInventoryLoopQty = keyInventoryLoop + kKeyInventoryQty;
				item.NumberUses = SaveLoadController.Instance.GetInt(keyInventoryLoopQty);
				inventory.Add(item);
			}
		}
	}

	#endregion

	#region Static Methods

	/// <summary>
	/// Maps each investigator to the moment their ability becomes usable again; any ID not listed
	/// gets Anytime.
	/// </summary>
	public static InvestigatorAbilityResetTiming GetInvestigatorAbilityResetTiming (InvestigatorID idToCheck)
	{
		InvestigatorAbilityResetTiming toReturn = InvestigatorAbilityResetTiming.Anytime;
		switch (idToCheck)
		{
		case InvestigatorID.PSYCHOLOGIST:
		case InvestigatorID.DOCTOR:
		case InvestigatorID.RESEARCHER:
		case InvestigatorID.PSYCHIC:
		case InvestigatorID.MARTIALARTIST:
			toReturn = InvestigatorAbilityResetTiming.PerDay;
			break;
		case InvestigatorID.PROFESSOR:
		case InvestigatorID.PHOTOGRAPHER:
		case InvestigatorID.GANGSTER:
		case InvestigatorID.ENTERTAINER:
		case InvestigatorID.URCHIN:
			toReturn = InvestigatorAbilityResetTiming.PerRoll;
			break;
		case InvestigatorID.DILETTANTE:
		case InvestigatorID.ACTRESS:
			toReturn = InvestigatorAbilityResetTiming.PerTurn;
			break;
		case InvestigatorID.PRIVATE_EYE:
			toReturn = InvestigatorAbilityResetTiming.AfterClue;
			break;
		}

		return toReturn;
	}

	/// <summary>
	/// Returns the Trophy cost of the given investigator ability.
	/// </summary>
	/// <returns>The Trophy count (0 if none associated with the ID)</returns>
	/// <param name="idToCheck">Identifier. Restricted to Inventory IDs associated with Investigators.</param>
	public static int GetAbilityTrophyCost (InventoryItem.InventoryID idToCheck)
	{
		// Only the Actress, Dreamer and Entertainer abilities carry a cost; every other ID,
		// including items that are not investigator abilities, returns 0. These are the same
		// constants that decide when those abilities are offered.
		int toReturn = 0;
		switch (idToCheck)
		{
		case InventoryItem.InventoryID.Investigator_Actress:
			toReturn = kActressAbilityCost;
			break;
		case InventoryItem.InventoryID.Investigator_Dreamer:
			toReturn = kDreamerAbilityCost;
			break;
		case InventoryItem.InventoryID.Investigator_Entertainer:
			toReturn = kEntertainerAbilityCost;
			break;
		}
		
		return toReturn;
	}

	#endregion // Static Methods

	#region Event Listeners

	/// <summary>
	/// True only for the Nun facing a negative effect whose Source is a MythosCard. Each blocked
	/// check posts a passive-activation notification as a side effect, so checking the same effect
	/// twice announces the ability twice.
	/// </summary>
	private bool DoesNunBlockEffect (GameNotification toCheck)
	{
		// Special case - the Nun is unaffected by any negative effects from Mythos cards
		if (id == InvestigatorID.NUN)
		{
			if (toCheck.IsNegativeEffect() && toCheck.Source is MythosCard)
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Registered only during this investigator's turn. The Librarian regains all missing sanity
	/// after a spell by posting a SanityCurrent for the gap rather than changing it directly, so
	/// the gain passes through the processor like any other effect; at full sanity nothing is
	/// posted.
	/// </summary>
	protected void ListenerSpellUsed (GameNotification theEvent)
	{
		// Librarian--Whenever she uses a Spell, regains Sanity
		if (id == InvestigatorID.LIBRARIAN)
		{
			if (currentSanity < maxSanity)
			{
				GameNotificationProcessor notificationProcessor = GameNotificationProcessor.Instance;
				notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.SanityCurrent, maxSanity - currentSanity), this);
				notificationProcessor.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation), this);
			}
		}
	}

	/// <summary>
	/// Registered only during this investigator's turn; for the Private Eye each ClueUsed
	/// re-enables the ability and announces it.
	/// </summary>
	protected void ListenerClueUsed (GameNotification theEvent)
	{
		// Private Eye--Refresh at the start of each day of the ProphecyUnfolds, but can use it after each Clue
		if (GetInvestigatorAbilityResetTiming (id) == InvestigatorAbilityResetTiming.AfterClue)
		{
			abilityUsed = false;
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable), this);
		}
	}

	/// <summary>
	/// PerRoll abilities return after every roll, while the AfterClue ability is spent by every
	/// roll, so after a roll the Private Eye needs a new ClueUsed before using it again.
	/// </summary>
	protected void ListenerDiceRolled (GameNotification theEvent)
	{
		// Reset certain investigator ability usage
		if (GetInvestigatorAbilityResetTiming(id) == InvestigatorAbilityResetTiming.PerRoll)
		{
			abilityUsed = false;
		}

		if (GetInvestigatorAbilityResetTiming(id) == InvestigatorAbilityResetTiming.AfterClue)
		{
			abilityUsed = true;
		}
	}

	/// <summary>
	/// Applies SanityAll and SanityCurrent amounts through AffectSanity unless the Nun blocks them;
	/// the full-restore listeners below do not consult the Nun check.
	/// </summary>
	protected void ListenerSanity (GameNotification theEvent)
	{
		// Is this Investigator Nun and is this a negative effect?
		if (DoesNunBlockEffect(theEvent))
		{
			return;
		}

		AffectSanity(theEvent.Data);
	}
	
	protected void ListenerSanityFull (GameNotification theEvent)
	{
		// Heals by the exact gap: sanity 2 of 5 gains 3, and at full the gap is 0 so AffectSanity
		// returns at once.
		int toGain = maxSanity - currentSanity;
		AffectSanity(toGain);
	}
	
	protected void ListenerStamina (GameNotification theEvent)
	{
		// Is this Investigator Nun and is this a negative effect?
		if (DoesNunBlockEffect(theEvent))
		{
			return;
		}

		AffectStamina(theEvent.Data);
	}
	
	protected void ListenerStaminaFull (GameNotification theEvent)
	{
		// Heals by the exact gap: stamina 1 of 4 gains 3, and at full nothing happens.
		int toGain = maxStamina - currentStamina;
		AffectStamina(toGain);
	}
	
	/// <summary>
	/// TrophyCurrent and TrophyAll change this investigator's count, floored at 0, and announce any
	/// nonzero amount; 1 trophy with Data -3 leaves 0.
	/// </summary>
	protected void ListenerTrophy (GameNotification theEvent)
	{
		// Is this Investigator Nun and is this a negative effect?
		if (DoesNunBlockEffect(theEvent))
		{
			return;
		}

		if (theEvent.ID == GameNotification.GameNotificationType.TrophyCurrent || theEvent.ID == GameNotification.GameNotificationType.TrophyAll)
		{
			trophyCount = trophyCount + theEvent.Data;
			if (trophyCount < 0)
			{
				trophyCount = 0;
			}
			
			if (theEvent.Data != 0)
			{
				GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorTrophyChanged), this);
			}
		}
		else if (theEvent.ID == GameNotification.GameNotificationType.TrophyTarget)
		{
			// This is an investigator targeted change (not all events with this type have targets)
			Investigator target = theEvent.Target as Investigator;
			if (target != null)
			{
				target.trophyCount = Mathf.Max(target.trophyCount + theEvent.Data, 0);
			}
		}
	}

	/// <summary>
	/// Handles item gains and losses. A positive amount matters only for ClueCurrent and adds a
	/// single factory-made clue whatever the size of Data. A loss picks a random candidate of the
	/// matching type |Data| times, taking one use per pick and dropping stacks that reach zero, and
	/// stops early when no candidates remain, so RandomInventoryAll with 99 simply empties the
	/// inventory.
	/// </summary>
	protected void ListenerLoseInventory (GameNotification theEvent)
	{
		// Is this Investigator Nun and is this a negative effect?
		if (DoesNunBlockEffect(theEvent))
		{
			return;
		}

		if (theEvent.Data > 0) // Gaining, not losing
		{
			// The only event with a positive value is gaining additional clue
			if (theEvent.ID == GameNotification.GameNotificationType.ClueCurrent)
			{
				InventoryAdded(ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Clue));
			}

			return; // Done with the work
		}

		List<InventoryItem> inventoryToLoop = new List<InventoryItem>();
		if (theEvent.ID == GameNotification.GameNotificationType.RandomInventoryAll || theEvent.ID == GameNotification.GameNotificationType.RandomInventoryCurrent)
		{
			inventoryToLoop.AddRange(inventory);
		}
		else if (theEvent.ID == GameNotification.GameNotificationType.CommonItemCurrent || theEvent.ID == GameNotification.GameNotificationType.CommonItemAll)
		{
			foreach (InventoryItem item in inventory)
			{
				if (item.Type == InventoryItem.InventoryType.CommonItem)
				{
					inventoryToLoop.Add(item);
				}
			}
		}
		else if (theEvent.ID == GameNotification.GameNotificationType.SpellAll || theEvent.ID == GameNotification.GameNotificationType.SpellCurrent)
		{
			foreach (InventoryItem item in inventory)
			{
				if (item.Type == InventoryItem.InventoryType.Spell)
				{
					inventoryToLoop.Add(item);
				}
			}
		}
		else if (theEvent.ID == GameNotification.GameNotificationType.UniqueItemAll || theEvent.ID == GameNotification.GameNotificationType.UniqueItemCurrent)
		{
			foreach (InventoryItem item in inventory)
			{
				if (item.Type == InventoryItem.InventoryType.UniqueItem)
				{
					inventoryToLoop.Add(item);
				}
			}
		}
		else if (theEvent.ID == GameNotification.GameNotificationType.ClueAll || theEvent.ID == GameNotification.GameNotificationType.ClueCurrent)
		{
			foreach (InventoryItem item in inventory)
			{
				if (item.Type == InventoryItem.InventoryType.Clue)
				{
					inventoryToLoop.Add(item);
				}
			}
		}

		for (int i = 0; i < Mathf.Abs(theEvent.Data); ++i)
		{
			if (inventoryToLoop.Count <= 0)
			{
				break; // Can cause array range exception if value is too high (such as RandomInventoryAll being passed 99)
			}

			// Random.Range with int arguments excludes the upper bound, so rand is always a valid
			// index. With spells of 1 and 2 uses and Data -2, both uses may come from the 2-use
			// stack, or the 1-use stack may go and the other lose one use.
			int rand = UnityEngine.Random.Range (0, inventoryToLoop.Count);
			InventoryItem chosen = inventoryToLoop[rand];
			--(chosen.NumberUses);
			if (chosen.NumberUses <= 0)
			{
				// Remove this piece of inventory
				inventoryToLoop.Remove(chosen);
				inventory.Remove(chosen);
			}
		}

		// Posted even when Data is 0 and the loop did nothing.
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorInventoryChanged), this);
	}

	/// <summary>
	/// Registered in EnteredGame, so Midnight re-enables PerDay abilities whether or not it is this
	/// investigator's turn.
	/// </summary>
	protected void ListenerMidnight (GameNotification theEvent)
	{
		if (GetInvestigatorAbilityResetTiming (id) == InvestigatorAbilityResetTiming.PerDay)
		{
			abilityUsed = false;
		}
	}

	/// <summary>
	/// Turns usability notifications into blocks keyed by source. A negative Data, or a lingering
	/// lock or "only" notification, blocks the listed types for theEvent.Source; anything else
	/// lifts every block from that source, whatever types temp holds. The inventory-changed
	/// notification is posted in both cases.
	/// </summary>
	protected void ListenerBlockInventoryType(GameNotification theEvent)
	{
		// Is this Investigator Nun?
		if (DoesNunBlockEffect(theEvent))
		{
			return;
		}

		bool remove = false;
		List<InventoryItem.InventoryType> temp = new List<InventoryItem.InventoryType>();
		switch (theEvent.ID)
		{
			case GameNotification.GameNotificationType.LingeringNoEffect:
				return;
			case GameNotification.GameNotificationType.SpellItemsUsable:
				temp.Add(InventoryItem.InventoryType.Spell);
				break;
			case GameNotification.GameNotificationType.UniqueItemsUsable:
				temp.Add(InventoryItem.InventoryType.UniqueItem);
				break;
			case GameNotification.GameNotificationType.ClueItemsUsable:
				temp.Add(InventoryItem.InventoryType.Clue);
				break;
			case GameNotification.GameNotificationType.CommonItemsUsable:
				temp.Add(InventoryItem.InventoryType.CommonItem);
				break;
			case GameNotification.GameNotificationType.LingeringInventoryTypeLock:
			case GameNotification.GameNotificationType.LingeringInventoryTypeOnly:
				// Data carries a lingering effect id here, so its sign says nothing and remove
				// forces the blocking branch. LingeringInventoryTypeUnlock and
				// LingeringInventoryTypeOnlyUndo add no types, so they act only through the
				// removal branch when Data is not negative.
				temp.AddRange(LingeringEffect.GetInventoryTypesToLock(theEvent.ID, (LingeringEffect.LingeringEffectId)theEvent.Data));
				remove = true; // Linger will never remove its own block effects when entirely inventory types
				break;
		}

		if (theEvent.Data < 0 || remove)
		{
			BlockTypesFromSource(temp, theEvent.Source);
		}
		else
		{
			RemoveEffectWithSource(theEvent.Source);
		}


		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.InvestigatorInventoryChanged), this);
	}

	/// <summary>
	/// Lifts every block this notification's source placed, across all inventory types.
	/// </summary>
	protected void ListenerRemoveEffectWithSource(GameNotification theEvent)
	{
		RemoveEffectWithSource(theEvent.Source);
	}

	/// <summary>
	/// Adds the source to each type's block list; a source already listed for a type is not added
	/// twice, so a single removal clears it.
	/// </summary>
	private void BlockTypesFromSource (List<InventoryItem.InventoryType> typesToPrevent, object source)
	{
		foreach(InventoryItem.InventoryType type in typesToPrevent)
		{
			if (inventoryPreventedFromUse.ContainsKey(type))
			{
				List<object> temp = inventoryPreventedFromUse[type];
				if (!temp.Contains(source))
				{
					temp.Add(source);
				}
			}
			else
			{
				List<object> sources = new List<object>();
				sources.Add(source);
				inventoryPreventedFromUse[type] = sources;
			}
		}
	}

	/// <summary>
	/// Removes the source from every type's list, then drops types left with no sources. Keys are
	/// collected first and removed after the loop, since a Dictionary cannot change while its Keys
	/// are enumerated. A type with an empty list is dropped even if this source never blocked it.
	/// </summary>
	private void RemoveEffectWithSource (object source)
	{
		List<InventoryItem.InventoryType> toRemove = new List<InventoryItem.InventoryType>();
		foreach (InventoryItem.InventoryType key in inventoryPreventedFromUse.Keys)
		{
			List<object> temp = inventoryPreventedFromUse[key];
			if (temp.Contains(source))
			{
				temp.Remove(source);
			}
			
			if (temp.Count <= 0)
			{
				toRemove.Add(key);
			}
		}
		
		foreach(InventoryItem.InventoryType remove in toRemove)
		{
			inventoryPreventedFromUse.Remove(remove);
		}
	}
	#endregion // Event Listeners
}
