/*
 * Runs the screen for choosing an ancient one: a scrolling list of option tiles, a detail pane for
 * the selected campaign, and buy, next and back buttons. ReloadView rebuilds the campaign list,
 * grows or shrinks the tile pool to match it and refreshes every tile; AncientOneSelected and
 * LoadCampaign fill the detail pane. selectedTypeID survives between visits so LoadView can
 * restore the last pick. _isTransitioning lets the back and next coroutines run only once until
 * LoadView clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuAncientOnePickView : MonoBehaviour
{
	public const string kTag = "AncientOnePickViewController";
	
	public UIScrollList listAncientOnes;
	public GameObject prefabMenuAOPick;
	
	public List<DoomTrackIconView> doomTrack;
	
	public SpriteText textAncientOneName;
	public SpriteText textAncientOneTitle;
	public SpriteText textAncientOneDifficulty;
	public SpriteText textAncientOneDescription;
	
	public SpriteText textElderSignCount;
	
	public UIButton buttonBuy;
	public UIButton buttonNext;
	public UIButton buttonBack;
	
	public Material matBG;
	public Material matBigImage;
	
	public Material matAOIcons;
	
	/// <summary>
	/// Pool of tiles; after ReloadView it lines up index by index with visibleCampaigns.
	/// </summary>
	private List<MenuAncientOnePickOptionView> ancientOneOptions = new List<MenuAncientOnePickOptionView>();
	
	/// <summary>
	/// INVALID means no pick has been made yet, and LoadView then defaults to Yig.
	/// </summary>
	private CampaignBase.CampaignType selectedTypeID = CampaignBase.CampaignType.INVALID;
	
	bool _isTransitioning = false;
	
	private List<CampaignBase> visibleCampaigns = new List<CampaignBase>();

	const string kAOIcons = "Atlases/MainMenuAOIcons";
	const string kAncientOnePickBGResource = "Atlases/MainMenuAncientOnePickBG";
	
	public CampaignBase.CampaignType SelectedCampaignID {
		get {
			return selectedTypeID;
		}
	}
	
	/// <summary>
	/// On first load it picks Yig and builds the list. Later loads find the saved tile and replay
	/// its selection so the detail pane matches. Resetting _isTransitioning re-enables back and
	/// next after an earlier exit.
	/// </summary>
	public void LoadView() {
		// Handling preserving the button press
		if(selectedTypeID == CampaignBase.CampaignType.INVALID) {
			selectedTypeID = CampaignBase.CampaignType.Yig;
			ReloadView();
		} else {
			// Replaying OptionSelected goes through AncientOneSelected, which reloads the detail
			// pane and plays the select sound.
			foreach(MenuAncientOnePickOptionView option in ancientOneOptions) {
				if(option.Model.ID == selectedTypeID) {
					option.buttonSelected.Value = true;
					option.OptionSelected();
				}
			}
		}
		
		ResourceWrapper.Instance.SetMaterialTexture(kAncientOnePickBGResource, matBG);
		ResourceWrapper.Instance.SetMaterialTexture(kAOIcons, matAOIcons);
		
		_isTransitioning = false;
	}
	
	/// <summary>
	/// Shows the intro text in the shared dialog for 3 seconds and builds the list.
	/// </summary>
	public void StartMenu() {
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(
			MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		
		
		menuVC.dialogMainMenu.ShowOnTimer(Localization.GetString(Localization.StringKey.UI_MenuAncientOnePanelView_IntroDialog), 3.0f);
		
		ReloadView();
	}
	
	public void UnloadView() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBigImage);
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAOIcons);
	}
	
	/// <summary>
	/// Guarded so that a double tap starts only one wipe. It waits 0.6 s for the wipe before
	/// switching panels.
	/// </summary>
	protected IEnumerator CoroutineGoToMainMenu() {
		if(_isTransitioning) {
			yield break;
		}
		_isTransitioning = true;
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickBackButton);
		
		MenuSystemViewController menuVC 
			= GameObject.FindGameObjectWithTag(MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuVC.WipeToCenterFromRight();
		yield return new WaitForSeconds(0.6f);
		menuVC.ShowMainPanel();
	}
	
	protected IEnumerator CoroutineGoToInvestigatorPick() {
		if(_isTransitioning) {
			yield break;
		}
		_isTransitioning = true;
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickBackButton);
		
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(
			MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		menuVC.WipeToCenterFromRight();
		yield return new WaitForSeconds(0.6f);
		menuVC.ShowInvestigatorPanel();
	}
	
	/// <summary>
	/// Opens the purchase dialog for the pack that matches the selected ancient one. Removing
	/// before adding keeps a single PurchaseCompleted subscription.
	/// </summary>
	protected void BuyExpansionPack() {
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(
			MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();

		IAPManager.IAPPackID packID = IAPManager.PackIDForAncientOne(selectedTypeID);
		menuVC.dialogIAP.Show(packID);
		menuVC.dialogIAP.PurchaseCompleted -= ExpansionPurchased;
		menuVC.dialogIAP.PurchaseCompleted += ExpansionPurchased;
	}
	
	/// <summary>
	/// After a purchase the list is rebuilt, so the newly available campaign moves ahead of locked
	/// ones and its lock icon is hidden.
	/// </summary>
	protected void ExpansionPurchased() {
		MenuSystemViewController menuVC = GameObject.FindGameObjectWithTag(
			MenuSystemViewController.kTag).GetComponent<MenuSystemViewController>();
		
		menuVC.dialogIAP.CloseDialog();

		ReloadView();
	}
	
	public void BackButtonPressed() {
		StartCoroutine(CoroutineGoToMainMenu());
	}
	
	public void NextButtonPressed() {
		StartCoroutine(CoroutineGoToInvestigatorPick());
	}
	
	protected void AncientOneSelected(MenuAncientOnePickOptionView selectedOption) {
		selectedTypeID = selectedOption.Model.ID;
		LoadCampaign(selectedOption.Model);
		
		AudioManager.Instance.PlaySFx(AudioManager.Instance.investigatorPickInvestigatorSelected);
	}
	
	/// <summary>
	/// Example: with only Nyarlathotep bought, visibleCampaigns becomes Yig, Tsathoggua, Hastur,
	/// Azathoth, Nyarlathotep, Cthulhu, Ithaqua, and an empty pool gets 7 new tiles. Tiles are
	/// reloaded by index, so a given tile can show a different campaign after a reload.
	/// </summary>
	protected void ReloadView() {
		CreateCampaigns();
		
		if(ancientOneOptions.Count < visibleCampaigns.Count) {
			int numToAdd = visibleCampaigns.Count - ancientOneOptions.Count;
			
			for(int i=0;i<numToAdd;i++) {
				GameObject newPick = listAncientOnes.CreateItem(prefabMenuAOPick).gameObject;
				MenuAncientOnePickOptionView newOption = newPick.GetComponent<MenuAncientOnePickOptionView>();
				ancientOneOptions.Add(newOption);
				
				newOption.Selected -= AncientOneSelected;
				newOption.Selected += AncientOneSelected;
			}
		} 
		
		if(ancientOneOptions.Count > visibleCampaigns.Count) 
		{
			int numToRemove = ancientOneOptions.Count - visibleCampaigns.Count;
			
			for(int i=0;i<numToRemove;i++) 
			{
				// Tiles are removed from the front; the survivors are reloaded by index below, so
				// every tile gets a fresh model.
				MenuAncientOnePickOptionView doomedPick = ancientOneOptions[0];
				ancientOneOptions.RemoveAt(0);
				doomedPick.Selected -= AncientOneSelected;
				
				Destroy(doomedPick.gameObject);
			}
		}
		
		for(int i=0;i<ancientOneOptions.Count;i++) 
		{
			CampaignBase toLoad = visibleCampaigns[i];
			
			ancientOneOptions[i].LoadModel(toLoad, !IAPManager.Instance.IsCampaignAvailable(toLoad.ID));
			
			// Marks the saved choice's tile as selected and fills the detail pane from it.
			if(toLoad.ID == selectedTypeID) 
			{
				LoadCampaign(toLoad);
				ancientOneOptions[i].buttonSelected.Value = true;
			}
		}
	}
	
	/// <summary>
	/// Pins Back to the bottom-left and Next to the bottom-right of the main camera's view, keeping
	/// each button's depth.
	/// </summary>
	public void LayoutView() {
		Vector3 startPos = UnityEngine.Camera.main.ViewportToWorldPoint(new Vector3(0,0));
		Vector3 endPos = UnityEngine.Camera.main.ViewportToWorldPoint(new Vector3(1,0));
		
		Vector3 toPosition = buttonBack.transform.position;
		toPosition.x = startPos.x;
		toPosition.y = startPos.y;
		
		buttonBack.transform.position = toPosition;
		
		toPosition = buttonNext.transform.position;
		toPosition.x = endPos.x;
		toPosition.y = endPos.y;
		buttonNext.transform.position = toPosition;
	}
	
	/// <summary>
	/// An available campaign gets full-colour art and the Next button. A locked one gets greyscale
	/// art (saturation 0) and the Buy button instead.
	/// </summary>
	void LoadCampaign(CampaignBase toLoad) {
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAncientOneToBGFilename(toLoad.AOID), matBigImage);
		
		if(IAPManager.Instance.IsCampaignAvailable(toLoad.ID)) {
			buttonBuy.Hide(true);
			matBigImage.SetFloat("_Saturation", 1.0f);
			buttonNext.Hide(false);
		} else {
			buttonBuy.Hide(false);
			matBigImage.SetFloat("_Saturation", 0.0f);
			buttonNext.Hide(true);
		}
		
		textElderSignCount.Text = toLoad.CampaignGoalMaxQty.ToString();
		
		textAncientOneName.Text = toLoad.AOName;
		textAncientOneTitle.Text = toLoad.AOTitle;
		textAncientOneDescription.Text = toLoad.CampaignDescription;
		textAncientOneDifficulty.Text = toLoad.CampaignDifficulty;
		
		int doomLen = toLoad.GetDoomTrackLength();
		
		// Shows the first doomLen track icons and hides the rest. For example, a length of 10 with
		// 14 icons shows indices 0–9 and hides 10–13.
		for(int i=0;i<doomTrack.Count;i++) {
			if(i<doomLen) {
				doomTrack[i].Hide(false);
				doomTrack[i].LoadModel(toLoad.GetDoomTrackSpotForIndex(i));
			} else {
				doomTrack[i].Hide(true);
			}
		}
	}
	
	/// <summary>
	/// The four base campaigns are always listed first. The three purchasable ones follow, owned
	/// ones ahead of unowned, and each group keeps the fixed order Cthulhu, Nyarlathotep, Ithaqua.
	/// </summary>
	void CreateCampaigns() 
	{
		visibleCampaigns.Clear();
		visibleCampaigns.Add( new CampaignYig());
		visibleCampaigns.Add( new CampaignTsathoggua());
		visibleCampaigns.Add( new CampaignHastur());
		visibleCampaigns.Add( new CampaignAzathoth());
		
		// WHAT TAKES PRIORITY NEEDS TO BE BEFORE THINGS THAT AREN'T
		// AVAILABLE
		
		List<CampaignBase> temporaryUnavailList = new List<CampaignBase>();
		

		if(IAPManager.Instance.IsCampaignAvailable(CampaignBase.CampaignType.Cthulhu)) {
			visibleCampaigns.Add( new CampaignCthulhu());
		} else {
			temporaryUnavailList.Add( new CampaignCthulhu());
		}
		
		if(IAPManager.Instance.IsCampaignAvailable(CampaignBase.CampaignType.Nyarlathotep)) {
			visibleCampaigns.Add( new CampaignNyarlathotep());
		} else {
			temporaryUnavailList.Add( new CampaignNyarlathotep());
		}
		
		if(IAPManager.Instance.IsCampaignAvailable(CampaignBase.CampaignType.Ithaqua)) {
			visibleCampaigns.Add( new CampaignIthaqua());
		} else {
			temporaryUnavailList.Add( new CampaignIthaqua());
		}
		
		
		foreach(CampaignBase temp in temporaryUnavailList) {
			visibleCampaigns.Add(temp);
		}
	}
	
	
}
