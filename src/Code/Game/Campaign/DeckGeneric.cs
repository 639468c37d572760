using System.Collections.Generic;

/* A deck of cards drawn from the top (index 0).
 * When a draw finds the deck empty it raises Empty so that its owner can refill it.
 */
public class DeckGeneric<T> where T : class
{
	public delegate void DeckEvent();

	public event DeckEvent Empty		= delegate() {};
	public event DeckEvent BecameEmpty	= delegate() {};

	protected List<T> cards = new List<T>();

	public DeckGeneric()
	{}

	public void AddCard(T card) {
		cards.Add(card);
	}

	public void AddCardRandomlyInDeck(T card) {
		cards.Insert(UnityEngine.Random.Range(0, cards.Count + 1), card);
	}

	public void RemoveCard(T card) {
		cards.Remove(card);
	}

	/* draws the top card, refilling the deck once if it is empty
	 */
	public T DrawCard() {
		if(cards.Count <= 0) {
			FireEmptyEvent();
			if(cards.Count <= 0) {
				return null;
			}
		}

		T card = cards[0];
		cards.RemoveAt(0);

		if(cards.Count <= 0) {
			FireBecameEmptyEvent();
		}

		return card;
	}

	/* the card that DrawCard would return after index other draws
	 */
	public T PeekNextCard(int index) {
		if(index < 0 || index >= cards.Count) {
			return null;
		}
		return cards[index];
	}

	public int Count() {
		return cards.Count;
	}

	public void Shuffle() {
		for(int i = cards.Count - 1; i > 0; --i) {
			int j = UnityEngine.Random.Range(0, i + 1);
			T temp = cards[i];
			cards[i] = cards[j];
			cards[j] = temp;
		}
	}

	public void EmptyDeck() {
		cards.Clear();
	}

	public void RemoveEventListeners() {
		Empty = delegate() {};
		BecameEmpty = delegate() {};
	}

	protected void FireEmptyEvent() {
		Empty();
	}

	protected void FireBecameEmptyEvent() {
		BecameEmpty();
	}
}
