using UnityEngine;

public class UIManagerDragThreshold : MonoBehaviour {

    public UIManager toUpdateDragThreshold;

    /// <summary>
    /// How far a finger must be moved in inches before Unity gives up on a click.
    /// If the player is moving their finger more than 0.15" before releasing, 
    /// we should treat that as a drag rather than a click.
    /// </summary>
    public float screenDistanceInInchesBeforeDragOccurs = 0.15f;

    void Start ()
    {

        //Android devices don't return -1.
        if (Screen.dpi <= 0)
        {
            // An unknown density leaves whatever drag threshold the UIManager already has.
            return;
        }

        //Set pixel equivalent drag threshold.
        toUpdateDragThreshold.dragThreshold = screenDistanceInInchesBeforeDragOccurs * Screen.dpi;

        Debug.Log("Updating drag threshold to: " + toUpdateDragThreshold.dragThreshold.ToString());
    }
}
