/*
 * Shows one result row, either a game notification or an inventory item, through the same header
 * notification view. Each LoadModel clears the other model, so at most one of ModelNotification
 * and ModelInventory is set after a load. SetVisible keeps IsVisible and the game object's active
 * state in step.
 */
using UnityEngine;

public class ResultView : MonoBehaviour
{
	public HeaderNotificationView notificationView;
	public SpriteText textName;
	public SpriteText textTarget;

	private GameNotification modelNotification;
	private InventoryItem modelInventory;
	private bool isVisible = true;

	public GameNotification ModelNotification
	{
		get { return modelNotification; }
	}

	public InventoryItem ModelInventory
	{
		get { return modelInventory; }
	}

	public bool IsVisible
	{
		get { return isVisible; }
	}

	public void LoadModel(GameNotification toLoad)
	{
		modelNotification = toLoad;
		modelInventory = null;

		notificationView.LoadNotification(toLoad);
		// Notification rows have no name or target text. Clearing them removes text left over from
		// an earlier item load.
		textName.Text = string.Empty;
		textTarget.Text = string.Empty;
	}

	public void LoadModel(InventoryItem toLoad, Investigator target = null)
	{
		modelNotification = null;
		modelInventory = toLoad;

		// Shown as the header shows an item that is received.
		GameNotification itemNotification = new GameNotification(GameNotification.GameNotificationType.InventoryRewardCurrent);
		itemNotification.Source = toLoad;
		itemNotification.Target = target;
		notificationView.LoadNotification(itemNotification);

		textName.Text = toLoad.Name;
		// The target is optional; without one, the target label is blank.
		textTarget.Text = target != null ? target.Name : string.Empty;
	}

	public void SetVisible(bool visible)
	{
		isVisible = visible;
		gameObject.SetActive(visible);
	}
}
