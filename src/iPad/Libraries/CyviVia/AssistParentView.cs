/*
 * Manages a column of AssistView icons, one for each focus investigator, that slide in from a
 * hidden x to a shown x and back. ShowAssistIcons rebuilds the views only when the count changes.
 * It gives each view the material at the same index, with that investigator's icon texture. A view
 * accepts dice only if its investigator is in ableFocus. Slide animations are tracked in
 * currentAnimations and removed by their completion callback; any that are still running are
 * stopped before new ones start. Taps are passed on through assistViewTapped, and drop results are
 * matched back to a view by drop target or by investigator.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssistParentView : MonoBehaviour {
	public delegate void AssistViewEvent(AssistView viewSelected);
	/// <summary>
	/// The empty default delegate lets AssistViewTapped invoke the event with no subscribers;
	/// OnDestroy sets it to null.
	/// </summary>
	public event AssistViewEvent assistViewTapped = delegate{};
	
	public GameObject prefabAssistView;
	public Transform assistStartPos;
	public Transform assistEndPos;
	
	
	/// <summary>
	/// Indexed in step with allFocus, so it needs at least allFocus.Count entries.
	/// </summary>
	public Material[] matInvestigators;
	
	/// <summary>
	/// v2Hiding.x is the slide-out target x, and v2Hiding also offsets the first vertical icon.
	/// v2Showing.x is the slide-in target x.
	/// </summary>
	public Vector2 v2Hiding;
	public Vector2 v2Showing;

	/// <summary>
	/// Kept in the same order as the allFocus list passed to ShowAssistIcons, so index i pairs a
	/// view with investigator i.
	/// </summary>
	private List<AssistView> assistViews = new List<AssistView>();
	private List<EZAnimation> currentAnimations = new List<EZAnimation>();

	private void OnDestroy() {
		assistViewTapped = null;
	}

	public void ShowAssistIcons(List<Investigator> ableFocus, List<Investigator> allFocus, DieDropTargetView.HandleDropDelegate dropDelegateFunction) {
		// Create the appropriate amount of AssistViews.
		if (assistViews.Count != allFocus.Count) {
			CreateAssistViewsVertical(allFocus.Count);
		}
		
		// Give our material the correct texture
		for (int i = 0; i < allFocus.Count; i++) {
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(allFocus[i].ID), matInvestigators[i]);
		}
		
		// Go through and start the animation stuff.
		StopAllAnimations();
		for (int i = 0; i < allFocus.Count; i++) {
			AssistView assist = assistViews[i];
			Investigator investigator = allFocus[i];
			// Membership in ableFocus becomes the view's DropsAllowed, so investigators who cannot
			// assist still show but refuse dice.
			assist.LoadModel((ableFocus.Contains(investigator)), investigator, matInvestigators[i], dropDelegateFunction);
			
			Vector3 startPos = assist.transform.localPosition;
			Vector3 endPos = startPos;
			endPos.x = v2Showing.x;
			
			// Each icon's start is delayed by i * 0.2 s, so the third icon (i = 2) begins 0.4 s
			// after the first.
			currentAnimations.Add(AnimatePosition.Do(assist.gameObject, EZAnimation.ANIM_MODE.By, startPos, endPos, EZAnimation.cubicOut, 0.5f, i * 0.2f, null, AnimationDelegateAnimatePositionDone));
		}
		AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayAssistShow);
	}

	public void HideAssistIcons(bool withSoundEffect) {
		// Go through and start the animation stuff.
		StopAllAnimations();
		foreach (AssistView assist in assistViews) {
			// Drops are closed at once, before the slide-out finishes.
			assist.dropTargetView.DropsAllowed = false;

			Vector3 startPos = assist.transform.localPosition;
			Vector3 endPos = startPos;
			endPos.x = v2Hiding.x;
			
			currentAnimations.Add(AnimatePosition.Do(assist.gameObject, EZAnimation.ANIM_MODE.By, startPos, endPos, EZAnimation.linear, 0.5f, 0, null, AnimationDelegateAnimatePositionDone));
		}
		
		if ( withSoundEffect ) {
			AudioManager.Instance.PlaySFx(AudioManager.Instance.locationPlayAssistHide);
		}
	}

	/// <summary>
	/// Returns the investigator whose drop target received the die, or null when no view owns that
	/// target.
	/// </summary>
	public Investigator DieAssistAccepted(DieDropTargetView targetAssistView) {
		foreach (AssistView assist in assistViews) {
			if (assist.dropTargetView == targetAssistView) {
				assist.Assisted();
				return assist.Model;
			}
		}
		return null;
	}

	public void DieAssistCancelled(Investigator cancelInvestigator) {
		foreach (AssistView assist in assistViews) {
			// Only the first view showing this investigator is reset.
			if (assist.Model == cancelInvestigator) {
				assist.Cancel();
				break;
			}
		}
	}

	public void PlaceOnCameraRightEdge(Camera camToAlign) {
		// Viewport (1, 0.5) is the middle of the camera's right edge, taken 5 units deep; the view
		// then keeps its own z.
		Vector3 v3 = camToAlign.ViewportToWorldPoint(new Vector3(1, 0.5f, 5));
		v3.z = transform.position.z;
		transform.position = v3;
	}

	public void CleanUp() {
		// Releases the texture requests on every material, including ones no view used.
		foreach (Material mat in matInvestigators) {
			ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(mat);
		}
	}

	protected void StopAllAnimations() {
		// The loop ends only if each Stop leads to that animation being removed from
		// currentAnimations, as AnimationDelegateAnimatePositionDone does.
		while (currentAnimations.Count > 0) {
			currentAnimations[0].Stop();
		}
		currentAnimations.Clear();
	}

	protected void AnimationDelegateAnimatePositionDone(EZAnimation doneAnimation) {
		currentAnimations.Remove(doneAnimation);
	}

	protected void AssistViewTapped(AssistView tappedView) {
		assistViewTapped(tappedView);
	}

	protected void CreateAssistViewsHorizontal(int numViews) {
		// Old views are unhooked from Tapped before being destroyed, so destroyed views no longer
		// call back.
		while (assistViews.Count > 0) {
			AssistView assistView = assistViews[0];
			assistView.Tapped -= AssistViewTapped;
			Destroy(assistView.gameObject);
			assistViews.Remove(assistView);
		}
		assistViews.Clear();

		GameObject assistObj = (GameObject)Instantiate(prefabAssistView);
		assistObj.name = "AssistView0";
		AssistView assistView0 = assistObj.GetComponent<AssistView>();
		float size = assistView0.dropTargetView.imageIcon.width;

		float distBetweenObjects = (assistEndPos.position.x - assistStartPos.position.x) / 2f;
		Vector3 assistPosition = assistStartPos.localPosition;
		assistPosition.x += distBetweenObjects;
		assistPosition.y = v2Hiding.y;

		// Centres the row. For size 100 and 3 views, x shifts by (2/2)*100 = 100, giving -100, 0
		// and +100. For 4 views, integer division gives 100 plus a 50 half-step, so icons sit at
		// -150, -50, 50 and 150.
		assistPosition.x -= ((numViews - 1) / 2) * size;
		if (numViews % 2 == 0)
			assistPosition.x -= size / 2f;
		
		assistObj.transform.parent = transform;
		assistObj.transform.localPosition = assistPosition;
		
		assistView0.Tapped += AssistViewTapped;
		assistViews.Add(assistView0);
		
		for (int i = 1; i < numViews; i++) {
			assistObj = (GameObject)Instantiate(prefabAssistView);
			assistObj.name = "AssistView" + i;
			
			Vector3 newPosition = assistPosition;
			newPosition.x = assistPosition.x + i * size;
			newPosition.y = v2Hiding.y;
			
			assistObj.transform.parent = transform;
			assistObj.transform.localPosition = newPosition;
			
			assistView0 = assistObj.GetComponent<AssistView>();
			assistView0.Tapped += AssistViewTapped;
			assistViews.Add(assistView0);
		}
	}

	protected void CreateAssistViewsVertical(int numViews) {
		while (assistViews.Count > 0) {
			AssistView assistView = assistViews[0];
			assistView.Tapped -= AssistViewTapped;
			Destroy(assistView.gameObject);
			assistViews.Remove(assistView);
		}
		assistViews.Clear();

		GameObject assistObj = (GameObject)Instantiate(prefabAssistView);
		assistObj.name = "AssistView0";
		AssistView assistView0 = assistObj.GetComponent<AssistView>();
		float size = assistView0.dropTargetView.imageIcon.height;

		// The first icon sits at assistEndPos offset by v2Hiding. Each later icon is one icon
		// height higher; with height 80, the third (i = 2) is 160 above the first.
		Vector3 assistPosition = assistEndPos.localPosition;
		assistPosition.x += v2Hiding.x;
		assistPosition.y += v2Hiding.y;
		
		assistView0.dropTargetView.DropsAllowed = false;

		assistObj.transform.parent = transform;
		assistObj.transform.localPosition = assistPosition;
		
		assistView0.Tapped += AssistViewTapped;
		assistViews.Add(assistView0);
		
		for (int i = 1; i < numViews; i++) {
			assistObj = (GameObject)Instantiate(prefabAssistView);
			assistObj.name = "AssistView" + i;
			assistView0 = assistObj.GetComponent<AssistView>();

			Vector3 newPosition = assistPosition;
			newPosition.x = assistPosition.x;
			newPosition.y = assistPosition.y + size * i;

			assistObj.transform.parent = transform;
			assistObj.transform.localPosition = newPosition;
			
			assistView0.Tapped += AssistViewTapped;
			assistViews.Add(assistView0);
		}
	}
}
