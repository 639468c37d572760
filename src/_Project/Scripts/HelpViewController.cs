/*
 * Runs an in-game help guide. The first call to Instance finds the object tagged HelpGuide, builds
 * an ordered list of HelpItem entries, and fills a scroll-list table of contents from that list in
 * the same order, so row i and listHelpItems[i] refer to the same topic. Show moves the main
 * camera onto this object and pins the sidebar and close button to the screen edges. Every way of
 * navigating (next, previous, a list click, CurrentHelpIndex, or Show with a page) only changes
 * currentIndex and then starts CoroutineLoadCurrentIndex. That coroutine clamps the index, swaps
 * the page clone and the shared image, and unlocks the controls a frame later. CloseHelp puts the
 * camera back and raises Close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpViewController : MonoBehaviour
{
    /// <summary>
    /// Tag that the Instance getter searches for. The help root in the scene must carry it, or
    /// Instance logs a warning and returns null.
    /// </summary>
    public const string kTag = "HelpGuide";
    
    // holds all help screens
    public GameObject parentHelp;
    
    // help buttons
    public UIButton buttonNext;
    /// <summary>
    /// Next and Prev are hidden at the end and the start of the list. While a page loads, they and
    /// the list are made unclickable.
    /// </summary>
    public UIButton buttonPrev;
    /// <summary>
    /// Hidden by CloseHelp and shown again only at the end of a completed page load.
    /// </summary>
    public UIButton buttonClose;
    /// <summary>
    /// Activated only for entries whose vidToPlay is not VideoType.Invalid.
    /// </summary>
    public UIButton buttonPlayVideo;
    
    // table of contents (left hand side scroll list)
    public UIScrollList listTableOfContents;

    /// <summary>
    /// Each entry's image is loaded into this one material through ResourceWrapper. CleanupMemory
    /// and empty image paths withdraw its pending texture request.
    /// </summary>
    public Material matImageMaterial;        // reused
    public GameObject prefabListItem;        // every list item is a new instance of this object
    /// <summary>
    /// Each instantiated page is parented here and placed at this transform's local origin.
    /// </summary>
    public Transform pageSpawnPoint;
    /// <summary>
    /// LayoutScreen moves only the x of this object, so it lines up with the screen's left edge.
    /// </summary>
    public GameObject sideBarParentObj;

    // list text styles
    public Color colorCategory;
    /// <summary>
    /// The Category font, colour and size apply to entries with isSubCatgory false; the SubCategory
    /// set applies to all the others.
    /// </summary>
    public Material matFontCategory;
    public TextAsset txtFontCategory;
    public float categoryCharSize;
    public Color colorSubCategory;
    public Material matFontSubCategory;
    public TextAsset txtFontSubCategory;
    public float subCategoryCharSize;

    // overview
    public GameObject Overview;
    /// <summary>
    /// Each page object in these groups is given to one HelpItem in SetupHelpList and cloned with
    /// Instantiate when that entry is shown. Show(GameObject) finds an entry by comparing against
    /// these exact references.
    /// </summary>
    public GameObject OverviewObjective;
    public GameObject OverviewAdventures;
    public GameObject OverviewElderSigns;
    public GameObject OverviewLoseGame;

    // investigators
    public GameObject Investigators;
    public GameObject InvestgatorsTeamSetup;
    public GameObject InvestigatorsGameTurn;
    public GameObject InvestigatorSanityStamina;
    public GameObject InvestigatorSpecialAbilities;
    public GameObject InvestigatorStartingItems;
    public GameObject InvestigatorTrophies;

    // hud
    public GameObject HUD;
    public GameObject HUDElderSign;
    public GameObject HUDDoomTrack;
    public GameObject HUDAncientOne;
    public GameObject HUDClock;
    public GameObject HUDPauseMenu;
    public GameObject HUDTeamStatus;
    public GameObject HUDAbilityIcon;
    public GameObject HUDInventoryIcon;

    // map
    public GameObject Map;
    public GameObject MapMarkers;
    public GameObject MapMarkerRings;
    public GameObject MapQuickIcons;
    public GameObject MapPreviewPane;
    public GameObject MapEntrance;

    // tasks
    public GameObject Tasks;
    public GameObject TaskRequirements;
    public GameObject TaskResults;
    public GameObject TaskMonsters;
    public GameObject TaskMonsterDeath;
    public GameObject TaskOrderedTasks;

    // adventures
    public GameObject Adventure;
    public GameObject AdventureInfo;
    public GameObject AdventureGlyphs;
    public GameObject AdventureSpecialGlyphs;
    public GameObject AdventureWildGlyph;
    public GameObject AdventureCompletingTasks;
    public GameObject AdventureFailTasks;
    public GameObject AdventureFocusing;
    public GameObject AdventureRewards;
    public GameObject AdventurePenalties;
    public GameObject AdventureTerror;
    public GameObject AdventureEntryEffects;

    // cards
    public GameObject Midnight;

    // expansions
    public GameObject Expansions;
    // Cthulhu
    public GameObject CthulhuExp;
    public GameObject CthulhuInvestigatePool;
    public GameObject CthulhuRelics;
    public GameObject CthulhuRlyeh;
    public GameObject CthulhuAmulet;

    // Ithaqua
    public GameObject IthaquaExp;
    public GameObject IthaquaSupply;
    public GameObject IthaquaTundra;
    public GameObject IthaquaIcyWinds;
    public GameObject IthaquaStoryEffects;

    // Pharaoh
    public GameObject DarkPharaohExp;
    public GameObject DarkPharaohAllies;
    public GameObject DarkPharaohAllyAbilities;
    public GameObject DarkPharaohAllyAdventures;
    public GameObject DarkPharaohLingeringEffects;

    // inventory
    public GameObject Inventory;
    public GameObject InventoryCommon;
    public GameObject InventoryUnique;
    public GameObject InventorySpells;
    public GameObject InventoryClue;
    public GameObject InventoryAlterGlyph;
    public GameObject InventoryHealing;
    public GameObject InventoryFindGate;
    public GameObject InventoryDefeatMonster;

    // abilities
    public GameObject Abilities;
    public GameObject AbilitiesHealing;
    public GameObject AbilitiesExtraItems;
    public GameObject AbilitiesAlterGlyphs;
    public GameObject AbilitiesGainGlyphs;
    public GameObject AbilitiesImmunity;
    public GameObject AbilitiesTasks;
    public GameObject AbilitiesPickInventory;

    /// <summary>
    /// Raised as the last step of CloseHelp. Starting with an empty handler means it can be invoked
    /// when nobody has subscribed.
    /// </summary>
    public event System.Action Close = () => { };

    /// <summary>
    /// Assigned only by the Instance getter. Awake compares against it to remove a second
    /// controller.
    /// </summary>
    private static HelpViewController _instance = null;
    public static HelpViewController Instance
    {
        // The first successful access finds the tagged object, caches its component, and builds
        // both the entry list and the table of contents; later accesses return the cache. A failed
        // lookup caches nothing, so the next access searches again.
        get
        {
            if(_instance != null)
                return _instance;

            GameObject tagObj = GameObject.FindGameObjectWithTag(HelpViewController.kTag);

            if(tagObj == null)
            {
                Debug.LogWarning("Trying to access help guide where none exists");
                return null;
            }

            // If the tagged object lacks this component, _instance ends up null here, and the next
            // access repeats the search.
            _instance = tagObj.GetComponent<HelpViewController>();

            if(_instance == null)
            {
                Debug.LogWarning("Unable to locate help guide component on game object");
                return null;
            }
            // SetupHelpList must run first so the list is non-empty and PopulateTableOfContents
            // skips its own rebuild branch. That branch calls LayoutScreen, which needs the camera
            // that only Startup assigns.
            _instance.SetupHelpList();
            _instance.PopulateTableOfContents();
            return _instance;
        }
    }

    /// <summary>
    /// True while the help root is active, including all of its parents.
    /// </summary>
    public bool Showing { get { return parentHelp.activeInHierarchy; } }

    /// <summary>
    /// The order of this list is the navigation order, and it matches the table of contents rows
    /// one to one.
    /// </summary>
    private List<HelpItem> listHelpItems = new List<HelpItem>();
    /// <summary>
    /// The live clone of the shown entry's page. It is replaced on each load and destroyed by
    /// CleanupMemory.
    /// </summary>
    private GameObject currentPage = null;
    /// <summary>
    /// Set by Startup: the camera that is moved to the help view, and the position that CloseHelp
    /// restores it to.
    /// </summary>
    private Camera _camMain;
    private Vector3 _v3CamReturnPos;

    /// <summary>
    /// Index into listHelpItems. It may be written out of range, because CoroutineLoadCurrentIndex
    /// clamps it to 0..Count-1 before use.
    /// </summary>
    private int currentIndex;

    public int CurrentHelpIndex
    {
        get { return this.currentIndex; }
        // Setting this starts a load without a sound effect. Out-of-range values are clamped by
        // the coroutine: for example, 200 with 79 entries shows entry 78.
        set
        {
            this.currentIndex = value;
            StartCoroutine(CoroutineLoadCurrentIndex());
        }
    }
    
    // Unity callbacks
    
    void Awake()
    {
        // Only compares with an instance the getter has already cached. A later controller then
        // destroys its whole GameObject, not just this component.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        // Resets to the first entry when the component starts.
        currentIndex = 0;
    }

    public void NextTopic()
    {
        // The clamp keeps the index on the last entry. With 79 entries, 78 becomes 79 and is set
        // back to 78, and the coroutine then hides Next.
        currentIndex++;
        if(currentIndex >= listHelpItems.Count - 1)
            currentIndex = listHelpItems.Count - 1;
        
        AudioManager.Instance.PlaySFx( AudioManager.Instance.helpGuideNext );
        StartCoroutine(CoroutineLoadCurrentIndex());

    }

    public void PrevTopic()
    {
        // Stepping back from 0 gives -1, which is clamped to 0; the coroutine then hides Prev.
        currentIndex--;
        if(currentIndex <= 0)
            currentIndex = 0;

        AudioManager.Instance.PlaySFx( AudioManager.Instance.helpGuidePrevious );
        StartCoroutine(CoroutineLoadCurrentIndex());

    }

    /// <summary>
    /// Reopens on whatever currentIndex holds, so the guide resumes at the last topic viewed.
    /// </summary>
    public void Show()
	{
        Startup();
	    StartCoroutine( CoroutineLoadCurrentIndex() );
	}
	
	/// <summary>
	/// Looks for the entry whose prefabPage is this exact object, and the first match wins. If
	/// nothing matches, currentIndex keeps its old value and that page is shown instead.
	/// </summary>
	public void Show( GameObject helpItem )
	{
        Startup();
		for (int i = 0; i < listHelpItems.Count; i++) 
		{
			HelpItem item = listHelpItems[i];

			if( item.prefabPage == helpItem )
			{
				// Using row i is valid because the table of contents was filled from listHelpItems
				// in the same order.
				listTableOfContents.SelectedItem = listTableOfContents.GetItem( i );
				currentIndex = i;
				break;
			}
		}

	    StartCoroutine( CoroutineLoadCurrentIndex() );
	}

	/// <summary>
	/// Rebuilds the scroll list from listHelpItems, one row per entry styled by its level, then
	/// selects the first row.
	/// </summary>
	public void PopulateTableOfContents()
	{
		listTableOfContents.ClearList( false );
        // An empty entry list is built here first. LayoutScreen reads _camMain, so this branch
        // needs Startup to have run already.
        if(this.listHelpItems.Count <= 0)
        {
            SetupHelpList();
            LayoutScreen();
        }

		foreach( HelpItem item in this.listHelpItems )
		{
			IUIListObject newItemData = listTableOfContents.CreateItem( this.prefabListItem );

            // Sub-entries get the sub-category font, colour and character size; top-level entries
            // get the category set.
            if (item.isSubCatgory)
            {
                newItemData.TextObj.SetFont(this.txtFontSubCategory, this.matFontSubCategory);
                newItemData.TextObj.SetColor(this.colorSubCategory);
                newItemData.TextObj.SetCharacterSize(this.subCategoryCharSize);
            }
            else
            {
                newItemData.TextObj.SetFont(this.txtFontCategory, this.matFontCategory);
                newItemData.TextObj.SetColor(this.colorCategory);
                newItemData.TextObj.SetCharacterSize(this.categoryCharSize);
            }
            newItemData.Text = item.Name;

		    // so we can get the instance back if something is selected
		    newItemData.Data = item;
		}
		
		// Only highlights the first row; currentIndex is not changed here.
		listTableOfContents.SelectedItem = listTableOfContents.GetItem( 0 );
	}
	
	public void ListItemSelected()
	{
		// Recovers the index from the HelpItem stored in the selected row's Data. If the item is
		// not found, IndexOf gives -1, which the coroutine clamps to 0.
		this.currentIndex = this.listHelpItems.IndexOf( (HelpItem)listTableOfContents.SelectedItem.Data );
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.helpGuideSelected );
		StartCoroutine( CoroutineLoadCurrentIndex() );
	}

	/// <summary>
	/// Needs Show to have run first, because _camMain and the return position come from Startup.
	/// The Close event fires last, after the guide is hidden and the camera is back in place.
	/// </summary>
	public void CloseHelp()
	{
		AudioManager.Instance.PlaySFx( AudioManager.Instance.helpGuideBack );
        this.buttonClose.gameObject.SetActive(false);
        _camMain.transform.position = _v3CamReturnPos;
        parentHelp.SetActive(false);
        Resources.UnloadUnusedAssets();
        Close();
    }
	
	/// <summary>
	/// Destroying the page clone also destroys its child objects. The shared image material's
	/// texture request is dropped even when no page exists.
	/// </summary>
	public void CleanupMemory()
	{
        if(this.currentPage != null)
        {
            //	clean up the page which will destroy all sub items, textures etc
            Destroy( this.currentPage );
            this.currentPage = null;
        }
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(this.matImageMaterial);
	}
	
    public void PlayVideoForHelp()
    {
        VideoCanvasView vcv = VideoCanvasView.Instance;
        // Reads the video of the current entry. The Invalid check covers calls made when the
        // button should not be visible.
        VideoCanvasView.VideoType vt = listHelpItems[this.currentIndex].vidToPlay;
        
        // shouldn't have this button showing if the type is invalid but safety first!
        if(vt != VideoCanvasView.VideoType.Invalid)
            vcv.PlayVideo(listHelpItems[this.currentIndex].vidToPlay, true);
    }

	/// <summary>
	/// Clamps the index and sets button visibility, locks the controls, applies the entry's image
	/// and page, highlights its row, waits one frame, scrolls, sets the video button and unlocks.
	/// It needs a non-empty listHelpItems: with none, the second clamp sets -1 and the lookup below
	/// throws.
	/// </summary>
	protected IEnumerator CoroutineLoadCurrentIndex()
    {
        if (this.currentIndex <= 0)
        {
            this.currentIndex = 0;
            this.buttonPrev.Hide(true);
        }
        else
        {
            this.buttonPrev.Hide(false);
        }

        // With a single entry, both clamps apply: the index stays 0 and both Prev and Next are
        // hidden.
        if (currentIndex >= this.listHelpItems.Count - 1)
        {
            this.currentIndex = this.listHelpItems.Count - 1;
            this.buttonNext.Hide(true);
        }
        else
        {
            this.buttonNext.Hide(false);
        }

        // The list and the Prev and Next buttons stay disabled until the end, so clicking them
        // during the one-frame wait cannot start a second load.
        this.listTableOfContents.controlIsEnabled = false;
        this.buttonPrev.controlIsEnabled = false;
        this.buttonNext.controlIsEnabled = false;

        HelpItem curItem = this.listHelpItems[this.currentIndex];
        
        // Images are requested as "Help/" plus imageNamePath. An empty path instead removes the
        // shared material from ResourceWrapper's pending requests.
        if( curItem.imageNamePath != string.Empty )
            ResourceWrapper.Instance.SetMaterialTexture( "Help/" + curItem.imageNamePath, this.matImageMaterial );
        else
            ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( this.matImageMaterial );

        // Immediate destruction removes the old page before the new clone is created in the same
        // frame.
        DestroyImmediate( this.currentPage );
        
        this.currentPage = Instantiate( curItem.prefabPage ) as GameObject;

		// Setting the parent and then zeroing the local position puts the page exactly at the
		// spawn point.
		this.currentPage.transform.parent = this.pageSpawnPoint;
		this.currentPage.transform.localPosition = Vector3.zero;

        listTableOfContents.SelectedItem = listTableOfContents.GetItem(this.currentIndex);

        yield return null; // need controls awake to execute scroll list
        this.listTableOfContents.ScrollToItem(this.currentIndex, 0.2f );

        // has video for this item?
        if(curItem.vidToPlay != VideoCanvasView.VideoType.Invalid)
        {
            this.buttonPlayVideo.gameObject.SetActive(true);
        }
        else
        {
            this.buttonPlayVideo.gameObject.SetActive(false);
        }
            

        this.listTableOfContents.controlIsEnabled = true;
        this.buttonPrev.controlIsEnabled = true;
        this.buttonNext.controlIsEnabled = true;
        // The close button hidden by CloseHelp reappears only once a page has fully loaded.
        this.buttonClose.gameObject.SetActive(true);
	}

	/// <summary>
	/// Pins the sidebar to the screen's left edge and the close button to the bottom-right corner
	/// using the main camera, then refreshes the list's camera. The z passed to
	/// ViewportToWorldPoint is the world-z gap between the camera and each object, so each computed
	/// point lies at that object's depth.
	/// </summary>
	protected void LayoutScreen()
	{
		// figure out center x pos to be
        Vector3 vec = _camMain.ViewportToWorldPoint(new Vector3(0f, 0.5f, sideBarParentObj.transform.position.z - _camMain.transform.position.z));

		Vector3 oldPos = sideBarParentObj.transform.localPosition;
		// Viewport x 0 is the left edge and y 0.5 the vertical middle. Only x is taken, converted
		// into the parent's space, so the sidebar keeps its own height and depth.
		oldPos.x = sideBarParentObj.transform.parent.InverseTransformPoint( vec ).x;
		
        sideBarParentObj.transform.localPosition = oldPos;
		
		// figure out close button for bottom right
        Vector3 worldPos = _camMain.ViewportToWorldPoint(new Vector3(1f, 0f, this.buttonClose.transform.position.z - _camMain.transform.position.z));
		Vector3 localPos = this.buttonClose.transform.parent.InverseTransformPoint( worldPos );

		this.buttonClose.transform.localPosition = localPos;
	
		this.listTableOfContents.UpdateCamera();


	}

    /// <summary>
    /// Saves the camera position before moving it so CloseHelp can restore it. The camera must sit
    /// on this object before LayoutScreen runs, because layout converts viewport points through the
    /// camera's current position.
    /// </summary>
    private void Startup()
    {
        this._camMain = Camera.main;
        this._v3CamReturnPos = this._camMain.transform.position;
        _camMain.transform.position = this.transform.position;
        parentHelp.SetActive(true);
        // Records in GameOptions that the guide has been opened.
        GameOptions.Instance.HelpGuideViewed = true;
        LayoutScreen();

    }


    // Setup all help game objects

    protected void SetupHelpList()
    {
        // Clearing first keeps repeated calls from appending a second copy of every entry.
        listHelpItems.Clear();
        HelpItem newItem = null;

        //  Overview

        newItem = new HelpItem();
        // Top-level entries use isSubCatgory false and a lowercase name. Sub-entries are indented
        // with leading spaces in their names, and that text is what shows the hierarchy in the
        // list.
        newItem.isSubCatgory = false;
        newItem.Name = "overview";
        newItem.imageNamePath = "Azathoth";
        newItem.prefabPage = this.Overview;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Objective";
        newItem.imageNamePath = "HUDPointElderSign";
        newItem.prefabPage = this.OverviewObjective;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Adventures";
        newItem.imageNamePath = "MuseumMap";
        // Image paths can repeat across entries: MuseumMap is used here, under Game Turn, and for
        // the map category.
        newItem.prefabPage = this.OverviewAdventures;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Elder Signs";
        newItem.imageNamePath = "ElderSigns"; // temporary
        newItem.prefabPage = this.OverviewElderSigns;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Lose Game";
        newItem.imageNamePath = "HUDPointDoom"; // temporary
        newItem.prefabPage = this.OverviewLoseGame;
        this.listHelpItems.Add(newItem);


        //  Investigators

        newItem = new HelpItem();
		// Each section begins with its category entry, so Next from the last overview sub-entry
		// (index 4) lands here at index 5.
		newItem.isSubCatgory = false;
        newItem.Name = "investigators";
        newItem.imageNamePath = "InvestigatorPickHeader";
        newItem.prefabPage = this.Investigators;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Team Setup";
        newItem.imageNamePath = "InvestigatorPick";
        newItem.prefabPage = this.InvestgatorsTeamSetup;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Game Turn";
        newItem.imageNamePath = "MuseumMap";
        newItem.prefabPage = this.InvestigatorsGameTurn;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Sanity/Stamina";
        newItem.imageNamePath = "InvestigatorSanityStamina";
        newItem.prefabPage = this.InvestigatorSanityStamina;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Special Abilities";
        newItem.imageNamePath = "HUDPointAbility"; // back up
        newItem.prefabPage = this.InvestigatorSpecialAbilities;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Starting Items";
        newItem.imageNamePath = "InvestigatorPickStartingItems";
        newItem.prefabPage = this.InvestigatorStartingItems;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Trophies";
        newItem.imageNamePath = "Trophies";
        newItem.prefabPage = this.InvestigatorTrophies;
        this.listHelpItems.Add(newItem);

        //	HUD

        newItem = new HelpItem();
		// The HUD category sits at index 12, followed by its eight sub-entries at 13 to 20.
		newItem.isSubCatgory = false;
        newItem.Name = "hud";
        newItem.imageNamePath = "HUDFull";
        newItem.prefabPage = this.HUD;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Elder Sign Track";
        newItem.imageNamePath = "HUDPointElderSign";
        newItem.prefabPage = this.HUDElderSign;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Doom Track";
        newItem.imageNamePath = "HUDPointDoom";
        newItem.prefabPage = this.HUDDoomTrack;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Ancient One";
        newItem.imageNamePath = "HUDAOPointDialog";
        newItem.prefabPage = this.HUDAncientOne;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Clock";
        newItem.imageNamePath = "HUDPointClock";
        newItem.prefabPage = this.HUDClock;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Pause Menu";
        newItem.imageNamePath = "HUDClockPointDialog";
        newItem.prefabPage = this.HUDPauseMenu;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Team Status";
        newItem.imageNamePath = "HUDTeamStatus";
        newItem.prefabPage = this.HUDTeamStatus;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Ability Icon";
        newItem.imageNamePath = "HUDPointAbility";
        newItem.prefabPage = this.HUDAbilityIcon;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Inventory Icon";
        newItem.imageNamePath = "HUDPointInventory";
        newItem.prefabPage = this.HUDInventoryIcon;
        this.listHelpItems.Add(newItem);


        //	Map

        newItem = new HelpItem();
		// The map category is index 21; its five sub-entries follow at 22 to 26.
		newItem.isSubCatgory = false;
        newItem.Name = "museum map";
        newItem.imageNamePath = "MuseumMap";
        newItem.prefabPage = this.Map;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Map Markers";
        newItem.imageNamePath = "MapMarkers";
        newItem.prefabPage = this.MapMarkers;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Marker Rings";
        newItem.imageNamePath = "MapMarkerRings";
        newItem.prefabPage = this.MapMarkerRings;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Quick Icons";
        newItem.imageNamePath = "MapQuickIcons";  // adv+card+task icons
        newItem.prefabPage = this.MapQuickIcons;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Preview";
        newItem.imageNamePath = "MapPreview";  // adv,glyph,terror,allies,midnight cards
        newItem.prefabPage = this.MapPreviewPane;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Entrance";
        newItem.imageNamePath = "MapEntrance";
        newItem.prefabPage = this.MapEntrance;
        this.listHelpItems.Add(newItem);


        //	Tasks

        newItem = new HelpItem();
		// The tasks category is index 27; its sub-entries run to 32.
		newItem.isSubCatgory = false;
        newItem.Name = "tasks";
        newItem.imageNamePath = "TaskDuo";
        newItem.prefabPage = this.Tasks;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Requirements";
        newItem.imageNamePath = "TaskCompletion";
        newItem.prefabPage = this.TaskRequirements;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Results";
        newItem.imageNamePath = "TaskResults";
        newItem.prefabPage = this.TaskResults;
        this.listHelpItems.Add(newItem);


        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Monsters";
        newItem.imageNamePath = "TaskMonsters";
        newItem.prefabPage = this.TaskMonsters;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Monster Death";
        newItem.imageNamePath = "TaskMonsterDeath";
        newItem.prefabPage = this.TaskMonsterDeath;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Ordered Tasks";
        newItem.imageNamePath = "TaskOrdered";
        newItem.prefabPage = this.TaskOrderedTasks;
        this.listHelpItems.Add(newItem);


        //	Adventures

        newItem = new HelpItem();
		// The adventures category is index 33, with eleven sub-entries at 34 to 44.
		newItem.isSubCatgory = false;
        newItem.Name = "adventures";
        newItem.imageNamePath = "Adventure";
        newItem.prefabPage = this.Adventure;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Info";
        newItem.imageNamePath = "AdventureInfo";
        newItem.prefabPage = this.AdventureInfo;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Glyphs";
        newItem.imageNamePath = "AdventureGlyphs";
        newItem.prefabPage = this.AdventureGlyphs;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Special Glyphs";
        newItem.imageNamePath = "AdventureGlyphSpecial";
        newItem.prefabPage = this.AdventureSpecialGlyphs;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Wild Glyph";
        newItem.imageNamePath = "AdventureWild";
        newItem.prefabPage = this.AdventureWildGlyph;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Task Complete";
        newItem.imageNamePath = "TaskCompletion";
        newItem.prefabPage = this.AdventureCompletingTasks;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Task Fail";
        newItem.imageNamePath = "AdventureFailTask";
        newItem.prefabPage = this.AdventureFailTasks;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Focusing";
        newItem.imageNamePath = "AdventureFocus";
        newItem.prefabPage = this.AdventureFocusing;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Rewards";
        newItem.imageNamePath = "AdventureRewards";
        newItem.prefabPage = this.AdventureRewards;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Penalties";
        newItem.imageNamePath = "AdventurePenalties";
        newItem.prefabPage = this.AdventurePenalties;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Terror Effects";
        newItem.imageNamePath = "AdventureTerror";
        newItem.prefabPage = this.AdventureTerror;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Entry Effects";
        newItem.imageNamePath = "AdventureEntryEffect";
        newItem.prefabPage = this.AdventureEntryEffects;
        this.listHelpItems.Add(newItem);
        
        //	Cards

        newItem = new HelpItem();
        // The midnight entry, index 45, has no sub-entries, so the next entry is the inventory
        // category.
        newItem.isSubCatgory = false;
        newItem.Name = "midnight";
        newItem.imageNamePath = "Midnight";
        newItem.prefabPage = this.Midnight;
        this.listHelpItems.Add(newItem);

        //  Inventory

        newItem = new HelpItem();
        // The inventory category is index 46; its eight sub-entries run to 54.
        newItem.isSubCatgory = false;
        newItem.Name = "inventory";
        newItem.imageNamePath = "Inventory";
        newItem.prefabPage = this.Inventory;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Common";
        newItem.imageNamePath = "InventoryCommon";
        newItem.prefabPage = this.InventoryCommon;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Unique";
        newItem.imageNamePath = "InventoryUnique";
        newItem.prefabPage = this.InventoryUnique;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Spell";
        newItem.imageNamePath = "InventorySpells";
        newItem.prefabPage = this.InventorySpells;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Clue";
        newItem.imageNamePath = "InventoryClueToken";
        newItem.prefabPage = this.InventoryClue;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Alter Glyph";
        newItem.imageNamePath = "InventoryAlterGlyph";
        newItem.prefabPage = this.InventoryAlterGlyph;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Find Gate";
        newItem.imageNamePath = "InventoryFindGate";
        newItem.prefabPage = this.InventoryFindGate;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Defeat Monster";
        newItem.imageNamePath = "InventoryDefeatMonster";
        newItem.prefabPage = this.InventoryDefeatMonster;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Healing";
        newItem.imageNamePath = "InventoryHealing";
        newItem.prefabPage = this.InventoryHealing;
        this.listHelpItems.Add(newItem);
        

        //  Abilities

        newItem = new HelpItem();
        // The abilities category is index 55; its sub-entries run to 62.
        newItem.isSubCatgory = false;
        newItem.Name = "abilities";
        newItem.imageNamePath = "HUDPointAbility";
        newItem.prefabPage = this.Abilities;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Healing";
        // Shares its image with the inventory healing entry but uses the separate AbilitiesHealing
        // page, so Show(GameObject) can still tell the two apart.
        newItem.imageNamePath = "InventoryHealing";
        newItem.prefabPage = this.AbilitiesHealing;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Extra Items";
        newItem.imageNamePath = "AbilityExtraItem";
        newItem.prefabPage = this.AbilitiesExtraItems;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Alter Glyphs";
        newItem.imageNamePath = "AbilityAlterGlyph";
        newItem.prefabPage = this.AbilitiesAlterGlyphs;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Gain Glyphs";
        newItem.imageNamePath = "AbilityTrustFund";
        newItem.prefabPage = this.AbilitiesGainGlyphs;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Immunity";
        newItem.imageNamePath = "AbilityScience";
        newItem.prefabPage = this.AbilitiesImmunity;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Extra Tasks";
        newItem.imageNamePath = "AbilityStudious";
        newItem.prefabPage = this.AbilitiesTasks;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  Pick Inventory";
        newItem.imageNamePath = "AbilityScrounge";
        newItem.prefabPage = this.AbilitiesPickInventory;
        this.listHelpItems.Add(newItem);

        //	Expansions

        newItem = new HelpItem();
        // The expansions category is index 63; everything after it belongs to this section.
        newItem.isSubCatgory = false;
        newItem.Name = "expansions";
        newItem.imageNamePath = "Expansions";
        newItem.prefabPage = this.Expansions;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        // The expansion headings are stored as sub-entries, so they get sub-category styling.
        // Their own sub-pages are set apart only by a leading dash in the name.
        newItem.isSubCatgory = true;
        newItem.Name = "  CTHULHU";
        newItem.imageNamePath = "CthulhuOcean";
        newItem.prefabPage = this.CthulhuExp;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Exploring";
        newItem.imageNamePath = "CthulhuInvestigationPool";
        newItem.prefabPage = this.CthulhuInvestigatePool;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Relics";
        newItem.imageNamePath = "CthulhuRelics";
        newItem.prefabPage = this.CthulhuRelics;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -R'lyeh";
        newItem.imageNamePath = "CthulhuRlyeh";
        newItem.prefabPage = this.CthulhuRlyeh;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Amulet";
        newItem.imageNamePath = "CthulhuAmulet";
        newItem.prefabPage = this.CthulhuAmulet;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  ITHAQUA";
        newItem.imageNamePath = "Ithaqua";
        newItem.prefabPage = this.IthaquaExp;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Supply";
        newItem.imageNamePath = "IthaquaSupply";
        newItem.prefabPage = this.IthaquaSupply;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Alaska";
        newItem.imageNamePath = "IthaquaAlaska";
        newItem.prefabPage = this.IthaquaTundra;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Icy Winds";
        newItem.imageNamePath = "IthaquaIcyWinds";
        newItem.prefabPage = this.IthaquaIcyWinds;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Story Effects";
        newItem.imageNamePath = "IthaquaMap";
        newItem.prefabPage = this.IthaquaStoryEffects;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = " PHARAOH";
        newItem.imageNamePath = "DarkPharaoh";
        newItem.prefabPage = this.DarkPharaohExp;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Allies";
        newItem.imageNamePath = "Allies";
        newItem.prefabPage = this.DarkPharaohAllies;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Ally Abilities";
        newItem.imageNamePath = "AllyAbilities";
        newItem.prefabPage = this.DarkPharaohAllyAbilities;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        newItem.isSubCatgory = true;
        newItem.Name = "  -Ally Adventures";
        newItem.imageNamePath = "AllyAdventures";
        newItem.prefabPage = this.DarkPharaohAllyAdventures;
        this.listHelpItems.Add(newItem);

        newItem = new HelpItem();
        // This is the last entry, index 78 of 79. NextTopic stops here and the coroutine hides
        // Next.
        newItem.isSubCatgory = true;
        newItem.Name = "  -Lingering Effects";
        newItem.imageNamePath = "LingeringFX";
        newItem.prefabPage = this.DarkPharaohLingeringEffects;
        this.listHelpItems.Add(newItem);
    }
}
