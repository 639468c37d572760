using System.Collections.Generic;

// A deck made of ordered phases, each a list of items.
// The position in the deck is the current phase and the index of the item inside it.
public class ProgressiveDeck<T> where T : class
{
	protected List<List<T>> allPhases = new List<List<T>>();
	protected List<T> curPhase = null;
	protected int curPhaseIndex = 0;
	protected int curPhaseItemIndex = 0;

	public ProgressiveDeck ()
	{
	}

	public int CurrentPhaseIndex
	{
		get { return curPhaseIndex; }
		set
		{
			curPhaseIndex = value;
			curPhaseItemIndex = 0;

			if (curPhaseIndex >= 0 && curPhaseIndex < allPhases.Count)
			{
				curPhase = allPhases[curPhaseIndex];
			}
			else
			{
				curPhase = null;
			}
		}
	}

	protected void ClearAll ()
	{
		allPhases.Clear();
		curPhase = null;
		curPhaseIndex = 0;
		curPhaseItemIndex = 0;
	}

	protected void AddPhase (List<T> phase)
	{
		allPhases.Add(phase);
	}

	// Shuffles the items inside each phase; the order of the phases stays.
	protected void ShufflePhases ()
	{
		foreach (List<T> phase in allPhases)
		{
			for (int i=phase.Count-1; i>0; --i)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T temp = phase[i];
				phase[i] = phase[j];
				phase[j] = temp;
			}
		}
	}
}
