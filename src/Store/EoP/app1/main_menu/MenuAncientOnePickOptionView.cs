/*
 * One selectable tile in the ancient-one list. It shows a campaign's picture, shows a lock icon
 * when that campaign is not available, and raises Selected with itself when picked.
 */
using UnityEngine;

public class MenuAncientOnePickOptionView : MonoBehaviour
{
	public UIRadioBtn buttonSelected;
	
	public delegate void AOSelectedDelegate(MenuAncientOnePickOptionView source);
	
	public event AOSelectedDelegate Selected = delegate { };
	
	public Material matIconMaterial;
	
	public PackedSprite imageLock;
	public PackedSprite imagePicture;
	
	CampaignBase modelObject;
	
	public CampaignBase Model {
		get { return modelObject; }
	}
	
	/// <summary>
	/// On re-enable it reactivates its children and refreshes the lock from the current purchase
	/// state. Before the first LoadModel there is no model, so the refresh is skipped.
	/// </summary>
	void OnEnable() {
		if(gameObject != null) {
			MyUnityHelpers.SetChildrenActive(gameObject, true);
		}
		
		if(modelObject != null) {
			LoadModel(modelObject, !IAPManager.Instance.IsCampaignAvailable(modelObject.ID));
		}
	}
	
	public void LoadModel(CampaignBase toLoad, bool isLocked) {
		modelObject = toLoad;
		
		imageLock.gameObject.SetActive(isLocked);
		
		string toPlay = ImageDatabase.ConvertAncientOneToName(toLoad.AOID);
		
		imagePicture.PlayAnim(toPlay);
	}
	
	public void OptionSelected() {
		Selected(this);
	}
	
	
}
