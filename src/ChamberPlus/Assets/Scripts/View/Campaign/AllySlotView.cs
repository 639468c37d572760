/*
 * Keeps track of the AllyView dropped onto this slot; a dropped object without an AllyView leaves
 * DockedAlly unchanged.
 */
using UnityEngine;

public class AllySlotView : MonoBehaviour
{

    public AllyView DockedAlly;

    void OnEZDragDrop(EZDragDropParams parms)
    {
        if (parms.evt == EZDragDropEvent.Dropped)
        {
            AllyView allyView = parms.dragObj.gameObject.GetComponent<AllyView>();
            PairAllySlot(allyView);
        }
    }

    public void PairAllySlot(AllyView view)
    {
        if (view == null)
        {
            return;
        }

        DockedAlly = view;
    }
}
