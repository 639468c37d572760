using UnityEngine;

/// <summary>
/// The loading view.
/// </summary>
public class MenuLoadingPanelView : MonoBehaviour {
}
