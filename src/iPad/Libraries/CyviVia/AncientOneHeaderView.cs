/*
 * Draws the campaign header: doom and elder sign counts with circular progress rings, the ancient
 * one portrait texture, a monster log count, and a shaking monster alert. ChangeDoom and
 * ChangeElderSign handle notifications. They play a sound unless Data is negative, fetch the
 * campaign model on first use, and redraw through ReloadModel. Then they pulse the count's scale
 * and return the pulse length so callers can wait for it. The alert shows and hides through
 * coroutines started by string name, so each Show call can stop a running alert by name before
 * restarting. monsterShowing keeps a hide from running twice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AncientOneHeaderView : MonoBehaviour {
	/// <summary>
	/// The whole pulse length. Half is spent growing to 1.2 and half shrinking back in
	/// AnimationGrowComplete.
	/// </summary>
	public static float kAnimateIconDuration = 1.0f;
	
	public Material materialAncientOne;
	
	public UIButton buttonAncientOne;

	public UIButton imageDoom;
	public SpriteText textDoom;
	public CircleProgressView progressDoom;
	public UIButton buttonPlusDoomDebug;
	
	public UIButton buttonPlusESDebug;
	public SpriteText textElderSign;
	public CircleProgressView progressElder;
	
	public UIButton buttonMonster;
	public SpriteText textMonsterQty;
	public GameObject parentShakeParent;
	public SpriteText textMonsterAlertShadow;
	public SpriteText textMonsterAlert;
	
	/// <summary>
	/// The shake parent's resting position, captured in Start. It is restored before and after each
	/// shake, so an interrupted Crash cannot leave the alert offset.
	/// </summary>
	private Vector3 _resetTextLocalPosition;
	/// <summary>
	/// Set while an alert is visible; CoroutineHideMonsterAppeared clears it and does nothing when
	/// it is already false.
	/// </summary>
	private bool monsterShowing = false;

	/// <summary>
	/// Cached campaign; stays null until ReloadModel or a change handler first fetches
	/// GameModel.Instance.Campaign.
	/// </summary>
	protected CampaignBase model;

	private void Start() {
		// The debug buttons are only switched on in the test environment; otherwise they keep the
		// state they were given in the scene.
		if (buttonPlusESDebug != null && GlobalGameInfo.isTestEnvironment) {
			buttonPlusESDebug.gameObject.SetActive(true);
		}
		
		if (buttonPlusDoomDebug != null && GlobalGameInfo.isTestEnvironment) {
			buttonPlusDoomDebug.gameObject.SetActive(true);
		}
		
		textMonsterAlert.Text = Localization.GetString( Localization.StringKey.LocationEffect_MonsterAppear1 );
		textMonsterQty.Text = string.Empty;
		textMonsterQty.Hide(true);
		textMonsterAlert.Hide(true);
		textMonsterAlertShadow.Hide(true);
		
		// Read after the alert setup, before any shake has moved the parent.
		_resetTextLocalPosition = parentShakeParent.transform.localPosition;
	}
	
	private void OnDestroy() {
		// Releases the portrait texture request tied to this material when the header is
		// destroyed.
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(materialAncientOne);
	}

	public float ChangeDoom(GameNotification toHandle) {
		// Only a negative Data skips the sound, so zero still plays the earned effect.
		if (toHandle.Data < 0) {
		}
		else {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.headerDoomEarned);
		}
		
		if (model == null) {
			model = GameModel.Instance.Campaign;
		}
		ReloadModel(model);

		// Grows over kAnimateIconDuration / 2 (0.5 s); AnimationGrowComplete shrinks it back over
		// the same 0.5 s, matching the 1.0 s returned.
		AnimateScale.Do(textDoom.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.2f, 1.2f, 1f), EZAnimation.cubicOut, kAnimateIconDuration / 2.0f, 0, null, AnimationGrowComplete);

		return kAnimateIconDuration;
	}

	public float ChangeElderSign(GameNotification toHandle) {
		if (toHandle.Data < 0) {
		}
		else {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.headerElderSignEarned);
		}

		if (model == null) {
			model = GameModel.Instance.Campaign;
		}
		ReloadModel(model);

		AnimateScale.Do(textElderSign.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.2f, 1.2f, 1f), EZAnimation.cubicOut, kAnimateIconDuration / 2.0f, 0, null, AnimationGrowComplete);

		return kAnimateIconDuration;
	}
	
	public void ChangeMonsterLog(GameNotification toHandle) {
		LoadMonsterLog();
	}

	public Vector3 GetNotificationDestination() {
		return buttonAncientOne.transform.position;
	}

	public void ReloadModel(CampaignBase toLoad) {
		// Logs the old and new goal counts when the model being loaded has a different goal count
		// from the cached one.
		if (model != null && model.CampaignGoalQty != toLoad.CampaignGoalQty) {
			Debug.Log(model.CampaignGoalQty);
			Debug.Log(toLoad.CampaignGoalQty);
		}
		model = toLoad;
		textDoom.Text = model.CampaignFailQty.ToString();
		progressDoom.SetProgress(model.GetCampaignFailProgress());
		textElderSign.Text = model.CampaignGoalQty.ToString();
		progressElder.SetProgress(model.GetCampaignProgress());

		LoadMonsterLog();

		// The portrait is requested again on every reload, keyed by the campaign's ancient one ID.
		LoadMaterialTexture(toLoad.AOID);
	}
	
	public void ShowMonsterAppeared() {
		// Stopping both coroutines first means a new alert restarts its full timing and cannot be
		// cut short by a pending hide.
		StopCoroutine("CoroutineShowMonsterAlertWithText");
		StopCoroutine("CoroutineHideMonsterAppeared");
		
		StartCoroutine("CoroutineShowMonsterAlertWithText", Localization.GetString (Localization.StringKey.UI_MonsterLog_MonsterAppears));
	}
	
	public void ShowMonsterMax() {
		StopCoroutine("CoroutineShowMonsterAlertWithText");
		StopCoroutine("CoroutineHideMonsterAppeared");

		StartCoroutine("CoroutineShowMonsterAlertWithText", Localization.GetString (Localization.StringKey.UI_MonsterLog_MonsterMax));	
	}
	
	public void HideMonsterAppeared(bool animated) {
		StopCoroutine("CoroutineShowMonsterAppeared");
		StopCoroutine("CoroutineShowMonsterMax");

		if (animated) {
			StartCoroutine("CoroutineHideMonsterAppeared");
		}
		else {
			textMonsterAlert.Hide (true);
			textMonsterAlertShadow.Hide(true);
		}
	}
	
	private IEnumerator CoroutineShowMonsterAlertWithText(string alertText) {
		monsterShowing = true;

		textMonsterAlert.Text = alertText;
		textMonsterAlertShadow.Text = alertText;

		textMonsterAlert.Hide(false);
		textMonsterAlertShadow.Hide(false);

		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogMonsterAppears);
		
		FadeText.Do(textMonsterAlert, EZAnimation.ANIM_MODE.To, new Color(1,0,0,1), EZAnimation.cubicOut, 0.5f, 0, null, null);
		FadeText.Do(textMonsterAlertShadow, EZAnimation.ANIM_MODE.To, new Color(0,0,0,1), EZAnimation.cubicOut, 0.5f, 0, null, null);
		
		// Resets before shaking, so a shake that was stopped partway does not shift where the next
		// one starts.
		parentShakeParent.transform.localPosition = _resetTextLocalPosition;
		Crash.Do(parentShakeParent, new Vector3(0.25f, 0.25f, 0f), 1f, 0, null, null);
		
		// 1.05 s outlasts the 1 s Crash before snapping back to rest. The alert then stays up 3 s
		// before fading.
		yield return new WaitForSeconds(1.05f);
		parentShakeParent.transform.localPosition = _resetTextLocalPosition;
		yield return new WaitForSeconds(3.0f);
		
		// Started by name so ShowMonsterAppeared or ShowMonsterMax can stop the hide if a new
		// alert arrives.
		yield return StartCoroutine("CoroutineHideMonsterAppeared");
	}
	
	protected IEnumerator CoroutineHideMonsterAppeared() {
		if (!monsterShowing)
			yield break;

		monsterShowing = false;

		FadeText.Do(textMonsterAlert, EZAnimation.ANIM_MODE.To, new Color(1,0,0,0), EZAnimation.cubicOut, 0.5f, 0, null, null);
		FadeText.Do(textMonsterAlertShadow, EZAnimation.ANIM_MODE.To, new Color(0,0,0,0), EZAnimation.cubicOut, 0.5f, 0, null, null);
		
		// The text is hidden 0.2 s after the 0.5 s fade starts.
		yield return new WaitForSeconds(0.2f);
		textMonsterAlert.Hide(true);
		textMonsterAlertShadow.Hide(true);
	}

	public void SetEnabled(bool isEnabled) {
		Color setColor;
		if (isEnabled) {
			setColor = GameController.kEnabledColor;
		}
		else {
			setColor = GameController.kDisableColor;
		}

		// Disabling blocks the portrait button's input and tints the portrait, doom icon and both
		// counts with the shared disabled colour.
		buttonAncientOne.controlIsEnabled = isEnabled;
		buttonAncientOne.SetColor(setColor);
		imageDoom.SetColor(setColor);
		textDoom.SetColor(setColor);
		textElderSign.SetColor(setColor);
	}

	protected void AnimationGrowComplete(EZAnimation anim) {
		// Reverses the grow on the same object, scaling back to 1 with cubicIn over the grow's own
		// duration.
		AnimateScale.Do((anim.GetSubject() as GameObject), EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.cubicIn, anim.Duration, 0, null, null);
	}
	
	protected void LoadMonsterLog() {
		bool hasNew = false;
		
		List<MonsterLog.MonsterLogEntry> log = GameModel.Instance.MonsterHistory.Log;
		
		// An empty log hides the count and returns early, leaving the old text and colour in place
		// for the next time it shows.
		if (log.Count > 0) {
			textMonsterQty.Hide(false);
		}
		else {
			textMonsterQty.Hide(true);
			return;
		}
		
		// One entry marked isNew is enough to turn the count red; otherwise it shows white.
		foreach (MonsterLog.MonsterLogEntry entry in GameModel.Instance.MonsterHistory.Log) {
			if (entry.isNew) {
				hasNew = true;
				break;
			}
		}
		
		if (hasNew) {
			textMonsterQty.Color = Color.red;
		}
		else {
			textMonsterQty.Color = Color.white;
		}
		
		textMonsterQty.Text = GameModel.Instance.MonsterHistory.Log.Count.ToString( );
	}

	protected void LoadMaterialTexture(CampaignBase.AncientOneImageID toLoadID) {
		// ImageDatabase turns the ID into the large circle image name, and ResourceWrapper applies
		// that texture to materialAncientOne.
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToLargeCircleFilename(toLoadID), materialAncientOne);
	}

	protected void UnloadMaterialTexture() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(materialAncientOne);
	}
}
