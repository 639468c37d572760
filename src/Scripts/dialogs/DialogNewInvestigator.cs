/*
 * Plays the full-screen introduction for a newly gained investigator. LoadModel must be called
 * before Show, which loads the background and portrait textures and starts
 * CoroutineNextInvestigator by name. That coroutine slams the portrait and name in, lets them
 * glide, and then starts CoroutineEndDialog. ConfirmDialog, also bound to Escape, cuts this short,
 * and the isEnding flag lets the end sequence start only once. The end coroutine sets
 * canBeDisabled, and the next Update deactivates the dialog and reports it to
 * DialogViewController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogNewInvestigator : DialogBase
{
	#region EDITOR VARIABLES
	
	public GameObject imageBG;
	public Material imageMat;
	public MeshFilter meshInvestigatorImage;

	#endregion
	#region INTERNAL MEMBERS

	//defines the duration of the animation
	private const float kSlamDur = 0.5f;
	/// <summary>
	/// Seconds the portrait and name drift after the slam; each glide moves only half a unit
	/// further along x.
	/// </summary>
	private const float kGlideDur = 3.0f;
	/// <summary>
	/// Value passed to AnimateBlindsStandardSpeed when the intro starts; the end sequence passes
	/// 1.0 instead.
	/// </summary>
	private const float kShadePer = 0.4f;
	
	private Investigator model;	
	/// <summary>
	/// Name used both to start and to stop the intro coroutine; Unity's StopCoroutine(string) stops
	/// only coroutines started with the same string.
	/// </summary>
	private const string kCoroutineRuntime = "CoroutineNextInvestigator";
	private bool isEnding = false;
	/// <summary>
	/// Set at the end of CoroutineEndDialog, so the dialog is switched off from Update rather than
	/// from inside the coroutine.
	/// </summary>
	private bool canBeDisabled = false;
	
	/// <summary>
	/// Running EZAnimations; each completion delegate removes its own entry, and EndAllAnimations
	/// relies on that.
	/// </summary>
	private List<EZAnimation> dialogAnimations = new List<EZAnimation>();
	
	private Vector3	v3InvestigatorNameStartPos1 = new Vector3(-4.50f, -5.00f, -0.1f);	
	private Vector3	v3InvestigatorNameEndPos1 = new Vector3(4.50f, -5.00f, -0.1f);
	private	Vector3	v3InvestigatorNameGlideEnd = new Vector3(5.00f, -5.00f, -0.1f);	
	
	private	Vector3	v3InvestigatorImageStartPos1 = new Vector3(3.50f, -1.50f, 0.00f);
	private	Vector3	v3InvestigatorImageEndPos1 = new Vector3(-3.50f, -1.50f, 0.00f);
	private	Vector3	v3InvestigatorImageGlideEnd = new Vector3(-4.00f, -1.50f, 0.00f);

	#endregion
	#region ACCESSORS

	public void LoadModel(Investigator toLoad)
	{
		canBeDisabled = false;
		
		model = toLoad;
	}

	#endregion
	#region INHERITED METHODS
	
	public	void	Update()
	{
		base.Update();

		if (canBeDisabled)
		{
			StopAllCoroutines();
			gameObject.SetActive(false);
			DialogViewController.Instance.DialogEnded(this);
		}
	}
	
	public override void ConfirmDialog()
	{
		if (!isEnding)
		{
			isEnding = true;
			
			// Stops the intro coroutine so its remaining steps, such as hiding the HUD, do not run
			// once ending has begun.
			StopCoroutine(kCoroutineRuntime);
			
			StartCoroutine(CoroutineEndDialog());
		}
	}
	
	public override void Show()
	{
		gameObject.SetActive(true);

		isEnding = false;
		canBeDisabled = false;
		
		OnEscapeKey = ConfirmDialog;
		
		LoadTextures();
		
		imageMat.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		// The portrait's shared material is reset to full saturation and moved to the slam start
		// before the coroutine animates it.
		meshInvestigatorImage.GetComponent<Renderer>().sharedMaterial.SetFloat("_Saturation", 1f);
		meshInvestigatorImage.gameObject.transform.localPosition = v3InvestigatorImageStartPos1;
		
		textTitle.Text = model.Name;
		
		StartCoroutine(kCoroutineRuntime);
	}
	
	#endregion
	#region INTERNAL METHODS
	
	protected	void	AnimationDelegateImageSlamDone(EZAnimation anim)
	{
		AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogInvestigatorNewHitInvestigator);
		AnimationDelegateAnimationDone(anim);
		
		// Once ending has begun, no glide is queued; otherwise EndAllAnimations, whose Stop calls
		// land here, would keep finding new animations in the list.
		if (!isEnding)
		{
			dialogAnimations.Add(AnimatePosition.Do(meshInvestigatorImage.gameObject, EZAnimation.ANIM_MODE.To, v3InvestigatorImageGlideEnd, 
				EZAnimation.linear, kGlideDur, 0.0f, null, AnimationDelegateAnimationDone));
		}
	}
	
	protected	void	AnimationDelegateTextSlamDone(EZAnimation anim)
	{
		AnimationDelegateAnimationDone(anim);
		
		if (!isEnding)
		{
			dialogAnimations.Add(AnimatePosition.Do(textTitle.gameObject, EZAnimation.ANIM_MODE.To, v3InvestigatorNameGlideEnd, 
				EZAnimation.linear, kGlideDur, 0.0f, null, AnimationDelegateAnimationDone));
		}
	}
	
	protected	void	AnimationDelegateAnimationDone(EZAnimation toRemove)
	{
		dialogAnimations.Remove(toRemove);
	}
	
	protected	IEnumerator	CoroutineNextInvestigator()
	{	
		HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        
        yield return new WaitForSeconds(kDefaultShowDuration);
        
        hVC.transitionBlinds.AnimateBlindsStandardSpeed(kShadePer);
        
        // With explicit start and end points, the portrait moves from x 3.5 to -3.5 and the name
        // from -4.5 to 4.5, both in kSlamDur seconds.
        dialogAnimations.Add(AnimatePosition.Do(meshInvestigatorImage.gameObject, EZAnimation.ANIM_MODE.From, v3InvestigatorImageStartPos1, v3InvestigatorImageEndPos1,
			EZAnimation.linear, kSlamDur, 0.0f, null, AnimationDelegateImageSlamDone));

		dialogAnimations.Add(AnimatePosition.Do(textTitle.gameObject, EZAnimation.ANIM_MODE.From, v3InvestigatorNameStartPos1, v3InvestigatorNameEndPos1,
			EZAnimation.linear, kSlamDur, 0.0f, null, AnimationDelegateTextSlamDone));
        
        yield return new WaitForSeconds(3.25f);
        
        // Runs 3.25 s after the slams start, which is 0.25 s before the glides would finish.
        hVC.HUDHide(false);
        
        if (!isEnding)
        {
		    isEnding = true;
		    
		    StartCoroutine(CoroutineEndDialog());
	    }
	}
	
	protected	IEnumerator	CoroutineEndDialog()
	{
        HeaderViewController hVC = GameObject.FindGameObjectWithTag(HeaderViewController.kTag).GetComponent<HeaderViewController>();
        
        // Waits for the duration that AnimateBlindsStandardSpeed returns before showing the HUD
        // and tearing down animations and textures.
        yield return new WaitForSeconds(hVC.transitionBlinds.AnimateBlindsStandardSpeed(1.0f));
        
        hVC.HUDShow(false);
                
        EndAllAnimations();
        
        UnloadTextures();
        
        yield return new WaitForSeconds(kDefaultShowDuration);
        
        canBeDisabled = true;
    }

	protected	void	LoadTextures()
    {
		string resourceNameStory = ImageDatabase.ConvertMapStyleIntoTransitionBGResource(GameModel.Instance.Campaign);
		
		ResourceWrapper.Instance.SetMaterialTexture(resourceNameStory, imageMat);
        
        string resourceName = ImageDatabase.ConvertInvestigatorToHeroResourceName(model.ID);
        
        ResourceWrapper.Instance.SetMaterialTexture(resourceName, meshInvestigatorImage.GetComponent<Renderer>().sharedMaterial);
    }

	protected	void	UnloadTextures()
    {
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(imageMat);
        ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(meshInvestigatorImage.GetComponent<Renderer>().sharedMaterial);
    }

    protected	void	EndAllAnimations()
    {
		while (dialogAnimations.Count > 0)
		{	//NOTE:  each iteration of the loop should lead to an EZAnimation.Stop() which calls a CompletionHandler which removes the animation from the list
			dialogAnimations[0].Stop();
		}
        
        dialogAnimations.Clear();
    }
    #endregion
    #region INTERNAL METHODS
    #endregion
}
