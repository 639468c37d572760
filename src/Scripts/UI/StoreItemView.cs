/*
 * Fills a scroll list with store product entries when shown and empties it when hidden, and
 * selecting an entry opens a details dialog for that product. PopulateList only logs here, so the
 * entries come from a derived class that overrides it and calls LoadOtherProduct for each product.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreItemView : MonoBehaviour
{
	public UIScrollList 	Items;
	public MenuStoreListItemView PrefabItem;
	public DialogAdditionalInformation DialogDropdown;
	
	// ================
	// PUBLIC METHODS
	
	public void Show()
	{
		PopulateList();
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		Items.ClearList(true);
		gameObject.SetActive(false);
	}
	
	
	// ================
	// PRIVATE METHODS
	
	protected virtual void PopulateList()
	{
		Debug.LogWarning("Empty Brick List");
	}
	
	protected void OnItemSelected(MenuStoreListItemView source)
	{
		DialogDropdown.Show(source.OtherProductId);
	}
	
	protected void LoadOtherProduct(OtherProduct id)
	{
		IUIListObject newBrick = Items.CreateItem(PrefabItem.gameObject);
		MenuStoreListItemView view = newBrick.gameObject.GetComponent<MenuStoreListItemView>();
		view.Selected += OnItemSelected;
		view.LoadOtherProduct(id);
	}
}
