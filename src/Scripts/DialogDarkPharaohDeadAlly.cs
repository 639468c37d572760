using UnityEngine;


// This class is a new, and highly custom dialog designed to inform the player
// when one or the two other Allies becomes Dead or Insane. When one of them fails their horror check

public class DialogDarkPharaohDeadAlly : DialogBase
{
	private string _animName;

	public SpriteText textDeath;
    public PackedSprite imageStatus;
	public Material matDeadAlly;


	public DialogDarkPharaohDeadAlly()
	{
	}
	
	// Use this for initialization
	public void LoadModel(Ally ally, Ally.AllyState causeOfDeath)
	{	
		// Set up the texts
		switch (causeOfDeath)
		{
		case Ally.AllyState.DEAD:
			textDeath.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_DeadAlly);
			break;
		case Ally.AllyState.INSANE:
			textDeath.Text = Localization.GetString(Localization.StringKey.UI_DialogDarkPharaoh_InsaneAlly);
			break;
		// Any state other than dead or insane leaves the text, portrait and _animName unchanged.
		default:
			return;
		}
		
		// Set whats common between the two
		matDeadAlly.SetFloat("_Saturation", 0.0f);
		// The portrait stays greyed at saturation 0 for both dead and insane.
		textTitle.Text = ally.Name;
		ResourceWrapper.Instance.SetMaterialTexture(ImageDatabase.ConvertAllyToSquareResourceName(ally.Id), matDeadAlly);
 		
		// Stored for Show to play, so LoadModel has to run before Show.
		_animName = Ally.GetStatusImageName(causeOfDeath);
	}

    public override void Show()
    {
        base.Show();
		
		imageStatus.Hide(false);
        imageStatus.PlayAnim(_animName);
    }
}
