/// <summary>
/// Warning about task order. On Show it sets localized text, lets the Escape key confirm, and
/// starts a FadeSprite on imageOrder between white and red. ConfirmDialog ends that animation
/// before the base close, so Show must have run first, or animOrder is still null.
/// </summary>
public class DialogWarningTaskOrder : DialogBase 
{
	public SpriteText textDescription;
	
	public PackedSprite imageOrder;
	
	private FadeSprite animOrder;
	private UnityEngine.Color highlightColor = new UnityEngine.Color(1.0f, 0f, 0f, 1.0f);
	private UnityEngine.Color startColor = new UnityEngine.Color(1.0f, 1f, 1f, 1.0f);
	
	public override void Show ()
	{
		base.Show();

		OnEscapeKey = ConfirmDialog;
		
		textTitle.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningTaskOrder_Title);
		textDescription.Text = Localization.GetString(Localization.StringKey.UI_DialogWarningTaskOrder_Description);

		animOrder = FadeSprite.Do(imageOrder, EZAnimation.ANIM_MODE.By, startColor, highlightColor, EZAnimation.cubicInOut, -.5f, 0, null, null);
	}
	
	public override void ConfirmDialog ()
	{
		animOrder.End();
		
		base.ConfirmDialog();
	}
}
