/*
 * Shows the lingering-effect dialog for the Nyarlathotep campaign, choosing by campaign stage
 * between an Act 1 introduction and the current lingering effect.
 */
using UnityEngine;

public class DialogDarkPharaohLingeringEffect : DialogBase
{
	public HeaderNotificationView effectView;
	public SpriteText textEffect;
	public SpriteText textDescription;
	public SpriteText textAct1DrPratley;
	public SpriteText textAct1Story;
	public SpriteText textAct1Instructions;
	public GameObject Act1Parent;
	public GameObject ActsWithLingeringParent;
	
	public override void Show()
	{
		base.Show();
    	
		// Any other campaign type closes the dialog right after it begins showing, through the
		// base cancel with its close sound and hide animation.
		CampaignNyarlathotep curCampaign= GameModel.Instance.Campaign as CampaignNyarlathotep;
		if(curCampaign == null)
		{
			base.CancelDialog();
			return;
		}
		
    	// different window if it's the first turn of Act 1.
    	Act1Parent.SetActive(false);
    	ActsWithLingeringParent.SetActive(false);
    	// Stage1 gets fixed localized intro texts; later stages show the campaign's current
    	// lingering effect text and its notification.
    	if (curCampaign.CurrentStage == CampaignNyarlathotep.Stage.Stage1)
        {
            Act1Parent.SetActive(true);
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Act1_Title);
            textAct1DrPratley.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Act1_DrPratley);
            textAct1Story.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Act1_Goal);
            textAct1Instructions.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Act1_Instructions);
        }
    	else
        {
    		ActsWithLingeringParent.SetActive(true);
            textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Title);	
    		textEffect.Text = curCampaign.CurrentLingeringEffectDescription;
    		effectView.LoadNotification(curCampaign.CurrentLingeringEffect.GetNotification(true));
    		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Description);
        }
    }
}
