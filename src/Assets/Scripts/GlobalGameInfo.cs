using UnityEngine;
public class GlobalGameInfo
{
	public const string kVersionFileName = "_version";	
		
	//--set to 'true' to activate all investigators
	public static bool unlockAllInvestigators = false;
	
	//--set to 'true' to make the stat calculator update instantly with the keyboard press instead of waiting for a click off.
	public static bool isTestEnvironment = false;

	public static string kAndroidPublicKey = "YOUR_ANDROID_LICENSE_PUBLIC_KEY";
	
	static string _verString = string.Empty;
	/*
	 * Version number to display during game splash
	 */public static string VersionString
	{
		get{
			// The file is loaded on first read. A missing file gives a non-empty fallback, so the
			// load runs only once in that case.
			if( string.IsNullOrEmpty(_verString) ){
				LoadVersionString();
			}
			return _verString;
		}
	}	
		
	/* util
		*/
	private static void LoadVersionString(){
			TextAsset file;
			file = Resources.Load<TextAsset>(kVersionFileName);
			if(file!=null){
				_verString = file.text;
			}else{
				_verString = "v0.0.0";
			}
			// The text has already been copied into _verString, so the asset can be released.
			Resources.UnloadAsset(file);
	}
}
