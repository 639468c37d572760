/*
 * Shows one location marker on the map: a peg sprite whose animation reflects the kind of
 * location, overlay sprites and a snow effect for effects read from GameModel, and ring sprites
 * that pulse outward to show dice and ally locks. A view is bound to its Location by LoadModel,
 * LoadEntrance or LoadRlyeh, placed under an anchor object by SetLocationTransformParent, and
 * pinged again and again by its owner. The rings list works as a free pool: a fired ring is taken
 * out and comes back through the fade callback. Taps reach listeners through the Selected event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapLocationView : MonoBehaviour {
	public PackedSprite imageTerror;
	public PackedSprite imageMidnight;
	public PackedSprite imageMonster;
	public PackedSprite imageEntry;
	public PackedSprite imagePeg;
	public ParticleSystem particleSnow;	
	/// <summary>
	/// Free rings ready to fire. Rings in flight are out of this list until their fade ends.
	/// </summary>
	public List<PackedSprite> imageRings;
	public UIButton buttonInteract;
	
	/// <summary>
	/// Anchor object this view sits under. It is set and cleared by SetLocationTransformParent.
	/// </summary>
	protected GameObject mapLocation;
	
	public delegate void MapLocationViewEvent(MapLocationView origin);
	/// <summary>
	/// The empty delegate lets Selected be raised without a null check.
	/// </summary>
	public event MapLocationViewEvent Selected = delegate { }; 
	
	private Location model;
	
	protected const float kRingAnimDelay = .5f;
	protected Vector3 startScale = new Vector3(.01f, .01f, 1.0f);
	protected Vector3 endScale = new Vector3(1.0f, 1.0f, 1.0f);
	protected const float kRingAnimDuration = 1.0f;
	protected const string kPortalImage = "Portal";
	protected const string kStandardImage = "Normal";
	protected const string kAllyImage = "Ally";
	protected const string kEntranceMuseum = "Museum";
	protected const string kEntranceOcean = "Ocean";
	protected const string kEntranceIthaqua = "Camp";
	protected const string kEntranceCairo = "Cairo";
	protected const string kEntranceCaravan = "Caravan";
	protected const string kEntranceNecropolis = "Necropolis";
	
	public GameObject MapLocation {
		get { return mapLocation; }
	}
	
	public Location ModelObject {
		get { return model; }
	}
	
	/// <summary>
	/// Binds a regular location, redraws the peg and markers from the model, and hides every ring
	/// that is still in the free list.
	/// </summary>
	public void LoadModel(Location toLoad) {
		model = toLoad;
		LoadStaticImage();
		foreach (PackedSprite curRing in imageRings) {
			curRing.Hide(true);
		}
	}
	
	/// <summary>
	/// Entrance views pick a peg animation by map family, and all five Ithaqua maps share the camp
	/// image. A map type not named here keeps the peg's current animation. No markers are
	/// refreshed.
	/// </summary>
	public void LoadEntrance(Location toLoad, CampaignBase.CampaignMapType mapType) {
		model = toLoad;
		switch (mapType) {
			case CampaignBase.CampaignMapType.Cthulhu_Ocean:
				imagePeg.PlayAnim(kEntranceOcean);
				break;
			case CampaignBase.CampaignMapType.Museum:
				imagePeg.PlayAnim(kEntranceMuseum);
				break;
			case CampaignBase.CampaignMapType.Ithaqua_BaseCamp:
			case CampaignBase.CampaignMapType.Ithaqua_Cabin:
			case CampaignBase.CampaignMapType.Ithaqua_Mines:
			case CampaignBase.CampaignMapType.Ithaqua_FieldOfBones:
			case CampaignBase.CampaignMapType.Ithaqua_Cave:
				imagePeg.PlayAnim(kEntranceIthaqua);
				break;
			case CampaignBase.CampaignMapType.Nyarlathotep_Cairo:
				imagePeg.PlayAnim(kEntranceCairo);
				break;
			case CampaignBase.CampaignMapType.Nyarlathotep_Desert:
				imagePeg.PlayAnim(kEntranceCaravan);
				break;
			case CampaignBase.CampaignMapType.Nyarlathotep_Tomb:
				imagePeg.PlayAnim(kEntranceNecropolis);
				break;
		}
	}
	
	/// <summary>
	/// Shows the peg. With animation it plays the first clip and returns that clip's duration so
	/// the caller can wait for it. Without animation it returns 0.
	/// </summary>
	public float LoadRlyeh(Location toLoad, bool withAnimation) {
		model = toLoad;
		imagePeg.Hide(false);
		if (withAnimation) {
			imagePeg.PlayAnim(0);
			return imagePeg.animations[0].GetDuration();
		}
		return 0.0f;
	}
	
	public void SetLocationTransformParent(GameObject location) {
		// A null anchor clears only the reference. The transform stays under its current parent.
		if (location == null) {
			mapLocation = null;
		}
		else {
			mapLocation = location;
			transform.parent = location.transform;
			// Zero local position centres the marker on its anchor.
			transform.localPosition = new Vector3();
		}
	}
	
	public void SetSelectable(bool isSelectable) {
		buttonInteract.controlIsEnabled = isSelectable;
	}
	
	public void PingLocation() {
		// Stopping by name first makes a repeat call restart the sequence from its first ring.
		// Stopping by name works because the coroutine is also started by name.
		StopCoroutine("CoroutinePingLocation");
		StartCoroutine("CoroutinePingLocation");
	}
	
	public void SetVisible(bool isVisible) {
		imagePeg.Hide(!isVisible);
		imageTerror.Hide(!isVisible);
		imageMidnight.Hide(!isVisible);
		imageMonster.Hide(!isVisible);
		imageEntry.Hide(!isVisible);
	}
	
	/// <summary>
	/// Refreshes the markers, then fires one ring per locked die, tinted with that die's rolling
	/// colour, and then one white ring per ally lock, each kRingAnimDelay (0.5 s) apart. For
	/// example, two die locks and one ally lock fire at 0, 0.5 and 1.0 s.
	/// </summary>
	protected System.Collections.IEnumerator CoroutinePingLocation() {
		List<Die.DieType> diceLocked = GameModel.Instance.GetDieLocksForLocation(model);
		int allyLocks = GameModel.Instance.GetAllyLocksForLocation(model);
		float ringDelayTime = kRingAnimDelay;
		LoadStaticImage();
		
		foreach (Die.DieType lockedDie in diceLocked) {
			Color tintColor = DieView.GetColorForDieState(lockedDie, Die.DieState.Rolling);
			FirePingRing(tintColor, 0.0f);
			yield return new WaitForSeconds(ringDelayTime);
		}
		
		for (int i = 0; i < allyLocks; ++i) {
			FirePingRing(DieView.colorWhite, 0.0f);
			yield return new WaitForSeconds(ringDelayTime);
		}
	}
	
	/// <summary>
	/// Fade-end callback: hides the ring and returns it to the free list so later pings can reuse
	/// it.
	/// </summary>
	protected void AnimationDelegateRingAnimationDone(EZAnimation anim) {
		PackedSprite subject = (PackedSprite)anim.GetSubject();
		subject.Hide(true);
		imageRings.Add(subject);
	}
	
	/// <summary>
	/// Takes the first free ring, and skips the ping when none is free. The ring grows from
	/// startScale to endScale over one second while fading from tintColor to the same colour at
	/// zero alpha. The fade starts 0.1 s later, so a ring is out of the pool for about 1.1 s. For
	/// example, with three rings and pings 0.5 s apart, a fourth ping at 1.5 s reuses the first
	/// ring.
	/// </summary>
	protected void FirePingRing(Color tintColor, float delay) {
		if (imageRings.Count <= 0) {
			return;
		}
		PackedSprite imageRing = imageRings[0];
		imageRing.Hide(false);
		imageRing.transform.localScale = Vector3.zero;
		Color alphaColor = tintColor;
		alphaColor.a = 0;
		imageRing.SetColor(tintColor);
		AnimateScale.Do(imageRing.gameObject, EZAnimation.ANIM_MODE.FromTo, startScale, endScale, EZAnimation.linear, kRingAnimDuration, delay, null, null);	
		FadeSprite.Do(imageRing, EZAnimation.ANIM_MODE.FromTo, tintColor, alphaColor, EZAnimation.linear, kRingAnimDuration, delay + 0.1f, null, AnimationDelegateRingAnimationDone);	
		// Taking the ring out of the list keeps it from being fired again before its fade callback
		// returns it.
		imageRings.Remove(imageRing);
	}
	
	/// <summary>
	/// Hides every overlay and the snow first, so markers from an earlier model or state don't
	/// linger. A null model stops there and leaves the peg as it was. The peg shows portal before
	/// ally before normal. The overlays are independent, so several can show at once.
	/// </summary>
	protected void LoadStaticImage() {
		imageTerror.Hide(true);
		imageMidnight.Hide(true);
		imageMonster.Hide(true);
		imageEntry.Hide(true);
		particleSnow.gameObject.SetActive(false);
		if (model == null) {
			return;
		}
		
		if (model.IsOtherWorld) {
			imagePeg.PlayAnim(kPortalImage);
		}
		else if (GameModel.Instance.LocationHasAllyReward(model)) {
			imagePeg.PlayAnim(kAllyImage);
		}
		else {
			imagePeg.PlayAnim(kStandardImage);
		}
		
		if (GameModel.Instance.LocationHasTerrorEffect(model)) {
			imageTerror.Hide(false);
		}
		
		if (GameModel.Instance.LocationHasMidnightEffect(model)) {
			imageMidnight.Hide(false);
		}
		
		if (GameModel.Instance.LocationHasEntryEffect(model)) {
			imageEntry.Hide(false);
		}
		
		if (GameModel.Instance.LocationHasStormEffect(model)) {
			particleSnow.gameObject.SetActive(true);
		}
		
		// The monster marker shows whenever the location has one or more monster tasks.
		int numTasks = model.GetNumberMonsterTasks();
		if (numTasks > 0) {
			imageMonster.Hide(false);
		}
	}
	
	/// <summary>
	/// Raises Selected with this view so the owning map can react to the tap.
	/// </summary>
	protected void LocationTapped() {
		Selected(this);
	}
}
