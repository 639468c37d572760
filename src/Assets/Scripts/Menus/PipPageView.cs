using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A row of page pips with the current page highlighted.
/// </summary>
public class PipPageView : MonoBehaviour {
	public PackedSprite pipFirst;		// the first pip; the pips of the other pages are copies of it
	public float pipSpacing = 0.5f;
	public Color colorPipActive = Color.white;
	public Color colorPipInactive = new Color(0.4f, 0.4f, 0.4f, 1f);

	protected List<PackedSprite> pips = new List<PackedSprite>();

	public void Setup(int numPages) {
		for (int i = 1; i < pips.Count; ++i) {
			Destroy(pips[i].gameObject);
		}
		pips.Clear();
		pips.Add(pipFirst);

		for (int i = 1; i < numPages; ++i) {
			GameObject pipObj = (GameObject)Instantiate(pipFirst.gameObject);
			pipObj.name = pipFirst.gameObject.name + i;
			pipObj.transform.parent = pipFirst.transform.parent;
			pips.Add(pipObj.GetComponent<PackedSprite>());
		}

		Vector3 position = pipFirst.transform.localPosition;
		float startX = -(pips.Count - 1) * pipSpacing / 2f;
		for (int i = 0; i < pips.Count; ++i) {
			position.x = startX + i * pipSpacing;
			pips[i].transform.localPosition = position;
		}
	}

	public void SetPageActiveIndex(int pageIndex) {
		for (int i = 0; i < pips.Count; ++i) {
			pips[i].SetColor((i == pageIndex) ? colorPipActive : colorPipInactive);
		}
	}
}
