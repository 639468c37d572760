/*
 * Describes one mythos card by type, title and a list of notifications, which CardBecameActive
 * posts in order with the card itself as sender.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MythosCard
{
	/// <summary>
	/// MythosDeck saves these numeric values, so they must stay fixed for saved decks to load.
	/// </summary>
	public enum MythosCardType
	{
		NoEffect = 0,
		Doom1 = 1, 
		Doom2 = 2, 
		Doom3 = 3,
		DoomMonster = 4,
		Monster1 = 5,
		Monster2 = 6,
		AllSanityLoss1 = 7,
		AllStaminaLoss1 = 8,
		AllTrophyLoss1 = 9,
		ClockDoom1 = 10,
		StaminaForEachDeepOne = 11,
		DoomForEachDeepOne = 12,
		RandomInventoryLoss = 13,
		FormlessSpawn3 = 14,
		MonsterHighPriest = 15,
		MonsterRiot = 16,
		BecomeLunatic = 17,
		DoomFromSanity = 18,
		DoomFromYellowLock = 19,
		SanityFromPriestManiac = 20,
		ResetAdventures = 21,
		Clock = 22,
		DoomMummies2 = 23,
		NyarNight1 = 24,
		NyarNight2 = 25,
		Doom1SpawnAncientWorld = 26,
		DoomRandomInventoryLoss = 27,
		DoomAllStaminaLoss1 = 28,
		DoomResetAdventures = 29,
		DoomAllTrophyLoss1 = 30,
		DoomAllSanityLoss1 = 31
	}

	MythosCardType type;
	string immediateTitle;
	List<GameNotification> immediateEvents = new List<GameNotification>();

	public MythosCard (MythosCardType newType, string newImmediateTitle, List<GameNotification> newImmediateEvents) 
	{
		type = newType;
		immediateTitle = newImmediateTitle;
		// Keeps the caller's list itself rather than a copy, replacing the empty list made by the
		// field initializer.
		immediateEvents = newImmediateEvents;
	}

	public MythosCardType Type
	{
		get { return type; }
	}

	public string ImmediateTitle
	{
		get { return immediateTitle; }
	}

	public List<GameNotification> Immediate
	{
		// Returns a copy so callers can't alter the card's own event list.
		get { return new List<GameNotification>(immediateEvents); }
	}

	public void CardBecameActive()
	{
		GameNotificationProcessor g = GameNotificationProcessor.Instance;
		foreach (GameNotification note in immediateEvents)
		{
			g.PostNotification(note, this);
		}
	}

	public void CardBecameInactive()
	{
	}
}
