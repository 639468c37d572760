/*
 * Plays an end-of-game sequence. Show activates the dialog, turns off all input through the tagged
 * GameController, and starts a coroutine. The coroutine shakes the main camera, plays a sound,
 * waits 1.5 s, asks the GameController to go to results, then stops the shake after
 * kFadeToDarkened. Confirm and cancel do nothing, so no button closes this dialog.
 */
using System.Collections;
using UnityEngine;

public class DialogElderSignVictory : DialogBase
{
    public override void Show()
    {
        gameObject.SetActive(true);

        // start animating stuff!
        GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
        gcMain.SetAllInputAllowed(false);
        StartCoroutine(CoroutineRuntime());
    }

    override public void ConfirmDialog()
    {

    }

    override public void CancelDialog()
    {

    }

    private const float kShakeDur = 3f;
    private const float kFadeToBlackDur = .5f;
    private const float kShowAncientOne = 1f;
    private const float kFadeToDarkened = .5f;
    private const float kSmashCutDur = .05f;

    protected IEnumerator CoroutineRuntime()
    {
        // camera shake the screen
        Camera toShake = Camera.main;
        EZAnimation animCrash = Crash.Do(toShake.gameObject, new Vector3(kDefaultShowDuration, kDefaultShowDuration, 0), -.75f, 0f, null, null);

        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGameOverStart);
        yield return new WaitForSeconds(1.5f);

        // after a short delay, transition to results
        GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
        gcMain.StartGoToResults();

        // The shake keeps running for half a second after the switch to results, then is stopped
        // and its reference cleared.
        yield return new WaitForSeconds(kFadeToDarkened);
        animCrash.Stop();
        animCrash = null;
    }
}
