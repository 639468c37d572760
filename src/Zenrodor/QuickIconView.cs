/*
 * Maps game identifiers (dice colours, allies, investigators, ancient ones, locations, task
 * images, monsters, inventory items and notification types) to animation names and resource path
 * strings, and plays those animations on PackedSprite icons. Most lookups use a static dictionary
 * that is built lazily on first use and rebuilt with Clear and a full refill whenever a requested
 * key is missing. Path helpers prepend a folder prefix to the bare name from the matching lookup,
 * so an unknown ID usually yields just the prefix or an empty string rather than an exception. The
 * Load methods convert first and then call StartAnimForPackedSprite, which skips empty names. All
 * state is static and shared by every caller; no instance is needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static-only helper: every member is static and the tables below persist for the life of the
/// process once built. Callers use the class name directly; creating an instance gives no separate
/// state.
/// </summary>
public class ImageDatabase
{
    /// <summary>
    /// Ally ID to bare sprite or resource name. Stays null until the first ConvertAllyToName call;
    /// unlike the other tables it is filled only while null, never again on a missing key.
    /// </summary>
    private static Dictionary<Ally.AllyID, string> allyResourceConversions = null;
    /// <summary>
    /// Investigator ID to bare resource name, shared by the animation, square, round and hero
    /// lookups and by ConvertInventoryItemToResource. Filled on first use and refilled whenever a
    /// key is missing.
    /// </summary>
    private static Dictionary<Investigator.InvestigatorID, string> investigatorResourceConversions = null;
    /// <summary>
    /// Folder prefix that ConvertInventoryItemToResource puts before investigator names. It holds
    /// the same text as the literal in ConvertInvestigatorToSquareIconName, so inventory
    /// investigators and square investigator icons resolve to the same path, e.g.
    /// "Investigators/Square/Professor".
    /// </summary>
    private static string InventoryInvestigator = "Investigators/Square/";
    /// <summary>
    /// Folder prefix that ConvertInventoryItemToResource puts before ally names. It matches the
    /// literal in ConvertAllyToSquareResourceName, so both produce the same path for the same ally.
    /// </summary>
    private static string InventoryAlly = "Allies/Square/";

    /// <summary>
    /// Plays the named animation on the sprite and leaves the object's active flag as it found it.
    /// Each Load method ends here, so a conversion that failed and returned string.Empty plays
    /// nothing and leaves the sprite untouched.
    /// </summary>
    public static void StartAnimForPackedSprite( string toPlay, PackedSprite sprite )
    {
        // Only the empty string is filtered here; a null name is not equal to string.Empty and
        // passes through to PlayAnim. A null sprite also returns early, before gameObject is
        // dereferenced.
        if ( toPlay == string.Empty || sprite == null )
        {
            return;
        }

        // The hierarchy-active state is saved before anything changes so that it can be written
        // back once the animation has been started.
        bool activeState = sprite.gameObject.activeInHierarchy;

        // The object is switched on for the PlayAnim call so the call runs on an active object,
        // then switched back below. Taking out the restore would leave hidden icons visible after
        // loading.
        sprite.gameObject.SetActive( true );
        sprite.PlayAnim( toPlay );
        // SetActive writes the object's own flag, so the value saved from activeInHierarchy
        // becomes the object's self-active state after this call.
        sprite.gameObject.SetActive( activeState );
    }

    /// <summary>
    /// Reads toLoad.ID, so toLoad must not be null. The item's icon animation comes from
    /// ConvertInventoryItemToAnimation; IDs without a case there log a warning and play nothing.
    /// </summary>
    public static void LoadIcon( InventoryItem toLoad, PackedSprite icon )
    {
        StartAnimForPackedSprite( ConvertInventoryItemToAnimation( toLoad.ID ), icon );
    }

    /// <summary>
    /// Uses the investigator's bare resource name as the animation name, through
    /// ConvertInvestigatorToAnimName. An ID missing from the investigator table gives string.Empty
    /// and the sprite is left as is.
    /// </summary>
    public static void LoadIcon( Investigator toLoad, PackedSprite icon )
    {
        StartAnimForPackedSprite( ConvertInvestigatorToAnimName( toLoad.ID ), icon );
    }

    /// <summary>
    /// Takes an ID rather than an Ally object. ConvertAllyToName returns null for an unknown ID,
    /// and the empty-string guard in StartAnimForPackedSprite does not stop null.
    /// </summary>
    public static void LoadAlly( Ally.AllyID id, PackedSprite icon )
    {
        StartAnimForPackedSprite( ConvertAllyToName( id ), icon );
    }

    /// <summary>
    /// Only Red, Green and Yellow die types have lock animations; any other type logs a warning and
    /// the sprite is not changed.
    /// </summary>
    public static void LoadIcon( Die.DieType lockType, PackedSprite icon ) 
    {
        StartAnimForPackedSprite( ConvertDieLockTypeToAnimName( lockType ), icon );
    }

        /// <summary>
        /// Uses the single-argument notification lookup, so the data-dependent names chosen by the
        /// two-argument overload (such as AddRed) are never picked here.
        /// </summary>
        public static void LoadIcon( GameNotification.GameNotificationType toLoad, PackedSprite icon )
    {
        StartAnimForPackedSprite( ConvertNotificationToAnimation( toLoad ), icon );
    }
    
    /// <summary>
    /// Shows what an item does rather than what it looks like; several items share one effect
    /// animation, e.g. a revolver and a knife both play "AddYellow".
    /// </summary>
    public static void LoadEffectIconForInventory( InventoryItem toLoad, PackedSprite icon )
    {
        StartAnimForPackedSprite( ConvertInventoryEffectToAnimation( toLoad.ID ), icon );
    }

    /// <summary>
    /// Switch-based mapping with no table. Returns an animation name whose text matches the
    /// die-colour values used for DieRed, DieGreen and DieYellow in the notification table.
    /// </summary>
    public static string ConvertDieLockTypeToAnimName( Die.DieType toLoad )
    {
        switch ( toLoad )
        {
            case Die.DieType.Red:
                return "DieLock_Red";
            case Die.DieType.Green:
                return "DieLock_Green";
            case Die.DieType.Yellow:
                return "DieLock_Yellow";
            // Other die types log a warning and fall through to the empty-string return below,
            // which StartAnimForPackedSprite treats as nothing to play.
            default:
                Debug.LogWarning( "QuickIconView.ConvertDieTypeToAnimName() - Unable to convert ID: " + toLoad + " to icon" );
                break;
        }	
        return string.Empty;
    }

    /// <summary>
    /// Like ConvertDieLockTypeToAnimName but returns a resource path under "Iconage/". Red gives
    /// "Iconage/LockRed".
    /// </summary>
    public static string ConvertDieLockToResource( Die.DieType toLoad )
    {
        string resourcePrefix = "Iconage/";
        switch ( toLoad )
        {
            case Die.DieType.Red:
                return resourcePrefix + "LockRed";
            case Die.DieType.Green:
                return resourcePrefix + "LockGreen";
            case Die.DieType.Yellow:
                return resourcePrefix + "LockYellow";
            default:
                Debug.LogWarning( "QuickIconView.ConvertDieTypeToAnimName() - Unable to convert ID: " + toLoad + " to icon" );
                break;
        }	
        // Reached only from the default case: callers then get the bare "Iconage/" prefix, not an
        // empty string, so a check for an empty result will not detect this case.
        return resourcePrefix;
	}

	/// <summary>
	/// Picks the background resource path for a campaign's transition screen. Checks run in a fixed
	/// order: the Nyarlathotep stage first, then ocean, then tundra, then a default location
	/// background.
	/// </summary>
	public static string ConvertMapStyleIntoTransitionBGResource( CampaignBase toConvert )
	{
		// The type test comes first, so a Nyarlathotep campaign always gets a stage background
		// even if it would also report ocean or tundra theming.
		if ( toConvert is CampaignNyarlathotep )
		{
            CampaignNyarlathotep nyar = toConvert as CampaignNyarlathotep;
            switch ( nyar.CurrentStage )
            {
                case CampaignNyarlathotep.Stage.Stage1: 
                    return "Locations/Backgrounds/NyarAct1";
                case CampaignNyarlathotep.Stage.Stage2: 
                    return "Locations/Backgrounds/NyarAct2";
                // Stage3 and any stage value not listed share the last act background, so a new
                // stage added to the enum gets NyarAct3 until it is given its own case.
                case CampaignNyarlathotep.Stage.Stage3: 
                default: 
                    return "Locations/Backgrounds/NyarAct3";
            }
		}

		// Ocean-themed campaigns reuse the Rlyeh location background, giving
		// "Locations/Backgrounds/Rlyeh".
		if ( toConvert.IsOceanThemed() )
		{
			return ConvertLocationToResourceBGPath( Location.LocationID.Rlyeh );
		}

        // Checked after the ocean test, so a campaign that reports both themes gets the ocean
        // background. Tundra gives "Locations/Backgrounds/MountainPass".
        if ( toConvert.IsTundraThemed() )
        {
            return ConvertLocationToResourceBGPath( Location.LocationID.MountainPass );
        }

		// Every other campaign falls back to the WhenNightFalls location background.
		return ConvertLocationToResourceBGPath( Location.LocationID.WhenNightFalls );
	}

    /// <summary>
    /// Fills the ally table from scratch. Clear runs before the Adds because Dictionary.Add throws
    /// on a key that already exists; the same Clear-then-Add order is used by every other Create
    /// method here.
    /// </summary>
    private static void CreateAllyDictionary()
    {
        if ( allyResourceConversions == null )
        {
            allyResourceConversions = new Dictionary<Ally.AllyID, string>();
        }

        allyResourceConversions.Clear();
        // NONE has its own entry, so asking for no ally returns a valid empty-slot sprite name
        // rather than going down the unknown-ID path.
        allyResourceConversions.Add( Ally.AllyID.NONE, "Ally_Empty" );
        allyResourceConversions.Add( Ally.AllyID.EXPEDITION_LEADER, "Ally_DrPratley" );
        allyResourceConversions.Add( Ally.AllyID.HEALER, "Ally_Abasi" );
        allyResourceConversions.Add( Ally.AllyID.EMISSARY, "Ally_Bancroft" );
        allyResourceConversions.Add( Ally.AllyID.MONSTER_HUNTER, "Ally_Gahiji" );
        allyResourceConversions.Add( Ally.AllyID.HISTORIAN, "Ally_Kafele" );
        allyResourceConversions.Add( Ally.AllyID.PRIESTESS, "Ally_Kira" );
        allyResourceConversions.Add( Ally.AllyID.FORTUNE_TELLER, "Ally_Mirela" );
        allyResourceConversions.Add( Ally.AllyID.RESEARCHER, "Ally_Randal" );
        allyResourceConversions.Add( Ally.AllyID.EGYPTOLOGY_CONSULTANT, "Ally_Yolanda" );
    }

    /// <summary>
    /// Returns the bare ally name, or null for an unknown ID after Ally.LogUnknownAlly has been
    /// called. This is the only lookup here that returns null instead of string.Empty.
    /// </summary>
    public static string ConvertAllyToName( Ally.AllyID id )
    {
        // The table is built only when the field is null; a missing key does not trigger a rebuild
        // here, unlike the investigator, location, task, monster and notification lookups.
        if ( allyResourceConversions == null )
        {
            CreateAllyDictionary();
        }

        if ( allyResourceConversions.ContainsKey( id ) == false )
        {
            Ally.LogUnknownAlly( id );
            return null;
        }

        return allyResourceConversions[ id ];
    }

    /// <summary>
    /// The string concatenation turns a null name into an empty string, so an unknown ally gives
    /// the bare "Allies/Square/" prefix rather than throwing.
    /// </summary>
    public static string ConvertAllyToSquareResourceName( Ally.AllyID id )
    {
        return "Allies/Square/" + ConvertAllyToName( id );
    }

    /// <summary>
    /// Fills the investigator table. Any investigator added to the enum needs an entry here, or
    /// every name, icon and hero lookup for it returns an empty name after logging.
    /// </summary>
    private static void CreateInvestigatorDictionary()
    {
        if ( investigatorResourceConversions == null )
        {
            investigatorResourceConversions = new Dictionary<Investigator.InvestigatorID, string>();
        }

        investigatorResourceConversions.Clear();
    	// INVALID and LOCKED are real entries, so an empty slot or a locked investigator resolves
    	// to placeholder art instead of being logged as unknown.
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.INVALID, "Empty");																					
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.LOCKED, "Unknown");																					
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.ITHAQUA_ASHLEY, "Ashley");	
        investigatorResourceConversions.Add(Investigator.InvestigatorID.AUTHOR, "Author");													
        investigatorResourceConversions.Add(Investigator.InvestigatorID.DILETTANTE, "Dilettante");											
        investigatorResourceConversions.Add(Investigator.InvestigatorID.MAGICIAN, "Magician");	
        investigatorResourceConversions.Add(Investigator.InvestigatorID.NUN, "Nun");													
        investigatorResourceConversions.Add(Investigator.InvestigatorID.PRIVATE_EYE, "PrivateEye");										
        investigatorResourceConversions.Add(Investigator.InvestigatorID.PROFESSOR, "Professor");	
        investigatorResourceConversions.Add(Investigator.InvestigatorID.ARCHAEOLOGIST, "Archaeologist");
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.DOCTOR, "Doctor");																					
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.DRIFTER, "Drifter");																				
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.GANGSTER, "Gangster");																					
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.PHOTOGRAPHER, "Photographer");																	
        investigatorResourceConversions.Add(Investigator.InvestigatorID.PSYCHOLOGIST, "Psychologist");																	
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.RESEARCHER, "Researcher");																		
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.SALESMAN, "Salesman");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.SCIENTIST, "Scientist");																		
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.STUDENT, "Student");																				
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.REDEEMEDCULTIST, "RedeemedCultist");															
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.SOLDIER, "Soldier");																				
        investigatorResourceConversions.Add(Investigator.InvestigatorID.HANDYMAN, "Handyman");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.ENTERTAINER, "Entertainer");																		
        investigatorResourceConversions.Add(Investigator.InvestigatorID.ATHLETE, "Athlete");																			
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.EXPEDITIONLEADER, "ExpeditionLeader");															
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.PSYCHIC, "Psychic");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.MUSICIAN, "Musician");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.ACTRESS, "Actress");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.URCHIN, "Urchin");																				
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.BOUNTY_HUNTER, "BountyHunter");															
    	investigatorResourceConversions.Add(Investigator.InvestigatorID.POLITICIAN, "Politician");																		
        investigatorResourceConversions.Add(Investigator.InvestigatorID.LIBRARIAN, "Librarian");																		
        investigatorResourceConversions.Add(Investigator.InvestigatorID.REPORTER, "Reporter");																			
        investigatorResourceConversions.Add(Investigator.InvestigatorID.MARTIALARTIST, "MartialArtist");
        investigatorResourceConversions.Add(Investigator.InvestigatorID.DREAMER, "Dreamer");
    }
    
    /// <summary>
    /// Returns the bare investigator name, or string.Empty with a log line when the ID is still
    /// missing after a rebuild. All the investigator path helpers below build on this result.
    /// </summary>
    public static string ConvertInvestigatorToName( Investigator.InvestigatorID investID )
    {
        // A missing key triggers a full Clear and refill, not just a null check, so an unknown ID
        // pays for a rebuild on every call before being logged.
        if ( investigatorResourceConversions == null || 
        investigatorResourceConversions.ContainsKey( investID ) == false )
        {
            CreateInvestigatorDictionary();
        }
        
        // Checked again after the rebuild; only an ID that truly has no entry reaches the log and
        // the empty return.
        if ( investigatorResourceConversions.ContainsKey( investID ) == false )
        {
            Debug.Log( "ImageDatabase.ConvertInvestigatorToName() - Unable to convert ID to Investigator resource name: " + investID );
            return string.Empty;
        }
        
        return investigatorResourceConversions[ investID ];
    }
    
	/// <summary>
	/// Animation names and resource names for investigators are the same strings, so this method
	/// only forwards.
	/// </summary>
	public static string ConvertInvestigatorToAnimName( Investigator.InvestigatorID toLoad )
    {
        return ConvertInvestigatorToName( toLoad );
	}

    /// <summary>
    /// For example PROFESSOR gives "Investigators/Square/Professor"; an unknown ID gives just
    /// "Investigators/Square/".
    /// </summary>
    public static string ConvertInvestigatorToSquareIconName( Investigator.InvestigatorID investID )
    {
        return "Investigators/Square/" + ConvertInvestigatorToName( investID );
    }

	/// <summary>
	/// Same name as the square icon, only the folder differs, so one table entry covers the square,
	/// round and hero art.
	/// </summary>
	public static string ConvertInvestigatorToRoundIconName( Investigator.InvestigatorID investID )
	{
		return "Investigators/Round/" + ConvertInvestigatorToName( investID );
	}

	/// <summary>
	/// Hero art path; for example NUN gives "Investigators/Hero/Nun".
	/// </summary>
	public static string ConvertInvestigatorToHeroResourceName( Investigator.InvestigatorID investID )
	{
		return "Investigators/Hero/" + ConvertInvestigatorToName( investID );
	}



    /// <summary>
    /// Uses the enum member's own name as the image name, with Nyarlathotep as the single
    /// exception, so adding an ancient one needs no table entry as long as its art files are named
    /// after the enum member.
    /// </summary>
    public static string ConvertAncientOneToName( CampaignBase.AncientOneImageID toLoadID )
	{
		// Nyarlathotep's art is stored under a different name from its enum member, so it is
		// handled before the general rule.
		if ( toLoadID == CampaignBase.AncientOneImageID.Nyarlathotep )
		{
			return "DarkPharaoh";
		}

		// Enum.GetName returns null for a value with no named member, for example a cast integer;
		// the ?? turns that into an empty string so the path helpers still return their folder
		// prefix.
		return System.Enum.GetName( typeof( CampaignBase.AncientOneImageID ), toLoadID ) ?? string.Empty;
	}

	/// <summary>
	/// Background art path; Nyarlathotep gives "AncientOnes/Hero/DarkPharaoh".
	/// </summary>
	public static string ConvertAncientOneToBGFilename( CampaignBase.AncientOneImageID toLoad )
	{
		return "AncientOnes/Hero/" + ConvertAncientOneToName( toLoad );
	}

    /// <summary>
    /// Same name as the other ancient-one helpers, placed under the Circle folder.
    /// </summary>
    public static string ConvertAncientOneToLargeCircleFilename( CampaignBase.AncientOneImageID toLoad )
    {
        return "AncientOnes/Circle/" + ConvertAncientOneToName( toLoad );
    }

	/// <summary>
	/// Square thumbnail path built from the same name.
	/// </summary>
	public static string ConvertAncientOneToSquareFilename( CampaignBase.AncientOneImageID toLoad )
	{
		return "AncientOnes/Square/" + ConvertAncientOneToName(toLoad);
	}
    
	/// <summary>
	/// Store banner path built from the same name.
	/// </summary>
	public static string ConvertAncientOneToStoreBannerFilename( CampaignBase.AncientOneImageID toLoad )
	{
		return "AncientOnes/Store/" + ConvertAncientOneToName(toLoad);
	}

    
    
    ///////////////////////////////////
    // Generic conversions begin here


	private static Dictionary<Location.LocationID, string> dictLocationConversions = null;

	/// <summary>
	/// Fills the location table used by every location name and path lookup and, through
	/// ConvertLocationToResourceBGPath, by the campaign transition backgrounds. Keys must be unique
	/// or Add throws partway through, leaving the table only partly filled.
	/// </summary>
	private static void CreateLocationConversions()
	{
		if ( dictLocationConversions == null )
		{
			// The initial capacity only reserves space; the dictionary still grows if more entries
			// are added than that.
			dictLocationConversions = new Dictionary<Location.LocationID, string>( 233 );
		}
		
		// Clearing first makes it possible to call this again when a lookup misses, without Add
		// throwing on keys that are already present.
		dictLocationConversions.Clear();
		// Invalid maps to an empty name, so it resolves quietly to a bare folder prefix instead of
		// being logged as unknown.
		dictLocationConversions.Add(Location.LocationID.Invalid, string.Empty);
		
		// Archive
		dictLocationConversions.Add(Location.LocationID.Entrance, "Entrance");
		dictLocationConversions.Add(Location.LocationID.AdministrationOffice, "AdministrationOffice");
		dictLocationConversions.Add(Location.LocationID.AncientRelics, "AncientRelics");
		dictLocationConversions.Add(Location.LocationID.APeculiarSpecimen, "APeculiarSpecimen");
		dictLocationConversions.Add(Location.LocationID.Archives, "Archives");
		dictLocationConversions.Add(Location.LocationID.ATerribleDiscovery, "ATerribleDiscovery");
		// Values do not have to repeat the enum name: here the key starts with "You" and the
		// resource name does not. Check the resource name itself when adding art, not the enum
		// member.
		dictLocationConversions.Add(Location.LocationID.YouBecomeThatWhichYouFearMost, "BecomeWhatYouFearMost");
		dictLocationConversions.Add(Location.LocationID.BloodOnTheFloor, "BloodOnTheFloor");
		dictLocationConversions.Add(Location.LocationID.Curator, "Curator");
		dictLocationConversions.Add(Location.LocationID.DidYouHearThat, "DidYouHearThat");
		dictLocationConversions.Add(Location.LocationID.DontFallAsleep, "DontFallAsleep");
		dictLocationConversions.Add(Location.LocationID.TheElderSign, "ElderSign");
		dictLocationConversions.Add(Location.LocationID.ForgottenKnowledge, "ForgottenKnowledge");
		dictLocationConversions.Add(Location.LocationID.GalaInTheGreatHall, "GalaInTheGreatHall");
		dictLocationConversions.Add(Location.LocationID.GateToElsewhere, "GateToElsewhere");
		dictLocationConversions.Add(Location.LocationID.TheGiftShop, "GiftShop");
		dictLocationConversions.Add(Location.LocationID.TheGraveyard, "Graveyard");
		dictLocationConversions.Add(Location.LocationID.TheGuidedTour, "GuidedTour");
		dictLocationConversions.Add(Location.LocationID.TheHallOfTheDead, "HallOfTheDead");
		dictLocationConversions.Add(Location.LocationID.HallwayOnFire, "HallwayOnFire");
		dictLocationConversions.Add(Location.LocationID.HauntedByAShadowyFigure, "HauntedByAShadowyFigure");
		dictLocationConversions.Add(Location.LocationID.TheHedgeMaze, "HedgeMaze");
		dictLocationConversions.Add(Location.LocationID.HiddenPassage, "HiddenPassage");
		dictLocationConversions.Add(Location.LocationID.HorribleVisions, "HorribleVisions");
		dictLocationConversions.Add(Location.LocationID.TheKeyToBeyond, "KeyToBeyond");
		dictLocationConversions.Add(Location.LocationID.KoiPond, "KoiPond");
		dictLocationConversions.Add(Location.LocationID.LateNightBreakIn, "LateNightBreakIn");
		dictLocationConversions.Add(Location.LocationID.LightsOut, "LightsOut");
		dictLocationConversions.Add(Location.LocationID.TheLoadingDock, "LoadingDock");
		dictLocationConversions.Add(Location.LocationID.MedusaExhibit, "MedusaExhibit");
		dictLocationConversions.Add(Location.LocationID.TheMissingRecords, "MissingRecords");
		dictLocationConversions.Add(Location.LocationID.MysteriousTome, "MysteriousTome");
		dictLocationConversions.Add(Location.LocationID.PleaseDoNotTouchTheExhibits, "PleaseDoNotTouchTheExhibits");
		dictLocationConversions.Add(Location.LocationID.PublicLavatory, "PublicLavatory");
		dictLocationConversions.Add(Location.LocationID.RemainsOfTheHighPriest, "RemainsOfTheHighPriest");
		dictLocationConversions.Add(Location.LocationID.RiotInTheStreets, "RiotInTheStreets");
		dictLocationConversions.Add(Location.LocationID.ASecretGathering, "SecretGathering");
		dictLocationConversions.Add(Location.LocationID.SecurityOffice, "SecurityOffice");
		dictLocationConversions.Add(Location.LocationID.SomethingHasBrokenFree, "SomethingHasBrokenFree");
		dictLocationConversions.Add(Location.LocationID.StayAwayFromTheWindows, "StayAwayFromTheWindows");
		dictLocationConversions.Add(Location.LocationID.StorageCloset, "StorageCloset");
		dictLocationConversions.Add(Location.LocationID.TempestInATeapot, "TempestInATeapot");
		dictLocationConversions.Add(Location.LocationID.TheresSomethingInTheBasement, "TheresSomethingInTheBasement");
		dictLocationConversions.Add(Location.LocationID.TransportedByMagic, "TransportedByMagic");
		dictLocationConversions.Add(Location.LocationID.UnnaturalHabitat, "UnnaturalHabitat");
		dictLocationConversions.Add(Location.LocationID.VerminInThePipes, "VerminInThePipes");
		dictLocationConversions.Add(Location.LocationID.WeNeedToFindHelp, "WeNeedToFindHelp");
		dictLocationConversions.Add(Location.LocationID.WhenNightFalls, "WhenNightFalls");
		dictLocationConversions.Add(Location.LocationID.TheWritingOnTheWall, "WritingOnTheWall");

		// Another Dimension
		dictLocationConversions.Add(Location.LocationID.TheAbyss, "Abyss");
		dictLocationConversions.Add(Location.LocationID.AnotherDimension, "AnotherDimension");
		dictLocationConversions.Add(Location.LocationID.CityOfTheGreatRace, "CityOfTheGreatRace");
		dictLocationConversions.Add(Location.LocationID.TheDreamlands, "Dreamlands");
		dictLocationConversions.Add(Location.LocationID.GreatHallOfCeleano, "GreatHallOfCeleano");
		dictLocationConversions.Add(Location.LocationID.PlateauOfLeng, "PlateauOfLeng");
		// Two keys may share one value; Rlyeh and RlyehCthulhu both point at the same art, which
		// is allowed because only keys must be unique.
		dictLocationConversions.Add(Location.LocationID.Rlyeh, "Rlyeh");
		dictLocationConversions.Add(Location.LocationID.RlyehCthulhu, "Rlyeh");
		dictLocationConversions.Add(Location.LocationID.Yuggoth, "Yuggoth");

		// Lost in Time & Space
		dictLocationConversions.Add(Location.LocationID.CaptainsLog, "CaptainsLog");
		dictLocationConversions.Add(Location.LocationID.SinisterRitual, "SinisterRitual");
		dictLocationConversions.Add(Location.LocationID.SlitheringShadows, "SlitheringShadows");
		dictLocationConversions.Add(Location.LocationID.InTheStacks, "InTheStacks");
		dictLocationConversions.Add(Location.LocationID.MidnightVisitor, "MidnightVisitor");
		dictLocationConversions.Add(Location.LocationID.TheNightWatchman, "NightWatchman");
		dictLocationConversions.Add(Location.LocationID.VisitingAntiquarian, "VisitingAntiquarian");
		dictLocationConversions.Add(Location.LocationID.CrazedWritings, "CrazedWritings");
		// Resource names can be shortened forms of the enum names, as here where the value drops a
		// word; a lookup of the enum text would not find the file.
		dictLocationConversions.Add(Location.LocationID.FragmentsOfKnowledge, "FragmentsKnowledge");
		dictLocationConversions.Add(Location.LocationID.StrangeRobberies, "StrangeRobberies");
        dictLocationConversions.Add(Location.LocationID.SeekingLeads, "SeekingLeads");
        dictLocationConversions.Add(Location.LocationID.PrizedDisplay, "PrizedDisplay");

        dictLocationConversions.Add(Location.LocationID.TheGreatCalling, "TheGreatCalling");
        dictLocationConversions.Add(Location.LocationID.BlottingOutTheStars, "BlottingOutTheStars");
        dictLocationConversions.Add(Location.LocationID.TwilightRitual, "TwilightRitual");
        
		// Night to Remember
		dictLocationConversions.Add(Location.LocationID.RagingStorm, "RagingStorm");
		dictLocationConversions.Add(Location.LocationID.Monsoon, "Monsoon");
		dictLocationConversions.Add(Location.LocationID.ThingsOfTheDeep, "ThingsOfTheDeep");
		dictLocationConversions.Add(Location.LocationID.MeasurelessToMan, "MeasurelessToMan");
		dictLocationConversions.Add(Location.LocationID.AltarOfMadness, "AltarOfMadness");
		dictLocationConversions.Add(Location.LocationID.MistyWaters, "MistyWaters");
		dictLocationConversions.Add(Location.LocationID.VisionsOfCthulhu, "VisionsOfCthulhu");
		dictLocationConversions.Add(Location.LocationID.OceanicAbomination, "OceanicAbomination");
		dictLocationConversions.Add(Location.LocationID.SmokeOnTheWater, "SmokeOnTheWater");
		dictLocationConversions.Add(Location.LocationID.SailorsDoom, "SailorsDoom");
		dictLocationConversions.Add(Location.LocationID.AquaticAttack, "AquaticAttack");
		dictLocationConversions.Add(Location.LocationID.CoastalCave, "CoastalCave");
		dictLocationConversions.Add(Location.LocationID.ObsceneStatue, "ObsceneStatue");
		dictLocationConversions.Add(Location.LocationID.ShadowedReef, "ShadowedReef");
		dictLocationConversions.Add(Location.LocationID.ForgottenIsle, "ForgottenIsle");
		dictLocationConversions.Add(Location.LocationID.DangerousWaters, "DangerousWaters");
		dictLocationConversions.Add(Location.LocationID.TheTabletOfRlyeh, "TabletOfRlyeh");
		dictLocationConversions.Add(Location.LocationID.OminousTemple, "OminousTemple");
		dictLocationConversions.Add(Location.LocationID.SeasideCircle, "SeasideCircle");
		dictLocationConversions.Add(Location.LocationID.GhoulInfestedIsle, "GhoulInfestedIsle");
		dictLocationConversions.Add(Location.LocationID.Stowaway, "Stowaway");
		dictLocationConversions.Add(Location.LocationID.HiddenThreat, "HiddenThreat");
		dictLocationConversions.Add(Location.LocationID.Drugged, "Drugged");
		dictLocationConversions.Add(Location.LocationID.AssassinationAttempt, "AssassinationAttempt");
		dictLocationConversions.Add(Location.LocationID.BecomingOther, "BecomingOther");
		dictLocationConversions.Add(Location.LocationID.Malaise, "Malaise");
		dictLocationConversions.Add(Location.LocationID.Sloth, "Sloth");
		dictLocationConversions.Add(Location.LocationID.InkyBlackness, "InkyBlackness");
		dictLocationConversions.Add(Location.LocationID.FormlessNightmares, "FormlessNightmares");
		dictLocationConversions.Add(Location.LocationID.HarbingerOfInsanity, "HarbingerOfInsanity");
		dictLocationConversions.Add(Location.LocationID.CarvingTheYellowSign, "CarvingTheYellowSign");
		dictLocationConversions.Add(Location.LocationID.HeraldOfTheKing, "HeraldOfTheKing");
		dictLocationConversions.Add(Location.LocationID.TheKingInYellow, "TheKingInYellow");


	    // The Glacier

		dictLocationConversions.Add(Location.LocationID.Avalanche, "Avalanche");
		dictLocationConversions.Add(Location.LocationID.BlackOut, "BlackOut");
		dictLocationConversions.Add(Location.LocationID.BloodInTheSnow, "BloodInTheSnow");
		dictLocationConversions.Add(Location.LocationID.BloodyFootprints, "BloodyFootprints");
		dictLocationConversions.Add(Location.LocationID.BoneCarver, "BoneCarver");
		dictLocationConversions.Add(Location.LocationID.BreakOnThrough, "BreakOnThrough");
		dictLocationConversions.Add(Location.LocationID.CabinFever, "CabinFever");
		dictLocationConversions.Add(Location.LocationID.CallNorthernLights, "CallOfTheNorthernLights");
		dictLocationConversions.Add(Location.LocationID.CorruptedTrapper, "CorruptedTrapper");
		dictLocationConversions.Add(Location.LocationID.TheDirectorsSafe, "DirectorsSafe");
		dictLocationConversions.Add(Location.LocationID.FindingTheTrail, "FindingTheTrail");
		dictLocationConversions.Add(Location.LocationID.HuntingParty, "HuntingParty");
		dictLocationConversions.Add(Location.LocationID.MountainPass, "MountainPass");
		dictLocationConversions.Add(Location.LocationID.IntoTheWild, "IntoTheWild");
		dictLocationConversions.Add(Location.LocationID.TheMidnightSun, "TheMidnightSun");
		dictLocationConversions.Add(Location.LocationID.ImpossibleCavern, "ImpossibleCavern");
		dictLocationConversions.Add(Location.LocationID.ItsGotMe, "ItsGotMe");
		dictLocationConversions.Add(Location.LocationID.LingeringCurse, "LingeringCurse");
		dictLocationConversions.Add(Location.LocationID.MurderInTheNight, "MurderInTheNight");
		dictLocationConversions.Add(Location.LocationID.MysteriousPuzzleBox, "MysteriousPuzzleBox");
		dictLocationConversions.Add(Location.LocationID.PoisonedLand, "PoisonedLand");
		dictLocationConversions.Add(Location.LocationID.RepugnantTome, "RepugnantTome");
		dictLocationConversions.Add(Location.LocationID.RiteOfPassage, "RiteOfPassage");
		dictLocationConversions.Add(Location.LocationID.StrangeReadings, "StrangeReadings");
		dictLocationConversions.Add(Location.LocationID.TheBoilerRoom, "TheBoilerRoom");
		dictLocationConversions.Add(Location.LocationID.TheDoorIsAjar, "TheDoorIsAjar");
		dictLocationConversions.Add(Location.LocationID.TheHunterOfMen, "TheHunterOfMen");
		dictLocationConversions.Add(Location.LocationID.BlackObelisk, "BlackObelisk");
		dictLocationConversions.Add(Location.LocationID.NativeWarning, "NativeWarning");
		dictLocationConversions.Add(Location.LocationID.TheRoadNotTaken, "TheRoadNotTaken");
		dictLocationConversions.Add(Location.LocationID.TheStorm, "TheStorm");
		dictLocationConversions.Add(Location.LocationID.ForceOfNature, "ForceOfNature");
		dictLocationConversions.Add(Location.LocationID.TheTrueHistory, "TheTrueHistory");
		dictLocationConversions.Add(Location.LocationID.ThroughTheIce, "ThroughTheIce");
		dictLocationConversions.Add(Location.LocationID.TooQuiet, "TooQuiet");
		dictLocationConversions.Add(Location.LocationID.Trapped, "Trapped");
		dictLocationConversions.Add(Location.LocationID.UnderConstruction, "UnderConstruction");
		dictLocationConversions.Add(Location.LocationID.VitalInformation, "VitalInformation");
		dictLocationConversions.Add(Location.LocationID.WalkingTheLedge, "WalkingTheLedge");
		dictLocationConversions.Add(Location.LocationID.WhiteOut, "WhiteOut");

		// Final Battle Ithaqua

		dictLocationConversions.Add(Location.LocationID.Ithaqua_Battle1, "Ithaqua1");
		dictLocationConversions.Add(Location.LocationID.Ithaqua_Battle2, "Ithaqua2");
		dictLocationConversions.Add(Location.LocationID.Ithaqua_Battle3, "Ithaqua3");
		// The starting location of this battle uses art whose name does not follow the Ithaqua
		// numbering used just above.
		dictLocationConversions.Add(Location.LocationID.Ithaqua_Start, "AtTheWindow");

		// Under Pyramids

		dictLocationConversions.Add(Location.LocationID.ABygoneEra, "ABygoneEra");
		dictLocationConversions.Add(Location.LocationID.AGuidingSpirit, "AGuidingSpirit");
		dictLocationConversions.Add(Location.LocationID.APrivateParty, "APrivateParty");
		dictLocationConversions.Add(Location.LocationID.DarkHeartOfCairo, "DarkHeartOfCairo");
		dictLocationConversions.Add(Location.LocationID.EventideSurveillance, "EventideSurveillance");
		dictLocationConversions.Add(Location.LocationID.FactsNotTruth, "FactsNotTruth");
		dictLocationConversions.Add(Location.LocationID.HunterOfTheSign, "HunterOfTheSign");
		dictLocationConversions.Add(Location.LocationID.ALostHistory, "LostHistory");
		dictLocationConversions.Add(Location.LocationID.MasterOfAmulets, "MasterOfAmulets");
		dictLocationConversions.Add(Location.LocationID.MenderOfFlesh, "MenderOfFlesh");
		dictLocationConversions.Add(Location.LocationID.MosqueOfIbnTulun, "MosqueOfIbnTulun");
		dictLocationConversions.Add(Location.LocationID.NightJob, "NightJob");
		dictLocationConversions.Add(Location.LocationID.OutOfTheWay, "OutOfTheWay");
		dictLocationConversions.Add(Location.LocationID.ScourTheEarth, "ScourTheEarth");
		dictLocationConversions.Add(Location.LocationID.ScryeTheFuture, "ScryeTheFuture");
		dictLocationConversions.Add(Location.LocationID.ShadowsOutOfTime, "ShadowsOutOfTime");
		// The key and value name different things here; the resource value is what must match the
		// art asset.
		dictLocationConversions.Add(Location.LocationID.ImageOfNephrenKa, "SphinxOfNephrenKa");
		dictLocationConversions.Add(Location.LocationID.StreetProphet, "StreetProphet");
		dictLocationConversions.Add(Location.LocationID.TomeOfAlhazred, "TomeOfAlhazred");
		dictLocationConversions.Add(Location.LocationID.TreasuresOfThePast, "TreasuresOfThePast");
		dictLocationConversions.Add(Location.LocationID.BeyondTheGrave, "BeyondTheGrave");
		dictLocationConversions.Add(Location.LocationID.CaveIn, "CaveIn");
		dictLocationConversions.Add(Location.LocationID.Chakota, "Chakota");
		dictLocationConversions.Add(Location.LocationID.BedouinSpirit, "BedouinSpirit");
		dictLocationConversions.Add(Location.LocationID.CityOfThePillars, "CityOfThePillars");
		dictLocationConversions.Add(Location.LocationID.CurseOfThePharaohs, "CurseOfThePharaohs");
		dictLocationConversions.Add(Location.LocationID.DesertCaravan, "DesertCaravan");
		dictLocationConversions.Add(Location.LocationID.DigSite, "DigSite");
		dictLocationConversions.Add(Location.LocationID.EvilAwakens, "EvilAwakens");
		dictLocationConversions.Add(Location.LocationID.HorrorsOfThePast, "HorrorOfThePast");
		dictLocationConversions.Add(Location.LocationID.MetaphysicalForces, "MetaphysicalForces");
		dictLocationConversions.Add(Location.LocationID.SandStorm, "SandStorm");
		dictLocationConversions.Add(Location.LocationID.BurrowerBeneath, "BurrowerBeneath");
		dictLocationConversions.Add(Location.LocationID.SkinWeed, "SkinWeed");
		dictLocationConversions.Add(Location.LocationID.TheSpiritOfMania, "SpiritOfMania");
		dictLocationConversions.Add(Location.LocationID.WhispererInDarkness, "WhispererInDarkness");
		dictLocationConversions.Add(Location.LocationID.TheHieroglyphist, "TheHieroglyphist");
		dictLocationConversions.Add(Location.LocationID.ThePunishingSun, "ThePunishingSun");
		dictLocationConversions.Add(Location.LocationID.TheVoiceOfThoth, "TheVoiceOfThoth");
		dictLocationConversions.Add(Location.LocationID.WelcomeToEgypt, "WelcomeToEgypt");
		dictLocationConversions.Add(Location.LocationID.TheTatteredQueen, "TheTatteredQueen");
		dictLocationConversions.Add(Location.LocationID.BecomeDeath, "BecomeDeath");
		dictLocationConversions.Add(Location.LocationID.BeyondTheDoorsOfSleep, "BeyondTheDoorsOfSleep");
		dictLocationConversions.Add(Location.LocationID.CharnelVaults, "CharnelVaults");
		dictLocationConversions.Add(Location.LocationID.CylindersOfKadatheron, "CylindersOfKadatheron");
		dictLocationConversions.Add(Location.LocationID.WhereAreWe, "WhereAreWe");
		dictLocationConversions.Add(Location.LocationID.ForgottenOnes, "ForgottenOnes");
		dictLocationConversions.Add(Location.LocationID.HistoricDiscovery, "HistoricDiscovery");
		dictLocationConversions.Add(Location.LocationID.HoldThemOff, "HoldThemOff");
		dictLocationConversions.Add(Location.LocationID.KhopeshOfTheAbyss, "KhopeshOfTheAbyss");
		dictLocationConversions.Add(Location.LocationID.LivingMummy, "LivingMummy");
		dictLocationConversions.Add(Location.LocationID.ParableOfTheFacelessOne, "ParableOfTheFacelessOne");
		dictLocationConversions.Add(Location.LocationID.RottingAway, "RottingAway");
		dictLocationConversions.Add(Location.LocationID.ScreamingOfTheSpheres, "ScreamingOfTheSpheres");
		dictLocationConversions.Add(Location.LocationID.SerpentCrown, "SerpentCrown");
		dictLocationConversions.Add(Location.LocationID.ShadowsOfNephrenKa, "ShadowsOfNephrenKa");
		dictLocationConversions.Add(Location.LocationID.SpeakerForTheDarkPharaoh, "SpeakerForTheDarkPharaoh");
		dictLocationConversions.Add(Location.LocationID.TempleOfTheNeprehnKa, "TempleOfNephrenKa");
		dictLocationConversions.Add(Location.LocationID.ThroneOfThePharaoh, "ThroneOfThePharaoh");
		dictLocationConversions.Add(Location.LocationID.ThroughTheGates, "ThroughTheGates");
		dictLocationConversions.Add(Location.LocationID.UndergroundRiver, "UndergroundRiver");
		dictLocationConversions.Add(Location.LocationID.HallOfTheGods, "HallOfTheGods");

	  	 // Final Battle Under Pyramids

		dictLocationConversions.Add(Location.LocationID.TheDarkPharaohBoss, "DarkPharaoh");
		dictLocationConversions.Add(Location.LocationID.TheBlackDemon, "TheBlackDemon");
		dictLocationConversions.Add(Location.LocationID.GodOfTheBloodyTongue, "GodOfTheBloodyTongue");
		dictLocationConversions.Add(Location.LocationID.DwellerInDarkness, "DwellerInTheDarkness");
		dictLocationConversions.Add(Location.LocationID.TheCrawlingChaos, "CrawlingChaos");
        
        
        // Night At Midnight locations
        
        dictLocationConversions.Add(Location.LocationID.LostCarcosa, "LostCarcosa");
        dictLocationConversions.Add(Location.LocationID.Vhoorl, "Vhoorl");
        dictLocationConversions.Add(Location.LocationID.VortexOfTime, "VortexOfTime");
        }

	/// <summary>
	/// Returns the bare location name, or string.Empty with a log line when the ID is still missing
	/// after a rebuild. Invalid returns string.Empty without logging, because it has an entry.
	/// </summary>
	public static string ConvertLocationToName( Location.LocationID toConvert )
	{
      // A missing key forces a full rebuild before the second check, so an unmapped ID costs a
      // complete refill on every call.
      if ( dictLocationConversions == null || 
           dictLocationConversions.ContainsKey( toConvert ) == false )
      {
          CreateLocationConversions();
      }
      
		// After the rebuild, a still-missing ID is logged and an empty name is returned; the path
		// helpers below then return just their folder prefix.
		if ( dictLocationConversions.ContainsKey( toConvert ) == false )
		{
			Debug.Log( "ImageDatabase.ConvertLocationToName() - Unable to convert ID to resource name: " + toConvert );
			return string.Empty;
		}

		return dictLocationConversions[ toConvert ];
	}
    
	/// <summary>
	/// Background path; for example MountainPass gives "Locations/Backgrounds/MountainPass".
	/// ConvertMapStyleIntoTransitionBGResource depends on this for its ocean, tundra and default
	/// cases.
	/// </summary>
	public static string ConvertLocationToResourceBGPath( Location.LocationID toLoad )
	{
		return "Locations/Backgrounds/" + ConvertLocationToName( toLoad );
	}
	
	/// <summary>
	/// Icon path built from the same name as the background, so one table entry serves both art
	/// folders.
	/// </summary>
	public static string ConvertLocationToResourceIconPath( Location.LocationID toLoad )
	{
		return "Locations/Icons/" + ConvertLocationToName( toLoad );
	}

	/// <summary>
	/// Task image ID to file name under "TaskIcons/". Built lazily like the other tables.
	/// </summary>
	private static Dictionary<Task.ImageID, string> dictTaskImageConversions = null;

	/// <summary>
	/// Fills the task image table; the same Clear-then-Add order applies, and a repeated key would
	/// make Add throw.
	/// </summary>
	private static void CreateTaskImageConversions()
	{
		if ( dictTaskImageConversions == null )
		{
			dictTaskImageConversions = new Dictionary<Task.ImageID, string>();
		}

		dictTaskImageConversions.Clear();

		// Invalid maps to an empty name, so ConvertTaskImageIDToResource returns "TaskIcons/" for
		// it rather than an empty string.
		dictTaskImageConversions.Add( Task.ImageID.Invalid, string.Empty );

		dictTaskImageConversions.Add( Task.ImageID.Museum01, "MuseumTask01" );
		dictTaskImageConversions.Add( Task.ImageID.Museum02, "MuseumTask02" );
		dictTaskImageConversions.Add( Task.ImageID.Museum03, "MuseumTask03" );
		dictTaskImageConversions.Add( Task.ImageID.Museum04, "MuseumTask04" );
		dictTaskImageConversions.Add( Task.ImageID.Museum05, "MuseumTask05" );
		dictTaskImageConversions.Add( Task.ImageID.Museum06, "MuseumTask06" );
		dictTaskImageConversions.Add( Task.ImageID.Museum07, "MuseumTask07" );
		dictTaskImageConversions.Add( Task.ImageID.Museum08, "MuseumTask08" );
		dictTaskImageConversions.Add( Task.ImageID.Museum09, "MuseumTask09" );
		dictTaskImageConversions.Add( Task.ImageID.Museum10, "MuseumTask10" );
		dictTaskImageConversions.Add( Task.ImageID.Museum11, "MuseumTask11" );
		dictTaskImageConversions.Add( Task.ImageID.Museum12, "MuseumTask12" );
		dictTaskImageConversions.Add( Task.ImageID.Museum13, "MuseumTask13" );
		dictTaskImageConversions.Add( Task.ImageID.Museum14, "MuseumTask14" );
		dictTaskImageConversions.Add( Task.ImageID.Museum15, "MuseumTask15" );
		dictTaskImageConversions.Add( Task.ImageID.Museum16, "MuseumTask16" );
		dictTaskImageConversions.Add( Task.ImageID.Museum17, "MuseumTask17" );
		dictTaskImageConversions.Add( Task.ImageID.Museum18, "MuseumTask18" );
		dictTaskImageConversions.Add( Task.ImageID.Museum19, "MuseumTask19" );
		dictTaskImageConversions.Add( Task.ImageID.Museum20, "MuseumTask20" );
		dictTaskImageConversions.Add( Task.ImageID.Museum21, "MuseumTask21" );
		dictTaskImageConversions.Add( Task.ImageID.Museum22, "MuseumTask22" );
		dictTaskImageConversions.Add( Task.ImageID.Museum23, "MuseumTask23" );
		dictTaskImageConversions.Add( Task.ImageID.Museum24, "MuseumTask24" );
		dictTaskImageConversions.Add( Task.ImageID.Museum25, "MuseumTask25" );
		dictTaskImageConversions.Add( Task.ImageID.Museum26, "MuseumTask26" );
		dictTaskImageConversions.Add( Task.ImageID.Museum27, "MuseumTask27" );
		dictTaskImageConversions.Add( Task.ImageID.Museum28, "MuseumTask28" );
		dictTaskImageConversions.Add( Task.ImageID.Museum29, "MuseumTask29" );
		dictTaskImageConversions.Add( Task.ImageID.Museum30, "MuseumTask30" );
		dictTaskImageConversions.Add( Task.ImageID.Museum31, "MuseumTask31" );
		dictTaskImageConversions.Add( Task.ImageID.Museum32, "MuseumTask32" );
		dictTaskImageConversions.Add( Task.ImageID.Museum33, "MuseumTask33" );

		// Ocean
		dictTaskImageConversions.Add( Task.ImageID.Ocean01, "OceanTask01" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean02, "OceanTask02" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean03, "OceanTask03" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean04, "OceanTask04" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean05, "OceanTask05" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean06, "OceanTask06" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean07, "OceanTask07" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean08, "OceanTask08" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean09, "OceanTask09" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean10, "OceanTask10" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean11, "OceanTask11" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean12, "OceanTask12" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean13, "OceanTask13" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean14, "OceanTask14" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean15, "OceanTask15" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean16, "OceanTask16" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean17, "OceanTask17" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean18, "OceanTask18" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean19, "OceanTask19" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean20, "OceanTask20" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean21, "OceanTask21" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean22, "OceanTask22" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean23, "OceanTask23" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean24, "OceanTask24" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean25, "OceanTask25" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean26, "OceanTask26" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean27, "OceanTask27" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean28, "OceanTask28" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean29, "OceanTask29" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean30, "OceanTask30" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean31, "OceanTask31" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean32, "OceanTask32" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean33, "OceanTask33" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean34, "OceanTask34" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean35, "OceanTask35" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean36, "OceanTask36" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean37, "OceanTask37" );
		dictTaskImageConversions.Add( Task.ImageID.Ocean38, "OceanTask38" );

		// OtherWorld
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld01, "OtherWorldTask01" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld02, "OtherWorldTask02" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld03, "OtherWorldTask03" );	
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld04, "OtherWorldTask04" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld05, "OtherWorldTask05" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld06, "OtherWorldTask06" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld07, "OtherWorldTask07" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld08, "OtherWorldTask08" );	
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld09, "OtherWorldTask09" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld10, "OtherWorldTask10" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld11, "OtherWorldTask11" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld12, "OtherWorldTask12" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld13, "OtherWorldTask13" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld14, "OtherWorldTask14" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld15, "OtherWorldTask15" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld16, "OtherWorldTask16" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld17, "OtherWorldTask17" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld18, "OtherWorldTask18" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld19, "OtherWorldTask19" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld20, "OtherWorldTask20" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld21, "OtherWorldTask21" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld22, "OtherWorldTask22" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld23, "OtherWorldTask23" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld24, "OtherWorldTask24" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld25, "OtherWorldTask25" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld26, "OtherWorldTask26" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld27, "OtherWorldTask27" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld28, "OtherWorldTask28" );
		dictTaskImageConversions.Add( Task.ImageID.OtherWorld29, "OtherWorldTask29" );

		// Nyarlathotep
		dictTaskImageConversions.Add( Task.ImageID.RlyehObsidianDoors, "CthulhuRlyeh01" );
		dictTaskImageConversions.Add( Task.ImageID.RlyehHydra, "CthulhuRlyeh02" );
		dictTaskImageConversions.Add( Task.ImageID.RlyehDagon, "CthulhuRlyeh03" );

		// Ithaqua
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua0Task1, "Ithaqua0Task1" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua1Task1, "Ithaqua1Task1" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua1Task2, "Ithaqua1Task2" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua1Task3, "Ithaqua1Task3" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua2Task1, "Ithaqua2Task1" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua2Task2, "Ithaqua2Task2" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua2Task3, "Ithaqua2Task3" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua3Task1, "Ithaqua3Task1" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua3Task2, "Ithaqua3Task2" );
		dictTaskImageConversions.Add( Task.ImageID.Ithaqua3Task3, "Ithaqua3Task3" );
		
		// Tundra
		dictTaskImageConversions.Add( Task.ImageID.Tundra01, "TundraTask01" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra02, "TundraTask02" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra03, "TundraTask03" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra04, "TundraTask04" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra05, "TundraTask05" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra06, "TundraTask06" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra07, "TundraTask07" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra08, "TundraTask08" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra09, "TundraTask09" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra10, "TundraTask10" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra11, "TundraTask11" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra12, "TundraTask12" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra13, "TundraTask13" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra14, "TundraTask14" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra15, "TundraTask15" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra16, "TundraTask16" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra17, "TundraTask17" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra18, "TundraTask18" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra19, "TundraTask19" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra20, "TundraTask20" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra21, "TundraTask21" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra22, "TundraTask22" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra23, "TundraTask23" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra24, "TundraTask24" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra25, "TundraTask25" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra26, "TundraTask26" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra27, "TundraTask27" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra28, "TundraTask28" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra29, "TundraTask29" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra30, "TundraTask30" );
		dictTaskImageConversions.Add( Task.ImageID.Tundra31, "TundraTask31" );


		// Cairo
		dictTaskImageConversions.Add( Task.ImageID.Cairo01, "Desert01" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo02, "Desert02" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo03, "Desert03" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo04, "Desert04" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo05, "Desert05" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo06, "Desert06" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo07, "Desert07" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo08, "Desert08" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo09, "Desert09" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo10, "Desert10" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo11, "Desert11" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo12, "Desert12" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo13, "Desert13" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo14, "Desert14" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo15, "Desert15" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo16, "Desert16" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo17, "Desert17" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo18, "Desert18" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo19, "Desert19" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo20, "Desert20" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo21, "Desert21" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo22, "Desert22" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo23, "Desert23" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo24, "Desert24" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo25, "Desert25" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo26, "Desert26" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo27, "Desert27" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo28, "Desert28" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo29, "Desert29" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo30, "Desert30" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo31, "Desert31" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo32, "Desert32" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo33, "Desert33" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo34, "Desert34" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo35, "Desert35" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo36, "Desert36" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo37, "Desert37" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo38, "Desert38" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo39, "Desert39" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo40, "Desert40" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo41, "Desert41" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo42, "Desert42" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo43, "Desert43" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo44, "Desert44" );
		dictTaskImageConversions.Add( Task.ImageID.Cairo45, "Desert45" );

		// Finale
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDarkPharaoh1, "Pharaoh01" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDarkPharaoh2, "Pharaoh02" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDarkPharaoh3, "Pharaoh03" );

		dictTaskImageConversions.Add( Task.ImageID.DPFinaleBloodyTongue1, "BloodyTongue01" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleBloodyTongue2, "BloodyTongue02" );

		dictTaskImageConversions.Add( Task.ImageID.DPFinaleCrawlingChaos1, "Crawling01" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleCrawlingChaos2, "Crawling02" );

		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDwellerInDarkness1, "Dweller01" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDwellerInDarkness2, "Dweller02" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleDwellerInDarkness3, "Dweller03" );

		dictTaskImageConversions.Add( Task.ImageID.DPFinaleTheBlackDemon1, "BlackDemon01" );
		dictTaskImageConversions.Add( Task.ImageID.DPFinaleTheBlackDemon2, "BlackDemon02" );



	}
	
	/// <summary>
	/// Unlike the other path helpers, the folder prefix is added only on success: an unmapped ID
	/// returns string.Empty, not "TaskIcons/".
	/// </summary>
	public static string ConvertTaskImageIDToResource( Task.ImageID toConvertID )
	{
		// A missing key rebuilds the whole table before the second check, as in the other lazy
		// lookups.
		if ( dictTaskImageConversions == null || 
			 dictTaskImageConversions.ContainsKey( toConvertID ) == false )
		{
			CreateTaskImageConversions();
		}
		
		// Still missing after the rebuild: log and return an empty string without any folder
		// prefix.
		if ( dictTaskImageConversions.ContainsKey( toConvertID ) == false )
		{
			Debug.Log( "ImageDatabase.ConvertTaskImageIDToResource() - Unable to convert ID to resource: " + toConvertID );
			return string.Empty;
		}

		// For example Tundra12 gives "TaskIcons/TundraTask12".
		return "TaskIcons/" + dictTaskImageConversions[ toConvertID ];
	}

	/// <summary>
	/// Monster ID to bare name, used by both the circle and icon paths.
	/// </summary>
	private static Dictionary<Monster.MonsterID, string> dictMonsterConversions = null;

	/// <summary>
	/// Fills the monster table. Unlike the location and task tables it has no Invalid entry, so any
	/// ID not listed, including an empty or default value, is logged as unknown.
	/// </summary>
	private static void CreateMonsterConversions()
	{
		if ( dictMonsterConversions == null )
		{
			dictMonsterConversions = new Dictionary<Monster.MonsterID, string>();
		}
		
		dictMonsterConversions.Clear();
		
		// Values may differ in wording from the keys, as here and for the bloated woman just
		// below; the value must match the art file.
		dictMonsterConversions.Add( Monster.MonsterID.BLACK_MAN, "BlackMan" );
		dictMonsterConversions.Add( Monster.MonsterID.BLOATED_WOMAN, "BloatedLady" );
		dictMonsterConversions.Add( Monster.MonsterID.BLOODY_TONGUE, "BloodyTongue" );
		dictMonsterConversions.Add( Monster.MonsterID.BYAKHEE, "Byakhee" );
		dictMonsterConversions.Add( Monster.MonsterID.CHTHONIAN, "Chthonian" );
		dictMonsterConversions.Add( Monster.MonsterID.CULTIST, "Cultist" );
		dictMonsterConversions.Add( Monster.MonsterID.DARK_YOUNG, "DarkYoung" );
		dictMonsterConversions.Add( Monster.MonsterID.DIMENSIONAL_SHAMBLER, "DimensionalShambler" );
		dictMonsterConversions.Add( Monster.MonsterID.ELDER_THING, "ElderThing" );
		dictMonsterConversions.Add( Monster.MonsterID.FIRE_VAMPIRE, "FireVampire" );
		dictMonsterConversions.Add( Monster.MonsterID.FLYING_POLYP, "FlyingPolyp" );
		dictMonsterConversions.Add( Monster.MonsterID.GHOST, "Ghost" );
		dictMonsterConversions.Add( Monster.MonsterID.GHOUL, "Ghoul" );
		dictMonsterConversions.Add( Monster.MonsterID.HAUNTER_DARK, "HaunterOfTheDark" );
		dictMonsterConversions.Add( Monster.MonsterID.HIGH_PRIEST, "HighPriest" );
		dictMonsterConversions.Add( Monster.MonsterID.HOUND_TINDALOS, "HoundOfTindalos" );
		dictMonsterConversions.Add( Monster.MonsterID.MANIAC, "Maniac" );
		dictMonsterConversions.Add( Monster.MonsterID.MIGO, "Migo" );
		dictMonsterConversions.Add( Monster.MonsterID.DARK_PHARAOH, "DarkPharaoh" );
		dictMonsterConversions.Add( Monster.MonsterID.SHOGGOTH, "Shoggoth" );
		dictMonsterConversions.Add( Monster.MonsterID.VAMPIRE, "Vampire" );
		dictMonsterConversions.Add( Monster.MonsterID.WARLOCK, "Warlock" );
		dictMonsterConversions.Add( Monster.MonsterID.WITCH, "Witch" );
		dictMonsterConversions.Add( Monster.MonsterID.ZOMBIE, "Zombie" );

		// Monster Deck 2
		dictMonsterConversions.Add( Monster.MonsterID.DEEPONE_HYBRID, "DeepOneHybrid" );
		dictMonsterConversions.Add( Monster.MonsterID.DEEPONE, "DeepOne" );
		dictMonsterConversions.Add( Monster.MonsterID.DEEPONE_WARRIOR, "DeepOneWarrior" );
		dictMonsterConversions.Add( Monster.MonsterID.PRIESTOFDAGON, "PriestDagon" );
		dictMonsterConversions.Add( Monster.MonsterID.MARSHDESCENDANT, "MarshDescendant" );
		dictMonsterConversions.Add( Monster.MonsterID.FEEDINGFRENZY, "FeedingFrenzy" );
		dictMonsterConversions.Add( Monster.MonsterID.WRAITH, "Wraith" );
		dictMonsterConversions.Add( Monster.MonsterID.SKELETON, "Skeleton" );
		dictMonsterConversions.Add( Monster.MonsterID.PROTO_SHOGGOTH, "ProtoShoggoth" );
		dictMonsterConversions.Add( Monster.MonsterID.TCHO_TCHO, "TchoTcho" );
		dictMonsterConversions.Add( Monster.MonsterID.TCHO_TCHO_PRIEST, "TchoTchoPriest" );
		dictMonsterConversions.Add( Monster.MonsterID.STARSPAWN,"StarSpawn" );
		dictMonsterConversions.Add( Monster.MonsterID.YIGCULTIST, "CultistOfYig" );
		dictMonsterConversions.Add( Monster.MonsterID.SERPENTPERSON, "SerpentPerson" );
		dictMonsterConversions.Add( Monster.MonsterID.SERPENTWARRIOR, "SerpentWarrior" );
		dictMonsterConversions.Add( Monster.MonsterID.COBRA, "Cobra" );
		dictMonsterConversions.Add( Monster.MonsterID.YIGPRIESTESS, "PriestessOfYig" );
		dictMonsterConversions.Add( Monster.MonsterID.FORMLESS_SPAWN, "FormlessSpawn");
		dictMonsterConversions.Add( Monster.MonsterID.HUNTING_HORROR, "HuntingHorror");

		// Ithaqua: The Wind's Howl !Ithaqua
		dictMonsterConversions.Add( Monster.MonsterID.AKHLUT, "Akhlut");
        dictMonsterConversions.Add( Monster.MonsterID.ALBINO_BYAKHEE, "AlbinoByakhee");
        dictMonsterConversions.Add( Monster.MonsterID.DARKDRUID, "DarkDruid");
        dictMonsterConversions.Add( Monster.MonsterID.GNOPHKEH, "Gnophkeh");
        dictMonsterConversions.Add( Monster.MonsterID.GRIZZLY, "Grizzly");
        dictMonsterConversions.Add( Monster.MonsterID.STORMCROW, "StormCrow");
        dictMonsterConversions.Add( Monster.MonsterID.WOLF_PACK, "WolfPack");
        dictMonsterConversions.Add( Monster.MonsterID.YETI, "Yeti");
        dictMonsterConversions.Add( Monster.MonsterID.ANCIENT_YETI, "AncientYeti");
        dictMonsterConversions.Add( Monster.MonsterID.ITHAQUACULTIST, "IthaquaCultist");
        // The value is shorter than the key; lookups by value, not by enum name, find the file.
        dictMonsterConversions.Add( Monster.MonsterID.RIOT_MONSTER, "Riot");
        dictMonsterConversions.Add( Monster.MonsterID.LUNATIC, "Lunatic");
        
        // Night At Midnight
        dictMonsterConversions.Add( Monster.MonsterID.KING_IN_YELLOW, "TheKingInYellow");
        
        // Under the Pyramids
        dictMonsterConversions.Add( Monster.MonsterID.DP_BLOATEDWOMAN, "BloatedWoman");
        dictMonsterConversions.Add( Monster.MonsterID.DP_CULTIST, "CultistOfDarkPharaoh");
        dictMonsterConversions.Add( Monster.MonsterID.DARK_ATTENDANTS, "DarkAttendants");
        dictMonsterConversions.Add( Monster.MonsterID.FATHER_OF_BATS, "FatherOfBats");
        dictMonsterConversions.Add( Monster.MonsterID.LIVING_MUMMY, "LivingMummy");
        dictMonsterConversions.Add( Monster.MonsterID.SHUGERON, "Shugeron");
        dictMonsterConversions.Add( Monster.MonsterID.SKINLESS_ONE, "SkinlessOne");
        dictMonsterConversions.Add( Monster.MonsterID.SPAWN_OF_SEBACK, "SpawnOfSebak");
        dictMonsterConversions.Add( Monster.MonsterID.TELLER_OF_TALES, "TellerOfTales");
    }
	
	/// <summary>
	/// Returns the bare monster name, or string.Empty with a log line when the ID is still missing
	/// after a rebuild.
	/// </summary>
	public static string ConvertMonsterToName( Monster.MonsterID toConvertID )
	{
		// A missing key rebuilds the whole table before the second check, so adding an entry to
		// CreateMonsterConversions is all a new monster needs here.
		if ( dictMonsterConversions == null || 
			 dictMonsterConversions.ContainsKey( toConvertID ) == false )
		{
			CreateMonsterConversions();
		}
		
		// Still missing after the rebuild: log and return an empty name, which the path helpers
		// turn into a bare folder prefix.
		if ( dictMonsterConversions.ContainsKey( toConvertID ) == false )
		{
			Debug.Log( "ImageDatabase.ConvertMonsterToName() - Unable to convert ID to resource name: " + toConvertID );
			return string.Empty;
		}

		return dictMonsterConversions[ toConvertID ];
	}

	/// <summary>
	/// Circle portrait path; for example GHOUL gives "Monsters/Circle/Ghoul".
	/// </summary>
	public static string ConvertMonsterToCircleResource( Monster.MonsterID toConvert )
	{
		return "Monsters/Circle/" + ConvertMonsterToName( toConvert );
	}
    
	/// <summary>
	/// Small icon path built from the same name; an unknown monster gives "Monsters/Icon/".
	/// </summary>
	public static string ConvertMonsterToIconResource( Monster.MonsterID toConvert )
    {
		return "Monsters/Icon/" + ConvertMonsterToName( toConvert );
	}

    /// <summary>
    /// Maps an item, spell, relic or investigator ability to the animation for its effect. Many IDs
    /// share one animation, so this is a many-to-one switch with no table behind it.
    /// </summary>
    public static string ConvertInventoryEffectToAnimation( InventoryItem.InventoryID toConvert )
    {
        switch ( toConvert )
        {
            // A clue's effect is a reroll, so it shares the Reroll animation with the researcher
            // ally entry in the notification table.
            case InventoryItem.InventoryID.Clue:
                return "Reroll";
            case InventoryItem.InventoryID.Common_38Revolver:
            case InventoryItem.InventoryID.Common_45Automatic:
            case InventoryItem.InventoryID.Common_Axe:
            case InventoryItem.InventoryID.Common_OldJournal:
            case InventoryItem.InventoryID.Common_Knife:
            case InventoryItem.InventoryID.Common_Lantern:
            case InventoryItem.InventoryID.Common_LuckyCigarette:
                return "AddYellow";
            case InventoryItem.InventoryID.Common_Dynamite:
            case InventoryItem.InventoryID.Unique_AlienStatue:
            case InventoryItem.InventoryID.Unique_BookOfDzyan:
            case InventoryItem.InventoryID.Unique_CultesDesGoules:
            case InventoryItem.InventoryID.Unique_LampOfAlhazred:
            case InventoryItem.InventoryID.Unique_NamelessCults:
            case InventoryItem.InventoryID.Unique_RubyOfRlyeh:
            case InventoryItem.InventoryID.Unique_TheKingInYellow:
                return "AddRed";
            case InventoryItem.InventoryID.Unique_Necronomicon:
                return "AddRedClue";
            case InventoryItem.InventoryID.Common_TommyGun:
            case InventoryItem.InventoryID.Unique_SwordOfGlory:
                return "AddRedYellow";
            case InventoryItem.InventoryID.Common_Shotgun:
                return "DieToPeril";
            case InventoryItem.InventoryID.Unique_BlueWatcherOfThePyramid:
                return "DieToLore";
            case InventoryItem.InventoryID.Spell_BindMonster:
            case InventoryItem.InventoryID.Unique_FluteOfTheOuterGods:
            case InventoryItem.InventoryID.Relic_LightningGun:
                return "DefeatMonster";
            case InventoryItem.InventoryID.Spell_VoiceOfRa:
                return "DieToAny";
            case InventoryItem.InventoryID.Unique_HealingStone:
                return "SanityStaminaMax";
            case InventoryItem.InventoryID.Spell_CloudMemory:
                return "SanityMax";    
            case InventoryItem.InventoryID.Spell_FindGate:
            // An investigator entry shares the gate animation with a spell, so investigator
            // abilities can reuse item effect art.
            case InventoryItem.InventoryID.Investigator_Dreamer:
                return "GateOpens";
            case InventoryItem.InventoryID.Spell_EnchantWeapon:
            case InventoryItem.InventoryID.Spell_FleshWard:
            case InventoryItem.InventoryID.Spell_MistsOfReleh:
            case InventoryItem.InventoryID.Spell_RedSignOfShuddeMell:
            case InventoryItem.InventoryID.Spell_Shrivelling:
            case InventoryItem.InventoryID.Spell_Wither:
                return "SpellLock1";
            case InventoryItem.InventoryID.Spell_DreadCurseOfAzathoth:
                return "SpellLock2";
            case InventoryItem.InventoryID.Spell_Heal:
				return "StaminaMax";
            case InventoryItem.InventoryID.Common_Whiskey:
                return "Sanity1";
            case InventoryItem.InventoryID.Common_Food:
                return "Stamina1";
            case InventoryItem.InventoryID.Relic_CabalaOfSaboth:
            // A relic and an investigator ability share this animation.
            case InventoryItem.InventoryID.Investigator_Actress:
                return "RestoreGreen";
            case InventoryItem.InventoryID.Investigator_Psychic:
                return "Midnight";
            // Any ID not listed, including Invalid, logs a warning and returns an empty name, so
            // LoadEffectIconForInventory then plays nothing.
            default:
                Debug.LogWarning( "QuickIconView.ConvertInventoryEffectToAnimation() - Unable to Convert InventoryID: " + toConvert + " to icon)" );
                break;
        }
		return string.Empty;
	}

    /// <summary>
    /// Maps an item to the animation of its card art. Most names repeat the enum member, but some
    /// are shortened (Cigarette, BlueWatcher, DreadCurse, RedSign, CabalaSaboth, KingInYellow), so
    /// the case must be checked, not the enum text.
    /// </summary>
    public static string ConvertInventoryItemToAnimation( InventoryItem.InventoryID toConvert )
    {
        switch ( toConvert )
        {
            // A clue has its own token art instead of a Common_ or Unique_ style name.
            case InventoryItem.InventoryID.Clue:
                return "ClueToken";
            case InventoryItem.InventoryID.Common_38Revolver: 
                return "Common_38Revolver";
            case InventoryItem.InventoryID.Common_45Automatic: 
                return "Common_45Automatic";
            case InventoryItem.InventoryID.Common_Axe: 
                return "Common_Axe";
            case InventoryItem.InventoryID.Common_Dynamite: 
                return "Common_Dynamite";
            case InventoryItem.InventoryID.Common_Food: 
                return "Common_Food";
            case InventoryItem.InventoryID.Common_OldJournal: 
                return "Common_OldJournal";
            case InventoryItem.InventoryID.Common_Knife: 
                return "Common_Knife";
            case InventoryItem.InventoryID.Common_Lantern: 
                return "Common_Lantern";
            case InventoryItem.InventoryID.Common_LuckyCigarette: 
                return "Common_Cigarette";
            case InventoryItem.InventoryID.Common_Shotgun: 
                return "Common_Shotgun";
            case InventoryItem.InventoryID.Common_TommyGun: 
                return "Common_TommyGun";
            case InventoryItem.InventoryID.Common_Whiskey: 
                return "Common_Whiskey";
            case InventoryItem.InventoryID.Unique_AlienStatue: 
                return "Unique_AlienStatue";
            case InventoryItem.InventoryID.Unique_BlueWatcherOfThePyramid: 
                return "Unique_BlueWatcher";
            case InventoryItem.InventoryID.Unique_BookOfDzyan: 
                return "Unique_BookOfDzyan";
            case InventoryItem.InventoryID.Unique_CultesDesGoules: 
                return "Unique_CultesDesGoules";
            case InventoryItem.InventoryID.Unique_FluteOfTheOuterGods: 
                return "Unique_FluteOfTheOuterGods";
            case InventoryItem.InventoryID.Unique_HealingStone: 
                return "Unique_HealingStone";
            case InventoryItem.InventoryID.Unique_LampOfAlhazred: 
                return "Unique_LampOfAlhazred";
            case InventoryItem.InventoryID.Unique_NamelessCults: 
                return "Unique_NamelessCults";
            case InventoryItem.InventoryID.Unique_Necronomicon: 
                return "Unique_Necronomicon";
            case InventoryItem.InventoryID.Unique_RubyOfRlyeh: 
                return "Unique_RubyOfRlyeh";
            case InventoryItem.InventoryID.Unique_SwordOfGlory: 
                return "Unique_SwordOfGlory";
            case InventoryItem.InventoryID.Unique_TheKingInYellow: 
                return "Unique_KingInYellow";
            case InventoryItem.InventoryID.Spell_BindMonster: 
                return "Spell_BindMonster";
            case InventoryItem.InventoryID.Spell_CloudMemory: 
                return "Spell_CloudMemory";
            case InventoryItem.InventoryID.Spell_DreadCurseOfAzathoth: 
                return "Spell_DreadCurse";
            case InventoryItem.InventoryID.Spell_EnchantWeapon: 
                return "Spell_EnchantWeapon";
            case InventoryItem.InventoryID.Spell_FindGate: 
                return "Spell_FindGate";
            case InventoryItem.InventoryID.Spell_FleshWard: 
                return "Spell_FleshWard";
            case InventoryItem.InventoryID.Spell_Heal: 
                return "Spell_Heal";
            case InventoryItem.InventoryID.Spell_MistsOfReleh: 
                return "Spell_MistsOfReleh";
            case InventoryItem.InventoryID.Spell_RedSignOfShuddeMell: 
                return "Spell_RedSign";
            case InventoryItem.InventoryID.Spell_Shrivelling: 
                return "Spell_Shrivelling";
            case InventoryItem.InventoryID.Spell_VoiceOfRa: 
                return "Spell_VoiceOfRa";
            case InventoryItem.InventoryID.Spell_Wither: 
                return "Spell_Wither";
            case InventoryItem.InventoryID.Relic_CabalaOfSaboth:
                return "Relic_CabalaSaboth";
            case InventoryItem.InventoryID.Relic_LightningGun:
                return "Relic_LightningGun";
            // Investigator entries and any other ID without a case land here; the warning is
            // logged and the empty return means no icon is played.
            default:
                Debug.LogWarning( "ActionIconView.ConvertInventoryItemToAnimation() - Unable to convert ID: " + toConvert + " to icon" );
                break;
        }
		return string.Empty;
    }

	/// <summary>
	/// Returns a full resource path for inventory entries that stand for investigators or allies.
	/// It goes through the shared name tables so these paths match the square portraits used
	/// elsewhere; other item IDs are not handled here.
	/// </summary>
	public static string ConvertInventoryItemToResource( InventoryItem.InventoryID toConvert )
	{
		switch (toConvert)
		{
			// Invalid returns string.Empty without a warning, unlike unknown IDs in the default
			// case.
			case InventoryItem.InventoryID.Invalid: return string.Empty;

			// Investigators
			case InventoryItem.InventoryID.Investigator_Professor: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.PROFESSOR);
			// Each investigator case maps the inventory ID to the matching investigator ID and
			// reuses its square portrait; for example Investigator_Professor gives
			// "Investigators/Square/Professor". Every investigator ID named in these cases has an
			// entry in CreateInvestigatorDictionary.
			case InventoryItem.InventoryID.Investigator_Photographer: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.PHOTOGRAPHER);
			case InventoryItem.InventoryID.Investigator_Gangster: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.GANGSTER);
			case InventoryItem.InventoryID.Investigator_Doctor: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.DOCTOR);
			case InventoryItem.InventoryID.Investigator_Psychologist: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.PSYCHOLOGIST);
			case InventoryItem.InventoryID.Investigator_PrivateEye: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.PRIVATE_EYE);
			case InventoryItem.InventoryID.Investigator_Researcher: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.RESEARCHER);
			case InventoryItem.InventoryID.Investigator_Drifter: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.DRIFTER);
			case InventoryItem.InventoryID.Investigator_Handyman: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.HANDYMAN);
			case InventoryItem.InventoryID.Investigator_Dilettante: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.DILETTANTE);
			case InventoryItem.InventoryID.Investigator_Entertainer: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.ENTERTAINER);
			case InventoryItem.InventoryID.Investigator_Psychic: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.PSYCHIC);
			case InventoryItem.InventoryID.Investigator_Actress: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.ACTRESS);
			case InventoryItem.InventoryID.Investigator_Urchin: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.URCHIN);
			case InventoryItem.InventoryID.Investigator_MartialArtist: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.MARTIALARTIST);
			case InventoryItem.InventoryID.Investigator_Dreamer: return InventoryInvestigator + ConvertInvestigatorToName (Investigator.InvestigatorID.DREAMER);
				
				
			// Allies
			case InventoryItem.InventoryID.Ally_FortuneTeller: return InventoryAlly + ConvertAllyToName( Ally.AllyID.FORTUNE_TELLER );
			// Ally cases use the ally table; each ally ID named here has an entry, so
			// ConvertAllyToName returns a name rather than null. For example Ally_MonsterHunter
			// gives "Allies/Square/" followed by that ally's name.
			case InventoryItem.InventoryID.Ally_MonsterHunter: return InventoryAlly + ConvertAllyToName( Ally.AllyID.MONSTER_HUNTER );
			case InventoryItem.InventoryID.Ally_Researcher: return InventoryAlly + ConvertAllyToName( Ally.AllyID.RESEARCHER );
			
			// Any other item, including ordinary items and spells, logs a warning and returns an
			// empty string instead of a path.
			default:
				Debug.LogWarning( "ActionIconView.ConvertInventoryItemToAnimation() - Unable to convert ID: " + toConvert + " to icon" );
				break;
		}
		return string.Empty;
	}


	/// <summary>
	/// Notification type to animation name for the single-argument ConvertNotificationToAnimation
	/// and the fallback path of the two-argument overload.
	/// </summary>
	private static Dictionary<GameNotification.GameNotificationType, string> dictNotificationConversions = null;

	/// <summary>
	/// Fills the notification table. Many types share one animation, so a new type usually needs
	/// only one Add pointing at an existing name; a repeated key would make Add throw.
	/// </summary>
	private static void CreateNotificationConversions()
	{
		if ( dictNotificationConversions == null )
		{
			dictNotificationConversions = new Dictionary<GameNotification.GameNotificationType, string>();
		}
		
		dictNotificationConversions.Clear();

		// Unlike the other entries this value carries a folder part; it is passed to PlayAnim as
		// is, just like the other values.
		dictNotificationConversions.Add( GameNotification.GameNotificationType.DiscardClueOrDevoured, 		"Inventory/ClueToken" );
        
        // Unique items
        dictNotificationConversions.Add( GameNotification.GameNotificationType.UniqueItemCurrent, 			"TypeUnique" );
        // All unique-item notification variants share one type animation, whoever they affect.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.UniqueItemAll, 				"TypeUnique" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.UniqueItemsUsable, 			"TypeUnique" );

        // Common items
        dictNotificationConversions.Add( GameNotification.GameNotificationType.CommonItemAll, 				"TypeCommon" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.CommonItemCurrent, 			"TypeCommon" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.CommonItemsUsable, 			"TypeCommon" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DiscardCommonOrDevoured, 	"TypeCommon" );

        // Spells
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SpellAll, 					"TypeSpell" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SpellCurrent, 				"TypeSpell" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SpellItemsUsable, 			"TypeSpell" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DiscardSpellOrDevoured, 		"TypeSpell" );

        // Clues
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClueAll, 					"TypeClue" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClueCurrent, 				"TypeClue" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClueTarget, 					"TypeClue" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClueItemsUsable,             "TypeClue" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.Relic,		                        "TypeRelic" );

        // Resetting adventures reuses a storm animation that is also a location name.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ResetAdventures,                     "SandStorm" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.RandomInventoryAll,                  "InventoryLoss" );        
        dictNotificationConversions.Add( GameNotification.GameNotificationType.RandomInventoryCurrent,              "InventoryLoss" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.InvestigatorLosesTurnCurrent,        "LoseTurn" );
        
        dictNotificationConversions.Add( GameNotification.GameNotificationType.StaminaAll,                          "Stamina" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.StaminaCurrent,                      "Stamina" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.StaminaCurrentFull,                  "Stamina" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.SanityAll,                           "Sanity" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SanityCurrent,                       "Sanity" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SanityCurrentFull,                   "Sanity" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.Doom,                                "Doom" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClockAdvance,                          "ClockAdvance" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.ElderSign,                           "ElderSign" );

        // The fortune teller ally and a spell lock share the first spell-lock animation.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.AllyAbility_FortuneTeller,           "SpellLock1" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.SpellLock,                           "SpellLock1" );

        // Converting a die result to any face, lore or peril, a clue reroll and the researcher
        // investigator ability all show the same animation.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ResultToAny,                          "Any" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ResultToLore,                        "Any" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ResultToPeril,                       "Any" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.ClueReroll,                          "Any" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.InvestigatorAbility_Researcher,     "Any" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.AllyAbility_Emissary,                "Terror" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.InvestigatorAbility_Professor,       "Terror" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.InvestigatorAbility_Gangster,        "Terror" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.TerrorEffect,                        "Terror" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.InvestigatorAbility_Photographer,    "Investigation"	);

        dictNotificationConversions.Add( GameNotification.GameNotificationType.TrophyCurrent,                       "Trophy" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.TrophyAll,                           "Trophy" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.TrophyTarget,                        "Trophy" );
        
        // Types with no visible effect map to a "Nothing" animation, so they play something
        // instead of being logged as unknown.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.AllyAbility_Priestess,              "Nothing" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.LingeringNoEffect,                  "Nothing" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.Midnight,                            "Midnight" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.GateOpens,                           "GateOpens" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.AncientEgyptAppears,                 "GateOpens" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.AllyAbility_Researcher,              "Reroll" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.AllyAbility_MonsterHunter,				"MonsterAppears" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.Monster,                              "MonsterAppears" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.MonsterFormlessSpawn,               "MonsterAppears" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.MonsterLunaticSpawn,                 "MonsterAppears" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.MonsterSpecific,                     "MonsterAppears" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.MummiesAppear,                       "MonsterAppears" );

        // These names match those from ConvertDieLockTypeToAnimName, so die notifications and die
        // lock icons show the same art.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DieRed,                              "DieLock_Red"    );
        // Releasing all locks reuses the green lock animation.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.GlobalReleaseLocks,                 "DieLock_Green"  );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DieGreen,                            "DieLock_Green"  );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DieYellow,                           "DieLock_Yellow" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.GlobalLockAllies,                        "Ally_Locked"    );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.EntryEffect,                         "EntryEffect" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.CurrentInvestigatorStuck,            "EntryEffect" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.Amulet1,                             "Relic_Amulet1" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.Amulet2,                             "Relic_Amulet2" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.Amulet3,                             "Relic_Amulet3" );

        // The die pool bank notification uses relic art.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DiePoolBank,                         "Relic_MapAward" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.Supply,                              "TypeSupply" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.AshlyDied,                           "Devoured" );
        dictNotificationConversions.Add( GameNotification.GameNotificationType.DevourCurrentInvestigator,           "Devoured" );

        dictNotificationConversions.Add( GameNotification.GameNotificationType.StormEffect,                         "StormEffect" );

        // Losing an ally shares the devoured animation with investigator deaths.
        dictNotificationConversions.Add( GameNotification.GameNotificationType.Ally_Lost,                           "Devoured" );


	}

	/// <summary>
	/// Returns the animation for a notification type, or string.Empty with a log line when the type
	/// is still missing after a rebuild. The two-argument overload falls back to this method for
	/// every case it does not settle.
	/// </summary>
	public static string ConvertNotificationToAnimation( GameNotification.GameNotificationType toConvertID )
	{
		// A missing key rebuilds the whole table before the second check, as in the other lazy
		// lookups.
		if ( dictNotificationConversions == null || 
			 dictNotificationConversions.ContainsKey( toConvertID ) == false )
		{
			CreateNotificationConversions();
		}
		
		// Still missing after the rebuild: log and return an empty name, so LoadIcon plays nothing
		// for that type.
		if ( dictNotificationConversions.ContainsKey( toConvertID ) == false )
		{
			Debug.Log( "ImageDatabase.ConvertNotificationToAnimation() - Unable to convert ID to resource: " + toConvertID );
			return string.Empty;
		}

		return dictNotificationConversions[ toConvertID ];
	}

    /// <summary>
    /// Refines the animation with an extra value whose meaning depends on the type; any case not
    /// settled here, or any type not listed, falls through to the table lookup.
    /// </summary>
    public static string ConvertNotificationToAnimation( GameNotification.GameNotificationType toConvertID, int data )
    {
        switch ( toConvertID )
        {
            // handle the different color cases...
            case GameNotification.GameNotificationType.DieRed: if ( data > 0 ) return "AddRed"; break;
            // For DieRed and DieYellow a positive value means dice are added: DieRed with data 2
            // returns "AddRed", while data 0 or below breaks out and the table gives
            // "DieLock_Red". DieGreen has no case here and always gets the lock animation from the
            // table.
            case GameNotification.GameNotificationType.DieYellow: if ( data > 0 ) return "AddYellow"; break;
            // handle the different type cases...
            case GameNotification.GameNotificationType.LingeringInventoryTypeLock:
            // Both lingering inventory types share the code below; for them, data is read as a
            // LingeringEffectId unless the special value checked next applies.
            case GameNotification.GameNotificationType.LingeringInventoryTypeOnly:  
                // This value is checked before the enum cast and only for the Lock type, so for
                // that type it returns the expedition leader ally's name even if the value also
                // matches a LingeringEffectId member; the TypeOnly type with the same value goes
                // on to the cast.
                if ( toConvertID == GameNotification.GameNotificationType.LingeringInventoryTypeLock && data == 20 ) 
                {
                    return ConvertAllyToName( Ally.AllyID.EXPEDITION_LEADER );
                }
                // The cast does not range-check: a value with no matching member simply matches no
                // case. For example TypeOnly with data cast equal to Spell returns "TypeSpell".
                switch ( (LingeringEffect.LingeringEffectId) data )
                {
                    case LingeringEffect.LingeringEffectId.Clue:        return "TypeClue";
                    case LingeringEffect.LingeringEffectId.CommonItem:  return "TypeCommon";
                    case LingeringEffect.LingeringEffectId.Spell:       return "TypeSpell";
                    case LingeringEffect.LingeringEffectId.UniqueItem:  return "TypeUnique";
                    case LingeringEffect.LingeringEffectId.NoEffect:    return "Nothing";
                }
                // A value that matched no inner case ends up here; neither lingering inventory
                // type has an entry in the table, so the fallback below logs and returns an empty
                // string.
                break;
        }
        
        // Shared fallback for the unsettled die cases, the unmatched lingering values and every
        // other notification type.
        return ConvertNotificationToAnimation( toConvertID );
    }

}
