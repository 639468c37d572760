/*
 * When the component starts, it launches a coroutine with the inspector-set AssetBundlePath; the
 * coroutine yields once, resumes on the next frame and then ends.
 */
using System.Collections;
using UnityEngine;

public class DebugAssetDownloader : MonoBehaviour {

    #region Inspector variables

    public Material    matMain;
    public SpriteText  textProgress;

    public string AssetBundlePath;

    #endregion

    #region Mono callbacks

    void Start() {
        StartCoroutine(CoroutineDownloadAssetBundle(AssetBundlePath));
    }

    #endregion

    #region Private member functions

    private IEnumerator CoroutineDownloadAssetBundle(string assetPath) {
        yield return null;
    }

    #endregion
}
