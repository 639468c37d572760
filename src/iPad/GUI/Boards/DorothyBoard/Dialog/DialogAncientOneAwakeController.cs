/*
 * On Show, blocks all game input, shakes the main camera with a game-over sound, and then runs
 * three coroutines in turn, each starting the next. The first waits half the shake time. The
 * second removes every notification listener and drops each playable investigator's stamina to
 * zero. The third, one frame later, starts the results transition and stops the shake after
 * kShowAncientOne seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogAncientOneAwakeController : DialogBase {
	private const float kShakeDur = 3f;
	private const float kFadeToBlackDur = 1f;
	private const float kShowAncientOne = 1f;
	private const float kFadeToDarkened = 0.5f;
	private const float kSmashCutDur = 0.05f;
	
	private EZAnimation animCrash;

	public override void Show() {
		gameObject.SetActive(true);
		
		GameController gc = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		// Input stays disabled for the whole sequence; nothing in this class turns it back on.
		gc.SetAllInputAllowed(false);
		
		StartCoroutine(CoroutineRuntime());
	}
	
	public void HideAllText() {
		
	}

	public override void ConfirmDialog() {
		
	}

	public override void CancelDialog() {
		
	}
	
	protected IEnumerator CoroutineRuntime() {
		Camera toShake = Camera.main;
		// The handle is kept in animCrash so CoroutineGoToResults can stop this shake once the
		// results transition is under way.
		animCrash = Crash.Do(toShake.gameObject, new Vector3(kDefaultShowDuration, kDefaultShowDuration, 0), -0.75f, 0, null, null);
			
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGameOverStart);

		// kShakeDur / 2f is 1.5 seconds of shaking before the stamina step runs.
		yield return new WaitForSeconds(kShakeDur / 2f);
		
		StartCoroutine(CoroutineAzathoth());
	}
	
	protected IEnumerator CoroutineAzathoth() {
		// Listeners are cleared before the stamina changes below, so any notifications those
		// changes raise find no earlier listeners.
		GameNotificationProcessor.Instance.RemoveAllEventListeners();
		
		List<Investigator> allInvestigators = GameModel.Instance.GetAllInvestigators();
		foreach( Investigator investigator in allInvestigators ) {
			if( investigator.Status != Investigator.InvestigatorState.Playable )
				continue;
				
			// Adding the negative of the current stamina leaves it at zero; for example, 4 stamina
			// becomes AffectStamina(-4).
			investigator.AffectStamina( -1 * investigator.CurrentStamina );
		}
		
		// Waits one frame between zeroing stamina and starting the results transition.
		yield return null;
		
		StartCoroutine( CoroutineGoToResults() );
	}
	
	protected IEnumerator CoroutineGoToResults() {
		GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		gcMain.StartGoToResults();
		
		yield return new WaitForSeconds(kShowAncientOne);
		
		// The shake runs for about 1.5 s, plus a frame, plus kShowAncientOne (1 s), before it is
		// stopped here.
		animCrash.Stop();
		animCrash = null;
		
	}
}
