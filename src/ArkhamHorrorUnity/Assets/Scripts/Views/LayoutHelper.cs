using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Layout maths for dialogs and HUD panels.
/// </summary>
public static class LayoutHelper {
	private const float kDockedPanelWidth = 3.6f;		// how far a docked HUD panel slides to leave the screen

	/**
	 * Positions for count objects in a grid of cells inside the rectangle. The rows are filled from the bottom,
	 * the top row takes what is left over and every row is centred, so a partial grid forms a pyramid.
	 */
	public static List<Vector2> GridPyramid2DLayoutObjects(int count, Vector2 topLeft, Vector2 bottomRight, int rows, int cols) {
		List<Vector2> positions = new List<Vector2>();
		if (count <= 0) {
			return positions;
		}

		rows = Mathf.Max(rows, 1);
		cols = Mathf.Max(cols, 1);
		if (count > rows * cols) {
			cols = (count + rows - 1) / rows;
		}

		float cellWidth = (bottomRight.x - topLeft.x) / cols;
		float cellHeight = (topLeft.y - bottomRight.y) / rows;
		float centerX = (topLeft.x + bottomRight.x) / 2f;
		float centerY = (topLeft.y + bottomRight.y) / 2f;

		int usedRows = (count + cols - 1) / cols;
		int inTopRow = count - (usedRows - 1) * cols;
		for (int row = 0; row < usedRows; ++row) {
			int inRow = (row == 0) ? inTopRow : cols;
			float y = centerY + ((usedRows - 1) / 2f - row) * cellHeight;
			for (int col = 0; col < inRow; ++col) {
				float x = centerX + (col - (inRow - 1) / 2f) * cellWidth;
				positions.Add(new Vector2(x, y));
			}
		}
		return positions;
	}

	/**
	 * The local x of a HUD panel docked against the right edge of the main camera, and the local x where it is off screen
	 */
	public static void DockToRightSide(Transform t, out float shownX, out float hiddenX) {
		Camera cam = Camera.main;
		if (cam == null) {
			shownX = t.localPosition.x;
			hiddenX = shownX + kDockedPanelWidth;
			return;
		}

		Vector3 rightEdge = cam.ViewportToWorldPoint(new Vector3(1f, 0.5f, t.position.z - cam.transform.position.z));
		if (t.parent != null) {
			rightEdge = t.parent.InverseTransformPoint(rightEdge);
		}
		hiddenX = rightEdge.x;
		shownX = hiddenX - kDockedPanelWidth;
	}

	/**
	 * Set the world z of the transform
	 */
	public static void SetZDepth(Transform t, float z) {
		Vector3 position = t.position;
		position.z = z;
		t.position = position;
	}
}
