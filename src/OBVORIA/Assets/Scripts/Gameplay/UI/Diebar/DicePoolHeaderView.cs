/*
 * Loads every die in the game model onto the header's indicator list in order and reports how long
 * the caller should wait for the update; SetState maps a die state to an indicator tint.
 */
using UnityEngine;
using System.Collections.Generic;

public class DicePoolHeaderView : MonoBehaviour
{	
	public List<DieHeaderView> dieIndicators;
	
	public static float kAnimationDuration = 0;
	
	private Color colorEnabled = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	private Color colorAvailable = new Color(0.3019608f, 0.3019608f, 0.3019608f, 1.0f);
	private Color colorLocked = new Color(0.0f, 0.0f, 0.0f, 1.0f);

	void Start ()
	{	
	}

	public float UpdateDicePool(GameNotification note)
	{
        List<Die> toLoad = GameModel.Instance.GetAllDice();
        // More dice than indicators aborts before any indicator is loaded and returns zero; fewer
        // dice leave the trailing indicators as they were.
        if (dieIndicators.Count < toLoad.Count)
		{
			Debug.Log ("DicePoolHeaderView.UpdateDicePool() - Too many dice in model: " + toLoad.Count + " compared to number of indicators: " + dieIndicators.Count);
			return 0.0f;
		}

		int count = 0;
        foreach (Die die in toLoad)
		{
			dieIndicators[count++].LoadModel(die);
		}
		
		return kAnimationDuration;
	}

	protected void SetState(PackedSprite toUpdate, Die.DieState state)
	{
		switch (state)
		{
			case Die.DieState.Added:
			case Die.DieState.Rolling:
			case Die.DieState.Focused:
				toUpdate.SetColor(colorEnabled);
				break;
			case Die.DieState.Locked:
				toUpdate.SetColor(colorLocked);
				break;
			default:
				toUpdate.SetColor(colorAvailable);
				break;
		}
	}
}
