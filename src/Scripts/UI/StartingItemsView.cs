/*
 * Shows a row of item-type icons by reusing a fixed pool of sprites. LoadModel hides the whole
 * pool, then unhides one sprite for each requested item, plays the animation named for its type
 * and spreads the row around this object's x position. Items beyond the pool size are logged and
 * left out.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartingItemsView : MonoBehaviour
{
	public PackedSprite[] imageRewards;
	protected float kXSpacing = 1.9f;
	
	// ================
	// PUBLIC METHODS
	
	public void LoadModel(List<InventoryItem.InventoryType> icons)
	{
		if (icons.Count > imageRewards.Length)
		{
			Debug.Log("StartingItemsView - Number of Icons: " + icons.Count + " greater than number of images: " + imageRewards.Length);
		}
		DisableAllItemIcons();
		
		// Centres the row on this object's x. With 3 icons and spacing 1.9 at x 0, referenceX is
		// 1.9 and the icons land at 1.9, 0 and -1.9, so the first item sits rightmost.
		float referenceX = kXSpacing * 0.5f * (icons.Count-1) + this.gameObject.transform.position.x;
		for (int i=0; i<icons.Count && i<imageRewards.Length; i++)
		{
			string animName = GetSpriteAnimationForItem(icons[i]);
			imageRewards[i].Hide(false);
			imageRewards[i].PlayAnim(animName);
			
			Vector3 newPosition = new Vector3((referenceX - i * kXSpacing), imageRewards[i].transform.position.y, imageRewards[i].transform.position.z);
			imageRewards[i].transform.position = newPosition;
		}
	}
	
	// ================
	// PRIVATE METHODS
	protected void DisableAllItemIcons()
	{
		foreach (PackedSprite sp in imageRewards)
		{
			sp.Hide(true);
		}
	}
	
	
	
	protected string GetSpriteAnimationForItem(InventoryItem.InventoryType itemType)
	{
		switch (itemType)
		{
		case InventoryItem.InventoryType.Ally:
			return "Ally";
		case InventoryItem.InventoryType.Clue:
			return "Clue";
		case InventoryItem.InventoryType.CommonItem:
			return "Common";
		case InventoryItem.InventoryType.Spell:
			return "Spell";
		case InventoryItem.InventoryType.UniqueItem:
			return "Unique";
		default:
			Debug.LogWarning("StartingItemsView: Notification: " + itemType.ToString() + " unable to translate to view animation");
			break;
		}
		// Types with no mapping fall through here and get an empty animation name after the
		// warning.
		return string.Empty;
	}
}
