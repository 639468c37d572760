/*
 * Runs the party-building panel: a paged list of investigator choices, a row of party slots, a
 * discard pool and an info panel for the chosen investigator. LoadView must come first, because it
 * sorts allInvestigators and wires the slot and pool delegates that the drag views call back into.
 * Clicks, drags and page changes all end in the same steps: update the slots, call
 * LoadInvestigatorIconsForOffset to redraw the current page from party state, ShowInfo, and
 * UpdateGameStartButton. curSelectedInvestigatorID and _prevSelectedInvestigator carry the current
 * choice across these handlers. _isTransitioning lets only one menu transition start until
 * StartMenu clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handles the instantiation and logic for the investigator pick panel.
/// </summary>
public class MenuInvestigatorPickView : MonoBehaviour {
	public Material matInvestigatorImageRound;
	public Material matBG;
	const string kBackgroundResource = "Atlases/MainMenuTeamBuildBG";
	public Material matEmptyInvestigator;
	public PackedSprite imageExpansionIcon;
	public PackedSprite imageTrophyAward;
	public SpriteText investigatorName;
	public SpriteText sanityCount;
	public SpriteText staminaCount;
	public SpriteText abilityTitle;
	public SpriteText abilityText;
	public SpriteText textStartingItems;
	public LocationResultView startingItems;
	public List<UIRadioBtn> investigatorTabs;
	public PipPageView pagePips;
	public UIButton buttonNextInvestigatorPage;
	public UIButton buttonPrevInvestigatorPage;
	public List<MenuInvestigatorPickDropTargetView> pickedInvestigators;
	public List<MenuInvestigatorPickDragView> investigatorChoices;
	public UIButton buttonBack;
	public UIButton buttonStart;
	public UIButton buttonBuy;
	public MenuInvestigatorPickPoolTargetView poolTarget;

	protected List<EZAnimation> transitionAnimations = new List<EZAnimation>();
	protected List<Investigator> allInvestigators;
	/// <summary>
	/// Index in allInvestigators of the investigator on the first choice button. Every assignment
	/// in this class makes it a multiple of investigatorChoices.Count, for example 0, 6 or 12 with
	/// six buttons.
	/// </summary>
	protected int curInvestigatorIndexOffset;
	protected Investigator.InvestigatorID curSelectedInvestigatorID = Investigator.InvestigatorID.INVALID;
	/// <summary>
	/// Last investigator shown, so that InvestigatorSelected can tell a second click on the same
	/// investigator from a first one.
	/// </summary>
	Investigator _prevSelectedInvestigator;
	/// <summary>
	/// Set by the back and continue coroutines so that repeated presses start only one wipe;
	/// cleared again in StartMenu.
	/// </summary>
	bool _isTransitioning = false;

	#region event handlers
	public void BackButtonPressed() {
		StartCoroutine(CoroutineBackMenu());
	}
	#endregion

	#region public interface
	public void LoadView() {
		poolTarget.gameObject.SetActive(false);

		InvestigatorPool pool = new InvestigatorPool();
		allInvestigators = pool.GetAllInvestigators();
		SortInvestigatorList();

		// Page count is the integer division plus one. For example, 10 investigators over 6
		// buttons gives 1 + 1 = 2 pages.
		pagePips.Setup((int)(allInvestigators.Count / investigatorChoices.Count) + 1);
		pagePips.SetPageActiveIndex(0);

		// Must run before the next lines, since loading the icons sets every button's Selected
		// flag and would clear the selection made below.
		LoadInvestigatorIconsForOffset();

		Investigator newSelected = allInvestigators[0];
		ShowInfo(newSelected);

		investigatorChoices[0].Selected = true;
		_prevSelectedInvestigator = investigatorChoices[0].Model;

		foreach(MenuInvestigatorPickDropTargetView target in pickedInvestigators) {
			target.dropDelegate = InvestigatorDroppedOnTarget;
			// Removing before adding keeps a handler from being attached twice when LoadView runs
			// again on the same slots.
			target.DragStarted -= TargetViewDragStart;
			target.DragStarted += TargetViewDragStart;

			target.DragStopped -= TargetViewDragStop;
			target.DragStopped += TargetViewDragStop;

			target.ResetView();
		}

		poolTarget.dropDelegate = InvestigatorDroppedOnPool;

		// Every slot was just reset to empty, so there is no party to start with yet.
		buttonStart.controlIsEnabled = false;

		ResourceWrapper.Instance.SetMaterialTexture(kBackgroundResource, matBG);
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.INVALID), matEmptyInvestigator);
	}

	public void StartMenu() {
		_isTransitioning = false;
		LayoutView();
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuVC.dialogMainMenu.ShowOnTimer(Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_IntroDialog), 3.0f);
	}

	/// <summary>
	/// Only needs to be called if view is already up and there's fine tuning to do with positions.
	/// </summary>
	public void LayoutView() {
		Vector3 cameraPosit;
		Vector3 worldPosit;
		// Viewport (0,0) is the bottom-left corner and (1,0) the bottom-right, so Back is pinned
		// to the bottom-left and Start to the bottom-right, each keeping its own z.
		cameraPosit = Camera.main.ViewportToWorldPoint(new Vector3(0, 0));
		worldPosit = Camera.main.ViewportToWorldPoint(new Vector3(1, 0));

		Vector3 newPosition = buttonBack.transform.position;
		newPosition.x = cameraPosit.x;
		newPosition.y = cameraPosit.y;
		buttonBack.transform.position = newPosition;

		newPosition = buttonStart.transform.position;
		newPosition.x = worldPosit.x;
		newPosition.y = worldPosit.y;
		buttonStart.transform.position = newPosition;
	}

	/// <summary>
	/// Reverses LoadView: frees the textures requested for the choice buttons, empties the slots
	/// and detaches the delegates and events so that a later LoadView starts clean.
	/// </summary>
	public void UnloadView() {
		foreach(MenuInvestigatorPickDragView investigatorChoice in investigatorChoices) {
			investigatorChoice.UnloadView();
		}

		foreach(MenuInvestigatorPickDropTargetView target in pickedInvestigators) {
			target.ResetView();
			target.dropDelegate = null;
			target.DragStarted -= TargetViewDragStart;
			target.DragStopped -= TargetViewDragStop;
		}
		poolTarget.dropDelegate = null;

		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matInvestigatorImageRound);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matEmptyInvestigator);
	}

	/// <summary>
	/// Handles a click on an investigator choice or a party slot.
	/// </summary>
	public void InvestigatorSelected() {
		MenuInvestigatorPickDragView selection = null; 
		Investigator toShow = null;
		// Returns the first selected choice button. The else branch clears the buttons before it,
		// so only one stays selected.
		foreach(MenuInvestigatorPickDragView investigatorDrag in investigatorChoices) {
			if(investigatorDrag.Selected) {
				toShow = investigatorDrag.Model;
				selection = investigatorDrag;
				break;
			}
			else {
				investigatorDrag.Selected = false;
			}
		}

		// No choice button is selected, so the click came from a party slot. An empty slot leaves
		// toShow null and nothing changes.
		if(selection == null) {
			//select the last clicked
			foreach(MenuInvestigatorPickDropTargetView dropPickView in pickedInvestigators) {
				if(dropPickView.Selected) {
					if(dropPickView.ModelObject != null) {
						toShow = dropPickView.ModelObject;
					}
					break;
				}
			}
		}

		if(toShow != null) {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickInvestigatorSelected);
			curSelectedInvestigatorID = toShow.ID;

			// A second click toggles party membership, but only for an investigator that is not
			// locked out and is available through IAPManager.
			if(_prevSelectedInvestigator == toShow && !toShow.LockedOut && IAPManager.Instance.IsInvestigatorAvailable(toShow.ID)) {
				//2nd click on the same investigator should add this investigator to the party.
				//Check if the investigator is already in the party
				MenuInvestigatorPickDropTargetView inParty = IsInvestigatorInParty(toShow);
				// When toShow came from a party slot, selection is null. That investigator is
				// always found in a slot by reference, so only this removal branch runs and
				// selection is never dereferenced.
				if(inParty != null) { //Investigator was already in a slot so remove from that and put back in the pool
					// The slot's own GameObject carries MenuInvestigatorPickDropTargetView, which
					// is what InvestigatorDroppedOnPool looks for.
					InvestigatorDroppedOnPool(inParty.gameObject);
				}
				else {
					//find an empty slot and populate with this character.
					MenuInvestigatorPickDropTargetView target = GetNextAvailableSlot();
					if(target != null) {
						// Passes the button's GameObject because InvestigatorDroppedOnTarget finds
						// the MenuInvestigatorPickDragView on its parent. If every slot is full,
						// the click only shows the info.
						InvestigatorDroppedOnTarget(selection.buttonSelected.gameObject, target);
					}
				}
			}

			ShowInfo(toShow);
			_prevSelectedInvestigator = toShow;
		}
	}

	/// <summary>
	/// IDs of the filled slots, in slot order. Empty slots are skipped, so the list can be shorter
	/// than pickedInvestigators.
	/// </summary>
	public List<Investigator.InvestigatorID> GetSelectedInvestigatorsList() {
		List<Investigator.InvestigatorID> result = new List<Investigator.InvestigatorID>();

		foreach(MenuInvestigatorPickDropTargetView pick in pickedInvestigators) {
			if(pick.ModelObject != null) {
				result.Add(pick.ModelObject.ID);
			}
		}
		return result;
	}

	public void BuyExpansionPack() {
		IAPManager.IAPPackID packToBuy = IAPManager.PackIDForInvestigator(curSelectedInvestigatorID);
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		// PurchaseComplete removes this subscription again once a purchase finishes.
		menuVC.dialogIAP.PurchaseCompleted += PurchaseComplete;
		menuVC.dialogIAP.Show(packToBuy);
	}

	/// <summary>
	/// Fills every slot with a different random investigator chosen from those that are available
	/// and not locked out, replacing what the slots held before.
	/// </summary>
	public void GetRandomInvestigator() {
		List<Investigator.InvestigatorID> foundInvestigatorValues = new List<Investigator.InvestigatorID>();
		foreach(Investigator investigator in allInvestigators) {
			if(IAPManager.Instance.IsInvestigatorAvailable(investigator.ID) && investigator.LockedOut == false) {
				foundInvestigatorValues.Add(investigator.ID);
			}
		}

		foreach(MenuInvestigatorPickDropTargetView target in pickedInvestigators) {
			//pick a random value from the array
			int randomIndex = Random.Range(0, foundInvestigatorValues.Count);
			// Random.Range with int arguments excludes the upper bound, so the index is always
			// below Count.
			Investigator.InvestigatorID pickedID = foundInvestigatorValues[randomIndex];

			//fill that indexed investigator into the pick box
			foreach(Investigator i in allInvestigators) {
				if(i.ID == pickedID) {
					target.LoadInvestigator(i);
				}
			}

			//remove it from the array of found investigators so we don't duplicate.
			foundInvestigatorValues.Remove(pickedID);

		}
		// The page is redrawn so that investigators now in the party show as inactive on their
		// choice buttons.
		LoadInvestigatorIconsForOffset();
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickRandomButton);
		UpdateGameStartButton();

		//show info for last investigator in list.
		MenuInvestigatorPickDropTargetView lastInvestigator = pickedInvestigators[pickedInvestigators.Count - 1];
		_prevSelectedInvestigator = lastInvestigator.ModelObject;
		lastInvestigator.Selected = true;
		ShowInfo(lastInvestigator.ModelObject);
	}

	public void StartButtonPressed() {
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickEnterMuseum);
		StartCoroutine(CoroutineShowContinueDialog());
	}
	#endregion

	#region coroutines
	/// <summary>
	/// Waits 0.5 s for the wipe to cover the screen before switching to the Ancient One panel, so
	/// the switch is hidden.
	/// </summary>
	protected IEnumerator CoroutineBackMenu() {
		if(!_isTransitioning) {
			_isTransitioning = true;
			
			AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickBackButton);

			MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
			menuVC.WipeToCenterFromRight();
			//wait for the wipe to be out of view
			yield return new WaitForSeconds(0.5f);
			menuVC.ShowAncientOnePanel(false);
		}
	}
	#endregion

	#region private methods
	/// <summary>
	/// Start is enabled as soon as any one slot holds a valid investigator; a party of one is
	/// enough.
	/// </summary>
	protected void UpdateGameStartButton() {
		foreach(MenuInvestigatorPickDropTargetView pickTarget in pickedInvestigators) {
			if(pickTarget.ModelObject != null && pickTarget.ModelObject.ID != Investigator.InvestigatorID.INVALID) {
				buttonStart.controlIsEnabled = true;
				return;
			}
		}

		buttonStart.controlIsEnabled = false;
	}

	protected MenuInvestigatorPickDragView GetInvestigatorDragButtonForID(Investigator.InvestigatorID toFind) {
		foreach(MenuInvestigatorPickDragView investigatorDrag in investigatorChoices) {
			if(investigatorDrag.Model != null && investigatorDrag.Model.ID == toFind) {
				return investigatorDrag;
			}
		}
		return null;
	}

	/// <summary>
	/// Delegate for every party slot. It returns true when the drop is accepted, and the slot
	/// stores that value in the drag object's DropHandled.
	/// </summary>
	protected bool InvestigatorDroppedOnTarget(GameObject droppedObject, MenuInvestigatorPickDropTargetView droppedTarget) {
		//we only allow valid pickable investigator relocations.
		MenuInvestigatorPickDragView droppedDragView = droppedObject.transform.parent.gameObject.GetComponent<MenuInvestigatorPickDragView>();
		// First case: a choice button was dragged, found through the MenuInvestigatorPickDragView
		// on the dragged object's parent.
		if(droppedDragView != null) {
			Investigator toLoad = droppedDragView.Model;
			//if investigator is already in the party or if it's locked then don't allow it.
			if(IsInvestigatorInParty(toLoad) != null || IAPManager.Instance.IsInvestigatorAvailable(toLoad.ID) == false) {
				return false;
			}

			droppedTarget.LoadInvestigator(toLoad);

			droppedTarget.Selected = true;
			curSelectedInvestigatorID = toLoad.ID;
			_prevSelectedInvestigator = toLoad;
			UpdateGameStartButton();
			ShowInfo(toLoad);
			AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDroppedOnTarget);
			LoadInvestigatorIconsForOffset();
			return true;
		}
		else {
			// Second case: the dragged object is itself a party slot. The two slots swap
			// investigators, and an empty source slot becomes the investigator that was in the
			// target.
			MenuInvestigatorPickDropTargetView testView = droppedObject.gameObject.GetComponent<MenuInvestigatorPickDropTargetView>();
			if(testView != null) {
				// Dropping a slot back onto itself is refused, leaving the slot as it was.
				if(testView == droppedTarget) {
					return false;
				}
				testView.transform.localPosition = new Vector3(0, 0, -0.1f);
				// The target's model is saved before it is overwritten, so that it can move to the
				// source slot. If it was null, the source slot becomes empty.
				Investigator newModel = droppedTarget.ModelObject;
				droppedTarget.LoadInvestigator(testView.ModelObject);
				testView.LoadInvestigator(newModel);

				droppedTarget.Selected = true;
				ShowInfo(droppedTarget.ModelObject);
				curSelectedInvestigatorID = droppedTarget.ModelObject.ID;
				_prevSelectedInvestigator = droppedTarget.ModelObject;
				AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDroppedOnTarget);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Delegate for the discard pool. Only a party slot can be discarded here; choice buttons are
	/// refused.
	/// </summary>
	protected bool InvestigatorDroppedOnPool(GameObject droppedObject) {
		MenuInvestigatorPickDropTargetView droppedDragView = droppedObject.gameObject.GetComponent<MenuInvestigatorPickDropTargetView>();
		if(droppedDragView != null) {
			// ResetView empties the slot. The page redraw below then makes that investigator
			// draggable again on its choice button.
			droppedDragView.ResetView();
			poolTarget.gameObject.SetActive(false);
		}
		else {
			return false;
		}

		LoadInvestigatorIconsForOffset();
		UpdateGameStartButton();
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDroppedOnPool);
		return true;
	}

	protected Investigator GetInvestigatorForID(Investigator.InvestigatorID toShowID) {
		foreach(Investigator i in allInvestigators) {
			if(i.ID == toShowID) {
				return i;
			}
		}
		return null;
	}

	//A purchase successfully completed!
	protected void PurchaseComplete() {
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuVC.dialogIAP.PurchaseCompleted -= PurchaseComplete;
		menuVC.dialogIAP.CloseDialog();

		//move the currently selected investigator into view.
		Investigator.InvestigatorID selectedInvestigatorID = curSelectedInvestigatorID;

		//resort the list
		SortInvestigatorList();

		//set the current offset to the page that our selected investigator is on.
		int idx = 0;
		for(int i = 0; i < allInvestigators.Count; ++i) {
			if(allInvestigators[i].ID == selectedInvestigatorID) {
				idx = i;
				break;
			}
		}
		// Rounds the index down to the start of its page. For example, index 8 with 6 buttons
		// gives offset 6 and button 8 % 6 = 2. If the ID is not found, idx stays 0 and the first
		// page is shown.
		curInvestigatorIndexOffset = ((idx / investigatorChoices.Count) * investigatorChoices.Count);

		//load the choices.
		LoadInvestigatorIconsForOffset();

		//select the selected investigator and load its data
		int offsetIdx = (idx % investigatorChoices.Count);
		investigatorChoices[offsetIdx].Selected = true;
		// Selecting the button directly and then calling the click handler refreshes the info
		// panel and _prevSelectedInvestigator.
		InvestigatorSelected();
	}

	/// <summary>
	/// Key used by SortInvestigatorList: the numeric ID, plus 34 if locked out and plus 68 if not
	/// available. For example, ID 5 locked out and unavailable gives 5 + 34 + 68 = 107.
	/// </summary>
	protected int DetermineSortPriority(Investigator toSort) {
		int investigatorPriority = (int)toSort.ID;
		if(toSort.LockedOut == true) {
			investigatorPriority += 34;
		}
		if(IAPManager.Instance.IsInvestigatorAvailable(toSort.ID) == false) {
			investigatorPriority += 68;
		}
		return investigatorPriority;
	}
	/// <summary>
	/// Sort the master investigator list such that the first ones are the ones the user can choose. The others are locked out.
	///
	/// Result is based on priority of [availableInvestigators][lockedOutInvestigators][iapInvestigators]
	/// </summary>
	protected void SortInvestigatorList() {
		// Insertion sort: each investigator goes before the first entry whose key is equal or
		// greater, or at the end. For example, keys 3, 1, 1 give the order 1, 1, 3. Among equal
		// keys, the one added later comes first.
		List<Investigator> result = new List<Investigator>();
		bool wasAdded = false;
		foreach(Investigator toSort in allInvestigators) {
			wasAdded = false;
			int soughtPriority = DetermineSortPriority(toSort);

			for(int idx = 0; idx < result.Count; ++idx) {
				int orderedPriority = DetermineSortPriority(result[idx]);

				if(soughtPriority <= orderedPriority) {
					result.Insert(idx, toSort);
					wasAdded = true;
					break;
				}
			}
			if(wasAdded == false) {
				result.Add(toSort);
			}
		}

		allInvestigators = result;
	}

	protected void ShowInfo(Investigator toShow) {
		// Null falls back to the first investigator in sorted order. This is reached when a random
		// fill or swap passes an empty slot's null model.
		if(toShow == null) { //Used when loading up, we should begin with 1st Investigator
			toShow = allInvestigators[0];
		}

		IAPManager.IAPPackID IAPpack = IAPManager.PackIDForInvestigator(toShow.ID);
		// Pack values other than the four cases leave the expansion icon in its previous state.
		switch(IAPpack) {
			case IAPManager.IAPPackID.Cthulhu: {
					imageExpansionIcon.Hide(false);
					imageExpansionIcon.PlayAnim("Cthulhu");
					break;
				}
			case IAPManager.IAPPackID.Ithaqua: {
					imageExpansionIcon.Hide(false);
					imageExpansionIcon.PlayAnim("Ithaqua");
					break;
				}
			case IAPManager.IAPPackID.Nyarlathotep: {
					imageExpansionIcon.Hide(false);
					imageExpansionIcon.PlayAnim("Nyar");
					break;
				}
			case IAPManager.IAPPackID.None: {
					imageExpansionIcon.Hide(true);
					break;
				}
		}

		imageTrophyAward.Hide(!InvestigatorPool.IsInvestigatorUnlockable(toShow.ID));

		// An investigator that is not available is shown desaturated, with the buy button that
		// starts BuyExpansionPack.
		if(IAPManager.Instance.IsInvestigatorAvailable(toShow.ID) == false) {
			matInvestigatorImageRound.SetFloat("_Saturation", 0.0f);
			buttonBuy.Hide(false);
		}
		else {
			matInvestigatorImageRound.SetFloat("_Saturation", 1.0f);
			buttonBuy.Hide(true);
		}


		// A locked-out investigator shows the locked portrait and placeholder texts, except that
		// GameText is still shown, and an empty starting-item list.
		if(toShow.LockedOut) {
			SetSelectedInvestigatorTexture(Investigator.InvestigatorID.LOCKED);
			investigatorName.Text = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_Name);
			sanityCount.Text = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_SanityStamina);
			staminaCount.Text = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_SanityStamina);
			abilityTitle.Text = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_LockedOut_AbilityTitle);
			abilityText.Text = toShow.GameText;
			startingItems.LoadModel(new List<GameNotification>());
		}
		else {
			SetSelectedInvestigatorTexture(toShow.ID);
			investigatorName.Text = toShow.Name;
			sanityCount.Text = toShow.MaxSanity.ToString();
			staminaCount.Text = toShow.MaxStamina.ToString();
			abilityTitle.Text = toShow.GameTextTitle.ToUpper();
			abilityText.Text = toShow.GameText;
			startingItems.LoadModel(toShow.StartingItems);
		}
	}

	/// <summary>
	/// Checks if the investigator is already in the party.
	/// </summary>
	/// <param name="investigatorToFind">Investigator to find.</param>
	/// <returns>Null if not found otherwise the MenuInvestigatorPickDropTargetView that contains it.</returns>
	protected MenuInvestigatorPickDropTargetView IsInvestigatorInParty(Investigator investigatorToFind) {
		foreach(MenuInvestigatorPickDropTargetView pickDrop in pickedInvestigators) {
			if(pickDrop.ModelObject == investigatorToFind) {
				return pickDrop;
			}
		}
		return null;
	}

	/// <summary>
	/// Find the next available slot that has a null Model pointer representing an empty investigator.
	/// </summary>
	/// <returns>The next available slot.</returns>
	protected MenuInvestigatorPickDropTargetView GetNextAvailableSlot() {
		foreach(MenuInvestigatorPickDropTargetView pickDrop in pickedInvestigators) {
			if(pickDrop.ModelObject == null) {
				return pickDrop;
			}
		}
		return null;
	}

	/// <summary>
	/// Each tab stands for one page. The selected tab's text turns black and sets the offset to tab
	/// index times the button count; if several tabs are set, the last one wins.
	/// </summary>
	protected void InvestigatorTabSelected() {
		for(int idx = 0; idx < investigatorTabs.Count; ++idx) {
			investigatorTabs[idx].spriteText.SetColor(Color.white);
			if(investigatorTabs[idx].Value) {
				investigatorTabs[idx].spriteText.SetColor(Color.black);
				curInvestigatorIndexOffset = idx * investigatorChoices.Count;
			}
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickInvestigatorSelected);
		LoadInvestigatorIconsForOffset();
	}

	protected void PrevInvestigatorPage() {
		
		curInvestigatorIndexOffset -= investigatorChoices.Count;

		if(curInvestigatorIndexOffset < 0) {
			// Going back from the first page wraps to the page that starts at the integer-division
			// boundary. For example, 20 investigators over 6 buttons gives offset 18.
			curInvestigatorIndexOffset = (allInvestigators.Count / investigatorChoices.Count) * investigatorChoices.Count;
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogOptionSelected);
		LoadInvestigatorIconsForOffset();
	}

	protected void NextInvestigatorPage() {

		curInvestigatorIndexOffset += investigatorChoices.Count;

		// Going past the last investigator wraps back to the first page.
		if(curInvestigatorIndexOffset >= allInvestigators.Count) {
			curInvestigatorIndexOffset = 0;
		}

		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickDialogOptionSelected);
		LoadInvestigatorIconsForOffset();
	}

	/// <summary>
	/// Redraws every choice button for the current page from allInvestigators and the party.
	/// Buttons past the end of the list get null, which deactivates them.
	/// </summary>
	protected void LoadInvestigatorIconsForOffset() {
		List<Investigator.InvestigatorID> investigatorsInParty = GetSelectedInvestigatorsList();

		for(int idx = curInvestigatorIndexOffset; idx < curInvestigatorIndexOffset + investigatorChoices.Count; idx++) {
			MenuInvestigatorPickDragView dragButton = investigatorChoices[idx - curInvestigatorIndexOffset];
			if(idx >= allInvestigators.Count) {
				dragButton.LoadInvestigator(null, false, false);
			}
			else {
				Investigator investigator = allInvestigators[idx];
				// An investigator already in a slot is inactive here: its radio button is hidden
				// and cannot be dragged.
				bool isActive = investigatorsInParty.Contains(investigator.ID) == false;

				if(investigator.LockedOut) {
					// Locked-out and unavailable investigators are loaded as locked and active, so
					// they stay clickable for info but cannot be dragged.
					dragButton.LoadInvestigator(investigator, true, true);
				}
				else if(IAPManager.Instance.IsInvestigatorAvailable(investigator.ID) == false) {
					dragButton.LoadInvestigator(investigator, true, true);
				}
				else {
					dragButton.LoadInvestigator(investigator, false, isActive);
				}
				
				// The highlight follows curSelectedInvestigatorID, but only while that
				// investigator is not already in the party.
				if(isActive && investigator.ID == curSelectedInvestigatorID) {
					dragButton.Selected = true;
				}
				else {
					dragButton.Selected = false;
				}
			}
		}

		// The page index is the offset divided by the button count, for example 12 / 6 = page 2.
		pagePips.SetPageActiveIndex(curInvestigatorIndexOffset / investigatorChoices.Count);
	}

	protected void SetSelectedInvestigatorTexture(Investigator.InvestigatorID toLoadID) {
		string iconName = ImageDatabase.ConvertInvestigatorToRoundIconName(toLoadID);
		ResourceWrapper.Instance.SetMaterialTexture(iconName, matInvestigatorImageRound);
	}
	#endregion

	#region dialog methods
	//Star Game Methods!
	protected IEnumerator CoroutineShowIntroDialog() {
		yield return new WaitForSeconds(0.25f);
	}

	protected IEnumerator CoroutineShowContinueDialog() {
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		string dialogText = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_ContinueDialog_Text);
		// The Nyarlathotep campaign uses a different confirmation text; the button labels stay the
		// same.
		if(menuVC.CampaignType == CampaignBase.CampaignType.Nyarlathotep) {
			dialogText = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_ContinueDialog_TextCairo);
		}
		menuVC.dialogMainMenu.ShowWithButtons(dialogText, Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_ContinueDialog_Proceed), ConfirmContinueDialog,
			Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_ContinueDialog_Cancel), CancelContinueDialog);
		yield return null;
	}

	/// <summary>
	/// Cancel changes nothing in the panel, so the party and selection stay as they were.
	/// </summary>
	protected void CancelContinueDialog() {

	}

	protected void ConfirmContinueDialog() {
		StartCoroutine(CoroutineContinueDialog());
	}

	protected IEnumerator CoroutineContinueDialog() {
		if(!_isTransitioning) {
			_isTransitioning = true;
			MenuSystemViewController mVC = GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
			mVC.WipeToCenterFromRight();
			// Waits one second for the wipe before starting the game with the menu settings.
			yield return new WaitForSeconds(1.0f);
			mVC.StartGameWithMenuSettings();
		}
	}
	#endregion

	#region event handlers
	/// <summary>
	/// The discard pool is shown only while a party slot is being dragged, and hidden again when
	/// that drag ends or is dropped.
	/// </summary>
	protected void TargetViewDragStart() {
		poolTarget.gameObject.SetActive(true);
	}

	protected void TargetViewDragStop() {
		poolTarget.gameObject.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Assigns text to our loaded sprites.
	/// </summary>
	protected void Localize() {
		// Fills in the static starting-items label from the localized string table.
		textStartingItems.Text = Localization.GetString(Localization.StringKey.UI_MenuInvestigatorPanelView_StartingItems);
	}
}
