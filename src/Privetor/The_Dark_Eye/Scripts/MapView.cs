/*
 * Lays out and animates the location markers on the campaign map. Regular locations get pooled
 * MapLocationView instances placed on randomly chosen free anchor objects from the current map
 * type's spawn list, while the entrance and R'lyeh use fixed views. LoadLocations syncs the views
 * with a location list. AnimateLocationNew and AnimateLocationComplete add or remove one view with
 * coroutines that hold isAnimating true. SelectLocation moves the selector and grows the location
 * icon once it arrives. While Active, Update pings the loaded views in turn and the map textures
 * are loaded through ResourceWrapper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapView : MonoBehaviour {
	public List<GameObject> spawnLocationsMuseum;
	public GameObject entranceLocationMuseum;
	public List<GameObject> spawnLocationsOcean;
	public GameObject entranceLocationOcean;
	public MapLocationView rlyehLocation;
	
	public List<GameObject> spawnLocationsIthaqua;
	public GameObject entranceLocationIthaqua;	
	public GameObject caveLocation;
	
	public List<GameObject> spawnLocationsCairo;
	public List<GameObject> spawnLocationsTomb;
	public GameObject entranceLocationNyar;	
		
	public MapLocationView prefabLocation;
	public MapLocationView entranceLocation;
	public GameObject selectorParent;
	public Material matSelectIcon;
	public MeshFilter meshSelectedIcon;
	public PackedSprite magGlassSheen;
	
	public Material matMapMain;
	protected const string kMapResourcePath = "Atlases/MapMain";
	protected const string kMuseumMapPath = "Maps/Museum";
	protected const string kOceanMapPath = "Maps/Cthulhu_Ocean";
	protected const string kTundraBaseCampPath = "Maps/Ithaqua_BaseCamp";
	protected const string kTundraCabinPath = "Maps/Ithaqua_Cabin";
	protected const string kTundraMinePath = "Maps/Ithaqua_Mine";	
	protected const string kTundraFieldOfBones = "Maps/Ithaqua_FieldOfBones";
	protected const string kTundraCave = "Maps/Ithaqua_Cave";
	protected const string kCairoPath = "Maps/DarkPharaoh_Cairo";
	protected const string kDesertPath = "Maps/DarkPharaoh_Desert";
	protected const string kTombPath = "Maps/DarkPharaoh_Tomb";
	
	public Material matMapEdge;
	protected const string kMapEdgeResourcePath = "Atlases/MapBackgroundTile";
	
	
	protected AnimatePosition selectorMovementAnim;
	protected AnimateScale locationIconScaleAnim;

	protected CampaignBase.CampaignMapType curMapConfiguration;
	
	/// <summary>
	/// Anchors taken by a view. An anchor moves here from availableMapLocations when a view is
	/// placed on it, and back when CoroutineHideLocation removes the view.
	/// </summary>
	protected List<GameObject> usedMapLocations = new List<GameObject>();
	protected List<GameObject> availableMapLocations = new List<GameObject>();
	protected Vector3 fullScaleIcon = new Vector3(1.65f, 1.65f, 1.0f);
	/// <summary>
	/// Inactive views kept for reuse. Each keeps the Selected subscription made when it was
	/// created.
	/// </summary>
	protected Stack<MapLocationView> locationViewPool = new Stack<MapLocationView>();
	/// <summary>
	/// Views for regular locations only. The entrance and R'lyeh views are never in this list, so
	/// Update doesn't ping them and LocationWorldPos doesn't find them.
	/// </summary>
	protected List<MapLocationView> loadedLocations = new List<MapLocationView>();
	
	/// <summary>
	/// A negative value means no ping is scheduled yet, so Update schedules the first one
	/// kPingDelay ahead.
	/// </summary>
	protected float nextPingTime = -1.0f;
	protected int curPingIndex = 0;
	protected const float kPingDelay = 0.33f;
	
	/// <summary>
	/// Set true by each animating call and cleared when its sequence or animation callback
	/// finishes, so callers can poll IsAnimating.
	/// </summary>
	private bool isAnimating;	
	public bool IsAnimating { get { return isAnimating; } }
	
	private bool viewActive;
	/// <summary>
	/// Only a change of value acts. True loads the map textures with no icon location, which also
	/// hides the selected icon, and starts the sheen. False releases the textures and stops the
	/// sheen.
	/// </summary>
	public bool Active { 
		get { return viewActive; } 
		set {
			if (value != viewActive) {
				viewActive = value;
				if (viewActive) {
					LoadTextures(null);
					magGlassSheen.PlayAnim(0);
				}
				else {
					UnloadTextures();
					magGlassSheen.StopAnim();
				}
			}
		} 
	}
	
	void Start() {
		// Seeds the free anchors with the museum spawns before any LoadLocations call.
		availableMapLocations.AddRange(spawnLocationsMuseum);
		entranceLocation.Selected += NewLocationSelected;
		rlyehLocation.Selected += NewLocationSelected;
		// R'lyeh stays hidden until a location list or an animation brings it in.
		rlyehLocation.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Pings the loaded views round robin, one every kPingDelay seconds, while active and not
	/// empty. For example, with three views each one is pinged about every 0.99 s. The index is
	/// checked before use because the list can shrink between frames.
	/// </summary>
	void Update() {
		if (loadedLocations.Count > 0 && viewActive) {
			if (nextPingTime < 0.0f) {
				nextPingTime = Time.time + kPingDelay;
			}
		
			if (Time.time > nextPingTime) {
				if (curPingIndex >= loadedLocations.Count) {
					curPingIndex = 0;
				}
				loadedLocations[curPingIndex++].PingLocation();
				nextPingTime = Time.time + kPingDelay;
			}
		}
	}
	
	void OnDestroy() {
		UnloadTextures();
	}
	
	public void AnimateLocationComplete(Location toComplete) {
		isAnimating = true;
		StartCoroutine(CoroutineHideLocation(toComplete));	
	}
	
	public void AnimateLocationNew(Location toShow) {
		isAnimating = true;
		meshSelectedIcon.gameObject.SetActive(false);
		// R'lyeh has its own reveal sequence. Every other location gets a pooled view.
		if (toShow.ID == Location.LocationID.RlyehCthulhu) {
			StartCoroutine(CoroutineShowCthulhuRyleh(toShow));
		}
		else {
			StartCoroutine(CoroutineShowLocation(toShow));
		}
	}
	
	/// <summary>
	/// Syncs the views with toPopulate. A changed map type replaces the free anchors with that
	/// map's spawn list; the desert map is not listed, so it and any other unlisted type use the
	/// museum spawns. Existing views are reused by ID only when the map type is unchanged.
	/// Otherwise each regular location gets a pooled view on a random free anchor. Views that are
	/// no longer needed are unsubscribed and destroyed rather than pooled.
	/// </summary>
	public void LoadLocations(List<Location> toPopulate, CampaignBase.CampaignMapType newMapType) {
		List<MapLocationView> newLocations = new List<MapLocationView>();
		if (curMapConfiguration != newMapType) {
			availableMapLocations.Clear();
			switch (newMapType) {
				case CampaignBase.CampaignMapType.Cthulhu_Ocean:
					availableMapLocations.AddRange(spawnLocationsOcean);
					break;
				case CampaignBase.CampaignMapType.Ithaqua_BaseCamp:
				case CampaignBase.CampaignMapType.Ithaqua_Cabin:
				case CampaignBase.CampaignMapType.Ithaqua_Mines:
				case CampaignBase.CampaignMapType.Ithaqua_FieldOfBones:
				case CampaignBase.CampaignMapType.Ithaqua_Cave:
					availableMapLocations.AddRange(spawnLocationsIthaqua);
					break;
				case CampaignBase.CampaignMapType.Nyarlathotep_Cairo:
					availableMapLocations.AddRange(spawnLocationsCairo);
					break;
				case CampaignBase.CampaignMapType.Nyarlathotep_Tomb:
					availableMapLocations.AddRange(spawnLocationsTomb);
					break;
				default:
					availableMapLocations.AddRange(spawnLocationsMuseum);
					break;
			}
		}
		
		foreach (Location curLocation in toPopulate) {
			if (curLocation.ID == Location.LocationID.Entrance) {
				entranceLocation.LoadEntrance(curLocation, newMapType);
				// Moves the entrance to its anchor for the map family. Cairo and desert share the
				// museum entrance anchor.
				switch (newMapType) {
					case CampaignBase.CampaignMapType.Cthulhu_Ocean:
						entranceLocation.transform.position = entranceLocationOcean.transform.position;
						break;
					case CampaignBase.CampaignMapType.Museum:
					case CampaignBase.CampaignMapType.Nyarlathotep_Cairo:
					case CampaignBase.CampaignMapType.Nyarlathotep_Desert:
						entranceLocation.transform.position = entranceLocationMuseum.transform.position;
						break;
					case CampaignBase.CampaignMapType.Ithaqua_BaseCamp:
					case CampaignBase.CampaignMapType.Ithaqua_Cabin:
					case CampaignBase.CampaignMapType.Ithaqua_Mines:
					case CampaignBase.CampaignMapType.Ithaqua_FieldOfBones:
					case CampaignBase.CampaignMapType.Ithaqua_Cave:
						entranceLocation.transform.position = entranceLocationIthaqua.transform.position;
						break;
					case CampaignBase.CampaignMapType.Nyarlathotep_Tomb:
						entranceLocation.transform.position = entranceLocationNyar.transform.position;
						break;
				}
			}
			else if (curLocation.ID == Location.LocationID.RlyehCthulhu) {
				rlyehLocation.gameObject.SetActive(true);
				// Loaded without animation, so R'lyeh appears at once.
				rlyehLocation.LoadRlyeh(curLocation, false);
			}
			else {
				MapLocationView foundLocation = null;
				if (curMapConfiguration == newMapType) {
					foundLocation = FindLocation(curLocation.ID);
				}
				if (foundLocation != null) {
					newLocations.Add(foundLocation);
				}
				else {
					foundLocation = GetLocationViewForNewLocation(curLocation);
					foundLocation.LoadModel(curLocation);
					newLocations.Add(foundLocation);				
				}
			}
		}
		curMapConfiguration = newMapType;
		// Compares against the old list before it is replaced.
		foreach (MapLocationView locationView in loadedLocations) {
			if (newLocations.Contains(locationView)) {
				continue;
			}
			locationView.Selected -= NewLocationSelected;
			Destroy(locationView.gameObject);
		}
		loadedLocations = newLocations;
		
		curMapConfiguration = newMapType;
	}
	
	/// <summary>
	/// A view with no model is ignored unless it is the entrance or R'lyeh view. The location is
	/// handed to the LocationPickViewController found by its tag.
	/// </summary>
	public void NewLocationSelected(MapLocationView tappedView) {
		Location tappedLocation = tappedView.ModelObject;
		if (tappedLocation == null) {
			if (tappedView == entranceLocation) {
				tappedLocation = entranceLocation.ModelObject;
			}
			else if (tappedView == rlyehLocation) {
				tappedLocation = rlyehLocation.ModelObject;
			}
			else {
				return;
			}
		}
		LocationPickViewController locationPickView = GameObject.FindGameObjectWithTag(LocationPickViewController.kTag).GetComponent<LocationPickViewController>();
		locationPickView.LocationSelected(tappedLocation);
	}
	
	/// <summary>
	/// Moves the selector to the view's position, expressed in the selector's parent space, so the
	/// position animation lands on the marker. GrowIcon runs when the move ends. Meanwhile the icon
	/// is hidden, its scale animation is stopped, and its texture is swapped, or released for the
	/// entrance, which has no icon.
	/// </summary>
	public void SelectLocation(Location toSelect) {
		MapLocationView locationView = FindLocation(toSelect.ID);
		if (locationView != null) {
			Vector3 toPoint = selectorParent.transform.parent.InverseTransformPoint(locationView.transform.position);
			if (selectorMovementAnim != null) {
				selectorMovementAnim.Stop();
			}
			selectorMovementAnim = AnimatePosition.Do(selectorParent, EZAnimation.ANIM_MODE.To, toPoint, EZAnimation.linear, 0.25f, 0.01f, null, AnimationDelegateSelectorDoneMoving);
		}
		else {
			Debug.Log("ToMapViewSelect == null");
		}
		
		if (toSelect.ID != Location.LocationID.Entrance) {
			string resourceFilePath = ImageDatabase.ConvertLocationToResourceIconPath(toSelect.ID);
			ResourceWrapper.Instance.SetMaterialTexture(resourceFilePath, matSelectIcon);
		}
		else {
			ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matSelectIcon);
		}
		
		
		if (locationIconScaleAnim != null) {
			locationIconScaleAnim.Stop();
		}
		meshSelectedIcon.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Searches only regular views and returns Vector3.zero when none matches.
	/// </summary>
	public Vector3 LocationWorldPos(Location.LocationID toFind) {
		
		foreach (MapLocationView location in loadedLocations) {
			if (location.ModelObject.ID == toFind) {
				return location.transform.position;
			}
		}
		
		return new Vector3();
	}
	
	/// <summary>
	/// Shrinks the icon's x and y to zero while keeping z at 1. The end callback clears
	/// isAnimating.
	/// </summary>
	public void ShrinkIcon() {
		isAnimating = true;
		locationIconScaleAnim = AnimateScale.Do(meshSelectedIcon.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 1.0f), EZAnimation.linear, 0.25f, 0.0f, null, AnimationDelegateSelectorDoneScaling);	
	}
	
	/// <summary>
	/// Grows the icon only when its texture is present. Otherwise the icon stays hidden and
	/// isAnimating is unchanged.
	/// </summary>
	public void GrowIcon() {
		if (matSelectIcon != null && matSelectIcon.mainTexture != null) {
			isAnimating = true;
			meshSelectedIcon.gameObject.SetActive(true);
			locationIconScaleAnim = AnimateScale.Do(meshSelectedIcon.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.0f, 0.0f, 1.0f), fullScaleIcon, EZAnimation.linear, 0.25f, 0.0f, null, AnimationDelegateSelectorDoneScaling);
		}
	}
	
	public void LoadTextures(Location iconLocationToLoad) {
		ResourceWrapper.Instance.SetMaterialTexture(MapBGResourcePathForGameProgression(), matMapMain);
		ResourceWrapper.Instance.SetMaterialTexture(kMapEdgeResourcePath, matMapEdge);
		// The edge tile repeats 4 × 3 times across the material.
		matMapEdge.mainTextureScale = new Vector2(4.0f, 3.0f);
		
		// The entrance has no icon, so its request is dropped and the icon is hidden.
		if (iconLocationToLoad != null && iconLocationToLoad.ID != Location.LocationID.Entrance) {
			string resourceFilePath = ImageDatabase.ConvertLocationToResourceIconPath(iconLocationToLoad.ID);
			ResourceWrapper.Instance.SetMaterialTexture(resourceFilePath, matSelectIcon);
		}
		else {
			ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matSelectIcon);
			meshSelectedIcon.gameObject.SetActive(false);
		}
	}
	
	public void UnloadTextures() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matSelectIcon);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matMapEdge);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matMapMain);
	}
	
	/// <summary>
	/// Shrinks the view to zero with an elastic-in curve over 0.5 s. After the same wait it frees
	/// the anchor, restores unit scale so the pooled view shows at full size when reused, and
	/// returns the view to the pool. If no view matches, the coroutine logs and ends without
	/// changing isAnimating.
	/// </summary>
	protected System.Collections.IEnumerator CoroutineHideLocation(Location toHide) {
		MapLocationView toCompleteView = FindLocation(toHide.ID);
		if (toCompleteView == null) {
			Debug.LogError("Unable to find location: " + toHide);
			yield break;
		}
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayTerrorDisappears);
		AnimateScale.Do(toCompleteView.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0.0f, 0.0f, 0.0f), EZAnimation.elasticIn, 0.5f, 0.0f, null, null);	
		
		yield return new WaitForSeconds(.5f);
		
		loadedLocations.Remove(toCompleteView);
		usedMapLocations.Remove(toCompleteView.MapLocation);
		availableMapLocations.Add(toCompleteView.MapLocation);
		toCompleteView.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		ReturnViewToPool(toCompleteView);
		isAnimating = false;
	}

	/// <summary>
	/// Reveal sequence for a new regular location, about 1.85 s without a portal: place a pooled
	/// view, pop it in over 0.5 s (wait 0.6 s), move the selector (wait 0.25 s), grow the icon over
	/// 0.25 s, then wait 1.0 s before clearing isAnimating. Other-world locations start at zero
	/// scale and first wait 0.8 s while the header's portal icon flies to the marker.
	/// </summary>
	protected System.Collections.IEnumerator CoroutineShowLocation(Location newLocation) {
		MapLocationView mapView = GetFromPool();
		// Needs at least one free anchor. Random.Range with int bounds excludes the maximum, so
		// the index is always in range.
		GameObject newMapLocation = availableMapLocations[UnityEngine.Random.Range(0, availableMapLocations.Count)];
		availableMapLocations.Remove(newMapLocation);
		usedMapLocations.Add(newMapLocation);
		mapView.LoadModel(newLocation);
		mapView.SetLocationTransformParent(newMapLocation);
		loadedLocations.Add(mapView);
		if (newLocation.IsOtherWorld) {
			HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
			mapView.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
			hVC.AnimatePortalIconToWorldPosAndShrink(mapView.gameObject.transform.position, 0.5f, 0.25f);					
			yield return new WaitForSeconds(0.8f);		
		}
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPickLocationAppears);
		AnimateScale.Do(mapView.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.elasticOut, 0.5f, 0.0f, null, null);	
		yield return new WaitForSeconds(.6f);
	
		Vector3 moveToPos = selectorParent.transform.parent.InverseTransformPoint(newMapLocation.transform.position);
		if (selectorMovementAnim != null) {
			selectorMovementAnim.Stop();
		}
		selectorMovementAnim = AnimatePosition.Do(selectorParent, EZAnimation.ANIM_MODE.To, moveToPos, EZAnimation.linear, 0.25f, 0.01f, null, null);
		string resourceFilePath = ImageDatabase.ConvertLocationToResourceIconPath(newLocation.ID);
		ResourceWrapper.Instance.SetMaterialTexture(resourceFilePath, matSelectIcon);
		
		if (locationIconScaleAnim != null) {
			locationIconScaleAnim.Stop();
		}

		yield return new WaitForSeconds(.25f);
		meshSelectedIcon.gameObject.SetActive(true);
		locationIconScaleAnim = AnimateScale.Do(meshSelectedIcon.gameObject, EZAnimation.ANIM_MODE.FromTo, new Vector3(0.0f, 0.0f, 1.0f), fullScaleIcon, EZAnimation.linear, 0.25f, 0.0f, null, null);
	
		yield return new WaitForSeconds(1.0f);
		isAnimating = false;
	}

	/// <summary>
	/// Shows the shake dialog, plays R'lyeh's peg animation and waits for its duration, then shows
	/// the appearance dialog and checks each frame until no dialog is showing.
	/// </summary>
	protected System.Collections.IEnumerator CoroutineShowCthulhuRyleh(Location newLocation) {
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogShakeScreen);
		rlyehLocation.gameObject.SetActive(true);
		float animDur = rlyehLocation.LoadRlyeh(newLocation, true);
		yield return new WaitForSeconds(animDur);
		DialogViewController.Instance.ShowDialog(DialogViewController.Instance.dialogRlyehAppears);
		while (DialogViewController.Instance.DialogShowing()) {
			yield return null;
		}
		isAnimating = false;
	}

	/// <summary>
	/// Chooses the background from the campaign's MapStyle, not from curMapConfiguration. Map types
	/// not listed here give an empty path.
	/// </summary>
	protected string MapBGResourcePathForGameProgression() {
		switch (GameModel.Instance.Campaign.MapStyle) {
		case CampaignBase.CampaignMapType.Museum:
			return kMuseumMapPath;
		case CampaignBase.CampaignMapType.Cthulhu_Ocean:
			return kOceanMapPath;
		case CampaignBase.CampaignMapType.Ithaqua_BaseCamp:
			return kTundraBaseCampPath;
		case CampaignBase.CampaignMapType.Ithaqua_Cabin:
			return kTundraCabinPath;
		case CampaignBase.CampaignMapType.Ithaqua_Cave:
			return kTundraCave;
		case CampaignBase.CampaignMapType.Ithaqua_FieldOfBones:
			return kTundraFieldOfBones;			
		case CampaignBase.CampaignMapType.Ithaqua_Mines:
			return kTundraMinePath;
		case CampaignBase.CampaignMapType.Nyarlathotep_Cairo:
			return kCairoPath;
		case CampaignBase.CampaignMapType.Nyarlathotep_Desert:
			return kDesertPath;
		case CampaignBase.CampaignMapType.Nyarlathotep_Tomb:
			return kTombPath;
		}
		return string.Empty;
	}	
	
	/// <summary>
	/// Places a pooled view on a random free anchor and moves that anchor to the used list. The
	/// caller loads the model.
	/// </summary>
	protected MapLocationView GetLocationViewForNewLocation(Location toLoad) {
		MapLocationView retView = null;
							
		retView = GetFromPool();
		GameObject newMapLocation = availableMapLocations[UnityEngine.Random.Range(0, availableMapLocations.Count)];
		retView.SetLocationTransformParent(newMapLocation);
		availableMapLocations.Remove(newMapLocation);
		usedMapLocations.Add(newMapLocation);		
		
		return retView;
	}
	
	protected void AnimationDelegateMapViewDoneAnimating(EZAnimation anim) {
		isAnimating = false;
	}
	
	/// <summary>
	/// Chains the selector move into the icon growth.
	/// </summary>
	protected void AnimationDelegateSelectorDoneMoving(EZAnimation anim) {
		selectorMovementAnim = null;
		GrowIcon();
	}	
	
	protected void AnimationDelegateSelectorDoneScaling(EZAnimation anim) {
		locationIconScaleAnim = null;
		isAnimating = false;
	}
	
	/// <summary>
	/// Pops a pooled view, or instantiates the prefab and subscribes to its Selected once at
	/// creation. Either way the view is activated.
	/// </summary>
	protected MapLocationView GetFromPool() {
		MapLocationView retView = null;
		if (locationViewPool.Count > 0) {
			retView = locationViewPool.Pop();
		}
		else {
			GameObject newGO = Instantiate(prefabLocation.gameObject) as GameObject;
			retView = newGO.GetComponent<MapLocationView>();
			retView.Selected += NewLocationSelected;
		}
		retView.gameObject.SetActive(true);
		return retView;
	}
	
	/// <summary>
	/// Clears the view's anchor reference, leaving its transform parent unchanged, then deactivates
	/// the view and pushes it for reuse.
	/// </summary>
	protected void ReturnViewToPool(MapLocationView toReturn) {
		toReturn.SetLocationTransformParent(null);
		toReturn.gameObject.SetActive(false);
		locationViewPool.Push(toReturn);
	}
	
	/// <summary>
	/// Entrance and R'lyeh IDs map to their fixed views. Any other ID gets the first loaded view
	/// with that ID, or null if none matches.
	/// </summary>
	protected MapLocationView FindLocation(Location.LocationID toFindID) {
		
		if (toFindID == Location.LocationID.Entrance) {
			return entranceLocation;
		}
		if (toFindID == Location.LocationID.RlyehCthulhu) {
			return rlyehLocation;
		}
		
		foreach (MapLocationView locationView in loadedLocations) {
			if (locationView.ModelObject.ID == toFindID) {
				return locationView;
			}
		}
		return null;
	}
}
