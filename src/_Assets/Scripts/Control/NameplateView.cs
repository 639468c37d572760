/*
 * Shows the current location's name on a toggle button, together with a tentacle view and two
 * effect markers that scale in and out. A tap on the button flips ButtonDepressed and raises
 * StateChanged, except while input is blocked or the plate is hiding; in that case the pressed
 * look is put back. ShowNameplate and HideNameplate scale the whole plate, and an animated hide
 * only deactivates the object in AnimationDelegatePlateDone. Each animation field holds the
 * running animation, so a new request stops the old one first. Instance is set in Awake and
 * cleared in OnDestroy only while it still points to this object.
 */
using UnityEngine;

public class NameplateView : MonoBehaviour
{
	public delegate void NameplateDelegate();
	/// <summary>
	/// Raised only by the ButtonDepressed setter when the value really changes; SetButtonDepressed
	/// changes the look without raising it.
	/// </summary>
	public event NameplateDelegate StateChanged = delegate() {};

	public SpriteText textName;
	public UIStateToggleBtn button;
	public TentacleView tentacles;
	public PackedSprite imageEntryEffect;
	public PackedSprite imageStormEffect;
	public AudioClip sfxStormEffect;

	/// <summary>
	/// Duration in seconds of the plate's scale in or out; the markers use kMarkerDuration.
	/// </summary>
	private const float kShowDuration = 0.3f;
	private const float kMarkerDuration = 0.25f;

	private static NameplateView myInstance;

	private bool buttonDepressed;
	private bool inputAllowed = true;
	/// <summary>
	/// The target state, set at the start of ShowNameplate or HideNameplate before any animation
	/// ends; ButtonTapped and AnimationDelegatePlateDone read it.
	/// </summary>
	private bool isShowing = true;
	private EZAnimation animPlate;
	private EZAnimation animEntryEffect;
	private EZAnimation animStormEffect;

	public static NameplateView Instance
	{
		get { return myInstance; }
	}

	public bool ButtonDepressed
	{
		get { return buttonDepressed; }
		set
		{
			// Setting the current value again raises no StateChanged.
			if (buttonDepressed == value)
			{
				return;
			}

			SetButtonDepressed(value);
			StateChanged();
		}
	}

	public bool InputAllowed
	{
		get { return inputAllowed; }
		set
		{
			inputAllowed = value;
			// Also switches the button control, so taps stop reaching it while input is blocked.
			button.controlIsEnabled = value;
		}
	}

	void Awake()
	{
		myInstance = this;

		// The button calls ButtonTapped by its name, so renaming that method breaks taps with no
		// compile error.
		button.scriptWithMethodToInvoke = this;
		button.methodToInvoke = "ButtonTapped";
		SetButtonDepressed(false);

		imageEntryEffect.Hide(true);
		imageStormEffect.Hide(true);
	}

	void OnDestroy()
	{
		// Another nameplate may have taken the instance in its own Awake; only clear it if it is
		// still this one.
		if (myInstance == this)
		{
			myInstance = null;
		}
	}

	// Sets the pressed look of the button only; the caller does the showing or hiding itself.
	public void SetButtonDepressed(bool isDepressed)
	{
		buttonDepressed = isDepressed;
		button.SetToggleState(isDepressed ? UIStateToggleBtn.StateType.state_on : UIStateToggleBtn.StateType.state_off);
	}

	public void LoadLocationPick(Location toLoad)
	{
		LoadLocation(toLoad);

		// The markers belong to a location in play.
		SetEntryEffectVisible(false, false, false);
		SetStormEffectVisible(false, false, false);
	}

	public void LoadLocationPlay(Location toLoad)
	{
		LoadLocation(toLoad);
	}

	public void ShowNameplate(bool animate)
	{
		// Any running show or hide is stopped and forgotten first, and isShowing is set before the
		// animation starts. A completion callback that still arrives therefore sees the new target
		// and leaves the plate active.
		StopAnimation(ref animPlate);
		isShowing = true;

		gameObject.SetActive(true);
		if (animate)
		{
			animPlate = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.cubicOut, kShowDuration, 0.0f, null, AnimationDelegatePlateDone);
		}
		else
		{
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}

	public void HideNameplate(bool animate)
	{
		StopAnimation(ref animPlate);
		isShowing = false;

		// An inactive plate is not animated. The scale is reset to full so that a later
		// non-animated show appears at full size.
		if (animate && gameObject.activeSelf)
		{
			// Scales from wherever the plate is now, so a hide during a half-finished show shrinks
			// from that size; AnimationDelegatePlateDone does the deactivation.
			animPlate = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 1.0f), EZAnimation.cubicIn, kShowDuration, 0.0f, null, AnimationDelegatePlateDone);
		}
		else
		{
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			gameObject.SetActive(false);
		}
	}

	public void SetTentaclesVisible(bool visible, bool playSound)
	{
		// The result of Show or Hide is used as "changed", so the sound only plays when the
		// tentacles actually change state.
		bool changed = visible ? tentacles.Show() : tentacles.Hide();

		if (changed && playSound)
		{
			AudioManager.Instance.PlaySFx(visible ? AudioManager.Instance.locationPlayTerrorAppears : AudioManager.Instance.locationPlayTerrorDisappears);
		}
	}

	public void SetEntryEffectVisible(bool visible, bool animate, bool playSound)
	{
		SetMarkerVisible(imageEntryEffect, ref animEntryEffect, visible, animate);

		// Unlike the tentacles, the sound plays whenever asked, even if the marker was already in
		// that state.
		if (playSound)
		{
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayEntryEffect);
		}
	}

	public void SetStormEffectVisible(bool visible, bool animate, bool playSound)
	{
		SetMarkerVisible(imageStormEffect, ref animStormEffect, visible, animate);

		if (playSound && sfxStormEffect != null)
		{
			AudioManager.Instance.PlaySFx(sfxStormEffect);
		}
	}

	private void ButtonTapped()
	{
		if (!inputAllowed || !isShowing)
		{
			// Undo the toggle the tap made on the button.
			SetButtonDepressed(buttonDepressed);
			return;
		}

		// Goes through the property so StateChanged fires.
		ButtonDepressed = !buttonDepressed;
	}

	private void LoadLocation(Location toLoad)
	{
		// A null location clears the name.
		textName.Text = toLoad != null ? toLoad.Name : string.Empty;
	}

	private void SetMarkerVisible(PackedSprite marker, ref EZAnimation markerAnimation, bool visible, bool animate)
	{
		// A marker caught mid-animation is stopped and set back to full size before the new state
		// applies.
		StopAnimation(ref markerAnimation);
		marker.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		if (visible)
		{
			marker.Hide(false);
			if (animate)
			{
				markerAnimation = AnimateScale.Do(marker.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.cubicOut, kMarkerDuration);
			}
		}
		else if (animate && !marker.IsHidden())
		{
			markerAnimation = AnimateScale.Do(marker.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 1.0f), EZAnimation.cubicIn, kMarkerDuration, 0.0f, null, AnimationDelegateMarkerHidden);
		}
		else
		{
			marker.Hide(true);
		}
	}

	private void StopAnimation(ref EZAnimation toStop)
	{
		// The field is cleared before Stop runs, so it is already null if Stop leads to a callback
		// that reads it.
		EZAnimation running = toStop;
		toStop = null;
		if (running != null)
		{
			running.Stop();
		}
	}

	protected void AnimationDelegatePlateDone(EZAnimation anim)
	{
		// Only the current animation is forgotten; a callback from an older, replaced animation
		// leaves the newer one tracked.
		if (anim == animPlate)
		{
			animPlate = null;
		}

		// Finishes a hide. Scale goes back to full before deactivating, so the next non-animated
		// show appears at full size.
		if (!isShowing)
		{
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			gameObject.SetActive(false);
		}
	}

	protected void AnimationDelegateMarkerHidden(EZAnimation anim)
	{
		// The subject is the marker GameObject that SetMarkerVisible passed to AnimateScale.Do.
		GameObject marker = anim.GetSubject() as GameObject;
		if (marker == null)
		{
			return;
		}

		PackedSprite sprite = marker.GetComponent<PackedSprite>();
		sprite.Hide(true);
		marker.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
}
