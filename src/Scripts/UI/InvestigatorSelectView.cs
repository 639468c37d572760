/*
 * Base view for one investigator slot: a radio-style selection button, a square icon drawn on a
 * mesh, and a status overlay. LoadInvestigator sets the icon texture, plays the dead, insane or
 * normal overlay animation and enables or disables selection. SetEnabled also tints the icon's
 * vertex colors and clears the selection when disabling. InvestigatorSelected raises Selected for
 * subscribers.
 */
using UnityEngine;

public class InvestigatorSelectView : MonoBehaviour
{
	public UIRadioBtn buttonSelection;
	public PackedSprite imageStatus;
	public MeshFilter meshImageIcon;
	/// <summary>
	/// Animation names played on imageStatus.
	/// </summary>
	private const string kInsaneStatus = "Shatter";
	private const string kDeadStatus = "Bloody";
	private const string kNormalStatus = "Normal";

	/// <summary>
	/// Set only for valid loads; a null or INVALID load keeps the previous investigator.
	/// </summary>
	protected Investigator modelObject;

	public Investigator Model { get { return modelObject; } } 

	public delegate void InvestigatorSelectDelegate(InvestigatorSelectView selectedView);
	/// <summary>
	/// Starts with an empty handler, so Selected(this) can be raised with no subscribers.
	/// </summary>
	public event InvestigatorSelectDelegate Selected = delegate {};
	
	// Use this for initialization
	void Start () 
	{
	}
	
	public virtual void LoadInvestigator(Investigator toLoad)
	{
		if (toLoad == null || toLoad.ID == Investigator.InvestigatorID.INVALID)
		{
			// The texture is set on the shared material, so any renderer sharing that material
			// changes with it.
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.INVALID), meshImageIcon.GetComponent<Renderer>().sharedMaterial);
			imageStatus.PlayAnim(kNormalStatus);
			SetEnabled(false);
		}
		else
		{
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(toLoad.ID), meshImageIcon.GetComponent<Renderer>().sharedMaterial);
			// The icon gets the enabled tint here even for dead or insane investigators; only
			// their button is disabled below.
			SetEnabled(true);
			if (toLoad.Status == Investigator.InvestigatorState.Deceased)
			{
				imageStatus.Hide(false);
				imageStatus.PlayAnim(kDeadStatus);
				buttonSelection.controlIsEnabled = false;
			}
			else if (toLoad.Status == Investigator.InvestigatorState.Insane)
			{
				imageStatus.Hide(false);
				imageStatus.PlayAnim(kInsaneStatus);
				buttonSelection.controlIsEnabled = false;
			}
			else
			{
				imageStatus.Hide(true);
				imageStatus.PlayAnim(kNormalStatus);
				buttonSelection.controlIsEnabled = true;
			}
			modelObject = toLoad;
		}
	}

	public void InvestigatorSelected()
	{
		Selected(this);
	}

	public virtual void SetSelected(bool isSelected)
	{
		buttonSelection.Value = isSelected;
	}

	public virtual void SetEnabled(bool isEnabled)
	{
		buttonSelection.controlIsEnabled = isEnabled;
		if (isEnabled)
		{
			SetMeshVertexColor(GameController.kEnabledColor);
		}
		else
		{
			// Disabling also clears the selection.
			buttonSelection.Value = false;
			SetMeshVertexColor(GameController.kDisableColor);
		}
	}

	public virtual void SetVisible(bool isVisible)
	{
		gameObject.SetActive(isVisible);
	}

	public virtual void Cleanup()
	{
	}

	protected void SetMeshVertexColor(Color newColor)
	{
		Color[] array;
		Mesh mesh = meshImageIcon.mesh;
		// A mesh with no vertex colors gets one color per vertex, for example 4 for a quad;
		// otherwise the existing count is kept.
		if (mesh.colors.Length == 0)
		{
			array = new Color[mesh.vertices.Length];
		}
		else
		{
			array = new Color[mesh.colors.Length];
		}
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = newColor;
		}
		mesh.colors = array;
	}
}
