/*
 * Drives a loading overlay. On start it silences music, shows the curtains and localized loading
 * text, and sets a dimmed campaign background, then queues the blinds-open animation. LoadLevel
 * frees memory, loads "Game" additively and closes the blinds. BlindsClosed releases the
 * background texture, hands off to the tagged game controller or quits, and destroys the overlay.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{	
	public GameObject       curtainTop;
	public GameObject       curtainBottom;
	public Material			matBG;
	public SpriteText		textLoading;
	public GameObject		parentToDestroy;
	
	void Start()
	{
		// Set the background music
		AudioManager.Instance.PlayMusic(AudioManager.AudioMusicPhase.Off);
		
		// Enable the objects off the main camera
		curtainTop.SetActive(true);
		curtainBottom.SetActive(true);
		
		// Turn on the loading texture
		textLoading.gameObject.SetActive(true);
		textLoading.Text = Localization.GetString(Localization.StringKey.UI_IntroScreen_Loading);
		
		// Get the background texture
		string resourceName = ImageDatabase.ConvertMapStyleIntoTransitionBGResource(
			GameModel.Instance.Campaign);
		
        ResourceWrapper.Instance.SetMaterialTexture(resourceName, matBG);
		// Halves each colour channel so the background shows at half brightness, with alpha kept
		// at 1.
		matBG.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		
		StartCoroutine(CoroutineStartLoading());
	}
	
	public void LoadLevel()
	{
		StartCoroutine(CoroutineLoading());
	}
	
	public void BlindsClosed()
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matBG);
		
		GameObject tempControllerObj = GameObject.FindGameObjectWithTag(GameController.kTag);
		// With no controller the app quits, but Destroy below still runs.
		if (tempControllerObj == null)
		{
			Debug.Log("Unable to find game controller... quitting app");
			Application.Quit();
		}
		else
		{
			GameController gameController = tempControllerObj.GetComponent<GameController>();
			if (gameController != null)
			{
		    	gameController.StartGoToStartGameSequence();
			}
		}
		
		// Destroy the parent overlay, with textures
		Destroy(parentToDestroy);
	}
	
	protected IEnumerator CoroutineLoading()
	{
		System.GC.Collect();
		// Collecting first lets assets held only by freed objects be unloaded before the new scene
		// loads.
		yield return Resources.UnloadUnusedAssets();
		
		yield return SceneManager.LoadSceneAsync("Game", LoadSceneMode.Additive);
		
		GetComponent<Animation>().Play("LoadingBlindsClose");
	}
	
	protected IEnumerator CoroutineStartLoading()
	{
		yield return new WaitForSeconds(1.5f);	
		// PlayQueued waits for any running clip to finish instead of cutting it off.
		GetComponent<Animation>().PlayQueued("LoadingBlindsOpen");
	}
}
