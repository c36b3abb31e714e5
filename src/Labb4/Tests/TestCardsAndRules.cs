/*
 * NUnit tests for card order, shuffling and the playability rules of both phases, using hands
 * assembled card by card instead of dealt ones. Pile collects cards into a CardPile.
 * RoundWithTopCard wraps one card in a Round as a single play, giving the phase 2 rules a card to
 * beat. The cards' selection state steers what PerformCheckForPlayability returns, so tests select
 * cards before calling it. Every test ends by clearing the singleton Table, so nothing left on it
 * carries into the next test.
 */
using NUnit.Framework;
using Labb4.Pooman.Cards;
using Labb4.Pooman.Game;
using Labb4.Rules;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                     TestCardsAndRules
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestCardsAndRules {

		// -- helpers --
		private CardPile Pile(params Card[] cards) {
			CardPile pile = new CardPile();
			foreach (Card card in cards) {
				pile.Add(card);
			}
			return pile;
		}

		private Round RoundWithTopCard(Card card) {
			Round round = new Round();
			// The play carries no player; these tests use the round only for the card it puts on
			// top.
			round.AddPlay(null, Pile(card));
			return round;
		}

		[TearDown]
		public void ClearTable() {
			Table.Instance.ClearTable();
		}


		// -- tests --
		[Test]
		public void TestCardsSortBySuitThenValue() {
			Card aceOfHearts = new Card(Card.Suit.Heart, Card.Rank.Ace);
			CardPile pile = Pile(new Card(Card.Suit.Club, Card.Rank.King),
				new Card(Card.Suit.Spade, Card.Rank.Three), aceOfHearts,
				new Card(Card.Suit.Spade, Card.Rank.Two));
			// CompareTo orders by suit first (Spade, Heart, Diamond, Club) and then by rank. The
			// four cards therefore come out as Two and Three of Spades, Ace of Hearts, King of
			// Clubs.
			pile.Sort();

			Assert.AreEqual("Two of Spades", pile[0].ToString());
			Assert.AreEqual("Three of Spades", pile[1].ToString());
			Assert.AreSame(aceOfHearts, pile[2]);
			// Rank starts at Two = 2, so Ace, the thirteenth rank, is 14.
			Assert.AreEqual(14, aceOfHearts.ValueOfCard);
			Assert.AreEqual("King of Clubs", pile[3].ToString());
		}// TestCardsSortBySuitThenValue


		[Test]
		public void TestShuffleMovesTheTopCard() {
			// The top card is dealt first; of three shuffles at least one moves it.
			Deck deck = new Deck();
			// Index 51 is the last of the 52 cards and is taken as the top.
			Card top = deck[51];
			bool moved = false;
			for (int i = 0; i < 3; i++) {
				deck.Shuffle();
				// This compares references, so any other card object at index 51 counts as a move.
				// One shuffle out of three that leaves the top card in place does not fail the
				// test.
				moved |= deck[51] != top;
			}
			Assert.IsTrue(moved);
			Assert.AreEqual(52, deck.Count);

			CardPile empty = new CardPile();
			// An empty pile must survive a shuffle and stay empty.
			empty.Shuffle();
			Assert.AreEqual(0, empty.Count);
		}// TestShuffleMovesTheTopCard


		[Test]
		public void TestPhase1PlaysOneValue() {
			Card eightOfSpades = new Card(Card.Suit.Spade, Card.Rank.Eight);
			Card eightOfHearts = new Card(Card.Suit.Heart, Card.Rank.Eight);
			Card three = new Card(Card.Suit.Club, Card.Rank.Three);
			CardPile hand = Pile(eightOfSpades, eightOfHearts, three);
			SetOfRules rules = new SetOfRulesPhase1();

			// With nothing selected, all three cards are playable. Phase 1 is given a null round
			// and a null trump here.
			Assert.AreEqual(3, rules.PerformCheckForPlayability(hand, null, null).Count);

			eightOfSpades.SelectCard(true);
			// After one eight is selected, only cards of that value remain. The selected card
			// counts too, so the result is 2, the two eights.
			CardPile playable = rules.PerformCheckForPlayability(hand, null, null);
			Assert.AreEqual(2, playable.Count);
			Assert.IsTrue(playable.Contains(eightOfHearts));
			Assert.IsFalse(playable.Contains(three));
		}// TestPhase1PlaysOneValue


		[Test]
		public void TestPhase2BeatsTopCard() {
			Trump trump = new Trump();
			trump.SetTrump(Card.Suit.Heart);
			SetOfRules rules = new SetOfRulesPhase2();

			Card lowTrump = new Card(Card.Suit.Heart, Card.Rank.Two);
			Card highTrump = new Card(Card.Suit.Heart, Card.Rank.Queen);
			Card diamondAce = new Card(Card.Suit.Diamond, Card.Rank.Ace);
			Card clubSix = new Card(Card.Suit.Club, Card.Rank.Six);
			Card clubNine = new Card(Card.Suit.Club, Card.Rank.Nine);
			CardPile hand = Pile(lowTrump, highTrump, diamondAce, clubSix, clubNine);

			// Club 7 on top: any trump or a higher club, not the diamond ace.
			CardPile playable = rules.PerformCheckForPlayability(hand,
				RoundWithTopCard(new Card(Card.Suit.Club, Card.Rank.Seven)), trump);
			// Three cards are playable: both hearts, because they are trumps, and the Nine of
			// Clubs. The Six of Clubs is too low, and the Diamond Ace is neither trump nor club.
			Assert.AreEqual(3, playable.Count);
			Assert.IsTrue(playable.Contains(lowTrump));
			Assert.IsTrue(playable.Contains(clubNine));
			Assert.IsFalse(playable.Contains(diamondAce));

			// A trump on top is beaten only by a higher trump.
			playable = rules.PerformCheckForPlayability(hand,
				RoundWithTopCard(new Card(Card.Suit.Heart, Card.Rank.Ten)), trump);
			// Against the Ten of Hearts, the Queen is the only higher trump. The Two of Hearts is
			// lower, and other suits do not count.
			Assert.AreEqual(1, playable.Count);
			Assert.IsTrue(playable.Contains(highTrump));

			// An empty table takes anything.
			Assert.AreEqual(5, rules.PerformCheckForPlayability(hand, new Round(), trump).Count);
		}// TestPhase2BeatsTopCard


		[Test]
		public void TestPhase2Runs() {
			Trump trump = new Trump();
			trump.SetTrump(Card.Suit.Heart);
			SetOfRules rules = new SetOfRulesPhase2();

			Card seven = new Card(Card.Suit.Club, Card.Rank.Seven);
			Card eight = new Card(Card.Suit.Club, Card.Rank.Eight);
			Card nine = new Card(Card.Suit.Club, Card.Rank.Nine);
			Card jack = new Card(Card.Suit.Club, Card.Rank.Jack);
			CardPile hand = Pile(seven, eight, nine, jack);

			// The run grows one card at a time; a selection outside it is dropped.
			seven.SelectCard(true);
			jack.SelectCard(true);
			// Seven and jack are selected, but the jack is not next to the seven. The result holds
			// two cards, the eight among them and not the nine, and the jack loses its selection.
			CardPile playable = rules.PerformCheckForPlayability(hand, new Round(), trump);
			Assert.AreEqual(2, playable.Count);
			Assert.IsTrue(playable.Contains(eight));
			Assert.IsFalse(playable.Contains(nine));
			Assert.IsFalse(jack.Selected);

			eight.SelectCard(true);
			playable = rules.PerformCheckForPlayability(hand, new Round(), trump);
			// With seven and eight now selected, the nine is the card that extends the run.
			Assert.IsTrue(playable.Contains(nine));
		}// TestPhase2Runs
	}// TestCardsAndRules
}// Labb4.Tests namespace
