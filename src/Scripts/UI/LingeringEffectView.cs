/*
 * Shows a lingering effect's icon with an optional no-use overlay; LingeringNoEffect hides the
 * overlay and plays the Midnight animation instead.
 */
using UnityEngine;

public class LingeringEffectView : MonoBehaviour
{
	public PackedSprite spriteIcon;
	public PackedSprite spriteNoUseIcon;
	
	public void LoadNotification(GameNotification.GameNotificationType idToLoad, bool showNoUseIcon)
	{
		if (idToLoad == GameNotification.GameNotificationType.LingeringNoEffect)
		{
			spriteNoUseIcon.Hide(true);
			spriteIcon.PlayAnim(ImageDatabase.ConvertNotificationToAnimation(GameNotification.GameNotificationType.Midnight));
		}
		else
		{
			spriteNoUseIcon.Hide(!showNoUseIcon);
			spriteIcon.PlayAnim(ImageDatabase.ConvertNotificationToAnimation(idToLoad));
		}
	}
}
