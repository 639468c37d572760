/// <summary>
/// Takes a completed task together with the inventory item used to complete it.
/// </summary>
public interface IDialogMonsterParent
{
	void CompleteTaskWithInventory(Task completedTask, InventoryItem itemUsed);
}
