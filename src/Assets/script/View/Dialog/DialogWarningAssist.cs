/// <summary>
/// Shows the assist warning with localized text and sets the Archaeologist's square icon texture on
/// the investigator mesh's shared material. When the hide animation finishes, that material is
/// removed from ResourceWrapper's texture requests before the base handler runs, which pairs each
/// load in Show with a release.
/// </summary>
public class DialogWarningAssist : DialogBase 
{
	public SpriteText textDescription;
	public UnityEngine.MeshFilter meshInvestigator;
	
	public override void Show ()
	{
		base.Show();

		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningAssist_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningAssist_Description);
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertInvestigatorToSquareIconName(Investigator.InvestigatorID.ARCHAEOLOGIST), meshInvestigator.GetComponent<UnityEngine.Renderer>().sharedMaterial);
	}
	
	protected override void AnimationDelegateHideAnimationDone (EZAnimation anim)
	{
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(meshInvestigator.GetComponent<UnityEngine.Renderer>().sharedMaterial);
		
		base.AnimationDelegateHideAnimationDone (anim);
	}
}
