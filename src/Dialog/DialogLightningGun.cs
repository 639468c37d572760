/*
 * Plays a lightning-gun effect as a dialog that runs by itself and cannot be dismissed. Show hides
 * the flash sprite, turns off all game input and starts CoroutineRuntime. That coroutine plays the
 * sound, shakes the main camera, flashes the sprite three times and waits out the shake. It then
 * ends the shake, unloads the clip, turns input back on and closes through
 * DialogBase.ConfirmDialog. The Confirm and Cancel overrides are empty, so buttons and keys do
 * nothing; only the coroutine ends the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogLightningGun : DialogBase
{
	public PackedSprite lightningFlash;
	private const float kLightningFlashDur = 0.05f;
	private const float kLightningFlashWait = 0.4f;
	private const float kShakeDur = 2.2f;
	private const string kLightningSFxPath = "Audio/SFx/LightningGun";

	public override void Show()
	{					
		// The flash starts hidden, so it shows only in the timed blinks below.
		lightningFlash.Hide(true);

		base.Show();
		gameObject.SetActive(true);
		GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		gcMain.SetAllInputAllowed(false);
		
		StartCoroutine(CoroutineRuntime());
	}
		
	public override void ConfirmDialog ()
	{
	}

	public override void CancelDialog ()
	{
	}


	protected IEnumerator CoroutineRuntime()
	{		
		// Play sound effect and shake the screen.
		AudioClip soundEffect = (AudioClip)Resources.Load(kLightningSFxPath);
		AudioManager.Instance.PlaySFx(soundEffect);
		Camera toShake = Camera.main;		
		// The shake keeps going until animCrash.End() below, so it covers the whole flash
		// sequence.
		EZAnimation animCrash = Crash.Do(toShake.gameObject, 
			new Vector3(kDefaultShowDuration,kDefaultShowDuration,0.0f), 
			-0.55f, 
			0.0f, 
			null, 
			null);

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogGameOverStart);
		lightningFlash.Hide(false);
		// There are three flashes of 0.05 s with 0.4 s gaps, then 2.2 s of shake: 0.05*3 + 0.4*2 +
		// 2.2 = 3.15 s before cleanup.
		yield return new WaitForSeconds(kLightningFlashDur);
		lightningFlash.Hide(true);
		yield return new WaitForSeconds(kLightningFlashWait);
		lightningFlash.Hide(false);
		yield return new WaitForSeconds(kLightningFlashDur);
		lightningFlash.Hide(true);
		yield return new WaitForSeconds(kLightningFlashWait);
		lightningFlash.Hide(false);
		yield return new WaitForSeconds(kLightningFlashDur);
		lightningFlash.Hide(true);
		yield return new WaitForSeconds(kShakeDur);

		// Gonna kill it, so cleanup what we're using.
		GameController gcMain = GameObject.FindGameObjectWithTag(GameController.kTag).GetComponent<GameController>();
		animCrash.End();
		animCrash = null;
		Resources.UnloadAsset(soundEffect);
		soundEffect = null;

		yield return new WaitForSeconds(0.1f);		
		gcMain.SetAllInputAllowed(true);
		// Calls the base version because this class's own ConfirmDialog is empty.
		base.ConfirmDialog();
	}
}
