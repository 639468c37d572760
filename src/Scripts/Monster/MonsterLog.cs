/*
 * Tracks monsters that have appeared, each paired with its location, by listening for
 * notifications once StartLogging runs. A MonsterAppeared notice with a Monster source and a
 * Location target adds an entry, and a GlobalRemoveWithSource notice whose source is a logged
 * Monster removes it; both post MonsterLogUpdated. Save stores only IDs, and Load resolves them
 * back to live monsters among the available locations.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MonsterLog
{

	private const string kKeyNumEntries = "_MonsterLog_Count";
	private const string kKeyMonster = "_MonsterLog_Monster_";
	private const string kKeyLocation = "_MonsterLog_Location_";

	/// <summary>
	/// Holds the saved IDs plus references to the live objects, which the defeat lookup compares
	/// against.
	/// </summary>
	public class MonsterLogEntry
	{
		public bool isNew;
		public Monster.MonsterID idMonster;
		public Location.LocationID idLocation;
		private Monster monsterRef;
		private Location locationRef;

		public MonsterLogEntry (Monster newMonster, Location newLocation)
		{
			idMonster = newMonster.MonsterTaskID;
			monsterRef = newMonster;
			idLocation = newLocation.ID;
			locationRef = newLocation;
			isNew = true;
		}

		public Monster MonsterObj
		{
			get { return monsterRef; }
		}

		public Location LocationObj
		{
			get { return locationRef; }
		}
	}

	private List<MonsterLogEntry> log = new List<MonsterLogEntry>();

	public MonsterLog ()
	{
		ClearLog();
	}

	public List<MonsterLogEntry> Log
	{
		// Returns a shallow copy, so callers can't change the list, but the entry objects are
		// shared.
		get { return new List<MonsterLogEntry>(log); }
	}

	~MonsterLog ()
	{
	}

	public void StartLogging ()
	{
		// Removing each listener before adding it lets StartLogging run again without stacking
		// listeners, since delegates made from the same method and instance compare equal.
		GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.MonsterAppeared, new GameNotificationProcessor.GameNotificationListener(ListenerMonsterAppeared));
		GameNotificationProcessor.Instance.RemoveEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, new GameNotificationProcessor.GameNotificationListener(ListenerMonsterDefeated));

		GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.MonsterAppeared, new GameNotificationProcessor.GameNotificationListener(ListenerMonsterAppeared));
		GameNotificationProcessor.Instance.AddEventListener(GameNotification.GameNotificationType.GlobalRemoveWithSource, new GameNotificationProcessor.GameNotificationListener(ListenerMonsterDefeated));
	}

	public void ClearLog ()
	{
		log.Clear();
	}

	private void ListenerMonsterAppeared (GameNotification toProcess)
	{
		Monster m = toProcess.Source as Monster;
		Location loc = toProcess.Target as Location;

		if (m!=null && loc!=null)
		{
			log.Add(new MonsterLogEntry(m, loc));
			GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterLogUpdated), this);
		}
	}

	private void ListenerMonsterDefeated (GameNotification toProcess)
	{
		Monster m = toProcess.Source as Monster;

		if (m==null)
			return;

		MonsterLogEntry mle = null;
		foreach (MonsterLogEntry entry in log)
		{
			// Matches by reference, so only the first entry for the exact Monster instance that
			// was logged is removed.
			if (entry.MonsterObj == m)
			{
				mle = entry;
				break;
			}
		}

		// If nothing matched, mle is null, Remove changes nothing, and the update notification is
		// still posted.
		log.Remove(mle);
		GameNotificationProcessor.Instance.PostNotification(new GameNotification(GameNotification.GameNotificationType.MonsterLogUpdated), this);
	}

	public void Save (string prefix)
	{
		SaveLoadController.Instance.SetInt(prefix + kKeyNumEntries, log.Count);
		for (int i=0; i<log.Count; ++i)
		{
			MonsterLogEntry logEntry = log[i];
			// IDs are stored as ints, so renumbering either enum breaks older saves.
			SaveLoadController.Instance.SetInt(prefix + kKeyMonster + i.ToString(), (int)logEntry.idMonster);
			SaveLoadController.Instance.SetInt(prefix + kKeyLocation + i.ToString(), (int)logEntry.idLocation);
		}
	}

	public void Load (string prefix)
	{
		List<Location> locations = GameModel.Instance.GetAvailableLocations();
		List<Task> tasks = null;
		Monster curMonster = null;
		MonsterLogEntry logEntry = null;

		int count = SaveLoadController.Instance.GetInt(prefix + kKeyNumEntries, 0);

		for (int i=0; i<count; ++i)
		{
			logEntry = null;
			Monster.MonsterID monID = (Monster.MonsterID)SaveLoadController.Instance.GetInt(prefix + kKeyMonster + i.ToString(), 0);
			Location.LocationID locID = (Location.LocationID)SaveLoadController.Instance.GetInt(prefix + kKeyLocation + i.ToString(), 1);

			// Picks the first available location with the saved ID, then its first Monster task
			// with the saved monster ID.
			foreach (Location loc in locations)
			{
				if (loc.ID == locID)
				{
					tasks = loc.Tasks;

					foreach (Task task in tasks)
					{
						curMonster = task as Monster;

						if (curMonster!=null && curMonster.MonsterTaskID==monID)
						{
							logEntry = new MonsterLog.MonsterLogEntry(curMonster, loc);
							break;
						}
					}
				}

				if (logEntry!=null)
					break;
			}

			// Entries that can't be resolved are dropped, so fewer than count may be appended to
			// the existing log.
			if (logEntry==null)
				continue;

			logEntry.isNew = false;
			log.Add(logEntry);
		}
	}

}
