/*
 * Passes only a completed drop on the discard area to dropDelegate and stores its result in the
 * dragged object's DropHandled; without a delegate nothing happens.
 */
using UnityEngine;

/// <summary>
/// Represents the character discarding target area.
/// </summary>
public class MenuInvestigatorPickPoolTargetView : MonoBehaviour {
	public delegate bool PoolDropDelegate(GameObject dragObj);
	public PoolDropDelegate dropDelegate;

	private void OnEZDragDrop(EZDragDropParams dropParams) {
		if(dropParams.evt == EZDragDropEvent.Dropped && dropDelegate != null) {
			dropParams.dragObj.DropHandled = dropDelegate(dropParams.dragObj.gameObject);
		}
	}
}
