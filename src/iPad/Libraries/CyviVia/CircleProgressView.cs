/*
 * Draws a progress ring as a fan mesh that reveals the object's sprite image. Awake reads the
 * sprite's UV bounds in its atlas and then removes the PackedSprite component. SetProgress builds
 * a new mesh from the centre, starting at the top-middle point. It walks the edge of a square with
 * half-side radialSize, one eighth per triangle, with a partial final triangle.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class CircleProgressView : MonoBehaviour {
	public Color32 tintColor;
	[Range(0,1)]
	public float progress;
	public float radialSize;
	
	private Mesh _ourMesh;
	private Vector3[] _newVerts;
	private Vector2[] _newUVs;
	private Color32[] _newColors;
	private int[] _newTris;
	
	/// <summary>
	/// Each triangle covers one eighth of the sweep, half of one side of the square.
	/// </summary>
	private const float kTriangleProgressPercent = 1f / 8f;
	
	/// <summary>
	/// The sprite's UV rectangle within its atlas, measured once in Awake and used as the source
	/// for every fan vertex's UV.
	/// </summary>
	private Rect _spriteAtlasCoords;
	
	private void Awake() {
		// The min and max start values assume the sprite's UVs lie between 0 and 1.
		Vector2[] meshVerts = GetComponent<MeshFilter>().mesh.uv;
		
		float minX = 1f;
		float maxX = -1f;
		float minY = 1f;
		float maxY = -1f;
		for (int i = 0; i < meshVerts.Length; i++) {
			if (meshVerts[i].x < minX)
				minX = meshVerts[i].x;
			if (meshVerts[i].x > maxX)
				maxX = meshVerts[i].x;
			if (meshVerts[i].y < minY)
				minY = meshVerts[i].y;
			if (meshVerts[i].y > maxY)
				maxY = meshVerts[i].y;
		}
		
		_spriteAtlasCoords = new Rect(minX, minY, maxX - minX, maxY - minY);
		
		// Removed once its UVs have been read; from then on SetProgress supplies the mesh.
		Destroy(GetComponent<PackedSprite>());
	}
	
	public void SetProgress(float inputPercent) {
		// A new mesh is built on every call rather than editing the previous one.
		_ourMesh = new Mesh();
		_ourMesh.Clear();
		
		// Accumulate
		float finalProgressPercent = Mathf.Clamp01(inputPercent);
		// One triangle more than the full eighths. For 0.3, 0.3/0.125 = 2.4 gives 3 triangles, the
		// last 0.4 long. For 0 there is 1 triangle of zero length, and for 1 there are 9, the
		// ninth with zero length.
		int numTriangles = Mathf.FloorToInt((finalProgressPercent / kTriangleProgressPercent) + 1);
		
		// Initialize our mesh
		_newVerts = new Vector3[numTriangles + 2];
		_newUVs = new Vector2[_newVerts.Length];
		_newTris = new int[numTriangles * 3];
		
		_newVerts[0] = Vector3.zero;
		_newUVs[0] = new Vector2(_spriteAtlasCoords.center.x, _spriteAtlasCoords.center.y);
		
		// The sweep starts at the top middle: radialSize up from the centre, with the UV at the
		// top middle of the atlas rectangle.
		_newVerts[1] = new Vector3(0, radialSize, 0);
		_newUVs[1] = new Vector2(_spriteAtlasCoords.center.x, _spriteAtlasCoords.yMax);
		
		
		for (int i = 0; i < numTriangles; i++) {
			// We're making a new triangle.
			Vector2 xyScale = new Vector2(radialSize, radialSize);
			Vector2 xyDirection = GetTriangleDirectionFromLastIndex(i);
			
			Vector2 newVert = Vector2.zero;
			Vector2 newUV = Vector2.zero;
			if (i == numTriangles - 1) {
				// This is our ragged-end triangle.
				float endPosition = (finalProgressPercent / kTriangleProgressPercent) - Mathf.FloorToInt((finalProgressPercent / kTriangleProgressPercent));
				newVert = xyScale;
				newVert.Scale(xyDirection);
				newVert = newVert * endPosition;
				// A full step moves half the atlas width or height, matching the vertex step of
				// radialSize from a centre that sits radialSize from each edge.
				newUV.x = (xyDirection.x * 1f * 0.5f * endPosition * _spriteAtlasCoords.width);
				newUV.y = (xyDirection.y * 1f * 0.5f * endPosition * _spriteAtlasCoords.height);
			}
			else {
				newVert = xyScale;
				newVert.Scale(xyDirection);
				newUV.x = (xyDirection.x * 1f * 0.5f * _spriteAtlasCoords.width);
				newUV.y = (xyDirection.y * 1f * 0.5f * _spriteAtlasCoords.height);
			}
			
			// Each edge point is the previous one plus this step. From (0, r) the path reaches
			// (-r, r), (-r, 0), (-r, -r) and so on, ending back at (0, r).
			_newVerts[i + 2] = new Vector3(_newVerts[i+1].x + newVert.x, _newVerts[i+1].y + newVert.y, _newVerts[i+1].z);
			_newUVs[i + 2] = new Vector2(_newUVs[i+1].x + newUV.x, _newUVs[i+1].y + newUV.y);
			
			int trianglesIndex = i * 3;
			// Each triangle joins the new edge point, the previous one and the centre.
			_newTris[trianglesIndex + 0] = (i + 2);
			_newTris[trianglesIndex + 1] = (i + 1);
			_newTris[trianglesIndex + 2] = 0;
		}
		
		_newColors = new Color32[_newVerts.Length];
		for (int i = 0; i < _newUVs.Length; i++) {
			_newColors[i] = tintColor;
		}

		_ourMesh.vertices = _newVerts;
		_ourMesh.uv = _newUVs;
		_ourMesh.colors32 = _newColors;
		_ourMesh.triangles = _newTris;
		
		GetComponent<MeshFilter>().mesh = _ourMesh;
	}
	
	// 1 = (-1, 0)
	// 2 = (0, -1)
	// 3 = (0, -1)
	// 4 = (1, 0)
	// 5 = (1, 0)
	// 6 = (0, 1)
	// 7 = (0, 1)
	// 8 = (-1, 0)
	private Vector2 GetTriangleDirectionFromLastIndex(int triangleIndex) {
		// Indexes 8 and above return zero, so the ninth triangle built at full progress has no
		// area.
		switch (triangleIndex) {
		case 0:
			return new Vector2(-1, 0);
		case 1:
			return new Vector2(0, -1);
		case 2:
			return new Vector2(0, -1);
		case 3:
			return new Vector2(1, 0);
		case 4:
			return new Vector2(1, 0);
		case 5:
			return new Vector2(0, 1);
		case 6:
			return new Vector2(0, 1);
		case 7:
			return new Vector2(-1, 0);
		default:
			return Vector2.zero;
		}
	}
}
