/*
 * Plays looping music for the current phase on one AudioSource and overlapping one-shot effects on
 * a second, both added in Awake to a single instance that DontDestroyOnLoad keeps across scenes.
 * The music and effects switches are read from SaveLoadController in Awake and written back on
 * each change. Fades run as coroutines, each tagged with a number from fadeIds. A new fade, a
 * track change or switching music off raises that number, so an older coroutine sees the mismatch
 * and stops. pausedSources tells a source paused by a fade-out, which FadeAudioToPlay unpauses,
 * from a stopped one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays the background music of each game phase and the sound effects, and keeps the music and sound effect options.
/// Lives in the start scene and persists across scenes.
/// </summary>
public class AudioManager : MonoBehaviour {
	/// <summary>
	/// MusicClipForPhase maps each value but Off to its own clip field; Off or an unassigned clip
	/// makes PlayMusic stop the music.
	/// </summary>
	public enum AudioMusicPhase { Off, MainMenu, GameMuseum, GameOcean, GameTundra, Desert, Midnight, Results };

	/// <summary>
	/// Set by the first Awake; any later AudioManager destroys only its own component, not its
	/// GameObject.
	/// </summary>
	private static AudioManager myInstance;

	// Option keys, stored with the other game options
	private const string kKeyMusicEnabled = "ES_MusicEnabled";
	private const string kKeySFxEnabled = "ES_SFxEnabled";
	private const float kFullVolume = 1f;

	// Music, one track per phase
	public AudioClip musicMainMenu;
	public AudioClip musicGameMuseum;
	public AudioClip musicGameOcean;
	public AudioClip musicGameTundra;
	public AudioClip musicDesert;
	public AudioClip musicMidnight;
	public AudioClip musicResults;

	// Sound effects
	public AudioClip dialogAncientOneAppear;
	public AudioClip dialogAncientOneDisappear;
	public AudioClip dialogGameOverStart;
	public AudioClip dialogGenericCloseButton;
	public AudioClip dialogGenericConfirmButton;
	public AudioClip dialogGenericDieChanged;
	public AudioClip dialogGenericDieDropped;
	public AudioClip dialogGenericHide;
	public AudioClip dialogGenericSelectionMade;
	public AudioClip dialogGenericShow;
	public AudioClip dialogInvestigatorLostDead;
	public AudioClip dialogInvestigatorLostEnterInvestigator;
	public AudioClip dialogInvestigatorLostInsane;
	public AudioClip dialogInvestigatorLostInvestigatorStop;
	public AudioClip dialogInvestigatorLostStampHit;
	public AudioClip dialogInvestigatorNewHitInvestigator;
	public AudioClip dialogInvestigatorsAppear;
	public AudioClip dialogInvestigatorsHide;
	public AudioClip dialogInvestigatorsInventorySelected;
	public AudioClip dialogInvestigatorsSelected;
	public AudioClip dialogLocationFailAppear;
	public AudioClip dialogLocationFailItemAppear;
	public AudioClip dialogLocationSuccessAppear;
	public AudioClip dialogLocationSuccessItemAppear;
	public AudioClip dialogMidnightChime;
	public AudioClip dialogMidnightNext;
	public AudioClip dialogMonsterAppears;
	public AudioClip dialogMonsterLogNext;
	public AudioClip dialogMonsterLogPrev;
	public AudioClip dialogPauseAppear;
	public AudioClip dialogPauseHide;
	public AudioClip dialogPauseResignTapped;
	public AudioClip dialogResignCancelled;
	public AudioClip dialogResignConfirmed;
	public AudioClip headerAbilityUsed;
	public AudioClip headerButtonAncientOne;
	public AudioClip headerButtonInvestigator;
	public AudioClip headerButtonPause;
	public AudioClip headerDayNightChanged;
	public AudioClip headerDoomEarned;
	public AudioClip headerElderSignEarned;
	public AudioClip headerGlyphAdded;
	public AudioClip headerGlyphLocked;
	public AudioClip headerInventoryItemSelected;
	public AudioClip headerSanityDamaged;
	public AudioClip headerSanityGained;
	public AudioClip headerStaminaDamaged;
	public AudioClip headerStaminaGained;
	public AudioClip headerTrophyGain;
	public AudioClip headerTrophyLost;
	public AudioClip helpGuideBack;
	public AudioClip helpGuideNext;
	public AudioClip helpGuidePrevious;
	public AudioClip helpGuideSelected;
	public AudioClip inventoryPanelHide;
	public AudioClip inventoryPanelShow;
	public AudioClip investigatorPickBackButton;
	public AudioClip investigatorPickDialogOptionSelected;
	public AudioClip investigatorPickDialogTitleAppeared;
	public AudioClip investigatorPickDroppedOnPool;
	public AudioClip investigatorPickDroppedOnTarget;
	public AudioClip investigatorPickEnterMuseum;
	public AudioClip investigatorPickInvestigatorSelected;
	public AudioClip investigatorPickRandomButton;
	public AudioClip ithaquaLeaveMuseumButton;
	public AudioClip ithaquaSupplyGained;
	public AudioClip ithaquaSupplyLost;
	public AudioClip locationEntranceFirstAidSelected;
	public AudioClip locationEntranceItemPurchased;
	public AudioClip locationEntranceLostAndFoundSelected;
	public AudioClip locationEntranceNotEnoughMoney;
	public AudioClip locationEntranceSouvenirShopSelected;
	public AudioClip locationEntranceSpinStarted;
	public AudioClip locationPickEntranceLoaded;
	public AudioClip locationPickLeftArrow;
	public AudioClip locationPickLocationAppears;
	public AudioClip locationPickLocationPlay;
	public AudioClip locationPickLocationPreviewHide;
	public AudioClip locationPickLocationPreviewShow;
	public AudioClip locationPickLocationTapped;
	public AudioClip locationPickMapMovement;
	public AudioClip locationPickRightArrow;
	public AudioClip locationPlayAssistHide;
	public AudioClip locationPlayAssistShow;
	public AudioClip locationPlayBookFlip;
	public AudioClip locationPlayEnterTextHit;
	public AudioClip locationPlayEntryEffect;
	public AudioClip locationPlayFailButtonTapped;
	public AudioClip locationPlayGlyphAssisted;
	public AudioClip locationPlayGlyphDroppedPortal;
	public AudioClip locationPlayGlyphDroppedTask;
	public AudioClip locationPlayInfoHide;
	public AudioClip locationPlayInfoShow;
	public AudioClip locationPlayMonsterComplete;
	public AudioClip locationPlayTaskComplete;
	public AudioClip locationPlayTaskDeselected;
	public AudioClip locationPlayTaskSelected;
	public AudioClip locationPlayTerrorAppears;
	public AudioClip locationPlayTerrorDisappears;
	public AudioClip locationPlayVortexAppear;
	public AudioClip locationPlayVortexDisappears;
	public AudioClip mainMenuButtonSelected;
	public AudioClip mainMenuLightning;
	public AudioClip mainMenuLogoClank;
	public AudioClip optionsMenuOptionViewSelected;
	public AudioClip optionsMenuResetScoresSelected;
	public AudioClip optionsMenuReturnToMainMenu;
	public AudioClip optionsSFXEnabled;
	public AudioClip resultsBackSelected;
	public AudioClip resultsMenuBreakdownSelected;
	public AudioClip resultsMenuMainMenuSelected;
	public AudioClip transitionBlindsMove;

	protected AudioSource sourceMusic;
	protected AudioSource sourceSFx;
	protected AudioMusicPhase currentMusicPhase = AudioMusicPhase.Off;
	protected bool musicEnabled = true;
	protected bool sfxEnabled = true;
	protected Dictionary<AudioSource, int> fadeIds = new Dictionary<AudioSource, int>();	// the latest fade of each source; older fades stop
	/// <summary>
	/// True only while a finished fade-out has paused the source; stopping, restarting or unpausing
	/// the source sets it back to false.
	/// </summary>
	protected Dictionary<AudioSource, bool> pausedSources = new Dictionary<AudioSource, bool>();

	public static AudioManager Instance
	{
		get { return myInstance; }
	}

	public AudioMusicPhase CurrentMusicPhase
	{
		get { return currentMusicPhase; }
	}

	public bool MusicEnabled
	{
		get { return musicEnabled; }
		set { SetMusicEnabled(value); }
	}

	public bool SFxEnabled
	{
		get { return sfxEnabled; }
		// Stores 1 or 0 with the options; turning effects off also stops the effects source, while
		// turning them on plays nothing until the next PlaySFx.
		set {
			sfxEnabled = value;
			SaveLoadController.Instance.SetInt(kKeySFxEnabled, sfxEnabled ? 1 : 0);
			if (!sfxEnabled) {
				sourceSFx.Stop();
			}
		}
	}

	void Awake() {
		// Returns before any source is added, so the first instance keeps the only two sources.
		if (myInstance != null && myInstance != this) {
			Destroy(this);
			return;
		}
		myInstance = this;
		DontDestroyOnLoad(gameObject);

		sourceMusic = gameObject.AddComponent<AudioSource>();
		sourceMusic.loop = true;
		sourceSFx = gameObject.AddComponent<AudioSource>();
		// Both dictionaries need an entry for each source before a fade, Resume or PlayMusic reads
		// them, since their indexers throw on a missing key.
		fadeIds[sourceMusic] = 0;
		fadeIds[sourceSFx] = 0;
		pausedSources[sourceMusic] = false;
		pausedSources[sourceSFx] = false;

		// both default to on
		musicEnabled = (SaveLoadController.Instance.GetInt(kKeyMusicEnabled, 1) == 1);
		// Any stored value other than 1 reads as off.
		sfxEnabled = (SaveLoadController.Instance.GetInt(kKeySFxEnabled, 1) == 1);
	}

	void OnDestroy() {
		if (myInstance == this) {
			myInstance = null;
		}
	}

	/// <summary>
	/// PlayOneShot lets effects overlap on the one source; nothing plays while effects are off or
	/// the clip field is unassigned.
	/// </summary>
	public void PlaySFx(AudioClip clip) {
		if (!sfxEnabled || clip == null) {
			return;
		}
		sourceSFx.PlayOneShot(clip);
	}

	public void PlayMusic(AudioMusicPhase phase) {
		// Set even when no clip exists or music is off, so CurrentMusicPhase reports the phase
		// asked for.
		currentMusicPhase = phase;
		AudioClip clip = MusicClipForPhase(phase);

		if (clip == null) {
			// Raising the fade id makes any running fade stop, so it cannot later change the
			// volume of, or pause, the stopped source.
			fadeIds[sourceMusic]++;
			pausedSources[sourceMusic] = false;
			sourceMusic.Stop();
			sourceMusic.clip = null;
			return;
		}

		// the same track goes on (or stays paused for a fade back in)
		if (sourceMusic.clip == clip && (sourceMusic.isPlaying || pausedSources[sourceMusic])) {
			return;
		}

		fadeIds[sourceMusic]++;
		pausedSources[sourceMusic] = false;
		sourceMusic.Stop();
		sourceMusic.clip = clip;
		sourceMusic.volume = kFullVolume;
		// With music off the clip is still loaded, so SetMusicEnabled(true) can start it later.
		if (musicEnabled) {
			sourceMusic.Play();
		}
	}

	public void SetMusicEnabled(bool enabled) {
		musicEnabled = enabled;
		SaveLoadController.Instance.SetInt(kKeyMusicEnabled, musicEnabled ? 1 : 0);

		if (!musicEnabled) {
			fadeIds[sourceMusic]++;
			pausedSources[sourceMusic] = false;
			sourceMusic.Stop();
		}
		else if (sourceMusic.clip != null && !sourceMusic.isPlaying) {
			pausedSources[sourceMusic] = false;
			sourceMusic.volume = kFullVolume;
			sourceMusic.Play();
		}
	}

	/**
	 * Fade the music (and / or the sound effects) out over the seconds, then pause it
	 */
	public void FadeAudioToPause(float seconds, bool fadeMusic, bool fadeSFx) {
		if (fadeMusic) {
			// The pre-increment makes this coroutine the latest for the source, so a fade already
			// running on it stops at its next check.
			StartCoroutine(CoroutineFade(sourceMusic, 0f, seconds, true, ++fadeIds[sourceMusic]));
		}
		if (fadeSFx) {
			StartCoroutine(CoroutineFade(sourceSFx, 0f, seconds, true, ++fadeIds[sourceSFx]));
		}
	}

	/**
	 * Resume the music (and / or the sound effects) and fade it in over the seconds
	 */
	public void FadeAudioToPlay(float seconds, bool fadeMusic, bool fadeSFx) {
		if (fadeMusic) {
			// Volume drops to 0 first so the track comes back silent and rises; the fade runs even
			// when music is off or there is no clip.
			sourceMusic.volume = 0f;
			if (musicEnabled && sourceMusic.clip != null) {
				Resume(sourceMusic);
			}
			StartCoroutine(CoroutineFade(sourceMusic, kFullVolume, seconds, false, ++fadeIds[sourceMusic]));
		}
		if (fadeSFx) {
			sourceSFx.volume = 0f;
			// The effects source is resumed whatever sfxEnabled says; PlaySFx still drops new
			// effects while they are off.
			Resume(sourceSFx);
			StartCoroutine(CoroutineFade(sourceSFx, kFullVolume, seconds, false, ++fadeIds[sourceSFx]));
		}
	}

	/// <summary>
	/// A source paused by a fade-out is unpaused where it stopped; otherwise only a music source
	/// that is not playing is started again, and a stopped effects source is left alone.
	/// </summary>
	protected void Resume(AudioSource source) {
		if (pausedSources[source]) {
			pausedSources[source] = false;
			source.UnPause();
		}
		else if (source == sourceMusic && !source.isPlaying) {
			source.Play();
		}
	}

	protected IEnumerator CoroutineFade(AudioSource source, float toVolume, float seconds, bool pauseWhenDone, int fadeId) {
		// The fade starts from the source's current volume: fading out from 0.5 over 2 seconds
		// gives 0.25 after 1 second.
		float fromVolume = source.volume;
		float startTime = Time.time;

		// With seconds at 0 or below the loop never runs, so the volume jumps straight to the
		// target and no division by zero happens.
		while (Time.time < startTime + seconds) {
			// Leaves the volume as it is once a newer fade, a track change or music being switched
			// off has raised the id.
			if (fadeIds[source] != fadeId) {
				yield break;
			}
			source.volume = fromVolume + (toVolume - fromVolume) * ((Time.time - startTime) / seconds);
			yield return null;
		}

		// Checked again because the id may have changed during the frame after the last step.
		if (fadeIds[source] != fadeId) {
			yield break;
		}
		source.volume = toVolume;
		// Only a source still playing is paused and flagged, so Resume can later UnPause it.
		if (pauseWhenDone && source.isPlaying) {
			source.Pause();
			pausedSources[source] = true;
		}
	}

	protected AudioClip MusicClipForPhase(AudioMusicPhase phase) {
		switch (phase) {
			case AudioMusicPhase.MainMenu:
				return musicMainMenu;
			case AudioMusicPhase.GameMuseum:
				return musicGameMuseum;
			case AudioMusicPhase.GameOcean:
				return musicGameOcean;
			case AudioMusicPhase.GameTundra:
				return musicGameTundra;
			case AudioMusicPhase.Desert:
				return musicDesert;
			case AudioMusicPhase.Midnight:
				return musicMidnight;
			case AudioMusicPhase.Results:
				return musicResults;
		}
		// Off, and any value without a case, gives null, which PlayMusic treats as stop.
		return null;
	}
}
