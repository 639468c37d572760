/*
 * Clears the store list and then fills it with two other products.
 */
using UnityEngine;

public class MenuAppGamesView : StoreItemView
{
	protected override void PopulateList () 
	{
		Items.ClearList(true);
		
		LoadOtherProduct(OtherProduct.HTMF);
		LoadOtherProduct(OtherProduct.BattleloreCommand);
	}
}
