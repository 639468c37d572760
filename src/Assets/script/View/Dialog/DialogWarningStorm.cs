/*
 * Shows the storm warning with localized text and plays a wind clip loaded from Resources on each
 * Show. ConfirmDialog unloads that clip before closing, so each confirmed showing loads and
 * releases it once.
 */
using UnityEngine;

public class DialogWarningStorm : DialogBase 
{
	public SpriteText textDescription;
	AudioClip dialogSFx;
	
	const string kWindSFxPath = "Audio/SFx/IcyWinds";
	public override void Show ()
	{
		base.Show();
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningStorm_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningStorm_Description);
		dialogSFx = (AudioClip)Resources.Load(kWindSFxPath);
		AudioManager.Instance.PlaySFx(dialogSFx);
	}
	
	public override void ConfirmDialog ()
	{
		Resources.UnloadAsset(dialogSFx);
		base.ConfirmDialog ();
	}
}
