/*
 * Serializable help-entry record: name, sub-category flag, page prefab, image path and video,
 * which defaults to Invalid.
 */
using UnityEngine;

[System.Serializable]
public class HelpItem
{
    public string Name;
    public bool isSubCatgory;
    public GameObject prefabPage;
    public string imageNamePath;
    public VideoCanvasView.VideoType vidToPlay = VideoCanvasView.VideoType.Invalid;
}
