/*
 * Shows an investigator's sanity and stamina as numbers and circular progress on top of the base
 * selection view, and lets callers preview and then commit game notifications against the loaded
 * investigator. LoadInvestigator first resets every stat widget, lets the base class set the icon,
 * status overlay and enablement, then fills in stats only for Playable investigators and stores
 * the model. TempApplyNotification changes only the displayed text and progress, with a floating
 * "+n" or "-n" label. ApplyNotification changes the model itself, and ReloadInvestigator redraws
 * the view from that model. Presses on the ability button reach the callback given to
 * ShowAbilityButton through AbilityButtonPressed.
 */
using UnityEngine;

public class InvestigatorSelectFullView : InvestigatorSelectView
{
	public SpriteText textSanity;
	public PackedSprite imageSanity;
	public CircleProgressView progressSanity;
	public SpriteText textStamina;
	public PackedSprite imageStamina;
	public CircleProgressView progressStamina;
	public UIButton buttonAbility;
	public SimpleSprite imageGlow;
	/// <summary>
	/// The glow fade started by ShowAbilityButton, kept so that a repeated call stops the running
	/// fade before it starts a new one.
	/// </summary>
	protected FadeSprite animGlow;
	/// <summary>
	/// Set by ShowAbilityButton on every call, including a disabling call, so passing null there
	/// makes later presses do nothing.
	/// </summary>
	private AbilityButtonDelegate delAbilityCallback;

	/// <summary>
	/// Assigned only after the early return in LoadInvestigator, so a null or INVALID load leaves
	/// the previously stored investigator in place.
	/// </summary>
	protected Investigator modelInvestigator;

	private AnimatePosition animApplyPos;
	private FadeTextAlpha animApplyFade;

	public delegate void AbilityButtonDelegate(Investigator selectedInvestigator);

	public override void LoadInvestigator (Investigator toLoad)
	{
		// Reset to a hidden, empty state first, so that an invalid, deceased or insane
		// investigator shows no stale stats from a previous load.
		imageStamina.Hide(true);
		imageSanity.Hide(true);
		textSanity.Hide(true);
		textStamina.Hide(true);
		buttonAbility.scriptWithMethodToInvoke = this;
		buttonAbility.gameObject.SetActive(false);
		progressSanity.SetProgress(0.0f);
		progressStamina.SetProgress(0.0f);
		SetSelected(false);
		// The base call sets the icon texture and status overlay; for a null or INVALID
		// investigator it disables the view and then this method returns.
		base.LoadInvestigator(toLoad);
		if (toLoad == null || toLoad.ID == Investigator.InvestigatorID.INVALID)
		{
			return;
		}
		SetEnabled(true);
		switch (toLoad.Status)
		{
		case Investigator.InvestigatorState.Playable:
			imageStamina.Hide(false);
			imageSanity.Hide(false);
			textSanity.Hide(false);
			textStamina.Hide(false);
			textSanity.Text = toLoad.CurrentSanity.ToString();
			// The cast to float keeps integer division from truncating to zero; for example, 3
			// current of 5 max sanity gives 0.6.
			progressSanity.SetProgress((float)toLoad.CurrentSanity / toLoad.MaxSanity);
			textStamina.Text = toLoad.CurrentStamina.ToString();
			progressStamina.SetProgress((float)toLoad.CurrentStamina / toLoad.MaxStamina);
			break;
		case Investigator.InvestigatorState.Deceased:
		case Investigator.InvestigatorState.Insane:
			// SetEnabled(false) greys the icon and clears the selection, on top of the disabled
			// button the base class already set for these states.
			SetEnabled(false);
			break;
		}
		modelInvestigator = toLoad;
	}

	public void ReloadInvestigator()
	{
		// Redraws from the stored model, for example after ApplyNotification changed its values;
		// if nothing valid was ever loaded this passes null and leaves the view reset and
		// disabled.
		LoadInvestigator(modelInvestigator);
	}

	public bool GetSelected()
	{
		// The selection state lives on the radio button inherited from the base view.
		return buttonSelection.Value;
	}

	public void SetButtonSelectable(bool canBeSelected)
	{
		buttonSelection.controlIsEnabled = canBeSelected;
	}

	public void ShowAbilityButton(bool isEnabled, AbilityButtonDelegate callback)
	{
		if (isEnabled)
		{
			buttonAbility.gameObject.SetActive(true);
			buttonAbility.controlIsEnabled = true;
			imageGlow.Hide(false);
			if (animGlow != null)
			{
				animGlow.Stop();
			}
			// Starts a cubic in-out fade of the glow color from black to white.
			animGlow = FadeSprite.Do(imageGlow, EZAnimation.ANIM_MODE.FromTo, new Color(0f, 0f, 0f), new Color(1f, 1f, 1f), EZAnimation.cubicInOut, -1f, 0.01f);
		}
		else
		{
			buttonAbility.gameObject.SetActive(false);
		}
		delAbilityCallback = callback;
	}

	public void ShowPassiveAbilityButton()
	{
		buttonAbility.gameObject.SetActive(true);
		imageGlow.Hide(true);
		buttonAbility.controlIsEnabled = false;
		// The button is shown but not pressable: it fades in over 0.5 s after a 0.01 s delay, then
		// a second fade starting after 1 s takes it back to transparent and calls
		// PassiveAbilityAnimationCallback when done.
		FadeSpriteAlpha.Do(buttonAbility, EZAnimation.ANIM_MODE.FromTo, new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.cubicOut, 0.5f, 0.01f);
		FadeSpriteAlpha.Do(buttonAbility, EZAnimation.ANIM_MODE.FromTo, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.cubicOut, 0.5f, 1f, null, PassiveAbilityAnimationCallback);
	}

	/// <summary>
	/// Ends the passive display by deactivating the button once the fade-out finishes.
	/// </summary>
	private void PassiveAbilityAnimationCallback(EZAnimation anim)
	{
		buttonAbility.gameObject.SetActive(false);
	}

	public void ShowStats(bool showStats)
	{
		textSanity.Hide(!showStats);
		textStamina.Hide(!showStats);
		// The progress circles are toggled by activating their GameObjects, while the texts and
		// icons use Hide.
		progressSanity.gameObject.SetActive(showStats);
		progressStamina.gameObject.SetActive(showStats);
		imageSanity.Hide(!showStats);
		imageStamina.Hide(!showStats);
	}

	public bool CanApplyNotification(GameNotification toApply)
	{
		// Null until an investigator with a valid ID has been loaded.
		if (modelInvestigator == null)
		{
			return false;
		}
		return modelInvestigator.CanApplyNotification(toApply);
	}

	public void TempApplyNotification(GameNotification toApply)
	{
		if (modelInvestigator == null)
		{
			return;
		}
		// Only the display changes here; the model keeps its values until ApplyNotification runs.
		// For SanityAll, sanity 3 of 5 and Data -4 shows a "-4" label and the text "0", while the
		// progress circle is left unchanged.
		switch (toApply.ID)
		{
		case GameNotification.GameNotificationType.SanityAll:
			ApplyAnimation(textSanity, toApply.Data);
			textSanity.Text = GetNewNumericString(modelInvestigator.CurrentSanity, toApply.Data, modelInvestigator.MaxSanity);
			break;
		case GameNotification.GameNotificationType.StaminaAll:
			ApplyAnimation(textStamina, toApply.Data);
			textStamina.Text = GetNewNumericString(modelInvestigator.CurrentStamina, toApply.Data, modelInvestigator.MaxStamina);
			break;
		case GameNotification.GameNotificationType.StaminaAnyFull:
			// The label shows the amount restored: max 5 and current 2 gives "+3", and the circle
			// jumps to full.
			textStamina.Text = modelInvestigator.MaxStamina.ToString();
			ApplyAnimation(textStamina, modelInvestigator.MaxStamina - modelInvestigator.CurrentStamina);
			progressStamina.SetProgress(1f);
			break;
		case GameNotification.GameNotificationType.SanityAnyFull:
			textSanity.Text = modelInvestigator.MaxSanity.ToString();
			ApplyAnimation(textSanity, modelInvestigator.MaxSanity - modelInvestigator.CurrentSanity);
			progressSanity.SetProgress(1f);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
			// The text is capped at the maximum with Mathf.Min; the progress ratio uses current +
			// 1 directly.
			textSanity.Text = Mathf.Min(modelInvestigator.CurrentSanity + 1, modelInvestigator.MaxSanity).ToString();
			ApplyAnimation(textSanity, 1);
			progressSanity.SetProgress((float)(modelInvestigator.CurrentSanity + 1) / (float)modelInvestigator.MaxSanity);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
			textStamina.Text = Mathf.Min(modelInvestigator.CurrentStamina + 1, modelInvestigator.MaxStamina).ToString();
			ApplyAnimation(textStamina, 1);
			progressStamina.SetProgress((float)(modelInvestigator.CurrentStamina + 1) / (float)modelInvestigator.MaxStamina);
			break;
		}
	}

	/// <summary>
	/// Clamps the result to the range 0 to max: 4 + 3 with max 5 gives "5", and 1 - 3 gives "0".
	/// </summary>
	private string GetNewNumericString(int originalValue, int deltaValue, int max)
	{
		int num = originalValue + deltaValue;
		num = Mathf.Max(num, 0);
		num = Mathf.Min(num, max);
		return num.ToString();
	}

	public void ApplyNotification(GameNotification toApply)
	{
		if (modelInvestigator == null)
		{
			return;
		}
		// Commits the change to the model. SanityAll and StaminaAll have no case here, so in this
		// view they are only previewed.
		switch (toApply.ID)
		{
		case GameNotification.GameNotificationType.StaminaAnyFull:
			// Adds exactly the missing amount: max 5 and current 2 passes +3.
			modelInvestigator.AffectStamina(modelInvestigator.MaxStamina - modelInvestigator.CurrentStamina);
			break;
		case GameNotification.GameNotificationType.SanityAnyFull:
			modelInvestigator.AffectSanity(modelInvestigator.MaxSanity - modelInvestigator.CurrentSanity);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Psychologist:
			modelInvestigator.AffectSanity(1);
			break;
		case GameNotification.GameNotificationType.InvestigatorAbility_Doctor:
			modelInvestigator.AffectStamina(1);
			break;
		}
	}

	protected void AbilityButtonPressed()
	{
		if (delAbilityCallback != null)
		{
			// Passes the stored investigator, which is null if no valid investigator has been
			// loaded.
			delAbilityCallback(modelInvestigator);
		}
	}

	protected void AnimationDelegateAppliedEffectDone(EZAnimation anim)
	{
		// The subject is the cloned label made by ApplyAnimation, destroyed once its fade ends.
		SpriteText spriteText = (SpriteText)anim.GetSubject();
		Object.Destroy(spriteText.gameObject);
	}

	protected void ApplyAnimation(SpriteText startObj, int qty)
	{
		// Clones the stat label so the real one stays in place; using the same parent keeps the
		// clone in the same local space.
		GameObject gameObject = (GameObject)Object.Instantiate(startObj.gameObject);
		gameObject.transform.parent = startObj.transform.parent;
		SpriteText component = gameObject.GetComponent<SpriteText>();
		// A quantity of zero goes to the else branch and shows "-0".
		if (qty > 0)
		{
			component.Text = "+" + qty;
		}
		else
		{
			component.Text = "-" + Mathf.Abs(qty);
		}
		Vector3 localPosition = startObj.transform.localPosition;
		localPosition.y += 1f;
		// Fades the clone to transparent over 0.5 s and destroys it on completion, while the next
		// line moves it up one unit over the same time.
		FadeText.Do(component, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 0f), EZAnimation.linear, 0.5f, 0f, null, AnimationDelegateAppliedEffectDone);
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, startObj.transform.localPosition, localPosition, EZAnimation.linear, 0.5f);
	}
}
