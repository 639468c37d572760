/*
 * Drives the animated main menu panel: button layout, the sliding side menus (options and store),
 * the background lightning loop, and the hand-off to the game setup screen, help guide or a saved
 * game. Start fills three button lists (main, options, store) and sets their localized labels.
 * LoadView then resets the sub-views, loads the background textures and starts the main menu
 * coroutine by name, and UnloadView reverses that. Side-menu changes go through
 * CoroutineForwardSideMenu and CoroutineReverseSideMenu. Both share the buttonAnimations list,
 * which the animation-stopped callbacks drain, and each waits for that list to empty before
 * bringing in the next set of buttons.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;

public class MenuMainPanelView : MonoBehaviour
{
    public Material matPeopleBG;
    public Material matFogBG;

    /// <summary>
    /// Texture resource paths that LoadTextures assigns to the fog and people materials and
    /// UnloadTextures releases.
    /// </summary>
    private const string kFogResource = "Atlases/MainMenuFog";
    private const string kPeopleResource = "Atlases/MainMenuPeople";

    /// <summary>
    /// Seconds of calm between lightning bursts, picked at random in this float range for each
    /// burst.
    /// </summary>
    private const float kLightningFrequencyMin = 6.0f;
    private const float kLightningFrequencyMax = 12.0f;
    /// <summary>
    /// Flash count per burst; the integer Random.Range excludes its maximum, so a burst has 4 or 5
    /// color steps, never 6.
    /// </summary>
    private const int kNumLightningFlashesMin = 4;
    private const int kNumLightningFlashesMax = 6;

    public enum MenuDisplayed
    {
        MainMenu,
        Options,
        HelpButtons,
        MoreGames
    }

    public PackedSprite imageGameLogo;

    /// <summary>
    /// Each button slide lasts 0.4 s, and staggered buttons start 0.15 s apart per index.
    /// </summary>
    private const float showButtonDur = 0.4f;
    private const float showButtonDelay = 0.15f;
    /// <summary>
    /// Resting tint of the people background; lightning brightens it to 0.8 grey and every exit
    /// path resets it to this value.
    /// </summary>
    private Color neutralColor = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
    private Vector3 logoOffscreen = new Vector3( 5.5f, 15.0f, -0.1f );
    private Vector3 logoOnscreen = new Vector3( 5.5f, 4.75f, -0.1f );

    /// <summary>
    /// Vertical spacing between stacked buttons; index n sits 2n units below the first button's
    /// start position.
    /// </summary>
    private const float yOffset = -2.0f;
    /// <summary>
    /// Button animations still in flight. Only the stopped callbacks remove entries, and the
    /// side-menu coroutines poll until this is empty before moving on.
    /// </summary>
    private List<EZAnimation> buttonAnimations = new List<EZAnimation>();
#region main menu buttons
    public UIButton buttonPlay;
    public UIButton buttonOptions;
    public UIButton buttonHelp;
    public UIButton buttonStore;
    public UIButton buttonExit;
    private List<AutoSpriteControlBase> _mainMenuButtons = new List<AutoSpriteControlBase>();
    /// <summary>
    /// Below-screen parking spot that buttons slide up from and, in the reverse menu, back down to.
    /// </summary>
    private Vector3 buttonHidePos = new Vector3( 5.5f, -11.0f, -0.1f );
    /// <summary>
    /// First-button positions for 5, 4 and 3 stacked buttons; GetButtonStartPositionForButtonCount
    /// picks one by list size.
    /// </summary>
    private Vector3 buttonStartPos5 = new Vector3( 5.5f, -1.0f, -0.1f );
    private Vector3 buttonStartPos4 = new Vector3( 5.5f, -2.0f, -0.1f );
    private Vector3 buttonStartPos3 = new Vector3( 5.5f, -3.5f, -0.1f );
#endregion

    /// <summary>
    /// X used to park outgoing buttons off the left side while a side menu is open; their y is
    /// kept.
    /// </summary>
    private const float xOffsetHideButtons = -6.0f;
    public PackedSprite imageDarkening;
    /// <summary>
    /// X positions for the darkening shade: 7.6 slides it into view behind a side menu, 33.5 moves
    /// it off to the right.
    /// </summary>
    private const float xDarkeningShowPos = 7.6f;
    private const float xDarkeningHidePos = 33.5f;

    public UIRadioBtn buttonOptionsView;
    public UIRadioBtn buttonScoresView;
    public UIRadioBtn buttonCreditsView;

    public UIRadioBtn buttonTabletopGamesView;
    public UIRadioBtn buttonAppGamesView;
    public UIButton buttonBack;

    private List<AutoSpriteControlBase> _optionMenuButtons = new List<AutoSpriteControlBase>();
    
    public MenuOptionsView optionsView;
    public MenuOptionsPCView optionsPCView;
    public MenuScoresView scoresView;
    public MenuCreditsView creditsView;

    public UIRadioBtn buttonExpansionsView;
    public MenuStoreView storeView;
    public MenuAppGamesView appGamesView;
    public MenuTabletopGamesView tabletopGamesView;
    public UIButton buttonStoreToMainMenu;
    
    private List<AutoSpriteControlBase> _storeMenuButtons = new List<AutoSpriteControlBase>();

    public UIRadioBtn buttonMoreGamesElderSign;
    public UIRadioBtn buttonMoreGamesHTMF;

    /// <summary>
    /// Must equal the method name exactly, because the main menu coroutine is both started and
    /// stopped by this string; a Unity string-based StopCoroutine only affects coroutines started
    /// with the same string.
    /// </summary>
    private const string kCoroutineMain = "CoroutineShowMainMenu";

    private MenuDisplayed curMenuDisplayed = MenuDisplayed.MainMenu;

    private static EZAnimation.Interpolator interpolatorA;
    private static EZAnimation.Interpolator interpolatorB;
    private static EZAnimation.Interpolator interpolatorC;
    private static EZAnimation.Interpolator interpolatorD;
    private static EZAnimation.Interpolator interpolatorE;
    private static EZAnimation.Interpolator interpolatorF;
    private static EZAnimation.Interpolator interpolatorG;
    private static EZAnimation.Interpolator interpolatorH;

    // Use this for initialization
    void Start()
    {
        // Each list is cleared before filling so that a second Start call cannot duplicate
        // entries. Order matters: it is the top-to-bottom layout order and the index used for
        // stagger delays.
        _optionMenuButtons.Clear();
        _optionMenuButtons.Add( buttonOptionsView );
        _optionMenuButtons.Add( buttonScoresView );
        _optionMenuButtons.Add( buttonCreditsView );
        _optionMenuButtons.Add( buttonBack );
        
        _storeMenuButtons.Clear();
        _storeMenuButtons.Add( buttonExpansionsView );
        _storeMenuButtons.Add( buttonAppGamesView );
        _storeMenuButtons.Add( buttonTabletopGamesView );
        _storeMenuButtons.Add( buttonStoreToMainMenu );
        
        _mainMenuButtons.Clear();
        _mainMenuButtons.Add( buttonPlay );
        _mainMenuButtons.Add( buttonStore );
        _mainMenuButtons.Add( buttonOptions );
        _mainMenuButtons.Add( buttonHelp );
        _mainMenuButtons.Add( buttonExit );
        
        // Labels are set once here, after the button references are gathered.
        Localize();	
    }

    public void HandleKeyboardCancel()
    {
        // Escape closes whichever side menu is open: the options group is checked first, then the
        // store group, and nothing happens while neither is visible.
        if ( optionsView.gameObject.activeInHierarchy || scoresView.gameObject.activeInHierarchy || creditsView.gameObject.activeInHierarchy )
        {
            ButtonOptionsBackSelected();
        } else if ( storeView.gameObject.activeInHierarchy || tabletopGamesView.gameObject.activeInHierarchy || appGamesView.gameObject.activeInHierarchy )
        {
            ButtonStoreBackPressed();
        }
    }

    public void ButtonPlayPressed()
    {
        // A saved game in progress asks whether to continue; otherwise the player goes straight to
        // setup.
        if ( GameModel.Instance.GameStateInProgress() )
        {
            StartCoroutine( CoroutineShowContinueDialog() );
        } else
        {
            GoToGameSetupScreen();
        }
    }

    public void ButtonOptionsPressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuButtonSelected );
        StartCoroutine( CoroutineGoToOptionsMenu() );
    }

    public void ButtonHelpPressed()
    {
        StartCoroutine( CoroutineGoToHelpGuide() );
    }

    public void ButtonStorePressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuButtonSelected );
        StartCoroutine( CoroutineGoToStore() );
    }

    public void ButtonExitPressed()
    {
        // Application.Quit is ignored in the Unity editor and on some platforms, so this button
        // may do nothing there.
        Application.Quit();
    }

#region options buttons
    /// <summary>
    /// The three option tabs are mutually exclusive; each handler shows one view and hides the
    /// other two.
    /// </summary>
    public void ButtonOptionsSelected()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        optionsView.Show();
        scoresView.Hide();
        creditsView.Hide();
    }

    public void ButtonScoresSelected()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        optionsView.Hide();
        scoresView.Show();
        creditsView.Hide();
    }

    public void ButtonCreditsSelected()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        optionsView.Hide();
        scoresView.Hide();
        creditsView.Show();
    }

    public void ButtonOptionsBackSelected()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuReturnToMainMenu );
        StartCoroutine( CoroutineGoToMainMenuFromOptions() );
    }
#endregion
#region store buttons
    /// <summary>
    /// The store tabs follow the same pattern: show one of expansions, app games or tabletop games
    /// and hide the rest.
    /// </summary>
    public void ButtonExpansionsPressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        storeView.Show();
        appGamesView.Hide();
        tabletopGamesView.Hide();
    }

    public void ButtonAppGamesPressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        appGamesView.Show();
        tabletopGamesView.Hide();
        storeView.Hide();
    }

    public void ButtonTabletopGamesPressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuOptionViewSelected );
        appGamesView.Hide();
        tabletopGamesView.Show();
        storeView.Hide();
    }

    public void ButtonStoreBackPressed()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.optionsMenuReturnToMainMenu );
        StartCoroutine( CoroutineGoToMainMenuFromStore() );
    }
 #endregion
    
    public void ButtonHelpGuideSelected()
    {
        StartCoroutine( CoroutineGoToHelpGuide() );
    }

    /// <summary>
    /// Resets the panel to its entry state. Every sub-view is hidden and the shade is snapped
    /// off-screen with no animation, so a re-entered menu never shows leftovers. Textures load
    /// before the main coroutine runs its intro animation.
    /// </summary>
    public void LoadView()
    {
        storeView.Hide();

        optionsView.Hide();
        optionsPCView.Hide();

        scoresView.Hide();
        creditsView.Hide();
        
        tabletopGamesView.Hide();
        appGamesView.Hide();

        // localPosition is a struct copy, so it is edited and then written back to change only x.
        Vector3 pt = imageDarkening.gameObject.transform.localPosition;
        pt.x = xDarkeningHidePos;
        imageDarkening.gameObject.transform.localPosition = pt;        
        
        LoadTextures();
        StartCoroutine( kCoroutineMain );
    }

    public void UnloadView()
    {
        UnloadTextures();
        // Stopping by the same string as LoadView ends the endless lightning loop; without it the
        // loop would keep changing the material after the panel is gone.
        StopCoroutine( kCoroutineMain );
    }

    public void LoadTextures()
    {
        ResourceWrapper.Instance.SetMaterialTexture( kFogResource, matFogBG );
        ResourceWrapper.Instance.SetMaterialTexture( kPeopleResource, matPeopleBG );
    }


    public void UnloadTextures()
    {
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( matFogBG );
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( matPeopleBG );
    }

    #region animation callbacks
    protected void AnimationDelegateButtonStarted( EZAnimation anim )
    {
    }

    /// <summary>
    /// Removing the finished animation is what lets the polling loops in the side-menu coroutines
    /// finish.
    /// </summary>
    protected void AnimationDelegateButtonStopped( EZAnimation anim )
    {
        buttonAnimations.Remove( anim );
    }

    /// <summary>
    /// Identical to AnimationDelegateButtonStopped; it is handed to outgoing button slides.
    /// </summary>
    protected void AnimateDelegateButtonStoppedNoSound( EZAnimation anim )
    {
        buttonAnimations.Remove( anim );
    }
    
    protected void AnimationDelegateLogoAppearing( EZAnimation anim )
    {
        // Passed in the same argument slot that receives AnimationDelegateButtonStarted elsewhere,
        // so the clank is tied to the logo drop's start.
        AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuLogoClank );
    }

    protected IEnumerator CoroutineShowTutorialDialog()
    {
        // The menu controller is found by tag on each call instead of being cached.
        MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuVC.dialogMainMenu.ShowWithButtons( Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_TutorialDialog_Description ), Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_TutorialDialog_Play ), 
        TutorialDialogConfirmed, Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_TutorialDialog_Skip ), TutorialDialogCancelled );
        yield return null;
    }

    protected void TutorialDialogCancelled()
    {
        // Skipping the tutorial still marks the guide as viewed, then follows the same
        // continue-or-setup choice as the Play button.
        GameOptions.Instance.HelpGuideViewed = true;
        if ( GameModel.Instance.GameStateInProgress() )
        {
            StartCoroutine( CoroutineShowContinueDialog() );
        } else
        {
            GoToGameSetupScreen();
        }
    }

    protected void TutorialDialogConfirmed()
    {
        HelpViewController.Instance.Show();
    }

    protected void TutorialVideoDone()
    {
        // Unsubscribes itself before moving on, so a later Done event does not trigger setup a
        // second time.
        VideoCanvasView.Instance.Done -= TutorialVideoDone;
        GoToGameSetupScreen();
    }

    protected IEnumerator CoroutineShowContinueDialog()
    {
        MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        menuVC.dialogMainMenu.ShowWithButtons( Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_ContinueDialog_Description ), Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_ContinueDialog_ContinueGame ), 
        ContinueDialogConfirmed, Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_ContinueDialog_NewGame ), ContinueDialogCancelled );
        yield return null;
    }

    protected void ContinueDialogConfirmed()
    {
        StartCoroutine( CoroutineGoToGame() );
    }

    protected void ContinueDialogCancelled()
    {
        GoToGameSetupScreen();
    }
    #endregion

    #region co-routines 
    protected IEnumerator CoroutineShowMainMenu()
    {
        // The logo is snapped above the screen, then bounces down to y 4.75 over 1 s after a 0.5 s
        // delay.
        imageGameLogo.transform.localPosition = logoOffscreen;
        AnimatePosition.Do( imageGameLogo.gameObject, EZAnimation.ANIM_MODE.To, logoOffscreen, logoOnscreen, EZAnimation.bounceOut, 1.0f, 0.5f, AnimationDelegateLogoAppearing, null );

        matPeopleBG.color = neutralColor;
        
        int numButtons = 0;
        foreach ( UIButton b in _mainMenuButtons )
        {
            b.controlIsEnabled = true;
            b.transform.localPosition = buttonHidePos;
            // With the five main buttons this is buttonStartPos5 (y -1). The Count == 3 branch
            // picks the same value the switch returns for three.
            Vector3 startPos = GetButtonStartPositionForButtonCount( _mainMenuButtons.Count );
            if ( _mainMenuButtons.Count == 3 )
            {
                startPos = buttonStartPos3;
            }
            
            // Layout trace for five buttons: y -1, -3, -5, -7, -9. The delays are (n+2)*0.15, i.e.
            // 0.3, 0.45, 0.6, 0.75 and 0.9 s, so the buttons rise one after another once the logo
            // has begun to fall.
            startPos.y += yOffset * numButtons;
            buttonAnimations.Add( AnimatePosition.Do( b.gameObject, EZAnimation.ANIM_MODE.To, buttonHidePos, startPos, EZAnimation.cubicOut, 
                showButtonDur, (numButtons + 2) * showButtonDelay, AnimationDelegateButtonStarted, AnimationDelegateButtonStopped ) );
            numButtons++;
        }

        // Runs until the coroutine is stopped by name. Each cycle waits 6–12 s, then plays one
        // burst.
        while (true)
        {
            float nextLightningStart = Time.time + Random.Range( kLightningFrequencyMin, kLightningFrequencyMax );
            while ( Time.time < nextLightningStart )
            {
                yield return null;
            }
            // One burst's total length (0.1–0.25 s) is split evenly across its flashes. Example: 4
            // flashes over 0.2 s gives bright, neutral, bright, neutral at 0.05 s each.
            float kLightningDuration = Random.Range( 0.1f, 0.25f );
            int numFlashes = Random.Range( kNumLightningFlashesMin, kNumLightningFlashesMax );
            int curFlash = 0;
            bool isLightning = true;
            while ( curFlash < numFlashes )
            {
                if ( isLightning )
                {
                    matPeopleBG.color = new Color( 0.8f, 0.8f, 0.8f, 1.0f );
                } else
                {
                    matPeopleBG.color = neutralColor;
                }
                isLightning = !isLightning;
                curFlash++;
            
                yield return new WaitForSeconds( kLightningDuration/numFlashes );
            }
            // Forces the neutral tint after the burst, because an odd flash count (5) would
            // otherwise leave it bright. The thunder sound follows the visual flash.
            matPeopleBG.color = neutralColor;
            AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuLightning );
        }
    }

    protected IEnumerator CoroutineGoToGameSetupMenu()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuButtonSelected );
        matPeopleBG.color = neutralColor;
        MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        // Marks the menu controller as mid-transition before the wipe. The 0.5 s wait lets the
        // wipe cover the screen before the ancient one panel is shown.
        menuVC.IsTransitioning = true;
        menuVC.WipeToCenterFromRight();
        yield return new WaitForSeconds( 0.5f );
        menuVC.ShowAncientOnePanel( true );
    }

    protected IEnumerator CoroutineGoToHelpGuide()
    {
        AudioManager.Instance.PlaySFx( AudioManager.Instance.mainMenuButtonSelected );
        matPeopleBG.color = neutralColor;
        MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        // The same wipe-then-swap order is used here. One frame after switching to help, the wipe
        // fades out.
        menuVC.WipeToCenterFromRight();
        yield return new WaitForSeconds( 0.5f );
        menuVC.GoToHelp();
        yield return null;
        menuVC.WipeFade();
    }

    protected IEnumerator CoroutineGoToStore()
    {
        // The store view and its default tab appear only after the buttons have finished swapping.
        // Setting the radio value makes the expansions tab show as selected to match.
        yield return StartCoroutine( CoroutineForwardSideMenu( _mainMenuButtons, _storeMenuButtons, true ) );

        storeView.Show();
        buttonExpansionsView.Value = true;
    }

    protected IEnumerator CoroutineGoToMainMenuFromStore()
    {
        appGamesView.Hide();
        storeView.Hide();
        tabletopGamesView.Hide();
        // Views and the tab selection are cleared first, so returning to the store later starts
        // from a clean state.
        buttonExpansionsView.Value = false;
        yield return StartCoroutine( CoroutineReverseSideMenu( _storeMenuButtons, _mainMenuButtons, false ) );

    }

    protected IEnumerator CoroutineGoToOptionsMenu()
    {
        // ButtonOptionsSelected also plays the tab sound and opens the options view as the default
        // tab. The radio value is set so the options tab shows as selected.
        yield return StartCoroutine( CoroutineForwardSideMenu( _mainMenuButtons, _optionMenuButtons, true ) );

        ButtonOptionsSelected();
        buttonOptionsView.Value = true;

        yield return new WaitForSeconds( 0.5f );
    }

    protected IEnumerator CoroutineGoToMainMenuFromOptions()
    {
        // The PC options view is hidden along with the other tabs.
        optionsView.Hide();
        optionsPCView.Hide();
        buttonOptionsView.Value = false;

        scoresView.Hide();
        buttonScoresView.Value = false;

        creditsView.Hide();
        buttonCreditsView.Value = false;

        yield return StartCoroutine( CoroutineReverseSideMenu( _optionMenuButtons, _mainMenuButtons, false ) );
    }

    /// <summary>
    /// Used when returning to the main menu. Outgoing buttons are walked from last to first, so the
    /// bottom button leaves first. With four buttons, the delays are 0, 0.15, 0.3 and 0.45 s as
    /// they drop to buttonHidePos.
    /// </summary>
    protected IEnumerator CoroutineReverseSideMenu( List<AutoSpriteControlBase> oldButtons, List<AutoSpriteControlBase> newButtons, bool withDarkeningShade )
    {
        int numButtons = 0;
        // Running animations are stopped and the list cleared first, so the wait below only counts
        // the animations started here.
        StopButtonAnimations();
        for ( int i = oldButtons.Count - 1; i >= 0; i-- )
        {
            AutoSpriteControlBase b = oldButtons[i];
            b.controlIsEnabled = false;
            Vector3 buttonMovePos = buttonHidePos;
            buttonAnimations.Add( AnimatePosition.Do( b.gameObject, EZAnimation.ANIM_MODE.To, buttonMovePos, 
                EZAnimation.cubicIn, showButtonDur, numButtons * showButtonDelay, 
                AnimationDelegateButtonStarted, AnimateDelegateButtonStoppedNoSound ) );
            numButtons++;
        }
        Vector3 shadeMoveToPos = imageDarkening.transform.localPosition;
        if ( withDarkeningShade )
        {
            shadeMoveToPos.x = xDarkeningShowPos;
        } else
        {
            shadeMoveToPos.x = xDarkeningHidePos;
        }
        // The shade animation is not added to buttonAnimations. It shares the 0.4 s duration with
        // no delay, so it ends alongside the undelayed button slides.
        AnimatePosition.Do( imageDarkening.gameObject, EZAnimation.ANIM_MODE.To, shadeMoveToPos, 
            EZAnimation.linear, showButtonDur, 0.0f, null, null );
        
        // Polls every 0.1 s until the stopped callbacks have removed every outgoing slide.
        while ( buttonAnimations.Count > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        numButtons = 0;
        // No start position is given here, so incoming buttons slide from wherever they rest. For
        // the main buttons that is x -6, where CoroutineForwardSideMenu parked them, back to x
        // 5.5, all at once with no stagger.
        Vector3 newButtonStartPos = GetButtonStartPositionForButtonCount( newButtons.Count );
        float newButtonYOffset = -2.0f;
        foreach ( AutoSpriteControlBase b in newButtons )
        {
            Vector3 p = newButtonStartPos;
            b.controlIsEnabled = true;
            p.y += newButtonYOffset * numButtons;
            buttonAnimations.Add( AnimatePosition.Do( b.gameObject, EZAnimation.ANIM_MODE.To, p, 
                EZAnimation.cubicOut, showButtonDur, 0.0f, 
                AnimationDelegateButtonStarted, AnimationDelegateButtonStopped ) );
            numButtons++;
        }

    }

    /// <summary>
    /// Used when leaving the main menu for a side menu. The outgoing buttons slide left to x -6 at
    /// their own layout rows. The incoming set is then snapped to buttonHidePos and rises into rows
    /// with a 0.15 s stagger per index.
    /// </summary>
    protected IEnumerator CoroutineForwardSideMenu( List<AutoSpriteControlBase> oldButtons, List<AutoSpriteControlBase> newButtons, bool withDarkeningShade )
    {
        StopButtonAnimations();
        int numButtons = 0;
        // The outgoing rows are recomputed from the list size. This matches where the buttons are
        // placed, provided they were laid out by this class's spacing.
        Vector3 oldButtonStartPos = GetButtonStartPositionForButtonCount( oldButtons.Count );
        float oldButtonYOffset = -2.0f;
        foreach ( AutoSpriteControlBase b in oldButtons )
        {
            b.controlIsEnabled = false;
            Vector3 p = oldButtonStartPos;
            p.y += oldButtonYOffset * numButtons;
            p.x = xOffsetHideButtons;
            buttonAnimations.Add( AnimatePosition.Do( b.gameObject, EZAnimation.ANIM_MODE.To, p, 
                EZAnimation.cubicOut, showButtonDur, 0.0f, 
                AnimationDelegateButtonStarted, AnimateDelegateButtonStoppedNoSound ) );
            numButtons++;
        }
        Vector3 shadeMoveToPos = imageDarkening.transform.localPosition;
        if ( withDarkeningShade )
        {
            shadeMoveToPos.x = xDarkeningShowPos;
        } else
        {
            shadeMoveToPos.x = xDarkeningHidePos;
        }
        AnimatePosition.Do( imageDarkening.gameObject, EZAnimation.ANIM_MODE.To, shadeMoveToPos, 
            EZAnimation.linear, showButtonDur, 0.0f, null, null );
        
        while ( buttonAnimations.Count > 0 )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        numButtons = 0;
        // For the four-button options and store lists this is buttonStartPos4, giving rows at y
        // -2, -4, -6 and -8.
        Vector3 newButtonStartPos = GetButtonStartPositionForButtonCount( newButtons.Count );
        float newButtonYOffset = -2.0f;
        foreach ( AutoSpriteControlBase b in newButtons )
        {
            b.controlIsEnabled = true;
            b.transform.localPosition = buttonHidePos;
            Vector3 p = newButtonStartPos;
            p.y += newButtonYOffset * numButtons;
            buttonAnimations.Add( AnimatePosition.Do( b.gameObject, EZAnimation.ANIM_MODE.To, buttonHidePos, p, 
                EZAnimation.cubicOut, showButtonDur, numButtons * showButtonDelay, 
                AnimationDelegateButtonStarted, AnimationDelegateButtonStopped ) );
            numButtons++;
        }
    }

    protected IEnumerator CoroutineGoToGame()
    {
        matPeopleBG.color = neutralColor;
        MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
        // The main lightning coroutine is not stopped on this path; only the tint is reset before
        // the wipe.
        menuVC.IsTransitioning = true;
        menuVC.WipeToCenterFromRight();
        yield return new WaitForSeconds( 0.5f );
        menuVC.StartGameFromSaveState();
    }
    #endregion

    protected void StopButtonAnimations()
    {
        // Each pass stops the head of the list. The loop only moves forward if stopping fires a
        // stopped callback that removes that entry; otherwise it repeats on the same head until
        // the 500 cap. Clear then empties the list either way.
        for ( int i = 0; buttonAnimations.Count > 0 && i < 500; i++ )
        {
            EZAnimation anim = buttonAnimations[0];
            anim.Stop();
        }
        buttonAnimations.Clear();
    }
    
    protected Vector3 GetButtonStartPositionForButtonCount( int numButtons )
    {
        // Only counts of 3, 4 and 5 have layouts; any other count returns the origin, which would
        // stack buttons around (0,0).
        switch ( numButtons )
        {
        case 3:
            return buttonStartPos3;
        case 4:
            return buttonStartPos4;
        case 5:
            return buttonStartPos5;
        default:
            return Vector3.zero;
        }
    }

    protected void StopMainMenuAnimation()
    {
        StopCoroutine( kCoroutineMain );
        // This grey has the same value as neutralColor.
        matPeopleBG.color = new Color( 0.5f, 0.5f, 0.5f, 1.0f );
    }

    protected void Localize()
    {
        buttonPlay.Text = Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_Play );
        buttonHelp.Text = Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_Help );
        buttonOptions.Text = Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_Options );
        buttonStore.Text = Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_Store );
        buttonExit.Text = Localization.GetString( Localization.StringKey.UI_MenuMainPanelView_Exit );

        buttonMoreGamesHTMF.Text = Localization.GetString( Localization.StringKey.UI_MoreGamesView_HeyThatsMyFish );
        buttonMoreGamesElderSign.Text = Localization.GetString( Localization.StringKey.UI_MoreGamesView_ElderSign );
        buttonStoreToMainMenu.Text = Localization.GetString( Localization.StringKey.UI_MoreGamesView_MainMenu );

        buttonExpansionsView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Expansions );
        // buttonStore is given text twice in this method; the string from UI_MenuOptions_Store is
        // the one that remains.
        buttonStore.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Store );
        buttonTabletopGamesView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Tabletop );
        buttonAppGamesView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_OtherSoftware );
        
        buttonOptionsView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Options );
        buttonScoresView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Scores );
        buttonCreditsView.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_Credits );
        buttonBack.Text = Localization.GetString( Localization.StringKey.UI_MenuOptions_MainMenu );
    }

    protected void GoToGameSetupScreen()
    {
        // The lightning loop is stopped before the transition, so no flash or thunder plays during
        // the setup wipe.
        StopMainMenuAnimation();
        StartCoroutine( CoroutineGoToGameSetupMenu() );
    }
}
