/*
 * Shows one die as a header icon, playing the animation named after the die type, tinted white for
 * Added, Rolling or Focused dice, black when locked, and gray for every other state.
 */
using UnityEngine;

public class DieHeaderView : MonoBehaviour
{
	public PackedSprite imageDie;
	
	private Color colorEnabled = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	private Color colorAvailable = new Color(0.3019608f, 0.3019608f, 0.3019608f, 1.0f);
	private Color colorLocked = new Color(0.0f, 0.0f, 0.0f, 1.0f);
	
	public void LoadModel(Die die)
	{
		imageDie.PlayAnim(die.Type.ToString());
		
		switch (die.State)
		{
			case Die.DieState.Added:
			case Die.DieState.Rolling:
			case Die.DieState.Focused:
				imageDie.SetColor(colorEnabled);
				break;
			case Die.DieState.Locked:
				imageDie.SetColor(colorLocked);
				break;
			default:
				imageDie.SetColor(colorAvailable);
				break;
		}
	}
}
