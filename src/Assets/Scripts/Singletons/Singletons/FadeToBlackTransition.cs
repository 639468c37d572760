using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen to black before leaving the game. The black screen camera survives the scene load and is removed by the next scene.
/// </summary>
public class FadeToBlackTransition : MonoBehaviour {
	public const string kTagBlackScreenCamera = "BlackScreenCamera";

	public Material matBlackScreen;		// drawn over everything by the black screen camera; its alpha is faded to opaque

	public void FadeToBlack(float seconds) {
		GameObject camObj = GameObject.FindGameObjectWithTag(kTagBlackScreenCamera);
		if (camObj == null) {
			camObj = new GameObject(kTagBlackScreenCamera);
			camObj.tag = kTagBlackScreenCamera;
			camObj.AddComponent<Camera>();
			DontDestroyOnLoad(camObj);
		}
		camObj.GetComponent<Camera>().enabled = true;

		StartCoroutine(CoroutineFadeToBlack(seconds));
	}

	public static void DisableCamera() {
		GameObject camObj = GameObject.FindGameObjectWithTag(kTagBlackScreenCamera);
		if (camObj != null) {
			camObj.GetComponent<Camera>().enabled = false;
		}
	}

	public static void DestroyCamera() {
		GameObject camObj = GameObject.FindGameObjectWithTag(kTagBlackScreenCamera);
		if (camObj != null) {
			Destroy(camObj);
		}
	}

	protected IEnumerator CoroutineFadeToBlack(float seconds) {
		float startTime = Time.time;
		while (Time.time < startTime + seconds) {
			SetBlackAlpha((Time.time - startTime) / seconds);
			yield return null;
		}
		SetBlackAlpha(1f);
	}

	protected void SetBlackAlpha(float alpha) {
		matBlackScreen.color = new Color(0f, 0f, 0f, alpha);
	}
}
