/*
 * Shows an Ancient One info dialog for a campaign. LoadModel stores the campaign, and Show slides
 * the dialog in and fills the name, effect, goal text, portrait, doom track icons and progress
 * from it. The portrait texture is requested on show and released once the hide animation
 * finishes, before the base class deactivates the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogAncientOneInfo : DialogBase 
{
	private const string kAncientOneBGResourcePath = "DialogBGs/AncientOneBG";
	
	public Material matAOPic;
    public SpriteText textAOName;
	public SpriteText textAOGameEffectTitle;
    public SpriteText textAOGameEffectDesciption;
	public SpriteText textAOCurrentGoalDescription;
	public List<DoomTrackIconView> doomIcons;
	public SpriteText textElderSignCount;
	public CircleProgressView progressElderSign;
    
    // ancient one card info
    private CampaignBase curCampaign;
	
	public override string GetBGResourcePath()
	{
		return kAncientOneBGResourcePath;
	}

	private void Start()
	{
		Localize();
	}
	
	public void LoadModel(CampaignBase toShow)
	{
		curCampaign = toShow;
    }

	/// <summary>
	/// Replaces base Show rather than extending it, so the generic show sound and the show-done
	/// callback are not used. LoadModel must have been called first, since curCampaign is read
	/// directly.
	/// </summary>
	public override void Show ()
	{
		// set position away
		gameObject.SetActive(true);
		vDefaultPos = gameObject.transform.localPosition;
		Vector3 vOut = vDefaultPos;
		vOut.y = vOut.y + kDefaultShowYOffset;
		// Slides from kDefaultShowYOffset (23) above the resting local position back down to it
		// over 0.25 s; for example, a resting y of 10 animates from y 33 to 10.
		AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, vOut, gameObject.transform.localPosition, EZAnimation.linear, kDefaultShowDuration, 0.0f, null, null);
		
        textAOName.Text = curCampaign.AOName;
		textAOGameEffectTitle.Text = curCampaign.AOTitle;
		textAOCurrentGoalDescription.Text = curCampaign.GoalDescription;
        textAOGameEffectDesciption.Text = curCampaign.CampaignGameEffect;
		
		// need to load the material, which will load the texture we need
		LoadTextures();

        // update doom icons
        DoomTrack.DoomTrackSpot spot = null;
        // Each icon index asks the campaign for its doom track spot, and an icon whose index has
        // no spot is hidden instead of loaded.
        for (int i = 0; i < doomIcons.Count;  ++i)
        {
            spot = curCampaign.GetDoomTrackSpotForIndex(i);
            if (spot == null)
            {
                doomIcons[i].Hide(true);
            }
            else
            {
                doomIcons[i].LoadModel(spot);
            }
        }

        // set progress
		int qty = curCampaign.CampaignGoalMaxQty;
		// The ring shows current progress, while the label shows the goal's maximum quantity
		// rather than the amount reached.
		progressElderSign.SetProgress(curCampaign.GetCampaignProgress());
        textElderSignCount.Text = qty.ToString();

        // play theme
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogAncientOneAppear);
    }

	protected override void AnimateHide ()
	{
		base.AnimateHide ();

        // play close sounds
        AudioManager.Instance.PlaySFx(AudioManager.Instance.dialogAncientOneDisappear);
    }

	protected override void AnimationDelegateHideAnimationDone(EZAnimation anim)
	{
		UnloadTextures();
		base.AnimationDelegateHideAnimationDone(anim);
	}
	
	// private
	protected void Localize()
	{

	}
	
	protected void LoadTextures()
	{
		if(curCampaign != null)
		{
			LoadAncientOneMaterial(curCampaign.AOID);
		}
	}
	
	protected void UnloadTextures()
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matAOPic);
	}
	
	protected void LoadAncientOneMaterial(CampaignBase.AncientOneImageID toLoad)
	{
		string path = string.Empty;
		CampaignNyarlathotep cur = curCampaign as CampaignNyarlathotep;
		// During the Nyarlathotep campaign's Finale2 stage, the final boss image replaces the one
		// mapped from toLoad, which is then ignored.
		if (cur != null && cur.CurrentStage == CampaignNyarlathotep.Stage.Finale2)
		{
			path = cur.GetFinalBossImagePath();
		}
		else
		{
			path = ImageDatabase.ConvertAncientOneToBGFilename(toLoad);
		}
		ResourceWrapper.Instance.SetMaterialTexture(path, matAOPic);
    }
}
