using UnityEngine;
using System.Collections;

public class VideoCanvasView : MonoBehaviour {
	public static string kTag = "VideoCanvas";

	private static VideoCanvasView myInstance;
	public UIButton loadingButton;
	protected Vector3 cameraPosToReturnTo;
	protected bool playingMovie;

	public AudioSource sourceVideoAudio;

	public GameObject canvasBG;
	public GameObject screenArea;
	protected bool videoStarted;
	protected AudioManager.AudioMusicPhase musicPhaseToReturnTo;
	protected bool soundEffectsWhenDone;

	// Public
	public enum VideoType { Intro, Victory, Loss, CthulhuIntro, CthulhuTransition, CthulhuWin, CthulhuLoss, 
		IthaquaIntro, IthaquaTransition, IthaquaLoss, IthaquaWin, IthaquaWinAshley, 
		DPIntro, DPLeaveCairo, DPLeaveDesert, DPLeaveTomb, DPFinale, DPWin, DPLoss, HowToPlayBasics, HowToPlayAdventures, HowToPlayGlyphs, HowToPlayInvestigators, HowToPlayHUD, Invalid};	
	public delegate void VideoCanvasDelegate();
	public event VideoCanvasDelegate Done = delegate{};
	public event VideoCanvasDelegate VideoWillStart = delegate{};
	public event VideoCanvasDelegate VideoWillReturn = delegate{};

	protected bool autoMoveCamera = true;

	public static VideoCanvasView Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = GameObject.FindGameObjectWithTag(kTag).GetComponent<VideoCanvasView>();
			}
			
			return myInstance;
		}
	}

	public bool PlayingMovie
	{
		get {return playingMovie;}
	}
	
	void Start() 
	{
		DontDestroyOnLoad(this.gameObject);
		Destroy(sourceVideoAudio.gameObject);
		screenArea.SetActive(false);
		loadingButton.controlIsEnabled = false;

		soundEffectsWhenDone = AudioManager.Instance.SFxEnabled;

		GameObject[] VideoCanvases = GameObject.FindGameObjectsWithTag(kTag);
		if (VideoCanvases.Length > 1)
		{
			for (int i = 1; i < VideoCanvases.Length; ++i)
			{
				Destroy(VideoCanvases[i].gameObject);
			}
		}
	}	
	void OnDestroy()
	{
		ClearEvents();
		myInstance = null;
	}
	
	void OnApplicationQuit()
	{
		SaveLoadController.Instance.Save();		
		ResourceWrapper.Instance.ClearAllTextures();
	}

	public void MoveToCanvas()
	{
		cameraPosToReturnTo = Camera.main.transform.position;
		Camera.main.transform.position = this.transform.position;
	}
	public void ReturnToOriginalPosition()
	{	
		Camera.main.transform.position = cameraPosToReturnTo;
	}

	public void PlayVideo(VideoType vidToPlay, bool moveToCanvas)
	{
		if (vidToPlay == VideoType.Invalid) return;

		playingMovie = true;

		autoMoveCamera = moveToCanvas;
		if (autoMoveCamera) MoveToCanvas();
		if (!GameOptions.Instance.ShowVideos)
		{
			StartCoroutine(CoroutineVideosDisabled ());
			return;
		}		

		loadingButton.Text = Localization.GetString (Localization.StringKey.UI_IntroScreen_Loading);

		musicPhaseToReturnTo = AudioManager.Instance.CurrentMusicPhase;
		soundEffectsWhenDone = AudioManager.Instance.SFxEnabled;
		AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.Off);
		AudioManager.Instance.SFxEnabled = false;
		VideoWillStart();

		#if UNITY_EDITOR||UNITY_STANDALONE_OSX ||UNITY_STANDALONE_WIN
		StartCoroutine(PlayVideoDesktop(vidToPlay));
		#elif UNITY_IPHONE
		StartCoroutine(PlayVideoiOS (vidToPlay));
		#elif UNITY_ANDROID
		StartCoroutine(PlayVideoAndroid(vidToPlay));
		#endif
	}
	public void ClearEvents()
	{
		VideoWillStart = null;
		VideoWillStart = delegate{};
		
		VideoWillReturn = null;
		VideoWillReturn = delegate{};
		
		Done = null;
		Done = delegate{};
	}

	public void SkipVideoTapped()
	{
	}

	protected IEnumerator CoroutineDebugVideos()
	{
		int endIndex = (int)VideoType.Invalid;
		bool waitingVideo = false;
		autoMoveCamera = false;

		Done += ()=>{waitingVideo=false; };

		for (int i = 0; i < endIndex; ++i)
		{
			waitingVideo = true;
			Debug.Log("Debugging Video: " + (VideoType)i);
			StartCoroutine(PlayVideoDesktop((VideoType)i));
			while (waitingVideo) yield return null;
		}
		Done = null;
		yield return null;
	}
	protected IEnumerator CoroutineVideosDisabled()
	{
		loadingButton.Text = "Videos Disabled";
		yield return new WaitForSeconds(1f);
		VideoWillReturn();
		yield return new WaitForSeconds(1f);
		if (autoMoveCamera) ReturnToOriginalPosition();
		Done();
	}	
	#region MOBILE_GAME_METHODS
	protected IEnumerator PlayVideoiOS(VideoType toPlay)
	{
		yield return null;
		StartCoroutine(CoroutineMobileVideoDone());
	}
	protected IEnumerator PlayVideoAndroid(VideoType toPlay)
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		yield return new WaitForSeconds(0.25f);
		loadingButton.Text = string.Empty;
		string fileToPlay = string.Empty;

		GameOptions.Instance.ShowVideos = false; // In case we crash.
		SaveLoadController.Instance.Save();
		PlayerPrefs.Save();

		yield return null;
		FullScreenMovieControlMode controlMode;
		ConvertMovieTypeToHandheldVideoResource(toPlay, out controlMode, out fileToPlay);
		yield return null;

		Handheld.PlayFullScreenMovie(fileToPlay, new Color(0f, 0f, 0f, 1f), controlMode);
		yield return new WaitForSeconds(1f);

		loadingButton.Text = Localization.GetString (Localization.StringKey.UI_IntroScreen_Loading);
		GameOptions.Instance.ShowVideos = true;
		SaveLoadController.Instance.Save();
		PlayerPrefs.Save();

		yield return null;
		StartCoroutine(CoroutineMobileVideoDone());		
	}
	protected void ConvertMovieTypeToHandheldVideoResource(VideoType toConvert, out FullScreenMovieControlMode refControlMode, out string refResourcePath)
	{
		refControlMode = FullScreenMovieControlMode.CancelOnInput;
		refResourcePath = string.Empty;
		switch (toConvert)
		{
			case VideoType.Intro:
				refResourcePath = "es_intro.mp4";
				break;
			case VideoType.Victory:
				refResourcePath = "es_win.mp4";
				break;
			case VideoType.Loss:
				refResourcePath = "es_loss.mp4";
				break;
			case VideoType.CthulhuIntro:
				refResourcePath = "Cthulhu01.mp4";
				break;
			case VideoType.CthulhuTransition:
				refResourcePath = "Cthulhu02.mp4";
				break;
			case VideoType.CthulhuWin:
				refResourcePath = "CthulhuWin.mp4";
				break;
			case VideoType.CthulhuLoss:
				refResourcePath = "CthulhuLose.mp4";
				break;
			case VideoType.IthaquaIntro:
				refResourcePath = "Ithaqua01.mp4";
				break;
			case VideoType.IthaquaTransition:
				refResourcePath = "Ithaqua02.mp4";
				break;
			case VideoType.IthaquaLoss:
				refResourcePath = "IthaquaLose.mp4";
				break;
			case VideoType.IthaquaWin:
				refResourcePath = "IthaquaWinDie.mp4";
				break;
			case VideoType.IthaquaWinAshley:
				refResourcePath = "IthaquaWinLive.mp4";
				break;
			case VideoType.DPIntro:
				refResourcePath = "DP01.mp4";
				break;
			case VideoType.DPLeaveCairo:
				refResourcePath = "DP02.mp4";
				break;
			case VideoType.DPLeaveDesert:
				refResourcePath = "DP03.mp4";
				break;
			case VideoType.DPLeaveTomb:
				refResourcePath = "DP04.mp4";
				break;
			case VideoType.DPFinale:
				refResourcePath = "DP05.mp4";
				break;
			case VideoType.DPWin:
				refResourcePath = "DPWin.mp4";
				break;
			case VideoType.DPLoss:
				refResourcePath = "DPLose.mp4";
				break;
		}	
	}
	protected IEnumerator CoroutineMobileVideoDone()
	{
		yield return new WaitForSeconds (.25f);
		VideoWillReturn();

		yield return new WaitForSeconds (1.5f);
		if (autoMoveCamera) ReturnToOriginalPosition();
		AudioManager.Instance.PlayMusic(musicPhaseToReturnTo);
		AudioManager.Instance.SFxEnabled = soundEffectsWhenDone;
		// If we have continous display of sleep. Start waiting for input to put screen sleep setting back to normal.
		if(Screen.sleepTimeout == SleepTimeout.NeverSleep)
			StartCoroutine(CoroutineWaitForInputAndReturnScreenSleepSettings());
		
		Done();
		playingMovie = false;
	}
	protected IEnumerator CoroutineWaitForInputAndReturnScreenSleepSettings()
	{
		float timeStart = Time.realtimeSinceStartup;
		while (true)
		{
			if (Input.touchCount > 0 || Time.realtimeSinceStartup - timeStart > 300 /*5m*/ )
				break;
			yield return null;
		}

		//  We need to wait a bit otherwise we might count the input that stopped the playing video as the 
		//  input that re-enables super sleep response, which would be a bug.
		yield return new WaitForSeconds(0.1f);
		Screen.sleepTimeout = SleepTimeout.SystemSetting;

	}
	#endregion
	
	#region DESKTOP_GAME_METHODS
	protected IEnumerator PlayVideoDesktop(VideoType toPlay)
	{
		yield return null;
	}
	protected IEnumerator StopVideoDesktop()
	{
		playingMovie = false;
		yield return null;
	}  
	#endregion



	protected void SizeScreenToFitAspectRatio(VideoType toPlay)
	{
		float vidAspectRatio = GetAspectRatioForVideoType(toPlay);
		float screenApsectRatio = (float)Screen.width/(float)Screen.height;
		
		Camera camToFit = Camera.main;
		Vector3 cornerTopLeft = camToFit.ViewportToWorldPoint(new Vector3(0f, 0f, (this.transform.position-camToFit.transform.position).magnitude));
		Vector3 cornerBottomRight = camToFit.ViewportToWorldPoint(new Vector3(1f, 1f, (this.transform.position-camToFit.transform.position).magnitude));
		
		Vector3 scaler = new Vector3();
		
		scaler.x = (cornerBottomRight.x - cornerTopLeft.x)/2f;
		scaler.y = (cornerBottomRight.y - cornerTopLeft.y)/2f;
		scaler.z = 1f;
		
		if (vidAspectRatio > screenApsectRatio)
		{
			scaler.y *= (screenApsectRatio)/(vidAspectRatio);
		}
		else if (vidAspectRatio < screenApsectRatio)
		{
			scaler.x = scaler.y * vidAspectRatio;
		}
		screenArea.transform.localScale = scaler;
	}
	protected float GetAspectRatioForVideoType(VideoType vid)
	{
		return (16f/9f);
	}
}
