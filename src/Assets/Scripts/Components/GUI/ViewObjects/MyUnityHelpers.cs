using UnityEngine;

public static class MyUnityHelpers {
	/**
	 * Activate or deactivate the children of the object, but not the object itself
	 */
	public static void SetChildrenActive(GameObject parent, bool active) {
		foreach (Transform child in parent.transform) {
			child.gameObject.SetActive(active);
		}
	}
}
