/*
 * Spawns a one-off sparkle effect. CreateSparkleBlast instantiates the prefab at a world position,
 * and the view on it fades its sprite from the given colour to transparent while scaling the
 * object from zero to double size, both over 0.75 seconds. When the scale animation ends, the
 * object destroys itself.
 */
using UnityEngine;

public class SparkleBlastView : MonoBehaviour
{
	public PackedSprite imageSparkle;
	
	private const float kBlastDuration = 0.75f;
	private static Vector3 v3BlastScale = new Vector3(2.0f, 2.0f, 1.0f);
	
	public static void CreateSparkleBlast(GameObject prefab, Color color, Vector3 worldPosition)
	{
		if (prefab == null)
		{
			Debug.Log("SparkleBlastView.CreateSparkleBlast() - No prefab to create the sparkle blast from");
			return;
		}
		
		GameObject blast = Instantiate(prefab);
		blast.transform.position = worldPosition;
		
		SparkleBlastView view = blast.GetComponent<SparkleBlastView>();
		if (view == null)
		{
			Debug.Log("SparkleBlastView.CreateSparkleBlast() - The prefab " + prefab.name + " has no SparkleBlastView");
			// Without the view, no animation callback would ever destroy the copy, so it is
			// removed here.
			Destroy(blast);
			return;
		}
		
		view.Blast(color);
	}
	
	protected void Blast(Color color)
	{
		if (imageSparkle != null)
		{
			Color faded = color;
			faded.a = 0.0f;
			
			imageSparkle.Hide(false);
			imageSparkle.SetColor(color);
			imageSparkle.PlayAnim(0);
			FadeSprite.Do(imageSparkle, EZAnimation.ANIM_MODE.FromTo, color, faded, EZAnimation.linear, kBlastDuration);
		}
		
		// The scale animation, not the fade, ends the effect, so the object is still cleaned up
		// when there is no sprite.
		AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, Vector3.zero, v3BlastScale, EZAnimation.cubicOut, kBlastDuration, 0.0f, null, AnimationDelegateBlastDone);
	}
	
	protected void AnimationDelegateBlastDone(EZAnimation anim)
	{
		Destroy(gameObject);
	}
}
