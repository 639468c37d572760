/*
 * Shows a story-progress dialog for the Nyarlathotep campaign, picking one panel by the campaign's
 * current stage. Show first hides every panel root. It then enables the one panel that matches the
 * stage and fills its title, texts and lingering-effect icon from localized strings and campaign
 * state. Only the Finale1 branch binds a task image to matDarkPharoahTaskIcon through
 * ResourceWrapper. The hide-animation callback drops that texture request once the dialog has
 * gone, and only when the stage is still Finale1.
 */
using UnityEngine;

public class DialogDarkPharaohProgression : DialogBase
{
	public GameObject parentAct1;
	public GameObject parentAct2;
	public HeaderNotificationView iconAct2LingeringEffect;
	public SpriteText textAct2Intro;
	public SpriteText textAct2LingeringEffect;
	public SpriteText textAct2LingeringDescription;
	
	public GameObject parentAct3;
	public SpriteText textAct3;
	public HeaderNotificationView iconAct3Lingering;
	public SpriteText textAct3Lingering;

	public GameObject parentBoss1;
	public SpriteText textActBoss1;
	public Material matDarkPharoahTaskIcon;

	public GameObject parentBoss2;
	public SpriteText textBoss2Description;
	public SpriteText textBoss2Lingering;
	public HeaderNotificationView iconFinalBossLingering;

	public override void Show ()
	{
		// The cast yields null for any other campaign type. Returning before base.Show means the
		// base show step never runs, so the dialog is not opened outside this campaign.
		CampaignNyarlathotep nyarlathotepCampaign = GameModel.Instance.Campaign as CampaignNyarlathotep;
		if (nyarlathotepCampaign == null)
			return;
		
		base.Show ();
		
		// Every panel is switched off before one is chosen, so a panel enabled by an earlier Show
		// does not stay visible. A stage with no branch below leaves all panels hidden, with only
		// the base dialog shown.
		parentAct1.gameObject.SetActive (false);
		parentAct2.gameObject.SetActive (false);
		parentAct3.gameObject.SetActive (false);
		parentBoss1.gameObject.SetActive (false);
		parentBoss2.gameObject.SetActive (false);
		
		if (nyarlathotepCampaign.CurrentStage == CampaignNyarlathotep.Stage.Stage2)
		{
			parentAct2.gameObject.SetActive (true);
			
			textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_Phase2_Title);
			textAct2Intro.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_Phase2_Text1);
			textAct2LingeringDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_Phase2_Text2);
			// Act 2 puts a localized prefix in front of the lingering-effect description, while
			// Act 3 below shows the description on its own.
			textAct2LingeringEffect.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_LingeringEffect_Prefix) + nyarlathotepCampaign.CurrentLingeringEffectDescription;
			// The campaign's current lingering effect supplies the notification that the header
			// icon renders; the Act 3 and Finale2 branches load theirs the same way.
			iconAct2LingeringEffect.LoadNotification(nyarlathotepCampaign.CurrentLingeringEffect.GetNotification(true));
		}
		else if (nyarlathotepCampaign.CurrentStage == CampaignNyarlathotep.Stage.PreStage3)
		{
			parentAct3.gameObject.SetActive (true);
			
			textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_Phase3_Title);
			textAct3.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_Phase3_Goal);
			textAct3Lingering.Text = nyarlathotepCampaign.CurrentLingeringEffectDescription;
			iconAct3Lingering.LoadNotification(nyarlathotepCampaign.CurrentLingeringEffect.GetNotification(true));
		}
		else if (nyarlathotepCampaign.CurrentStage == CampaignNyarlathotep.Stage.Finale1)
		{
			parentBoss1.gameObject.SetActive (true);
			
			textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale1_Title);
			textActBoss1.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale1_Goal);

			// This texture request stays tied to the material until
			// AnimationDelegateHideAnimationDone removes it.
			ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertTaskImageIDToResource(Task.ImageID.DPFinaleDarkPharaoh1), matDarkPharoahTaskIcon);
		}
		else if (nyarlathotepCampaign.CurrentStage == CampaignNyarlathotep.Stage.Finale2)
		{
			parentBoss2.gameObject.SetActive (true);
			
			// Title and both texts are chosen by the active location. The aspect numbers in the
			// keys do not follow case order, so match keys by location ID. A location outside
			// these four cases leaves the labels with whatever text they held before.
			switch (GameModel.Instance.ActiveLocation.ID)
			{
			case Location.LocationID.TheCrawlingChaos:
				textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect3_Title);
				textBoss2Description.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect3_Description1);
				textBoss2Lingering.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect3_Description2);
				break;
			case Location.LocationID.GodOfTheBloodyTongue:
				textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect1_Title);
				textBoss2Description.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect1_Description1);
				textBoss2Lingering.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect1_Description2);
				break;
			case Location.LocationID.DwellerInDarkness:
				textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect2_Title);
				textBoss2Description.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect2_Description1);
				textBoss2Lingering.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect2_Description2);
				break;
			case Location.LocationID.TheBlackDemon:
				textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect4_Title);
				textBoss2Description.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect4_Description1);
				textBoss2Lingering.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_PhaseFinale2_Aspect4_Description2);
				break;
			}
			// The lingering icon is loaded for every location, including one that matched no case
			// above.
			iconFinalBossLingering.LoadNotification(nyarlathotepCampaign.CurrentLingeringEffect.GetNotification(true));
		}
		
	}
	
	public override void ConfirmDialog ()
	{
		base.ConfirmDialog ();
	}
	protected override void AnimationDelegateHideAnimationDone (EZAnimation anim)
	{
		// The base hide handling runs first, and then the texture request is released.
		base.AnimationDelegateHideAnimationDone (anim);
		
		CampaignNyarlathotep campaign = GameModel.Instance.Campaign as CampaignNyarlathotep;
		// Only the Finale1 branch of Show requested a texture for this material, so the release is
		// limited to that stage.
		if (campaign.CurrentStage == CampaignNyarlathotep.Stage.Finale1)
		{
			ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(matDarkPharoahTaskIcon);
		}
	}
}
