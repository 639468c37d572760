/*
 * Loading step run on startup. It confirms the game is on Android and finds the expansion storage
 * path, then keeps requesting the main expansion file until its path resolves. It then reloads one
 * investigator icon until a texture appears before moving on. Each failure or wait is shown in
 * textInfo. The main menu loads only after both loops finish; off Android or without external
 * storage, the coroutine stops and the scene stays put.
 */
using UnityEngine;
using System.Collections;

public class StartSceneController : MonoBehaviour
{
  public Texture2D texCursor; // The texture used for the mouse
  public SpriteText textInfo;
  public Material matTestLoad;

	// Use this for initialization
  private void Start()
  {    
        StartCoroutine(this.CoroutineAndroidCheckResourceFiles());
  }

    protected IEnumerator CoroutineAndroidCheckResourceFiles()
    {
        // Short delay so the scene is up before the checks begin.
        yield return new WaitForSeconds(0.1f);

        Debug.Log("Checking if running on Android");
        // Each bare yield gives up one frame between steps, so the status text can refresh.
        yield return null;
        if (GooglePlayDownloader.RunningOnAndroid() == false)
        {
            this.textInfo.Text = "Not Running On Android!";
            yield break;
        }

        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        Debug.Log("Checking Getting Expansion File Path: " + expPath);
        yield return null;
        if (expPath == null)
        {
            this.textInfo.Text = "External storage is not available!";
            yield break;
        }

        string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
        Debug.Log("Checking Getting Expansion File Path: " + mainPath);
        yield return null;
        // No retry limit: each pass waits 1 s, asks for the download, waits 2 s and checks again,
        // so about 3 s per attempt.
        while (mainPath == null)
        {            
            this.textInfo.Text = "Attempting to download resources";
            yield return new WaitForSeconds(1.0f);
            GooglePlayDownloader.FetchOBB();
            yield return new WaitForSeconds(2.0f);
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
        }

        this.textInfo.Text = "Validating resources...";
        // One known icon stands in for the whole resource set; once it loads into matTestLoad,
        // resources count as reachable.
        string testResource = ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.ACTRESS);
        bool verified = false;

        Debug.Log("Checking Resource: " + testResource);
        yield return null;
        // Retries every 0.3 s until the material has a texture, with no time limit.
        while (verified == false)
        {
            ResourceWrapper.Instance.SetMaterialTexture(testResource, this.matTestLoad);
            if (this.matTestLoad.mainTexture != null)
            {
                verified = true;
            }
            else
            {
                yield return new WaitForSeconds(0.3f);
      }

            Debug.Log("Resources Validated: " + verified);
    }

        // Releases the test material's texture request before leaving the scene.
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(this.matTestLoad);

    LevelLoader.LoadLevel(LevelLoader.Levels.MainMenu);
  }

}
