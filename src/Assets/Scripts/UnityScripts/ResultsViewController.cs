/*
 * Runs the results scene shown after a game ends. On start it frees old textures, sets up the
 * background and atlas materials, and picks an ending video from the campaign and the end reason.
 * VideoDone then runs, either at once on resignation or through the video's Done event. It starts
 * any investigator-unlock banners and opens the scores panel. The two panel buttons swap between
 * the score and breakdown views through ShowPanel. ShowMainMenu plays a black wipe, records a
 * leaderboard entry if a save name was given, ends the game, releases materials, saves, and loads
 * the main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResultsViewController : MonoBehaviour
{
  public static string kTag = "ResultsViewController";
  /// <summary>
  /// Resources path of the results UI atlas, bound to matAtlas in Start and released on leaving.
  /// </summary>
  private const string kResultsAtlas = "Atlases/ResultsUI";

  public PackedSprite imageBlackWipe;
  public ResultsScoreView scoreView;
  public ResultsBreakdownView breakdownView;
  public UIButton mainMenuButton;
  public GameObject achievementParentObject;
  public Material matAchievementImage;
  public SpriteText textAchievementText;
  public Material matBG;
  public Material matAtlas;

  /// <summary>
  /// The wipe sits 38 units to the right while off screen and slides to x=0 to cover the view; both
  /// keep z=-4.
  /// </summary>
  private Vector3 v3WipeOff = new Vector3(38.0f, 0.0f, -4.0f);
  private Vector3 v3WipeOn = new Vector3(0.0f, 0.0f, -4.0f);
  /// <summary>
  /// The unlock banner rests at y=10 when hidden and y=7.6 when shown.
  /// </summary>
  private Vector3 v3UnlockHide = new Vector3(0.0f, 10.0f, -1.1f);
  private Vector3 v3UnlockShow = new Vector3(0.0f, 7.6f, -1.1f);

  public List<InvestigatorSelectView> investigatorStatusViews = new List<InvestigatorSelectView>();
  /// <summary>
  /// The investigator portraits are laid out between x=-6 and x=6; the end point's z (0) is reused
  /// for every portrait.
  /// </summary>
  private Vector3 v3GridStart = new Vector3(-6.0f, 0.0f, 0.0f);
  private Vector3 v3GridEnd = new Vector3(6.0f, 0.0f, 0.0f);

        public ResultsViewController()
        {
        }

  public void Start()
  {
    // Frees textures held from the previous scene before this scene requests its own.
    ResourceWrapper.Instance.ClearAllTextures();
    Resources.UnloadUnusedAssets();        

    // Starts the wipe off screen so it can later slide over the view when leaving.
    imageBlackWipe.transform.localPosition = v3WipeOff;

    FadeToBlackTransition.DestroyCamera();    

    this.Localize();
        this.ShowAppropriateEndVideo();
    mainMenuButton.controlIsEnabled = true;

    // The background texture depends on the campaign that was played.
    string bgMat = ImageDatabase.ConvertMapStyleIntoTransitionBGResource(GameModel.Instance.Campaign);
    ResourceWrapper.Instance.SetMaterialTexture(bgMat, matBG);
    ResourceWrapper.Instance.SetMaterialTexture(kResultsAtlas, matAtlas);
  }

  /// <summary>
  /// Refreshes the score model and the investigator portraits on every open, then hides the
  /// breakdown view.
  /// </summary>
  public void ShowScoresPanel()
  {
    AudioManager.Instance.PlaySFx(AudioManager.Instance.resultsBackSelected);

    scoreView.LoadModel();
    this.LoadInvestigators();

    this.ShowPanel(scoreView.gameObject);
  }    

  public void ShowBreakdownPanel()
  {
    AudioManager.Instance.PlaySFx(AudioManager.Instance.resultsMenuBreakdownSelected);

    breakdownView.LoadModel();

    this.ShowPanel(breakdownView.gameObject);
  }

  public void ShowMainMenu()
  {
    // The button is disabled right away so repeated clicks cannot start a second exit coroutine.
    StartCoroutine(this.CoroutineGoToMainMenu());
    mainMenuButton.controlIsEnabled = false;
  }

  protected IEnumerator CoroutineGoToMainMenu ()
  {
    // The wipe takes 0.5 s; the 0.6 s wait below lets it fully cover the screen before teardown.
    AnimatePosition.Do(imageBlackWipe.gameObject, EZAnimation.ANIM_MODE.To, this.v3WipeOn, EZAnimation.linear, 0.5f, 0.0f, null, null);
    AudioManager.Instance.PlaySFx(AudioManager.Instance.resultsMenuMainMenuSelected);

    yield return new WaitForSeconds(0.6f);

    string saveName = scoreView.SaveGameName;
    // Scoring is skipped when no save name was entered.
    if (saveName != string.Empty)
    {
      int score = ScoreKeeper.Instance.CalculateEndGameScore();
      GameOptions.Instance.LastHighScoreName = saveName;
      Leaderboard.Instance.AddEntry(score, saveName);
      Leaderboard.Instance.Save();
    }

    GameModel.Instance.EndCurrentGame();

    // Materials are unregistered before textures are cleared, so no pending request refills them.
    ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
    ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAtlas);
    ResourceWrapper.Instance.ClearAllTextures();

    SaveLoadController.Instance.Save();

    // Short pause after saving, before the scene changes.
    yield return new WaitForSeconds(0.2f);
    LevelLoader.LoadLevel(LevelLoader.Levels.MainMenu);
  }

  /// <summary>
  /// Hides both panels and then shows only the one requested, so only one panel is visible at a
  /// time.
  /// </summary>
  protected void ShowPanel(GameObject panel)
  {
    scoreView.gameObject.SetActive(false);
    breakdownView.gameObject.SetActive(false);

    panel.SetActive(true);
  }

    protected void ShowAppropriateEndVideo()
    {
        bool isVictory = false;
        // Resignation skips the video and goes straight to VideoDone; every other reason that is
        // not Victory counts as a loss.
        switch (GameModel.Instance.EndReason)
        {
            case GameModel.GameOverReason.Resign:
                this.VideoDone();
                return;
            case GameModel.GameOverReason.Victory:
                isVictory = true;
                break;            
        }

        // VideoDone removes this same handler, so it runs once per video.
        VideoCanvasView.Instance.Done += new VideoCanvasView.VideoCanvasDelegate(this.VideoDone);        
    
    if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Cthulhu)
    {
      if (isVictory)
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.CthulhuWin, true);        
      }
      else
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.CthulhuLoss, true);        
      }
    }
    else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Ithaqua)
    {
      if (isVictory)
      {
          // The Ithaqua win has a second video that plays only when the campaign reports
          // AshleyAlive.
          CampaignIthaqua cIthaqua = GameModel.Instance.Campaign as CampaignIthaqua;
          if (cIthaqua != null && cIthaqua.AshleyAlive)
          {
              VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.IthaquaWinAshley, true);
          }
          else
          {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.IthaquaWin, true);        
      }
      }
      else
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.IthaquaLoss, true);        
      }
    }
    else if (GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
    {
      if (isVictory)
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.DPWin, true);        
      }
      else
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.DPLoss, true);        
      }
    }
    else
    {
      if (isVictory)
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.Victory, true);        
      }
      else
      {
        VideoCanvasView.Instance.PlayVideo(VideoCanvasView.VideoType.Loss, true);        
      }
    }
    }
    
    protected void LoadInvestigators()
    {
        // All views are hidden first, so views beyond the investigator count stay hidden.
        foreach (InvestigatorSelectView currView in this.investigatorStatusViews)
        {
            currView.SetVisible(false);
        }

        List<Investigator> inv = GameModel.Instance.GetAllInvestigators();
        // Gets one position for each investigator, spread between v3GridStart and v3GridEnd.
        List<Vector2> gridPositions = LayoutHelper.GridPyramid2DLayoutObjects(inv.Count, this.v3GridStart, this.v3GridEnd, 1, 4);

        InvestigatorSelectView current = null;
        for (int i = 0; i < investigatorStatusViews.Count; ++i)
        {
            // Views are matched to investigators by index; with 3 investigators and 4 views, view
            // 3 is skipped and stays hidden. Investigators beyond the view count get no portrait.
            if (i >= inv.Count)
            {
                continue;
            }
            current = investigatorStatusViews[i];
            current.SetVisible(true);

            current.transform.localPosition = new Vector3(gridPositions[i].x, gridPositions[i].y, v3GridEnd.z);
            current.LoadInvestigator(inv[i]);
        }
    }

  protected void Localize()
  {
    this.mainMenuButton.Text = Localization.GetString(Localization.StringKey.UI_ResultsViewController_MainMenuButton);
  }

  protected void VideoDone()
  {
    // Removing a delegate built from the same method unsubscribes the one added before. When
    // called directly on resignation, nothing was added and the removal has no effect.
    VideoCanvasView.Instance.Done -= new VideoCanvasView.VideoCanvasDelegate(this.VideoDone);
    scoreView.ResetSaveGameName();

    // Unlock banners appear only on victory, and each one only the first time its campaign is won,
    // as tracked by the matching GameOptions flag.
    if (GameModel.Instance.EndReason == GameModel.GameOverReason.Victory)
    {
          if (!GameOptions.Instance.WasAzathothDefeated && (int)GameModel.Instance.Campaign.ID == 0)
          {            
            StartCoroutine(this.CoroutineShowUnlockInvestigator(Investigator.InvestigatorID.ATHLETE));
          }
          
          if (!GameOptions.Instance.WasCthulhuDefeated && GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Cthulhu)
          {            
            StartCoroutine(this.CoroutineShowUnlockInvestigator(Investigator.InvestigatorID.EXPEDITIONLEADER));
          }
          
          // The Ithaqua unlock also needs the campaign to report AshleyAlive, the same condition
          // that picks the IthaquaWinAshley video.
          CampaignIthaqua cIthaqua = GameModel.Instance.Campaign as CampaignIthaqua;
          if (cIthaqua != null && !GameOptions.Instance.WasIthaquaDefeated && GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Ithaqua && cIthaqua.AshleyAlive)
          {
            StartCoroutine(this.CoroutineShowUnlockInvestigator(Investigator.InvestigatorID.URCHIN));
          }
          
          if (!GameOptions.Instance.WasNyarlathotepDefeated && GameModel.Instance.Campaign.ID == CampaignBase.CampaignType.Nyarlathotep)
          {
            StartCoroutine(CoroutineShowUnlockInvestigator(Investigator.InvestigatorID.DREAMER));
          }
    }

    AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.Results);
    // The scores panel opens at once, while any unlock coroutine keeps running on its own
    // timeline.
    this.ShowScoresPanel();
  }

  protected IEnumerator CoroutineShowUnlockInvestigator(Investigator.InvestigatorID toUnlock)
  {
    if (GameModel.Instance.Campaign != null)
    {
      // Ends the campaign and saves before the banner shows, so the result is stored even if the
      // player leaves early.
      GameModel.Instance.Campaign.End();
      SaveLoadController.Instance.Save();
      PlayerPrefs.Save();
    }
    // Timeline: 0.5 s wait, set text and icon, 0.5 s wait, slide in over 0.5 s, hold until 5 s
    // after the slide starts, slide out, then after 1 s release the icon material.
    yield return new WaitForSeconds(0.5f);

    this.textAchievementText.Text = Localization.GetString(Localization.StringKey.UI_ResultsViewController_InvestigatorUnlocked);
    ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(toUnlock), matAchievementImage);
    
    yield return new WaitForSeconds(0.5f);
    
    AnimatePosition.Do(achievementParentObject, EZAnimation.ANIM_MODE.By, this.v3UnlockHide, this.v3UnlockShow, EZAnimation.cubicOut, 0.5f, 0.0f, null, null);
    yield return new WaitForSeconds(5.0f);
    AnimatePosition.Do(achievementParentObject, EZAnimation.ANIM_MODE.By, this.v3UnlockShow, this.v3UnlockHide, EZAnimation.cubicOut, 0.5f, 0.0f, null, null);
    
    yield return new WaitForSeconds(1.0f);
    
    ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAchievementImage);
    yield break;
  }
}
