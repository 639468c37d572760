/*
 * Marks a die drop slot and forwards dropped dice to a handler set by SetupDropTarget. Both the
 * DropsAllowed and Filled setters redraw the icons. An accepted drop points the die's
 * DropDelegateView back at this target.
 */
using UnityEngine;

public class DieDropTargetView : MonoBehaviour
{
    public MeshFilter meshIcon;
    public PackedSprite imageIcon;
    public PackedSprite imageDropIcon;

    public delegate bool HandleDropDelegate(DieView droppedDie, DieDropTargetView source);
    /// <summary>
    /// DropOperation calls this without a null check, so DropOperation needs SetupDropTarget to
    /// have run first.
    /// </summary>
    protected HandleDropDelegate ourDelegateMethod;
    
    private bool isFilled = false;
    protected bool dropsAllowed = true;

    void Awake()
    {
        // The mesh icon starts inactive; UpdateIconState only recolors it and never reactivates
        // it.
        if (meshIcon != null)
            meshIcon.gameObject.SetActive(false);
    }

    public bool DropsAllowed
    {
        get
        {
            return dropsAllowed;
        }
        set
        {
            dropsAllowed = value;
            UpdateIconState();
        }
    }

    public bool Filled
    {
        get
        {
            return isFilled;
        }
        set
        {
            isFilled = value;
            UpdateIconState();
        }
    }

    public void SetupDropTarget(HandleDropDelegate delegateMethod)
    {
        DropsAllowed = true;
        Filled = false;
        UpdateIconState();
        ourDelegateMethod = delegateMethod;
    }

    public void OnEZDragDrop(EZDragDropParams dropParams)
    {
        if (dropParams.evt == EZDragDropEvent.Dropped)
        {
            if (ourDelegateMethod != null && dropsAllowed)
            {
                // The DieView sits on the dragged object's parent; a drop with no handler or while
                // drops are blocked leaves DropHandled untouched.
                GameObject draggedObj = dropParams.dragObj.transform.parent.gameObject;
                DieView viewBeingDropped = draggedObj.GetComponent<DieView>();
                dropParams.dragObj.DropHandled = DropOperation(viewBeingDropped);           
            }
        }
    }

    public bool DropOperation(DieView viewToDrop)
    {
        bool wasHandled = ourDelegateMethod(viewToDrop, this);
        if (wasHandled)
        {
            viewToDrop.DropDelegateView = new EZDragDropDelegate(OnEZDragDrop);
        }
        return wasHandled;
    }

    private void UpdateIconState()
    {
        // The drop icon shows only when the slot is empty and drops are allowed; for example,
        // Filled false with DropsAllowed false still hides it in the second block.
        if (Filled == true)
        {
            if (imageDropIcon != null)
                imageDropIcon.Hide(true);
        }
        else
        {
            if (imageDropIcon != null)
                imageDropIcon.Hide(false);
        }

        if (DropsAllowed == true)
        {
            if (meshIcon != null)
                SetMeshVertexColor(GameController.kEnabledColor);
        }
        else
        {
            if (meshIcon != null)
                SetMeshVertexColor(GameController.kDisableColor);
            if (imageDropIcon != null)
                imageDropIcon.Hide(true);
        }
    }
    
    public void SetMeshVertexColor(Color newColor)
    {
        Mesh colorMesh = meshIcon.mesh;
        Color[] colorArray;

        // A mesh without vertex colors reports an empty color array, so the size comes from the
        // vertex count; every vertex gets the same color.
        if (colorMesh.colors.Length == 0)
            colorArray = new Color[colorMesh.vertices.Length];
        else
            colorArray = new Color[colorMesh.colors.Length];
        
        for (int i = 0; i < colorArray.Length; i++)
            colorArray[i] = newColor;

        colorMesh.colors = colorArray;
    }
}
