using UnityEngine;

/// <summary>
/// Manages a draggable player portrait used in the investigator pick panel.
///
/// Assumes a child radio button control with text to display the investigator name.
/// </summary>
public class MenuInvestigatorPickDragView : MonoBehaviour {
	public UIRadioBtn buttonSelected;
	public PackedSprite imageLocked;
	public Material matImage;
	public MeshFilter meshInactive;
	Investigator model;
	public Investigator Model { get { return model; } }

	public bool Selected {
		get { return buttonSelected.Value; } set { buttonSelected.Value = value; }
	}

	/// <summary>
	/// Tints every vertex of the inactive mesh mid grey at full alpha. Reading MeshFilter.mesh
	/// gives this filter its own mesh instance, so the shared mesh asset keeps its colours.
	/// </summary>
	public void Start() {
		Mesh mesh = meshInactive.mesh;
		Color[] colors = new Color[mesh.vertexCount];
		for(int i = 0; i < mesh.vertexCount; ++i) {
			colors[i] = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		meshInactive.mesh.colors = colors;
	}

	/// <summary>
	/// Loads the investigator data into the Drag array, initializes conditions for dragging.
	/// </summary>
	/// <param name="toLoad">The Investigator to use for initialization</param>
	/// <param name="isLocked">If the investigator is locked via IAP.</param>
	public void LoadInvestigator(Investigator toLoad, bool isLocked, bool isActive) {
		// Activate first, so a choice hidden by an earlier null load shows again.
		gameObject.SetActive(true);
		model = toLoad;
		// A null model means this page has no investigator for this position. The choice is hidden
		// and can be neither dragged nor clicked.
		if (model == null) {
			gameObject.SetActive(false);
			buttonSelected.IsDraggable = false;
			buttonSelected.controlIsEnabled = false;
			gameObject.SetActive(false);
			return;
		}

		buttonSelected.Value = false;

		if(model.LockedOut) {
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.LOCKED), matImage);
		} else {
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(model.ID), matImage);
		}

		imageLocked.Hide(!isLocked);
		buttonSelected.gameObject.SetActive(isActive);
		buttonSelected.transform.localPosition = new Vector3(0, 0, -0.01f);
		buttonSelected.controlIsEnabled = true;
		// Only unlocked investigators not already in the party can be dragged.
		buttonSelected.IsDraggable = !isLocked && isActive;
	}

	/// <summary>
	/// Do all of the cleanup work for getting rid of this view.
	/// </summary>
	public void UnloadView() {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matImage);
	}
}
