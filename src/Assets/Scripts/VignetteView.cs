/*
 * Scales this object at startup to cover the assigned camera's view, measured at the object's own
 * distance from that camera. Without an assigned camera it only logs a message and leaves the
 * scale unchanged.
 */
using UnityEngine;

public class VignetteView : MonoBehaviour {
	public Camera cameraToFitTo;
	void Start () 
	{
		if (cameraToFitTo == null)
		{
			Debug.Log ("VignetteView - Object: " + this.name + " does not have camera for fitting apsect ratio to");
			return;
		}
		Vector3 cornerTopLeft = cameraToFitTo.ViewportToWorldPoint(new Vector3(0f, 0f, (this.transform.position-cameraToFitTo.transform.position).magnitude));
		Vector3 cornerBottomRight = cameraToFitTo.ViewportToWorldPoint(new Vector3(1f, 1f, (this.transform.position-cameraToFitTo.transform.position).magnitude));
		
		Vector3 scaler = new Vector3();
		
		// Each axis gets half the visible extent plus a 0.2 margin, so a view 10 units wide gives
		// an x scale of 5.2.
		scaler.x = (cornerBottomRight.x - cornerTopLeft.x)/2f + 0.2f;
		scaler.y = (cornerBottomRight.y - cornerTopLeft.y)/2f + 0.2f;
		scaler.z = 1f;

		gameObject.transform.localScale = scaler;
	}
}
