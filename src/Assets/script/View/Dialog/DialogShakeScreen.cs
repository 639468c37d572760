/*
 * Shakes the main camera for kShakeDur seconds with all input blocked, then closes itself. The
 * confirm and cancel overrides are empty, so the coroutine's direct base.ConfirmDialog call is the
 * only close path shown here.
 */
using UnityEngine;
using System.Collections;

public class DialogShakeScreen : DialogBase 
{
	const float kShakeDur = 2.0f;
	
	public override void Show()
	{
		gameObject.SetActive(true);
		// Disable Input.
		GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		gcMain.SetAllInputAllowed(false);
		
		// Shake the screen!
		StartCoroutine(CoroutineRuntime());
	}
	
	public override void ConfirmDialog ()
	{
		// Disabled.
	}
	
	public override void CancelDialog ()
	{
		// Disabled.
	}

#region Implementation

	protected IEnumerator CoroutineRuntime()
	{
		GameObject toShake = Camera.main.gameObject;
		EZAnimation animCrash = Crash.Do(toShake.gameObject, new Vector3(kDefaultShowDuration,kDefaultShowDuration,0),
			-0.5f, 0, null, null);

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGameOverStart);
		yield return new WaitForSeconds(kShakeDur);
		
		GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		animCrash.End();
		animCrash = null;
		
		// Input comes back only after the shake animation has been ended.
		gcMain.SetAllInputAllowed(true);

		// Calling the base directly gets past this class's empty ConfirmDialog override.
		base.ConfirmDialog();
	}

#endregion
}
