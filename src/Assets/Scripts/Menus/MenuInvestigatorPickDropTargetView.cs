using UnityEngine;

/// <summary>
/// Handles the specific data to enable a target to be dropped by the investigator drop items.
/// </summary>
public class MenuInvestigatorPickDropTargetView : MonoBehaviour {
	/// <summary>
	/// Z offset from the parent used by ResetView to place the button just in front of the slot.
	/// </summary>
	const float zParentOffset = -0.1f;
	public Material spriteMaterial;
	public UIRadioBtn buttonSelected;
	Investigator model;

	#region event notifications
	/// <summary>
	/// Returns whether the drop was accepted. The result is written to DropHandled.
	/// </summary>
	public delegate bool ItemDroppedOnTargetView(GameObject droppedObject, MenuInvestigatorPickDropTargetView targetView);
	public ItemDroppedOnTargetView dropDelegate = null;

	public delegate void DragTargetEvent();
	/// <summary>
	/// Initialised with empty delegates, so raising them needs no null check.
	/// </summary>
	public event DragTargetEvent DragStarted = delegate() {};
	public event DragTargetEvent DragStopped = delegate() {};
	#endregion

	public bool Selected {
		get { return buttonSelected.Value; } set { buttonSelected.Value = value; }
	}

	public Investigator ModelObject {
		get { return model; }
	}

	private void Start() {
		string imageFacelessName = ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.INVALID);
		ResourceWrapper.Instance.SetMaterialTexture(imageFacelessName, spriteMaterial);
		buttonSelected.IsDraggable = false;
		buttonSelected.controlIsEnabled = false;
		model = null;
	}

	/// <summary>
	/// Events about this slot's own button report drag start and stop to listeners. Events from any
	/// other dragged object treat this slot as a drop target.
	/// </summary>
	private void OnEZDragDrop(EZDragDropParams dropParams) {
		if(dropParams.dragObj == buttonSelected) {
			if(dropParams.evt == EZDragDropEvent.Begin) {
				DragStarted();
			}
			else if(dropParams.evt == EZDragDropEvent.Cancelled || dropParams.evt == EZDragDropEvent.Dropped) {
				DragStopped();
			}
		}
		else {
			if(dropParams.evt == EZDragDropEvent.DragEnter) {
				buttonSelected.controlIsEnabled = true;
				buttonSelected.Value = true;
			}

			// When the hover ends, an empty slot is disabled again so it only reacts while
			// something is over it. A filled slot stays enabled so it can still be dragged.
			if(dropParams.evt == EZDragDropEvent.DragExit || dropParams.evt == EZDragDropEvent.Cancelled) {
				if(model == null) {
					buttonSelected.controlIsEnabled = false;
				}
				buttonSelected.Value = false;
			}

			// With no delegate, DropHandled is left untouched.
			if(dropParams.evt == EZDragDropEvent.Dropped && dropDelegate != null) {
				dropParams.dragObj.DropHandled = dropDelegate(dropParams.dragObj.gameObject, this);
			}
		}
	}

	/// <summary>
	/// Sets up a drop target with a selected investigator.
	/// </summary>
	/// <param name="toLoad">The investigator to show, or null for an empty slot.</param>
	public void LoadInvestigator(Investigator toLoad) {
		// A filled slot is draggable so it can be moved to another slot or to the pool. An empty
		// slot takes no input.
		model = toLoad;

		string imageFacelessName = string.Empty;
		if(model == null) {
			imageFacelessName = ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.INVALID);
			ResourceWrapper.Instance.SetMaterialTexture(imageFacelessName, spriteMaterial);
			buttonSelected.Value = false;
			buttonSelected.IsDraggable = false;
			buttonSelected.controlIsEnabled = false;
			return;
		}

		imageFacelessName = ImageDatabase.ConvertInvestigatorToSquareIconName(toLoad.ID);
		ResourceWrapper.Instance.SetMaterialTexture(imageFacelessName, spriteMaterial);
		buttonSelected.Value = false;
		buttonSelected.IsDraggable = true;
		buttonSelected.controlIsEnabled = true;
	}

	/// <summary>
	/// Resets the view back to the original faceless drop target. Removes any interaction options.
	/// </summary>
	public void ResetView() {
		string imageFacelessName = ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.INVALID);
		// Puts the button back at the parent's position, zParentOffset in front, after a drag has
		// moved it.
		Vector3 newPos = transform.parent.position;
		newPos.z += zParentOffset;
		model = null;
		buttonSelected.transform.position = newPos;
		ResourceWrapper.Instance.SetMaterialTexture(imageFacelessName, spriteMaterial);
		buttonSelected.IsDraggable = false;
		buttonSelected.controlIsEnabled = false;
	}

	/// <summary>
	/// Do all of the cleanup work for getting rid of this view.
	/// </summary>
	public void UnloadView() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(spriteMaterial);
	}
}
