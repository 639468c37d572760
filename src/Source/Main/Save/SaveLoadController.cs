/*
 * Wraps Unity's PlayerPrefs one call for one call. Reads of a missing key give 0 or an empty
 * string unless a default is passed, and writes reach disk when Save calls PlayerPrefs.Save.
 * Instance creates the shared object on first read.
 */
using UnityEngine;

/* Key/value store of the saved game and the player's profile, kept in the PlayerPrefs.
 */
public class SaveLoadController
{
	private static SaveLoadController instance;

	public static SaveLoadController Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SaveLoadController();
			}
			return instance;
		}
	}

	public int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public string GetString(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}

	public void Save()
	{
		PlayerPrefs.Save();
	}
}
