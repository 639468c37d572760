/*
 * Switches among the main, investigator and Ancient One menu panels with timed coroutines that
 * unload the outgoing views, activate one panel, move the main camera in front of it and load it,
 * while a wipe mesh slides or is hidden. Each transition sets IsTransitioning at its start and
 * clears it after its last wait, which blocks UI input through uiManager and stops Update's
 * keyboard handling. Update shows the main menu about 1.1 seconds after Start and routes Escape
 * and Return to the frontmost dialog or panel. A new game plays a campaign-specific intro video
 * before loading the Loading level, while a saved game loads it directly.
 */
using UnityEngine;
using System.Collections;




/// <summary>
/// A component to manage switching between full screen menu views, such as Main,
/// Investigator, Ancient One, etc.  
/// </summary>
public class MenuSystemViewController : MonoBehaviour {

	// Components

	public MenuMainPanelView mainPanelView;

	public MenuInvestigatorPickView investigatorPanelView;

	public HelpViewController helpPanel;

	public MenuAncientOnePickView ancientOnePanelView;

	public UIManager uiManager;

	public MeshFilter meshWipePanel;

	/// <summary>
	/// The wipe animation in progress, or null; PrepareWipeAnimation ends it before another starts,
	/// and both completion delegates clear it.
	/// </summary>
	private EZAnimation curWipeAnimation;

    /// <summary>
    /// Seconds each wipe slide takes, equal in value to the 0.5-second waits in the transition
    /// coroutines.
    /// </summary>
    public const float kWipeDuration = 0.5f;

	public MainMenuDialog dialogMainMenu;

	public DialogInformation dialogStore;

    public IAPPurchaseDialog dialogIAP;

	public Material matMenuIcons;

	public Material matSideBar;

	const string kMenuIconsResourcePath = "Atlases/MainMenuIcons";

    const string kSideBarResource = "Atlases/MainMenuSideBarBG";

	public static string kTag = "MenuSystemViewController";

	/// <summary>
	/// Both wipe positions share z 1.01, so a wipe only moves the mesh 45 units along x.
	/// </summary>
	Vector3 wipeRightPos = new Vector3(45,0.0f,1.01f);

	Vector3 wipeCenterPos = new Vector3(0,0,1.01f);

	/// <summary>
	/// Positive until the first main-menu display, then set to -1 so Update never repeats it.
	/// </summary>
	private float startScreenTime;
    /// <summary>
    /// Added to a target's z so the camera sits 5 units toward negative z from the panel.
    /// </summary>
    private const float kCameraOffset = -5f;

	[SerializeField]
	bool _isTransitioning;

	// Accession


	public bool IsTransitioning 
	{
		get { return _isTransitioning; }
		// Every assignment is mirrored into uiManager.blockInput, so input stays blocked exactly
		// while the flag is true.
		set { _isTransitioning = value;
			if (_isTransitioning) {
				uiManager.blockInput = true;
			}
			else{
				uiManager.blockInput = false;
			}
		}
	}

	public CampaignBase.CampaignType CampaignType
	{
		// The campaign comes from the Ancient One panel's current selection.
		get { return ancientOnePanelView.SelectedCampaignID; }
	}

	// Initialization 

    void Start() {
		IsTransitioning = false;		 
		dialogMainMenu.gameObject.SetActive(false);
		ResourceWrapper.Instance.ClearAllTextures();

		startScreenTime = Time.time + 0.1f;

		// FindGameObjectWithTag returns null when no object has the tag, so the destroy is skipped
		// then.
		GameObject blackScreenCamObj = GameObject.FindGameObjectWithTag("BlackScreenCamera");
		if(null != blackScreenCamObj) {
			Destroy(blackScreenCamObj);
		}
	}

	void Update() {
		// For example, if Start runs at t=2.0, startScreenTime is 2.1 and this fires on the first
		// frame after t=3.1.
		if(startScreenTime > 0f && Time.time > (startScreenTime + 1.0f)) {
			// Load our basic start
			AudioManager.Instance.PlayMusic (AudioManager.AudioMusicPhase.MainMenu);
			LoadTextures();
			ShowMainPanel();
			startScreenTime = -1f;
		}
		// Escape goes only to the first open item in this order, so the main-menu dialog wins over
		// the store, help and panels, and the main panel handles it only when nothing else is
		// open.
		if(!IsTransitioning && !VideoCanvasView.Instance.PlayingMovie) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if(dialogMainMenu.Showing) {
                    dialogMainMenu.HandleKeyboardCancel();
                }
                else if (dialogStore.gameObject.activeInHierarchy) {
                    dialogStore.CloseDialog();
                }
                else if(HelpViewController.Instance.Showing) {
                    HelpViewController.Instance.CloseHelp();
                }
                else if(investigatorPanelView.gameObject.activeInHierarchy) {
                    investigatorPanelView.BackButtonPressed();
                }
                else if(ancientOnePanelView.gameObject.activeInHierarchy) {
                    ancientOnePanelView.BackButtonPressed();
                }
                else if(helpPanel.gameObject.activeInHierarchy) {
                    helpPanel.CloseHelp();
                }
                else {
                    mainPanelView.HandleKeyboardCancel();
                }
            } else if(Input.GetKeyDown(KeyCode.Return)) {
                if(dialogMainMenu.Showing) {
                    dialogMainMenu.HandleKeyboardConfirm();
                }
            }
		}
	}

	// Panel method implementations

	public void ShowInvestigatorPanel() {
		StartCoroutine(CoroutineGoToInvestigatorMenu());
	}

	public void ShowAncientOnePanel(bool withDialog) {
		StartCoroutine(CoroutineGoToAncientOneMenu(withDialog));
	}

	public void ShowMainPanel() {
		StartCoroutine(CoroutineGoToMainMenu());
	}

	public void GoToHelp() {
		HelpViewController.Instance.Show();
	}

	public void StartGameFromSaveState() {
		StartCoroutine(CoroutineLoadGame());
	}

	// Coroutines

	protected IEnumerator CoroutineLoadGame() {
		yield return StartCoroutine(GameModel.Instance.GameStateLoad());
		// On a failed load the wipe is hidden and IsTransitioning cleared, so the menu accepts
		// input again.
		if(!GameModel.Instance.GameInitialized) {
			WipeFade();
			IsTransitioning = false;
			yield break;
		}
		yield return new WaitForSeconds(0.5f);
		// Views and menu textures are released before switching levels, with half-second pauses
		// around the release.
		mainPanelView.UnloadView();
		investigatorPanelView.UnloadView();
		UnloadTextures();
		ResourceWrapper.Instance.ClearAllTextures();
		yield return new WaitForSeconds(0.5f);
        LevelLoader.LoadLevel(LevelLoader.Levels.Loading);
	}

	public void StartGameWithMenuSettings() {
		StartCoroutine(CoroutineStartGame());	
	}

	protected IEnumerator CoroutineStartGame() {
		IsTransitioning = true;
		// The new game takes the campaign and investigators currently selected in the two pick
		// panels.
		GameModel.Instance.StartNewGame(ancientOnePanelView.SelectedCampaignID, investigatorPanelView.GetSelectedInvestigatorsList());
		yield return new WaitForSeconds(0.5f);
		mainPanelView.UnloadView();
		investigatorPanelView.UnloadView();
		UnloadTextures();
		ResourceWrapper.Instance.ClearAllTextures();
		yield return new WaitForSeconds(0.5f);
		WipeFade();
		// The level is not loaded here; IntroVideoDone starts that once the video reports Done.
		PlayIntroVideo();
	}

	public void WipeFade() {
        // No animation runs: the running wipe is ended and the hidden-done delegate is called
        // directly, deactivating the mesh at once.
        PrepareWipeAnimation();
        AnimationDelegateWipeDoneHidden(null);
	}

	public void WipeToCenterFromRight() {
		PrepareWipeAnimation();
		// Unlike WipeFade, the completion delegate leaves the mesh active at the center.
		curWipeAnimation = AnimatePosition.Do(meshWipePanel.gameObject,  EZAnimation.ANIM_MODE.To, wipeRightPos, wipeCenterPos, EZAnimation.linear, kWipeDuration,0.0f,null,
		                                      AnimationDelegateWipeDone);
	}

	public void WipeToRight() {
		PrepareWipeAnimation();
		curWipeAnimation = AnimatePosition.Do(meshWipePanel.gameObject,  EZAnimation.ANIM_MODE.To, wipeCenterPos, wipeRightPos, EZAnimation.linear, kWipeDuration, 0.0f, null,
		                                      AnimationDelegateWipeDone);
	}

	protected IEnumerator CoroutineLeavingHelpWindow() {
		IsTransitioning = true;
        WipeFade();
        // Besides returning the camera to the main panel, this unsubscribes HelpPanelClosed from
        // helpPanel.Close.
        helpPanel.gameObject.SetActive(false);
        helpPanel.CleanupMemory();
        helpPanel.gameObject.SetActive(false);
        MoveCameraToWorldPos(mainPanelView.transform.position);
        helpPanel.Close -= HelpPanelClosed;
		yield return new WaitForSeconds(0.5f);
		IsTransitioning = false;
	}

	protected IEnumerator CoroutineGoToMainMenu() {
		IsTransitioning = true;
		// The main panel is shown before LoadView, and the mesh then slides out to the right
		// rather than being hidden.
		ShowPanel(mainPanelView.gameObject);
		investigatorPanelView.UnloadView();
		ancientOnePanelView.UnloadView();
		yield return new WaitForSeconds(0.5f);
		mainPanelView.LoadView();
		WipeToRight();
		yield return new WaitForSeconds(0.5f);
		IsTransitioning = false;
	}
	
	protected IEnumerator CoroutineGoToAncientOneMenu(bool withDialog) {
		IsTransitioning = true;
		investigatorPanelView.UnloadView();
		mainPanelView.UnloadView();
		yield return new WaitForSeconds(0.25f);
		// Here the panel is loaded before ShowPanel activates it, the reverse of the investigator
		// transition.
		ancientOnePanelView.LoadView();
		yield return new WaitForSeconds(0.25f);
		ShowPanel(ancientOnePanelView.gameObject);
		if(withDialog) {
			// StartMenu runs only when the caller asks for the dialog; LayoutView runs in both
			// cases.
			ancientOnePanelView.StartMenu();
		}
		ancientOnePanelView.LayoutView();
		WipeFade();
		yield return new WaitForSeconds(0.5f);
		IsTransitioning = false;
	}
	
	protected IEnumerator CoroutineGoToInvestigatorMenu() {
		IsTransitioning = true;
		mainPanelView.UnloadView();
		ancientOnePanelView.UnloadView();
		yield return new WaitForSeconds(0.25f);
		ShowPanel(investigatorPanelView.gameObject);
		investigatorPanelView.LoadView();
		yield return new WaitForSeconds(0.25f);		
		investigatorPanelView.StartMenu();
		WipeFade();
		yield return new WaitForSeconds(0.5f);
		IsTransitioning = false;
	}

	#region Utility Methods
	protected void PrepareWipeAnimation() {
		// The mesh is activated first, then any running animation ended, so two animations never
		// drive the mesh at once.
		meshWipePanel.gameObject.SetActive(true);

		if(null != curWipeAnimation) {
			curWipeAnimation.End();
		}

		curWipeAnimation = null;
	}
	
	protected void HelpPanelClosed() {
		StartCoroutine(CoroutineLeavingHelpWindow());
	}

    protected void MoveCameraToWorldPos(Vector3 worldPos) {
        Vector3 point = worldPos;
        point.z += kCameraOffset;
        Camera.main.transform.position = point;
    }

	protected void AnimationDelegateWipeDone(EZAnimation anim) {
		// Leaves the mesh active, for slides whose end position should stay visible.
		curWipeAnimation = null;
	}

	protected void AnimationDelegateWipeDoneHidden(EZAnimation anim) {
		curWipeAnimation = null;
		meshWipePanel.gameObject.SetActive(false);
	}
	
	protected void ShowPanel(GameObject panel) {
		// All three panels are deactivated before the target is activated, so exactly one of them
		// is left active.
		ancientOnePanelView.gameObject.SetActive(false);
		mainPanelView.gameObject.SetActive(false);
		investigatorPanelView.gameObject.SetActive(false);

        MoveCameraToWorldPos(panel.transform.position);
		
		panel.SetActive(true);
	}

	protected void LoadTextures() {
		// LoadTextures and UnloadTextures work on the same two materials and are used as a pair.
		ResourceWrapper.Instance.SetMaterialTexture(kMenuIconsResourcePath, matMenuIcons);
		ResourceWrapper.Instance.SetMaterialTexture(kSideBarResource, matSideBar);
	}

	protected void UnloadTextures() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matMenuIcons);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matSideBar);
	}

	#endregion
	private void PlayIntroVideo() {
		// The Done handler is attached before playback starts so the end of the video is not
		// missed.
		VideoCanvasView.Instance.Done += IntroVideoDone;
		if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Cthulhu) {
			VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.CthulhuIntro, true); 
		}
		else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Ithaqua) {
			VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.IthaquaIntro, true); 
		}
		else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep) {
			VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.DPIntro, true); 
		}
		else {
			VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.Intro, true); 
		}
	}

	private void IntroVideoDone(){
        meshWipePanel.gameObject.SetActive(true);
        // Detaching the handler stops later videos from triggering another level load.
        VideoCanvasView.Instance.Done -= IntroVideoDone;
		StartCoroutine(CoroutineGoToLoadingScreen());
	}

	private IEnumerator CoroutineGoToLoadingScreen(){
		ResourceWrapper.Instance.ClearAllTextures();
		// Waits until Unity has finished unloading unused assets before the final pause and level
		// load.
		yield return Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds (0.5f);
        LevelLoader.LoadLevel(LevelLoader.Levels.Loading);
	}
}
