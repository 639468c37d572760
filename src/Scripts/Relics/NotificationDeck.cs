/*
 * Holds a deck of notifications, saved as a type, a data value and, for inventory-item sources,
 * the item ID for each card. Load rebuilds each notification and creates a fresh item for any
 * nonzero source ID.
 */
using UnityEngine;

public class NotificationDeck : DeckGeneric<GameNotification>, ISaveLoadWithPrefix 
{
	private const string kKeyNumCards = "_NumNotifications_";
	private const string kKeyType = "_NotificationType_";
	private const string kKeyValue = "_NotificationValue_";
	private const string kKeySource = "_NotificationSource_";
	
	public NotificationDeck ()
		: base ()
	{	}

	public bool Save (string prefix)
	{
		int count = Count ();
		SaveLoadController.Instance.SetInt(prefix + kKeyNumCards, count);
		
		InventoryItem source = null;
		GameNotification note = null;
		for (int i=0; i<count; ++i)
		{
			note = cards[i];
			SaveLoadController.Instance.SetInt(prefix + kKeyType + i.ToString(), (int)note.ID);
			SaveLoadController.Instance.SetInt(prefix + kKeyValue + i.ToString(), note.Data);

			source = note.Source as InventoryItem;

			// Sources that are not InventoryItems are saved as 0 and come back with no source.
			if (source != null)
			{
				SaveLoadController.Instance.SetInt(prefix + kKeySource + i.ToString(), (int)source.ID);
			}
			else
			{
				SaveLoadController.Instance.SetInt (prefix + kKeySource + i.ToString (), 0);
			}
		}

		return true;
	}
	
	public bool Load (string prefix)
	{
		EmptyDeck ();
		
		// Reads the count written by Save; a missing key yields an empty deck.
		int count = SaveLoadController.Instance.GetInt(prefix + kKeyNumCards, 0);
		GameNotification note;
		GameNotification.GameNotificationType type = GameNotification.GameNotificationType.Invalid;
		InventoryItem.InventoryID iID = InventoryItem.InventoryID.Invalid;
		int data = 0;

		for (int i=0; i<count; ++i)
		{
			type = (GameNotification.GameNotificationType)SaveLoadController.Instance.GetInt(prefix + kKeyType + i.ToString(), -1);
			// Entries whose type reads as Invalid are skipped, so the loaded deck can be shorter
			// than count.
			if (type == GameNotification.GameNotificationType.Invalid)
			{
				continue;
			}

			data = SaveLoadController.Instance.GetInt(prefix + kKeyValue + i.ToString(), 0);
			note = new GameNotification(type, data);
			iID = (InventoryItem.InventoryID)SaveLoadController.Instance.GetInt(prefix + kKeySource + i.ToString(), 0);
			
			if ((int)iID != 0)
			{	
				// This is a new item instance, not the one the note held when it was saved.
				note.Source = ModelFactory.CreateInventoryItem(iID);
			}
			
			cards.Add(note);
		}

		return true;
	}
}
