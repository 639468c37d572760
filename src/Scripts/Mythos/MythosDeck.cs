/*
 * Holds a deck of mythos cards that saves only each card's type and rebuilds the cards through the
 * factory on load.
 */
using System;
using UnityEngine;
using System.Text;

public class MythosDeck : DeckGeneric<MythosCard>, ISaveLoadWithPrefix
{
	private const string kNumMythosCards = "_NumMythosCards";
	private const string kMythosCard = "_MythosCard_";

	public MythosDeck()
		: base()
	{	}

	public bool Save (string prefix)
	{
		SaveLoadController.Instance.SetInt(prefix + kNumMythosCards, cards.Count);
		for (int i=0; i<cards.Count; ++i)
		{
			SaveLoadController.Instance.SetInt(prefix + kMythosCard + i, (int)cards[i].Type);
		}

		return true;
	}

	public bool Load (string prefix)
	{
		EmptyDeck();

		int count = SaveLoadController.Instance.GetInt(prefix + kNumMythosCards, 0);
		for (int i=0; i<count; ++i)
		{
			int cardtype = SaveLoadController.Instance.GetInt(prefix + kMythosCard + i.ToString(), -1);
			// A missing key reads as -1 and fails the load, leaving the cards added so far in the
			// deck.
			if (cardtype<0)
			{
				return false;
			}

			AddCard(ModelFactory.CreateMythosCard((MythosCard.MythosCardType)cardtype));
		}

		return true;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder("[MythosDeck]");
		foreach (MythosCard c in cards)
		{
			// Enum names are appended with no separator, e.g. "[MythosDeck]Doom1Clock".
			sb.Append(c.Type);
		}
		return sb.ToString();
	}
}
