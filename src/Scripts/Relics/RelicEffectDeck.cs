/*
 * Builds a phased deck of notifications for relic effects: a new game builds two fixed phases,
 * passes them through ShufflePhases and points at index 0. Save writes the current phase and item
 * indices, the phase count, and for each item its type, data value and inventory source ID. Load
 * rebuilds the phases from those keys, recreates inventory sources only for InventoryRewardCurrent
 * notes, and reattaches curPhase to the phase at the saved index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RelicEffectDeck : ProgressiveDeck<GameNotification>, ISaveLoadWithPrefix
{
	private const string kKeyPhaseIndex = "_Relic_PhaseIndex";
	private const string kKeyPhaseItemIndex = "_Relic_PhaseItemIndex";
	private const string kKeyNumPhases = "_Relic_NumPhases";
	private const string kKeyNumItemsInPhase = "_Relic_NumItemsInPhase_";
	private const string kKeyNotification = "_Relic_NotificationType_";
	private const string kKeyNotificationVal = "_Relic_NotificationVal_";
	private const string kKeyNotificationSource = "_Relic_NotificationSource_";
	
	public RelicEffectDeck ()
		:base ()
	{
		
	}
	
	// New Game setup creates the cthulhu relic order.
	public void CreateRelicDeckCthulhu()
		
	{
		ClearAll();
		
		GameNotification note = null;
		List<GameNotification> phasePart = null;
		
		// Phase 0:
		phasePart = new List<GameNotification>();
		
		// Phase 0 holds eight notes; each InventoryRewardCurrent note carries its relic item as
		// Source, which is what Save and Load carry over.
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.Amulet1));
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -5));
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.Amulet2));
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.TrophyCurrent, 5));
		note = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
		note.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_LightningGun);
		phasePart.Add(note);
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.Amulet3));
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.Doom, -1));
		note = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
		note.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_CabalaOfSaboth);
		phasePart.Add(note);
		
		AddPhase(phasePart);
		
		// Phase 1:
		phasePart = new List<GameNotification>();
		
		// Phase 1 holds four notes, reusing the same two relic rewards as phase 0 with fresh item
		// instances.
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.DiePoolBank, -5));
		phasePart.Add(new GameNotification(GameNotification.GameNotificationType.Doom, -1));
		note = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
		note.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_CabalaOfSaboth);
		phasePart.Add(note);
		note = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
		note.Source = ModelFactory.CreateInventoryItem(InventoryItem.InventoryID.Relic_LightningGun);
		phasePart.Add(note);
		
		
		AddPhase(phasePart);
		
		ShufflePhases ();
		// The deck starts at index 0 of whatever order ShufflePhases leaves.
		CurrentPhaseIndex = 0;
	}
	
	public bool Save (string prefix)
	{
		// These two indices record where play stands within the phases, so Load can resume there.
		SaveLoadController.Instance.SetInt(prefix + kKeyPhaseIndex, curPhaseIndex);
		SaveLoadController.Instance.SetInt(prefix + kKeyPhaseItemIndex, curPhaseItemIndex);
		SaveLoadController.Instance.SetInt(prefix + kKeyNumPhases, allPhases.Count);

		List<GameNotification> phase;
		InventoryItem source;
		for (int i=0; i<allPhases.Count; ++i)
		{
			phase = allPhases[i];
			SaveLoadController.Instance.SetInt(prefix + kKeyNumItemsInPhase + i.ToString(), phase.Count);
			
			for (int d=0; d<phase.Count; ++d)
			{
				// Per-item keys add an underscore, the phase index, an underscore and the item
				// index, e.g. prefix + "_Relic_NotificationType_" + "_1_2" for phase 1, item 2,
				// which gives a double underscore.
				SaveLoadController.Instance.SetInt(prefix + kKeyNotification + "_" + i.ToString() + "_" + d.ToString(), (int)phase[d].ID);
				SaveLoadController.Instance.SetInt(prefix + kKeyNotificationVal + "_" + i.ToString() + "_" + d.ToString(), phase[d].Data);
				
				source = phase[d].Source as InventoryItem;
				if (source != null)
				{
					SaveLoadController.Instance.SetInt(prefix + kKeyNotificationSource + "_" + i.ToString() + "_" + d.ToString(), (int)source.ID);
				}
				else
				{
					// A 0 marks a note with no inventory source.
					SaveLoadController.Instance.SetInt(prefix + kKeyNotificationSource + "_" + i.ToString() + "_" + d.ToString(), 0);
				}
			}
		}
		
		return true;
	}
	
	public bool Load (string prefix)
	{
		// Existing phases are dropped before reading, so loading replaces the deck rather than
		// merging into it.
		allPhases.Clear();
		
		curPhaseIndex = SaveLoadController.Instance.GetInt(prefix + kKeyPhaseIndex, 0);
		curPhaseItemIndex = SaveLoadController.Instance.GetInt(prefix + kKeyPhaseItemIndex, 0);
		int count = SaveLoadController.Instance.GetInt(prefix + kKeyNumPhases, 0);

		for (int i=0; i<count; ++i)
		{
			List<GameNotification> phase = new List<GameNotification>();
			// A missing item count reads as 0, which gives an empty phase.
			int itemCount = SaveLoadController.Instance.GetInt(prefix + kKeyNumItemsInPhase + i.ToString(), 0);
			
			for (int d=0; d<itemCount; ++d)
			{
				GameNotification.GameNotificationType type = (GameNotification.GameNotificationType)SaveLoadController.Instance.GetInt(prefix + kKeyNotification + "_" + i.ToString() + "_" + d.ToString(), 0);
				int notificationVal = SaveLoadController.Instance.GetInt(prefix + kKeyNotificationVal + "_" + i.ToString() + "_" + d.ToString(), 0);

				// Only InventoryRewardCurrent notes get their source restored; sources saved for
				// other types are ignored.
				if (type == GameNotification.GameNotificationType.InventoryRewardCurrent)
				{
					InventoryItem.InventoryID sourceID = (InventoryItem.InventoryID)SaveLoadController.Instance.GetInt(prefix + kKeyNotificationSource + "_" + i.ToString() + "_" + d.ToString(), 0);

					// An unavailable or uncreatable item aborts with false, leaving allPhases
					// partly rebuilt.
					if (!IAPManager.Instance.IsInventoryAvailable(sourceID))
					{
						return false;
					}

					InventoryItem source = ModelFactory.CreateInventoryItem(sourceID);
					
					if (source==null)
					{
						return false;
					}

					GameNotification note = new GameNotification(type, notificationVal);
					note.Source = source;
					phase.Add(note);
				}
				else
				{
					phase.Add(new GameNotification(type, notificationVal));
				}
			}
			
			// If it's the current phase, make sure that we're pointing at it.
			if (i == curPhaseIndex)
			{
				// curPhase is reassigned only when the saved index falls within the loaded phases;
				// otherwise it keeps its earlier value.
				curPhase = phase;
			}

			allPhases.Add(phase);
		}

		return true;
	}
}
