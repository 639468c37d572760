using UnityEngine;

public class InventoryDropTargetView : MonoBehaviour
{
    public PackedSprite imageIcon;
    public PackedSprite imageDropIcon;

    public delegate bool HandleInventoryDropDelegate(InventoryItemView droppedItem, InventoryDropTargetView dropTarget);
    protected HandleInventoryDropDelegate ourDelegateMethod;
    
    protected bool dropsAllowed = true;

    /// <summary>
    /// The setter only gates OnEZDragDrop. The visuals change only through ShowDropAllowed.
    /// </summary>
    public bool DropsAllowed
    {
        get
        {
            return dropsAllowed;
        }
        set
        {
            dropsAllowed = value;
        }
    }
	
    /// <summary>
    /// This shows the target as enabled but leaves dropsAllowed at its current value.
    /// </summary>
    public void SetupDropTarget(HandleInventoryDropDelegate delegateMethod)
    {
        ShowDropAllowed(true);
        ourDelegateMethod = delegateMethod;
    }

    public void OnEZDragDrop(EZDragDropParams dropParams)
    {
        if (dropParams.evt == EZDragDropEvent.Dropped)
        {
            if (ourDelegateMethod != null && dropsAllowed)
            {
                // the dragged object is the icon, the parent of the icon is the view itself.
                GameObject draggedObj = dropParams.dragObj.transform.parent.gameObject;                
                InventoryItemView viewBeingDropped = draggedObj.GetComponent<InventoryItemView>();

                Debug.Log("DragAndDrop View: " + viewBeingDropped);
                
                // The delegate's return value decides where the item ends up, as described below.
                bool wasHandled = ourDelegateMethod(viewBeingDropped, this);
                
                // DropHandled = true will remove it from the container (if you're using drag and drop containment)
                // DropHandled = false: since the item wasn't used somewhere, it goes back into its original place
                dropParams.dragObj.DropHandled = wasHandled;                
            }
        }
    }

    /// <summary>
    /// When drops are not allowed, the icon is tinted disabled and the drop marker object is
    /// deactivated, not just hidden.
    /// </summary>
    public void ShowDropAllowed( bool allowed )
    {
        if( allowed )
        {
            imageIcon.SetColor( GameController.kEnabledColor );
            imageDropIcon.gameObject.SetActive( allowed );
        }
        else
        {
            imageIcon.SetColor( GameController.kDisableColor );
            imageDropIcon.gameObject.SetActive( allowed );
        }
    }
}
