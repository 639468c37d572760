/*
 * Runs the midnight screen. StartSequence fills in the other investigators' views, draws the
 * mythos card and collects each location's and monster's midnight effects from GameModel. It then
 * starts a chain of coroutines that plays the clock intro and lays out the mythos effects in
 * effectViews. Each call of NextSequence flies the visible effects into header notifications and
 * waits for the shared numPendingAnimations counter to drain and for any dialog to close. It then
 * shows the next location, then the next monster, and after the last one it removes its listeners,
 * tells the model midnight is done and posts MidnightDone. A psychic ability notification during
 * the mythos step redraws the card and replays the intro.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Every step runs as a coroutine on this MonoBehaviour, so deactivating its GameObject stops the
/// sequence midway, with listeners still registered and isVisible still true.
/// </summary>
public class MidnightViewController : MonoBehaviour {
	// =========================================================================
	// inspector assigned objects
	// =========================================================================
	public Material matBG;
	/// <summary>
	/// Resource path loaded into matBG by StartSequence and LoadTextures; Cleanup drops matBG from
	/// ResourceWrapper's texture requests.
	/// </summary>
	private const string kBGStarSky = "Atlases/Midnight";

	/// <summary>
	/// StartSequence fills one view per non-active investigator, in order. Views past that count
	/// are deactivated, and inactive views are skipped when team effects are handed out.
	/// </summary>
	public List<InvestigatorSelectFullView> otherInvestigatorViews;
	/// <summary>
	/// Pool of effect slots. The layout loops run over this list, so an effect whose index is past
	/// its end is never shown.
	/// </summary>
	public List<ResultView> effectViews;
	public PackedSprite imageMidnightIcon;
	public SpriteText textSourceName;

	public GameObject locationParent;
	public PackedSprite imageSourceBorder;
	/// <summary>
	/// The location or monster icon texture is set on this renderer's sharedMaterial, so the change
	/// reaches every renderer that shares that material.
	/// </summary>
	public MeshFilter meshLocationIcon;

	public SpriteText textTitle;
	public SpriteText textEffectTitle;

	public GameObject clockParent;
	public GameObject clockHand;

	public UIButton buttonNext;

	public Transform transformCamera;

	// =========================================================================
	// local variables
	// =========================================================================
	private MythosCard curMythos;

	/// <summary>
	/// Index into locationKeys of the next location to show. CoroutineNextEffect moves on to
	/// monsters only once this reaches locationKeys.Count.
	/// </summary>
	private int curLocationIndex;
	private int curMonsterIndex;

	/// <summary>
	/// Immediate effects of the drawn mythos card, converted for display. StartSequence and the
	/// psychic redraw listener both refill it.
	/// </summary>
	private List<GameNotification> midnightEffects = new List<GameNotification>();

	/// <summary>
	/// Midnight notifications for each location, taken from GameModel. locationKeys fixes the order
	/// in which CoroutineNextEffect visits them; monsterEffects and monsterKeys work the same way
	/// for monsters.
	/// </summary>
	private Dictionary<Location, List<GameNotification>> locationEffects = new Dictionary<Location, List<GameNotification>>();
	private List<Location> locationKeys = new List<Location>();

	private Dictionary<Monster, List<GameNotification>> monsterEffects = new Dictionary<Monster, List<GameNotification>>();
	private List<Monster> monsterKeys = new List<Monster>();


	// =========================================================================
	// local statics and variables
	// =========================================================================
	private Vector3 clockStartPos = new Vector3(1.2f, 4.3f, 8.0f);
	/// <summary>
	/// Clock intro: the clock starts at y 4.3 at double size and moves to y 5.1 at normal size over
	/// kMoveScaleDur, while the hand turns about z from 40 degrees to 0 over kHandRotDur.
	/// </summary>
	private Vector3 clockFinalPos = new Vector3(1.2f, 5.1f, 8.0f);
	private Vector3 clockStartScale = new Vector3(2.0f, 2.0f, 1.0f);
	private Vector3 clockFinalScale = new Vector3(1.0f, 1.0f, 1.0f);
	private const float kHandRotDur = 0.5f;
	private Vector3 clockHandStartRot = new Vector3(0.0f, 0.0f, 40.0f);
	private Vector3 clockHandFinalRot = new Vector3(0.0f, 0.0f, 0.0f);
	private const float kMusicFadeSec = 0.5f;
	/// <summary>
	/// The intro waits this long after starting a 0.5 second music fade-out before unloading
	/// assets.
	/// </summary>
	private const float kWaitForMusicFadeSec = 1.0f;

	private const float kMoveScaleDur = 0.5f;

	private Color colorFadeOut = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	private Color colorFadeIn = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	private const float kScaleEffectTextFadeDur = 0.5f;

	/// <summary>
	/// The Vector3 literals convert implicitly to Vector2 and drop z. Effects are laid out between
	/// x -4 and x 4 at y 0 in local space.
	/// </summary>
	private Vector2 effectsLeft = new Vector3(-4.0f, 0.0f, 0.0f);
	private Vector2 effectsRight = new Vector3(4.0f, 0.0f, 0.0f);

	/// <summary>
	/// Effect slots and the icon parent grow from zero width and height to full size; z stays 1 in
	/// both.
	/// </summary>
	private Vector3 effectStartScale = new Vector3(0.0f, 0.0f, 1.0f);
	private Vector3 effectEndScale = new Vector3(1.0f, 1.0f, 1.0f);
	private const float kEffectShowScaleDur = 0.5f;
	private const float kEffectShowDelay = 0.5f;

	/// <summary>
	/// Other investigators are laid out between x -5 and x 5 at y -7.8. StartSequence keeps z at
	/// 8.67 because the layout returns only x and y.
	/// </summary>
	private Vector3 v3OtherInvestigatorsStart = new Vector3(-5.0f, -7.8f, 8.67f);
	private Vector3 v3OtherInvestigatorsEnd = new Vector3(5.0f, -7.8f, 8.67f);

	private const float kLocationIconScaleDur = 0.5f;

	public HeaderNotificationView prefabNotificationView;
	private const float kHeaderNotificationWaitDur = 0.25f;	//fixed wait time expectation

	/// <summary>
	/// Maps each header notification flying to a team investigator's view to that view, so
	/// AnimationDelegateExtraNotificationDone knows which view receives the notification when the
	/// flight ends.
	/// </summary>
	private Dictionary<HeaderNotificationView, InvestigatorSelectFullView> teamNotifications = new Dictionary<HeaderNotificationView, InvestigatorSelectFullView>();

	/// <summary>
	/// Added to the z of every notification copy this controller creates.
	/// </summary>
	private float kExtraNotificationOffsetZ = -1.0f;

	// internal variables
	private int numPendingAnimations = 0;
	private Location currentProcessingLocation = null;
	private bool isVisible = false;
	/// <summary>
	/// True from StartSequence until the final branch of CoroutineNextEffect, after MidnightDone
	/// has been posted.
	/// </summary>
	public bool IsVisible {
		get { return isVisible; }
	}

	// =========================================================================
	// local public
	// =========================================================================
	public void StartSequence() {
		isVisible = true;

		// Both indexes restart, so each sequence walks locations and monsters from their first
		// keys.
		curLocationIndex = 0;
		curMonsterIndex = 0;

		// Runs first so the clock, texts and effect slots are in their hidden or starting pose
		// before the intro begins.
		ResetAll();
		ResourceWrapper.Instance.SetMaterialTexture(kBGStarSky, matBG);

		GameModel gameModel = GameModel.Instance;

		// Let the model know that midnight and mythos have arrived
		gameModel.MidnightStart();

		// Determine investigator legwork
		List<Investigator> simulatedInvestigators = new List<Investigator>();
		List<Investigator> allInvestigators = gameModel.GetAllInvestigators();
		foreach( Investigator investigator in allInvestigators ) {
			// The active investigator gets no full view; team effects reach it through the header
			// mini view in CoroutineFireHeaderNotifications.
			if( investigator == gameModel.ActiveInvestigator ) {
				continue;
			}

			simulatedInvestigators.Add( investigator );
		}

		// The layout returns Vector2 points, so the loop below restores z from
		// v3OtherInvestigatorsStart.
		List<Vector2> investigatorLocations = LayoutHelper.GridPyramid2DLayoutObjects( simulatedInvestigators.Count,
			v3OtherInvestigatorsStart,
			v3OtherInvestigatorsEnd,
			1,
			3 );

		// Feed the inspector investigator views the needed investigator
		InvestigatorSelectFullView curFullView = null;
		for( int i = 0; i < otherInvestigatorViews.Count; i++ ) {
			curFullView = otherInvestigatorViews[i];

			// Views past the simulated count are turned off. If there are more investigators than
			// views, the extra investigators get no view.
			if( i >= simulatedInvestigators.Count ) {
				curFullView.gameObject.SetActive( false );
				continue;
			} else {
				curFullView.gameObject.SetActive( true );
				curFullView.LoadInvestigator( simulatedInvestigators[i] );
				curFullView.transform.localPosition = new Vector3( investigatorLocations[i].x,
					investigatorLocations[i].y,
					v3OtherInvestigatorsStart.z );
				
				// Views start unselectable. Only the mythos step turns on ability buttons, through
				// ShowAbilityButton.
				curFullView.SetButtonSelectable( false );
			}
		}

		// move next button aside 
		Camera mCam = Camera.main;
		if( mCam != null ) {
			// Viewport x 1 is the right edge of the screen. The button is placed half a world unit
			// inside it and keeps its own y and z. Without a main camera the button stays where it
			// is.
			Vector3 viewportRight = mCam.ViewportToWorldPoint( new Vector3( 1, 0.0f, buttonNext.gameObject.transform.position.z ) );
			buttonNext.gameObject.transform.position = new Vector3( viewportRight.x - 0.5f,
				buttonNext.gameObject.transform.position.y,
				buttonNext.gameObject.transform.position.z );
		}
		// setup listeners (for when investigators use their psychic ability)(redraw midnight)
		//   (ability activation to check for showing buttons on other investigators) 
		GameNotificationProcessor.Instance.AddEventListener( GameNotification.GameNotificationType.InvestigatorAbility_Psychic, ListenerRedrawMidnightEffect );
		// Both listeners stay registered until the last branch of CoroutineNextEffect removes
		// them.
		GameNotificationProcessor.Instance.AddEventListener( GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation, ListenerInvestigatorPassiveAbilityActivated );
		
		// draw everything again
		//   could have just stored the midnight list and skipped this, but
		//   I can't really be sure of entropy (about the new cards that would
		//   be drawn) or correct functionality with other game elements (like 
		//   mythos deck models that 'draw' a card when nextMythVec is called)
		curMythos = gameModel.Campaign.GetNextMythosEffect();

		midnightEffects.Clear();
		midnightEffects.AddRange( curMythos.Immediate );

		// The converted list is the one the effect slots later load, so the conversion must finish
		// before CoroutineProcessMythosEffect runs.
		gameModel.ConvertNotificationsForDisplay( midnightEffects );

		// calculate moving locations and monsters
		locationEffects.Clear();
		// The model's dictionary replaces the field, so locationKeys is rebuilt from the new keys
		// right after.
		locationEffects = gameModel.GetLocationMidnightEffects();
		locationKeys.Clear();
		locationKeys.AddRange( locationEffects.Keys );

		monsterEffects.Clear();
		monsterEffects = gameModel.GetMonsterMidnightEffects();
		monsterKeys.Clear();
		monsterKeys.AddRange( monsterEffects.Keys );

		textTitle.Text = Localization.GetString( Localization.StringKey.UI_MidnightScreen_Title );

		// begin
		StartCoroutine( CoroutineInitialSequence() );
	}

	/// <summary>
	/// The ability buttons are withdrawn and the next button hidden before the step's coroutine
	/// starts, so the same step can't be advanced again while its notifications animate. Location
	/// and monster steps with nothing to show also call this to skip ahead.
	/// </summary>
	public void NextSequence() {
		// Can't show abilities when we are crawling through the midnight sequence
		GameNotificationProcessor.Instance.PostNotification( new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable),
			GameModel.Instance.ActiveInvestigator );
		foreach( InvestigatorSelectFullView view in otherInvestigatorViews ) {
			view.ShowAbilityButton( false, null );
		}

		buttonNext.gameObject.SetActive( false );
		AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogMidnightNext );

		StartCoroutine( CoroutineNextEffect() );
	}

	/// <summary>
	/// Reapplies the background texture and, if a location is set in currentProcessingLocation, its
	/// icon texture to their materials.
	/// </summary>
	public void LoadTextures() {
		ResourceWrapper.Instance.SetMaterialTexture( kBGStarSky, matBG );

		if( currentProcessingLocation != null ) {
			string locationIconPath = ImageDatabase.ConvertLocationToResourceIconPath( currentProcessingLocation.ID );
			ResourceWrapper.Instance.SetMaterialTexture( locationIconPath, meshLocationIcon.GetComponent<Renderer>().sharedMaterial );
		}
	}

	public void Cleanup() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( matBG );
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests( meshLocationIcon.GetComponent<Renderer>().sharedMaterial );
	}

	// =========================================================================
	// delegates
	// =========================================================================
	protected void AnimationDelegateHeaderAnimationDone() {
		// Matches each numPendingAnimations increment. The waits in CoroutineNextEffect and
		// CoroutineFireHeaderNotifications end when the counter reaches zero.
		numPendingAnimations--;
	}

	// for EZAnim
	protected void AnimationDelegateHeaderAnimationDone( EZAnimation anim ) {
		AnimationDelegateHeaderAnimationDone();
	}

	// for EZAnim
	protected void AnimationDelegateExtraNotificationDone( EZAnimation anim ) {
		// The animation's subject is the instantiated notification GameObject. Only flights to
		// team views are in teamNotifications, so the flight to the active investigator's mini
		// view is just destroyed and counted.
		HeaderNotificationView notification = ((GameObject)( anim.GetSubject() )).GetComponent<HeaderNotificationView>();
		if( teamNotifications.ContainsKey( notification ) ) {
			InvestigatorSelectFullView investigatorView = teamNotifications[notification];

			investigatorView.TempApplyNotification( notification.ModelObject );
		}

		Destroy( notification.gameObject );
		numPendingAnimations--;
	}

	// =========================================================================
	// local
	// =========================================================================
	// This gets called in subsequent loops, and I want to ignore data (like the
	// nLocation_ForceDiscard which results in a number from the model but 
	// results in a semi-null result about '-1') so setup all views now, and I
	// decide what to use (and post if need be) later
	protected void ResetAll() {
		// All slots are hidden, so only slots that a later step loads become visible.
		foreach( ResultView view in effectViews ) {
			view.SetVisible( false );
		}

		GameNotificationProcessor.Instance.PostNotification( new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable),
			GameModel.Instance.ActiveInvestigator );
		foreach( InvestigatorSelectFullView view in otherInvestigatorViews ) {
			view.ShowAbilityButton( false, null );
		}

		// The clock is switched back on because ResetForLocationEffect turns it off for location
		// and monster steps.
		clockParent.SetActive( true );
		clockParent.transform.localPosition = clockStartPos;
		clockParent.transform.localScale = clockStartScale;
		clockHand.transform.localRotation = Quaternion.Euler( clockHandStartRot );

		textTitle.Hide( true );

		textSourceName.Hide( true );
		textEffectTitle.Hide( true );
		imageMidnightIcon.Hide( true );

		locationParent.SetActive( false );

		buttonNext.gameObject.SetActive( false );
	}

	protected void ResetForLocationEffect() {
		// Unlike ResetAll, this leaves the title and midnight icon alone and posts nothing. It
		// only clears the clock, the per-effect texts, the icon parent, the next button and the
		// slots.
		clockParent.SetActive( false );

		textEffectTitle.Hide( true );
		textSourceName.Hide( true );

		locationParent.SetActive( false );

		buttonNext.gameObject.SetActive( false );

		foreach( ResultView view in effectViews ) {
			view.SetVisible( false );
		}
	}

	// =========================================================================
	// delegates
	// =========================================================================
	protected void ListenerRedrawMidnightEffect( GameNotification toProcess ) {
		// Runs when a psychic ability fires. It returns every view to the intro pose, because
		// CoroutineInitialSequence replays the clock from its start values.
		ResetAll();

		// The card is drawn again and its immediate effects replace midnightEffects. The location
		// and monster lists and their indexes are kept.
		curMythos = GameModel.Instance.Campaign.GetNextMythosEffect();

		midnightEffects.Clear();
		midnightEffects.AddRange( curMythos.Immediate );
		
		GameModel.Instance.ConvertNotificationsForDisplay( midnightEffects );

		StopCoroutine( "CoroutineProcessMythosEffect" );
		StartCoroutine( CoroutineInitialSequence() );
	}

	private void ListenerInvestigatorPassiveAbilityActivated( GameNotification toProcess ) {
		// Notifications whose source is not an Investigator are ignored.
		Investigator passiveAbilityInvestigator = toProcess.Source as Investigator;
		if( passiveAbilityInvestigator == null ) {
			return;
		}

		// The notification passive ability listener only exists so
		//  that the treatment and psych can show their buttons
		//  after they have used their ability.

		foreach( InvestigatorSelectFullView investigatorView in otherInvestigatorViews ) {
			// Only the view whose model matches shows its passive button. The active investigator
			// has no view in this list.
			if( investigatorView.Model == passiveAbilityInvestigator ) {
				investigatorView.ShowPassiveAbilityButton();
			}
		}
	}

	// =========================================================================
	// coroutine
	// =========================================================================
	protected System.Collections.IEnumerator CoroutineInitialSequence() {
		// Can't show abilities when we are crawling through the midnight sequence
		GameNotificationProcessor.Instance.PostNotification( new GameNotification(GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationUnavailable),
			GameModel.Instance.ActiveInvestigator );
		foreach( InvestigatorSelectFullView view in otherInvestigatorViews ) {
			view.ShowAbilityButton( false, null );
		}

		// give a pending dialog a frame
		if( DialogViewController.Instance.DialogShowing() ) {
			// Waits exactly one frame. A dialog still open after that frame does not hold the
			// intro back.
			yield return null;
		}

		HeaderViewController hVC = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
		AudioManager.Instance.FadeAudioToPause( kMusicFadeSec, true, false );

		yield return new WaitForSeconds( kWaitForMusicFadeSec );

		// The garbage collection and asset unload finish before the blinds animate and the clock
		// appears.
		System.GC.Collect();
		yield return Resources.UnloadUnusedAssets();

		yield return new WaitForSeconds( kHeaderNotificationWaitDur );

		// AnimateBlindsStandardSpeed returns a duration that is awaited here. The intro passes 0.0
		// and the final step passes 1.0.
		yield return new WaitForSeconds( hVC.transitionBlinds.AnimateBlindsStandardSpeed( 0.0f ) );

		// animate rotation 2 the right
		AnimateRotation.Do( clockHand, EZAnimation.ANIM_MODE.FromTo, clockHandStartRot, clockHandFinalRot, EZAnimation.linear, kHandRotDur, 0.0f,
			null, null );

		// The 0.5 second wait equals kHandRotDur, so the chime and music start as the hand reaches
		// 0 degrees.
		yield return new WaitForSeconds( kMoveScaleDur );
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogMidnightChime );
		AudioManager.Instance.PlayMusic( AudioManager.AudioMusicPhase.Midnight );
		AudioManager.Instance.FadeAudioToPlay( kMusicFadeSec, true, false );

		AnimatePosition.Do( clockParent, EZAnimation.ANIM_MODE.FromTo, clockStartPos, clockFinalPos, EZAnimation.linear, kMoveScaleDur, 0.0f,
			null, null );

		AnimateScale.Do( clockParent, EZAnimation.ANIM_MODE.FromTo, clockStartScale, clockFinalScale, EZAnimation.linear, kMoveScaleDur, 0.0f,
			null, null );

		imageMidnightIcon.Hide( false );
		FadeSprite.Do( imageMidnightIcon, EZAnimation.ANIM_MODE.FromTo, colorFadeOut,
			new Color( 1.0f, 1.0f, 1.0f, 1.0f ), EZAnimation.linear, kMoveScaleDur, 0.0f, null, null );
		
		textTitle.Hide( false );
		FadeText.Do( textTitle, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );
		// Waits 0.7 seconds: the 0.5 second move and fades plus 0.2 seconds before the effects
		// appear.
		yield return new WaitForSeconds( kMoveScaleDur + 0.2f );

		// show result views at their proper location
		StartCoroutine( CoroutineProcessMythosEffect() );
	}

	private System.Collections.IEnumerator CoroutineNextEffect() {
		HeaderViewController hVC = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
		
		// use the notifications to animate the effects and decrement counts
		foreach( ResultView view in effectViews ) {
			if( view.IsVisible ) {
				StartCoroutine( CoroutineFireHeaderNotifications( view ) );
			}
		}

		// wait for completion
		while( numPendingAnimations > 0 || DialogViewController.Instance.DialogShowing() ) {
			yield return null;
		}

		yield return new WaitForSeconds( kEffectShowScaleDur );
		yield return new WaitForSeconds( hVC.transitionBlinds.AnimateBlindsStandardSpeed( 0.0f ) );

		// Locations come before monsters. For example, with 2 locations and 1 monster, calls of
		// NextSequence after the mythos step show location 0, location 1 and the monster, and the
		// next call ends the sequence.
		if( curLocationIndex < locationKeys.Count ) {
			ResetForLocationEffect();
			StartCoroutine( CoroutineProcessLocationEffect( locationKeys[curLocationIndex] ) );
			// A skipped step calls NextSequence inside StartCoroutine, which starts a new
			// CoroutineNextEffect. That coroutine first yields on WaitForSeconds, so this
			// increment lands before it reads the index.
			curLocationIndex++;
		} else if( curMonsterIndex < monsterKeys.Count ) {
			ResetForLocationEffect();
			StartCoroutine( CoroutineProcessMonsterEffect( monsterKeys[curMonsterIndex] ) );
			curMonsterIndex++;
		} else {
			// The blinds are animated with 1.0 before teardown, and the teardown waits for them.
			yield return new WaitForSeconds( hVC.transitionBlinds.AnimateBlindsStandardSpeed( 1.0f ) );

			GameNotificationProcessor.Instance.RemoveEventListener( GameNotification.GameNotificationType.InvestigatorAbility_Psychic, ListenerRedrawMidnightEffect );
			GameNotificationProcessor.Instance.RemoveEventListener( GameNotification.GameNotificationType.InvestigatorAbility_PassiveActivation, ListenerInvestigatorPassiveAbilityActivated );

			// The model is told first, then listeners get MidnightDone, and isVisible drops last.
			GameModel.Instance.MidnightDone();
			GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.MidnightDone ), this );
			isVisible = false;
		}
	}

	private System.Collections.IEnumerator CoroutineFireHeaderNotifications( ResultView toPostNotification ) {
		// use an extra notification thats visible and provides velocity to the
		// header notification view, and update numPendingAnimations
		HeaderViewController hVC = GameObject.FindGameObjectWithTag( HeaderViewController.kTag ).GetComponent<HeaderViewController>();
		// The slot is hidden first, so later IsVisible checks skip it.
		toPostNotification.SetVisible( false );

		// The models will have processed the notifications and are
		//	ready for display if they are zero, else we post their data, if any
		GameNotification notificationToFire = toPostNotification.ModelNotification;
		// For a non-team effect, a nonzero Data flies to the header through HeaderViewController,
		// which is handed the completion delegate. A zero Data only shrinks a copy in place.
		// Either path adds one pending animation.
		if( !notificationToFire.IsTeamEffect() ) {

			if( notificationToFire.Data != 0 ) {
				// normal header animation
				Vector3 screenPoint = Camera.main.WorldToScreenPoint( toPostNotification.transform.position );
				hVC.AnimateAndPostNotification( notificationToFire, screenPoint, AnimationDelegateHeaderAnimationDone );
			} else {
				// no HeaderAnimation or AnimatePosition, use AnimateScale only
				CreateHeaderNotificationToScaleZero( notificationToFire, toPostNotification.transform.position );
			}

			numPendingAnimations++;

			// wait for completion
			while( numPendingAnimations > 0 || DialogViewController.Instance.DialogShowing() ) {
				yield return null;
			}
		} else {
			// For a team effect, one flight goes to the active investigator's header mini view if
			// that investigator can apply it, plus one flight to each active team view that can.
			if( GameModel.Instance.ActiveInvestigator.CanApplyNotification( notificationToFire ) ) {
				CreateHeaderNotificationAnimation( notificationToFire, toPostNotification.transform.position, hVC.investigatorMiniView.buttonInvestigator.transform.position );

				numPendingAnimations += 1;
			}

			foreach( InvestigatorSelectFullView teamView in otherInvestigatorViews ) {
				if( !teamView.gameObject.activeInHierarchy ) {
					continue;
				}
				if( !teamView.CanApplyNotification( notificationToFire ) ) {
					continue;
				}

				HeaderNotificationView extraNotification = CreateHeaderNotificationAnimation( notificationToFire, toPostNotification.transform.position, teamView.transform.position );
				// Each key is a newly instantiated view, so Add never meets a duplicate.
				teamNotifications.Add( extraNotification, teamView );

				numPendingAnimations += 1;
			}

			// Checks the shared counter. When it is zero, a shrinking copy still plays, so the
			// wait below always has an animation to end it.
			if( numPendingAnimations == 0 ) {
				CreateHeaderNotificationToScaleZero( notificationToFire, toPostNotification.transform.position );
				numPendingAnimations += 1;
			}

			// wait for completion
			while( numPendingAnimations > 0 ) {
				yield return null;
			}

			// replay notifications on main header player
			GameNotificationProcessor.Instance.PostNotification( notificationToFire, notificationToFire.Source );

			// apply notifications to InvestigatorSmall and InvestigatorFull
			//	see AnimationDelegateExtraNotificationDone()

			// wait for notification processor to clear, this is a convenient harness instead of
			//	faciliating a full processing notification
			yield return null;
			while( numPendingAnimations > 0 || DialogViewController.Instance.DialogShowing() ) {
				yield return null;
			}

			// notifications complete, update the other investigators via successively calling ReloadInvestigator
			foreach( InvestigatorSelectFullView teamView in otherInvestigatorViews ) {
				// Every team view, including inactive ones, reloads from its model after the
				// posted notification has been processed, and stays unselectable.
				teamView.ReloadInvestigator();
				teamView.SetButtonSelectable( false );
			}
		}
	}

	// =========================================================================
	// helpers
	// =========================================================================
	private HeaderNotificationView CreateHeaderNotificationToScaleZero( GameNotification noteToAnimate, Vector3 startPos ) {
		// The copy is placed at the slot's position shifted by kExtraNotificationOffsetZ and
		// shrinks to zero with cubicIn. Its delegate only decrements numPendingAnimations.
		GameObject headerNotification = (GameObject)Instantiate( prefabNotificationView.gameObject );
		startPos.z += kExtraNotificationOffsetZ;
		headerNotification.transform.position = startPos;

		HeaderNotificationView headNoteView = headerNotification.GetComponent<HeaderNotificationView>();
		headNoteView.LoadNotification( noteToAnimate );

		AnimateScale.Do( headerNotification, EZAnimation.ANIM_MODE.To,
			new Vector3( 0.0f, 0.0f, 0.0f ), EZAnimation.cubicIn,
			HeaderViewController.kHeadernotificationScaleDur, 0.0f,
			null,
			AnimationDelegateHeaderAnimationDone );

		return headNoteView;
	}

	/// <summary>
	/// No position is set before animating, because FromTo mode starts the copy at startPos. The
	/// scale-down is delayed by kHeaderNotificationPosDur, so the copy shrinks only after it
	/// arrives. Its delegate then applies the notification to any mapped team view, destroys the
	/// copy and decrements the counter.
	/// </summary>
	private HeaderNotificationView CreateHeaderNotificationAnimation( GameNotification noteToAnimate, Vector3 startPos, Vector3 endPos ) {
		GameObject headerNotification = (GameObject)Instantiate( prefabNotificationView.gameObject );
		startPos.z += kExtraNotificationOffsetZ;	// to offset the other header notification views
		endPos.z += kExtraNotificationOffsetZ;		// to offset the other header notification views
		
		HeaderNotificationView headNoteView = headerNotification.GetComponent<HeaderNotificationView>();
		headNoteView.LoadNotification( noteToAnimate );

		AnimatePosition.Do( headerNotification, EZAnimation.ANIM_MODE.FromTo,
			startPos, endPos, EZAnimation.cubicIn,
			HeaderViewController.kHeaderNotificationPosDur, 0.0f,
			null, null );

		AnimateScale.Do( headerNotification, EZAnimation.ANIM_MODE.To,
			new Vector3( 0.0f, 0.0f, 0.0f ), EZAnimation.cubicIn,
			HeaderViewController.kHeadernotificationScaleDur, HeaderViewController.kHeaderNotificationPosDur,
			null,
			AnimationDelegateExtraNotificationDone );
		
		return headNoteView;
	}

	private System.Collections.IEnumerator CoroutineProcessMythosEffect() {
		textEffectTitle.Hide( false );
		textEffectTitle.Text = curMythos.ImmediateTitle;

		CampaignNyarlathotep nyarCampaign = GameModel.Instance.Campaign as CampaignNyarlathotep;
		// In the first stage of the Nyarlathotep campaign, the source name stays hidden and no
		// psychic button is offered.
		bool isNyarAct1 = nyarCampaign != null && nyarCampaign.CurrentStage == CampaignNyarlathotep.Stage.Stage1;
		textSourceName.Hide( isNyarAct1 );
		// The text is set even while hidden.
		textSourceName.Text = GameModel.Instance.Campaign.AOName + " " + Localization.GetString( Localization.StringKey.UI_Midnight_MythosSource );

		FadeText.Do( textEffectTitle, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );
		FadeText.Do( textSourceName, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );

		yield return new WaitForSeconds( 0.5f );

		// With no effects, the slots stay hidden from ResetAll and the step goes straight to the
		// ability check.
		if( midnightEffects.Count < 1 ) {
		} else {
			// sort the effects into their appropriate player geometry
			List<Vector2> layoutPoints = LayoutHelper.GridPyramid2DLayoutObjects( midnightEffects.Count,
				effectsLeft,
				effectsRight,
				1,
				effectViews.Count );

			ResultView curEffectView = null;
			for( int i = 0; i < effectViews.Count; i++ ) {
				curEffectView = effectViews[i];

				if( i >= midnightEffects.Count ) {
					curEffectView.SetVisible( false );
					continue;
				} else {
					curEffectView.SetVisible( true );
					GameNotification toPost = midnightEffects[i];
					// Effects whose source is the Nyarlathotep campaign object keep it, and all
					// others get curMythos. When the campaign is of another type, nyarCampaign is
					// null, so an effect whose Source is null keeps that null.
					if( toPost.Source != nyarCampaign ) {
						toPost.Source = curMythos;
					}

					curEffectView.LoadModel( toPost );
					curEffectView.transform.localPosition = layoutPoints[i];

					AnimateScale.Do( curEffectView.gameObject, EZAnimation.ANIM_MODE.FromTo,
						effectStartScale, effectEndScale, EZAnimation.linear,
						kEffectShowScaleDur, 0.0f, 
						null, null );

					// Slots appear one by one, 0.5 seconds apart. For example, 3 effects take 1.5
					// seconds plus the 0.5 second wait after the loop.
					yield return new WaitForSeconds( kEffectShowScaleDur );
				}
			}

			yield return new WaitForSeconds( kEffectShowScaleDur );
		}

		// Check for investigator midnight use abilities - usually Pyschic but may be others
		List<Investigator> allInvestigators = GameModel.Instance.GetAllInvestigators();
		// Only playable investigators who have a midnight ability and the PSYCHIC ID get anything.
		// The active one gets a posted notification, and the others get their view's ability
		// button.
		foreach( Investigator investigator in allInvestigators ) {
			// Investigator doesn't have an ability here
			if( investigator.GetInvestigatorMidnightAbility() == null ) {
				continue;
			}
			// Investigator is defeated or inactive
			if( investigator.Status != Investigator.InvestigatorState.Playable ) {
				continue;
			}

			// Psychic campaigns 1 and 2 (not 3 because more than one mythos per midnight)
			if( investigator.ID == Investigator.InvestigatorID.PSYCHIC && !isNyarAct1 ) {
				if( investigator == GameModel.Instance.ActiveInvestigator ) {
					// Set the button to every once in a while pulse
					GameNotificationProcessor.Instance.PostNotification( new GameNotification( GameNotification.GameNotificationType.InvestigatorAbility_ActiveActivationAvailable ),
						investigator );
				} else {
					foreach( InvestigatorSelectFullView investigatorView in otherInvestigatorViews ) {
						if( investigatorView.Model == investigator ) {
							investigatorView.ShowAbilityButton( true, InvestigatorAbilityFired );
							break;
						}
					}
				}
			}
		}

		// The next button appears only after the ability buttons have been offered.
		buttonNext.gameObject.SetActive( true );
	}

	private void InvestigatorAbilityFired( Investigator modelInvestigator ) {
		// Opens the ability's inventory dialog. CoroutineNextEffect's waits also hold while a
		// dialog is showing.
		InventoryItem toShow = modelInvestigator.GetInvestigatorMidnightAbility();
		DialogViewController.Instance.ShowDialogForInventoryType( toShow, modelInvestigator, null );
	}

	private System.Collections.IEnumerator CoroutineProcessMonsterEffect( Monster toProcess ) {
		List<GameNotification> effects = monsterEffects[toProcess];

		// test for actual cultist impacts
		bool hasImpact = false;
		// An effect counts as having an impact only if at least one notification has nonzero Data.
		foreach( GameNotification note in effects ) {
			if( note.Data != 0 ) {
				hasImpact = true;
				break;
			}
		}

		// display no result if no impact...
		if( effects.Count <= 0 || !hasImpact ) {
			NextSequence();
			yield break;
		}

		// get the midnight location effect
		LocationEffect effectToShow = null;
		// Only the first AtMidnight effect is shown.
		foreach( LocationEffect effect in toProcess.Effects ) {
			if( effect.Timing == LocationEffect.EffectTiming.AtMidnight ) {
				effectToShow = effect;
				break;
			}
		}
		// ...or no effect
		if( effectToShow == null ) {
			NextSequence();
			yield break;
		}

		// load the monster icon
		string resourcePath = ImageDatabase.ConvertMonsterToCircleResource( toProcess.MonsterTaskID );
		ResourceWrapper.Instance.SetMaterialTexture( resourcePath, meshLocationIcon.GetComponent<Renderer>().sharedMaterial );
		imageSourceBorder.PlayAnim( "Monster" );

		AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogMidnightChime );
		
		locationParent.SetActive( true );
		AnimateScale.Do( locationParent, EZAnimation.ANIM_MODE.FromTo,
			effectStartScale, effectEndScale, EZAnimation.linear,
			kLocationIconScaleDur, 0.0f,
			null, null );

		yield return new WaitForSeconds( kLocationIconScaleDur );

		textEffectTitle.Hide( false );
		textEffectTitle.Text = effectToShow.EffectDescription;
		FadeText.Do( textEffectTitle, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );

		textSourceName.Hide( false );
		textSourceName.Text = toProcess.Name;
		FadeText.Do( textSourceName, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );

		yield return new WaitForSeconds( 0.5f );

		// Unlike the location step, the slots show the AtMidnight effect's own Effects list, not
		// the model's list checked above, and each entry gets effectToShow as its Source.
		List<GameNotification> effectNotifications = effectToShow.Effects;
		List<Vector2> layoutPoints = LayoutHelper.GridPyramid2DLayoutObjects( effectNotifications.Count,
			effectsLeft,
			effectsRight,
			1,
			effectViews.Count );

		ResultView curEffectView = null;
		for( int i = 0; i < effectViews.Count; i++ ) {
			curEffectView = effectViews[i];

			if( i >= effectNotifications.Count ) {
				curEffectView.SetVisible( false );
				continue;
			} else {
				curEffectView.SetVisible( true );
				effectNotifications[i].Source = effectToShow;
				curEffectView.LoadModel( effectNotifications[i] );
				curEffectView.transform.localPosition = layoutPoints[i];

				AnimateScale.Do( curEffectView.gameObject, EZAnimation.ANIM_MODE.FromTo,
					effectStartScale, effectEndScale, EZAnimation.linear,
					kEffectShowScaleDur, 0.0f, 
					null, null );

				yield return new WaitForSeconds( kEffectShowScaleDur );
			}
		}

		yield return new WaitForSeconds( kEffectShowScaleDur );

		buttonNext.gameObject.SetActive( true );

		yield return null;
	}

	private System.Collections.IEnumerator CoroutineProcessLocationEffect( Location toProcess ) {
		// The keys come from this same dictionary, so the lookup finds the location.
		List<GameNotification> effects = locationEffects[toProcess];

		// test for actual location impacts
		bool hasImpact = false;
		foreach( GameNotification note in effects ) {
			if( note.Data != 0 ) {
				hasImpact = true;
				break;
			}
		}

		// display no result if no impact...
		if( effects.Count <= 0 || !hasImpact ) {
			NextSequence();
			yield break;
		}

		// get the midnight location effect
		LocationEffect effectToShow = null;
		foreach( LocationEffect effect in toProcess.LocationEffects ) {
			if( effect.Timing == LocationEffect.EffectTiming.AtMidnight ) {
				effectToShow = effect;
				break;
			}
		}
		// ...or no effect
		if( effectToShow == null ) {
			NextSequence();
			yield break;
		}

		// load the location icon
		string resourcePath = ImageDatabase.ConvertLocationToResourceIconPath( toProcess.ID );
		ResourceWrapper.Instance.SetMaterialTexture( resourcePath, meshLocationIcon.GetComponent<Renderer>().sharedMaterial );
		// The shared border plays the "Location" animation here and "Monster" in the monster step.
		imageSourceBorder.PlayAnim( "Location" );

		AudioManager.Instance.PlaySFx( AudioManager.Instance.dialogMidnightChime );
		
		locationParent.SetActive( true );
		AnimateScale.Do( locationParent, EZAnimation.ANIM_MODE.FromTo,
			effectStartScale, effectEndScale, EZAnimation.linear,
			kLocationIconScaleDur, 0.0f,
			null, null );

		yield return new WaitForSeconds( kLocationIconScaleDur );

		textEffectTitle.Hide( false );
		textEffectTitle.Text = effectToShow.EffectDescription;
		FadeText.Do( textEffectTitle, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );

		textSourceName.Hide( false );
		textSourceName.Text = toProcess.Name;
		FadeText.Do( textSourceName, EZAnimation.ANIM_MODE.FromTo, colorFadeOut, colorFadeIn, EZAnimation.linear, 
			kScaleEffectTextFadeDur, 0.0f, null, null );

		yield return new WaitForSeconds( 0.5f );

		// The slots show the model's list for this location, and each entry's Source is
		// overwritten with effectToShow before loading.
		List<Vector2> layoutPoints = LayoutHelper.GridPyramid2DLayoutObjects( effects.Count,
			effectsLeft,
			effectsRight,
			1,
			effectViews.Count );

		ResultView curEffectView = null;
		for( int i = 0; i < effectViews.Count; i++ ) {
			curEffectView = effectViews[i];

			if( i >= effects.Count ) {
				curEffectView.SetVisible( false );
				continue;
			} else {
				curEffectView.SetVisible( true );
				effects[i].Source = effectToShow;
				curEffectView.LoadModel( effects[i] );
				curEffectView.transform.localPosition = layoutPoints[i];

				AnimateScale.Do( curEffectView.gameObject, EZAnimation.ANIM_MODE.FromTo,
					effectStartScale, effectEndScale, EZAnimation.linear,
					kEffectShowScaleDur, 0.0f, 
					null, null );

				yield return new WaitForSeconds( kEffectShowScaleDur );
			}
		}

		yield return new WaitForSeconds( kEffectShowScaleDur );

		// As in the other steps, the next button is the last thing shown, after the final slot's
		// scale-in and the extra wait.
		buttonNext.gameObject.SetActive( true );

		yield return null;
	}
}
