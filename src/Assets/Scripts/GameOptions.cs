using UnityEngine;

/* Class to wrap the PlayerPref management of the game options.
 */
public class GameOptions
{
	private static GameOptions myInstance;
	
	// Track if this device has viewed the help guide at least once
	private const string kKeyHelpViewed = "ES_HelpViewed";	
	private bool helpGuideViewed = false;														// Track if this device has viewed the help guide at least once, loaded in constructor
	
	// Track if Azathoth has been won by someone on this device
	private const string kKeyAzathothWon = "ES_AzathothCompleted";
	private bool defeatedAncientOneAzathoth = false;											// Track if Azathoth has been won by someone on this device, loaded in constructor
	
	// Track if Cthulhu has been won by someone on this device
	private const string kKeyCthulhuWon = "ES_CthulhuCompleted";
	private bool defeatedAncientOneCthulhu = false;												// Track if Cthulhu has been won by someone on this device, loaded in constructor
	
	// Track if Yig has been won by someone on this device
	private const string kKeyYigWon = "ES_YigCompleted";
	private bool defeatedAncientOneYig = false;													// Track if Yig has been won by someone on this device, loaded in constructor
	
	// Track if Tsathoggua has been won by someone on this device
	private const string kKeyTsathogguaWon = "ES_TsathogguaCompleted";
	private bool defeatedAncientOneTsathoggua = false;											// Track if Tsathoggua has been won by someone on this device, loaded in constructor
	
	// Track if Ithaqua has been won by someone on this device
	private const string kKeyIthaquaWon = "ES_IthaquaCompleted";
	private bool defeatedAncientOneIthaqua = false;												// Track if Ithaqua has been won by someone on this device, loaded in constructor
	
	// Track if Nyarlathotep has been won by someone on this device
	private const string kKeyNyarlathotepWon = "ES_NyarlathotepCompleted";
	private bool defeatedAncientOneNyarlathotep = false;										// Track if Nyarlathotep has been won by someone on this device, loaded in constructor
		
	// Track if Hastur has been won by someone on this device
	private const string kKeyHasturWon = "ES_HasturCompleted";
	private bool defeatedAncientOneHastur = false;												// Track if Hastur has been won by someone on this device, loaded in constructor
	
	// Track if the game should display the personality text over an investigator when they get an ability
	private const string kKeyShowInvestigatorTransitions = "ES_ShowInvestigatorTransitions";
	private bool showInvestigatorTransitions = true;											// If the game should display the personality text over an investigator when they get an ability
	
	// Track if the game should show any videos
	private const string kKeyVideosEnabled = "ES_VideosEnabled";
	private bool showVideos = true;																// If the game should show any videos
	
	// Track the most recent high score name entry
	private const string kKeyLastEnteredName = "ES_LastHighScoreName";
	private string lastHighScoreName = string.Empty;											// The most recent high score name entry
	
	// Track the screen resolution for the game
	private const string kKeyScreenResolutionWidth = "Screenmanager Resolution Width";
	private int _screenWidth;																			// The currently desired screen width (for PC/Mac)
	private const string kKeyScreenResolutionHeight = "Screenmanager Resolution Height";
	private int _screenHeight;																			// The currently desired screen height (for PC/Mac)
	
	// Track whether the game should be in windowed or full-screen mode
	private const string kKeyFullscreen = "Screenmanager Is Fullscreen mode";
	private bool isFullscreen;																	// Track whether the game should be in windowed or full-screen mode
	
	/// <summary>
	/// Values are read once, here. Instance creates one object lazily, but calling this constructor
	/// directly makes a separate object that reads the same stored values.
	/// </summary>
	public GameOptions()
	{
		LoadFromPlayerPrefs();
	}
	
	/**
	 * Get the singleton
	 */
	public static GameOptions Instance
	{
		get{
			if( myInstance == null )
			{
				myInstance = new GameOptions();				
			}			
			return myInstance;
		}		
	}
	
	public bool HelpGuideViewed
	{
		get { return helpGuideViewed; }
		// Every setter in this class writes straight through to storage. Bools are stored as 1/0
		// via SetBoolValue.
		set { 
			helpGuideViewed = value; 
			
			SetBoolValue(kKeyHelpViewed, helpGuideViewed);
		}
	}
	
	public bool WasAzathothDefeated
	{
		get { return defeatedAncientOneAzathoth; }
		set { 
			defeatedAncientOneAzathoth = value; 
			
			SetBoolValue(kKeyAzathothWon, defeatedAncientOneAzathoth);
		}
	}
	
	public bool WasCthulhuDefeated
	{
		get { return defeatedAncientOneCthulhu; }
		set { 
			defeatedAncientOneCthulhu = value; 
			
			SetBoolValue(kKeyCthulhuWon, defeatedAncientOneCthulhu);
		}
	}
	
	public bool WasYigDefeated
	{
		get { return defeatedAncientOneYig; }
		set { 
			defeatedAncientOneYig = value; 
			
			SetBoolValue(kKeyYigWon, defeatedAncientOneYig);
		}
	}
	
	public bool WasTsathogguaDefeated
	{
		get { return defeatedAncientOneTsathoggua; }
		set { 
			defeatedAncientOneTsathoggua = value; 
			
			SetBoolValue(kKeyTsathogguaWon, defeatedAncientOneTsathoggua);
		}
	}
	
	public bool WasIthaquaDefeated
	{
		get { return defeatedAncientOneIthaqua; }
		set { 
			defeatedAncientOneIthaqua = value; 
			
			SetBoolValue(kKeyIthaquaWon, defeatedAncientOneIthaqua);
		}
	}
	
	public bool WasNyarlathotepDefeated
	{
		get { return defeatedAncientOneNyarlathotep; }
		set { 
			defeatedAncientOneNyarlathotep = value; 
			
			SetBoolValue(kKeyNyarlathotepWon, defeatedAncientOneNyarlathotep);
		}
	}
	
	public bool WasHasturDefeated
	{
		get { return defeatedAncientOneHastur; }
		set { 
			defeatedAncientOneHastur = value; 
			
			SetBoolValue(kKeyHasturWon, defeatedAncientOneHastur);
		}
	}
	
	public bool ShowInvestigatorTransitions
	{
		get { return showInvestigatorTransitions; }
		set { 
			showInvestigatorTransitions = value; 
			
			SetBoolValue(kKeyShowInvestigatorTransitions, showInvestigatorTransitions);
		}
	}
	
	public bool ShowVideos
	{
		get { return showVideos; }
		set { 
			showVideos = value;
			
			SetBoolValue(kKeyVideosEnabled, showVideos);
		}
	}
	
	public string LastHighScoreName
	{
		get { return lastHighScoreName; }
		set { 
			lastHighScoreName = value;
			
			SaveLoadController.Instance.SetString(kKeyLastEnteredName, lastHighScoreName);
		}
	}
	
	/**
	 * Store and set the currently used resolution
	 */
	public int ScreenResolutionWidth
	{
		get{ return _screenWidth;}
		set{
			// Unlike the other options, this setter only changes the in-memory value. The stored
			// value is only read in LoadFromPlayerPrefs.
			_screenWidth = value;
		}
	}
	
	public int ScreenResolutionHeight
	{
		get{ return _screenHeight;}
		set{
			_screenHeight = value;
		}
	}
	
	/**
	 * Set up and get the property/variable for fullscreen flag
	 */
	public bool Fullscreen
	{
		get{ return isFullscreen; }
		set{
			isFullscreen = value;
			// Written directly to PlayerPrefs rather than through SaveLoadController, matching how
			// LoadFromPlayerPrefs reads it back.
			PlayerPrefs.SetInt(kKeyFullscreen, (isFullscreen)? 1 : 0 );
		}
	}
	
	/**
	 * Resets the boolean flags for tracking if help videos have been seen at least once
	 */
	public void ResetAllHelpVideosWatched()
	{
		// Only the help guide flag is cleared here. Video and transition settings are not touched.
		HelpGuideViewed = false;
	}
	
	/**
	 * Resets all flags associated with the game
	 */
	public void ResetAllGameOptions()
	{
		// The delete runs first so that the setter calls below write their defaults into the
		// freshly emptied store. The fullscreen and resolution keys are not rewritten here, and
		// their in-memory values keep whatever they held before.
		PlayerPrefs.DeleteAll();
		
		ResetAllHelpVideosWatched();
		
		WasAzathothDefeated = false;
		WasCthulhuDefeated = false;
		WasIthaquaDefeated = false;
		WasTsathogguaDefeated = false;
		WasNyarlathotepDefeated = false;
		WasYigDefeated = false;
		WasHasturDefeated = false;
		
		ShowVideos = true;
		ShowInvestigatorTransitions = true;
		
		LastHighScoreName = string.Empty;
	}
	
	/**
	 * Set a boolean value using an "boolean integer" 0 / 1
	 */
	protected void SetBoolValue(string key, bool value)
	{
		int iValue = (value) ? 1 : 0;
		SaveLoadController.Instance.SetInt(key, iValue);
	}
	
	/**
	 * Pull all the values from the player prefs data store at startup
	 */
	protected void LoadFromPlayerPrefs()
	{
		// Use and convert the constant 0, 1 values
		helpGuideViewed = (SaveLoadController.Instance.GetInt(kKeyHelpViewed, 0) == 1) ? true : false;
		
		// Only a stored 1 reads as true. Any other stored integer, such as 2, reads as false, and
		// a missing key reads as false through the 0 default.
		defeatedAncientOneAzathoth = (SaveLoadController.Instance.GetInt(kKeyAzathothWon, 0) == 1) ? true : false;
		defeatedAncientOneCthulhu = (SaveLoadController.Instance.GetInt(kKeyCthulhuWon, 0) == 1) ? true : false;
		defeatedAncientOneYig = (SaveLoadController.Instance.GetInt(kKeyYigWon, 0) == 1) ? true : false;
		defeatedAncientOneTsathoggua = (SaveLoadController.Instance.GetInt(kKeyTsathogguaWon, 0) == 1) ? true : false;
		defeatedAncientOneIthaqua = (SaveLoadController.Instance.GetInt(kKeyIthaquaWon, 0) == 1) ? true : false;
		defeatedAncientOneNyarlathotep = (SaveLoadController.Instance.GetInt(kKeyNyarlathotepWon, 0) == 1) ? true : false;
		defeatedAncientOneHastur = (SaveLoadController.Instance.GetInt(kKeyHasturWon, 0) == 1) ? true : false;
		
		// defaults to on
		showInvestigatorTransitions = (SaveLoadController.Instance.GetInt(kKeyShowInvestigatorTransitions, 1) == 1) ? true : false;
		
		// A missing key yields an empty name.
		lastHighScoreName = SaveLoadController.Instance.GetString(kKeyLastEnteredName, string.Empty);
		
		// defaults to on
		showVideos = (SaveLoadController.Instance.GetInt(kKeyVideosEnabled, 1) == 1) ? true : false;
		
		// A missing key reads as windowed.
		isFullscreen = (PlayerPrefs.GetInt(kKeyFullscreen, 0) == 1)? true : false;
		
		// Screen resolution is not stored in the SaveLoadController infrastructure due to needing to load this before loading the
		// first scene where the controller for that environment exists
		_screenWidth = PlayerPrefs.GetInt(kKeyScreenResolutionWidth, 1024);
		// Missing keys give a 1024 by 768 resolution.
		_screenHeight = PlayerPrefs.GetInt(kKeyScreenResolutionHeight, 768);
	}
}
