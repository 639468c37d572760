/*
 * Holds a deck of Monster objects that can hand out a monster by ID and saves itself as a count
 * plus one ID per card. Load rebuilds the deck from those IDs through the factory and then deletes
 * leftover save keys.
 */
using System;
using UnityEngine;

public class MonsterPool : DeckGeneric<Monster>, ISaveLoadWithPrefix
{
	private const string kCountKey = "MonsterCount";
	private const string kTypeKey = "_MonsterType_";

	public MonsterPool ()
	{
	}

	public Monster GetSpecificMonster (Monster.MonsterID toLoad)
	{
		Monster nextMonster = null;
		foreach (Monster monster in cards)
		{
			if (monster.MonsterTaskID==toLoad)
			{
				nextMonster = monster;
				break;
			}
		}

		if (nextMonster != null)
		{
			// The found monster is removed from the deck before returning; the fallback below
			// leaves the deck as it is.
			RemoveCard(nextMonster);
			return nextMonster;
		}

		// As a backup option, let's just create one new...
		return ModelFactory.CreateMonster(toLoad);
	}

	public bool Save (string prefix)
	{
		SaveLoadController.Instance.SetInt(prefix + kCountKey, cards.Count);

		int counter = 0;
		foreach (Monster monster in cards)
		{
			SaveLoadController.Instance.SetInt(prefix + kTypeKey + counter, (int)monster.MonsterTaskID);
			++counter;
		}

		return true;
	}

	public bool Load (string prefix)
	{
		EmptyDeck();

		int count = SaveLoadController.Instance.GetInt(prefix + kCountKey, 0);
		Monster.MonsterID type;
		Monster nextMonster = null;
		for (int i=0; i<count; ++i)
		{
			type = (Monster.MonsterID)SaveLoadController.Instance.GetInt(prefix + kTypeKey + i, 0);

			// An unavailable type aborts with false, leaving the cards added so far in the deck
			// and skipping key cleanup.
			if (!IAPManager.Instance.IsMonsterAvailable(type))
			{
				return false;
			}

			nextMonster = ModelFactory.CreateMonster(type);

			if (nextMonster != null)
			{
				AddCard(nextMonster);
			}
		}

		CleanupSaveKeys(prefix);

		return true;
	}

	public void CleanupSaveKeys (string prefix)
	{
		string key = String.Empty;
		// Kill deprecated save data.
		for (int i=0; i<100; ++i)
		{
			key = prefix + "MonsterType" + i;
			if (SaveLoadController.Instance.HasKey(key))
			{
				SaveLoadController.Instance.DeleteKey(key);
			}
		}

		// With a saved count of 3, keys _MonsterType_3 through _MonsterType_99 are deleted, while
		// indices from 100 up are left alone.
		int count = SaveLoadController.Instance.GetInt(prefix + kCountKey, 0);

		// Kill dead keys.
		for (int i=count; i<100; ++i)
		{
			key = prefix + kTypeKey + i;
			if (SaveLoadController.Instance.HasKey(key))
			{
				SaveLoadController.Instance.DeleteKey(key);
			}
		}
	}
}
