// Stands in for the Google Play APK expansion-file (OBB) downloader plug-in and the device's external storage (a folder beside the PlayerPrefs file).
using System;
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	private const string kPackageName = "com.example.eldersign";
	private const int kVersionCode = 1;

	// This is the Android build
	public static bool RunningOnAndroid()
	{
		return true;
	}

	// The folder the expansion files are kept in, or null when the storage is not available
	public static string GetExpansionFilePath()
	{
		try
		{
			string path = Path.Combine(EngineHost.PlayerPrefsFolder, "Android", "obb", kPackageName);
			Directory.CreateDirectory(path);
			return path;
		}
		catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
		{
			return null;
		}
	}

	// The main expansion file in that folder, or null while it is absent
	public static string GetMainOBBPath(string expansionFilePath)
	{
		if (expansionFilePath == null)
		{
			return null;
		}
		string path = MainOBBPath(expansionFilePath);
		return File.Exists(path) ? path : null;
	}

	// The store's download of the main expansion file
	public static void FetchOBB()
	{
		string expansionFilePath = GetExpansionFilePath();
		if (expansionFilePath == null)
		{
			return;
		}
		File.WriteAllBytes(MainOBBPath(expansionFilePath), new byte[0]);
	}

	private static string MainOBBPath(string expansionFilePath)
	{
		return Path.Combine(expansionFilePath, "main." + kVersionCode + "." + kPackageName + ".obb");
	}
}
