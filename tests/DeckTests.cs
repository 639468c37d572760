/*
 * Tests of the card decks, each run inside its own TestSession: the Azathoth monster cup refilling
 * and then running dry once the campaign ends, when a location deck raises its Empty event, draws
 * and removals of cards that are not in the deck, and PeekNextCard agreeing with DrawCard on
 * order. DeckOf adds one fresh card per given ID and does not shuffle.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DeckTests
{
	static LocationDeck DeckOf(params Location.LocationID[] ids)
	{
		LocationDeck deck = new LocationDeck();
		foreach (Location.LocationID id in ids)
			deck.AddCard(ModelFactory.CreateLocation(id));
		return deck;
	}

	[Fact]
	public void MonsterCupIsFilledOnlyThroughItsEmptyEventAndStopsRefillingAfterTheCampaignEnds()
	{
		using (TestSession session = new TestSession())
		{
			CampaignAzathoth campaign = new CampaignAzathoth();
			campaign.Start();

			List<Monster> cup = new List<Monster>();
			// 22 draws give 4 cultists and 18 other monsters, one of each, hence 19 distinct IDs;
			// the 23rd draw can only come from a refill, and after End exactly 21 more draws
			// succeed, so no refill happens once the campaign has ended.
			for (int i = 0; i < 22; i++)
				cup.Add(campaign.DrawMonsterFromCup());
			Assert.DoesNotContain(null, cup);
			Assert.Equal(4, cup.Count(m => m.MonsterTaskID == Monster.MonsterID.CULTIST));
			Assert.Equal(19, cup.Select(m => m.MonsterTaskID).Distinct().Count());
			Assert.NotNull(campaign.DrawMonsterFromCup());

			campaign.End();
			for (int i = 0; i < 21; i++)
				Assert.NotNull(campaign.DrawMonsterFromCup());
			Assert.Null(campaign.DrawMonsterFromCup());
		}
	}

	[Fact]
	public void EmptyIsRaisedByADrawOnAnEmptyDeckOnlyAndADeckWithNoRefillDrawsNothing()
	{
		using (TestSession session = new TestSession())
		{
			LocationDeck deck = DeckOf(Location.LocationID.Archives, Location.LocationID.KoiPond);
			int raised = 0;
			deck.Empty += () => raised++;

			// EmptyDeck clears the cards without raising Empty; only a draw that finds the deck
			// empty raises it, once per draw, a draw by ID included.
			deck.EmptyDeck();
			Assert.Equal(0, deck.Count());
			Assert.Equal(0, raised);

			Assert.Null(deck.DrawCard());
			Assert.Equal(1, raised);
			Assert.Null(deck.DrawCard(Location.LocationID.Archives));
			Assert.Equal(2, raised);

			// With the listener removed, a draw on the empty deck still gives null and raises
			// nothing.
			deck.RemoveEventListeners();
			Assert.Null(deck.DrawCard());
			Assert.Equal(2, raised);
		}
	}

	[Fact]
	public void DrawingOrRemovingACardThatIsNotThereLeavesTheDeckAlone()
	{
		using (TestSession session = new TestSession())
		{
			LocationDeck deck = DeckOf(Location.LocationID.Archives, Location.LocationID.KoiPond);

			Assert.Null(deck.DrawCard(Location.LocationID.Curator));
			// A new Archives object is not removed, so removal matches the card object and not its
			// ID; a null card is ignored too.
			deck.RemoveCard(ModelFactory.CreateLocation(Location.LocationID.Archives));
			deck.RemoveCard(null);
			Assert.Equal(2, deck.Count());

			Location koiPond = deck.DrawCard(Location.LocationID.KoiPond);
			Assert.Equal(Location.LocationID.KoiPond, koiPond.ID);
			Assert.Equal(Location.LocationID.Archives, deck.DrawCard().ID);
			Assert.Equal(0, deck.Count());
		}
	}

	[Fact]
	public void PeekNextCardShowsTheCardsInTheOrderDrawCardGivesThem()
	{
		using (TestSession session = new TestSession())
		{
			LocationDeck deck = DeckOf(Location.LocationID.Archives, Location.LocationID.KoiPond, Location.LocationID.Curator, Location.LocationID.LightsOut, Location.LocationID.TheGiftShop);
			deck.Shuffle();

			// PeekNextCard(i) looks i cards down without drawing, so the count stays 5 and the
			// five draws come out in the peeked order.
			List<Location> peeked = Enumerable.Range(0, deck.Count()).Select(deck.PeekNextCard).ToList();
			Assert.Equal(5, deck.Count());
			List<Location> drawn = Enumerable.Range(0, 5).Select(i => deck.DrawCard()).ToList();
			Assert.Equal(peeked, drawn);
			Assert.Equal(5, drawn.Select(l => l.ID).Distinct().Count());
		}
	}
}
