using Labb4.Pooman.Cards;
using Labb4.Pooman.Players;
using Labb4.Pooman.Game;
using System.Windows.Forms;

namespace Labb4.Rules {
	public class SetOfRulesPhase2: SetOfRules {

		public SetOfRulesPhase2() {
		}// constructor


		public override CardPile PerformCheckForPlayability(CardPile cards,
			Round round, Trump trump) {

			if (round == null) {
				MessageBox.Show("Oh no! Round round is null in SetOfRulesPhase2..");
			}

			if (trump == null) {
				MessageBox.Show("Oh no! Trumph trumph is null in SetOfRulesPhase2..");
			}

			CardPile playable = new CardPile();
			// Needs round and trump to be set by now.
			Card highestInPlay = round.GetHighestCardInPlay(trump);
			bool firstSelecterDone = false;
			Card.Suit suit = Card.Suit.Spade;


			// add first selected card
			foreach (Card card in cards) {
				// Only the first selected card counts here; its suit drives the run check below.
				if (card.Selected && !firstSelecterDone) {
					playable.Add(card);
					firstSelecterDone = true;
					suit = card.SuitOfCard;
				}
			}

			// take cards with same value or of same suit && same value increasing							
			if (firstSelecterDone) {

				bool suitOrValueDone = false;
				bool terminateSelect = false;
				Card prevCard = null;

				// Works in hand order, so a run only grows from neighbouring cards; selections
				// past the run are cleared.
				foreach (Card card in cards) {
					if (!suitOrValueDone) {
						if (card.Selected) {
							suitOrValueDone = true; // add only cards with the same value or of same suit
							// The card just before the first selected one joins if it has the same
							// suit and is one lower.
							if ((prevCard != null) &&
								(prevCard.SuitOfCard == card.SuitOfCard) &&
								(prevCard.ValueOfCard + 1 == card.ValueOfCard)) {
								
								playable.Add(prevCard);
							}
						}
					}
					else if (!terminateSelect) {
						if (card.Selected) {
							playable.Add(card);
						}
						else {
							// The first unselected card after the selected block ends the run; it
							// joins only with the first card's suit and one above the card before
							// it. Selected club 7 and 8 then club 9 makes the 9 playable.
							if ((card.SuitOfCard == suit) &&
								(prevCard.ValueOfCard + 1 == card.ValueOfCard)) {

								playable.Add(card);
							}
							terminateSelect = true;
						}
					}
					else if (card.Selected) {
						// deselect cards outside the sequence
						card.SelectCard(false);
					}
					prevCard = card;
				}// foreacch

			}// if firsSelectedDone
			else { // no cards selected-same-continue as normal- ignore selected..
				// Nothing selected: an empty table allows anything, a trump on top needs a higher
				// trump, otherwise any trump or a higher card of the same suit. Hearts trump, club
				// 7 on top: club 9 or any heart, not the diamond ace.
				foreach (Card card in cards) {
					if (highestInPlay != null) {
						// check that card act like a trump cart if it is one.
						if (highestInPlay.SuitOfCard == trump.TrumpSuit) {
							if ((card.SuitOfCard == trump.TrumpSuit) &&
								(card.ValueOfCard > highestInPlay.ValueOfCard)) {
								playable.Add(card);
							}
						}
							/// if the card to beat is not a trumpcard and this is
						/// the same suit and has a higher value it can always
						/// beat the card
						else if ((card.SuitOfCard == trump.TrumpSuit) ||
								((card.SuitOfCard == highestInPlay.SuitOfCard) &&
								(card.ValueOfCard > highestInPlay.ValueOfCard))) {

							playable.Add(card);
						}
					}
					else {
						playable.Add(card);
					}
				}
			}
			
			return playable;
		}// PerformCheckForPlayability

	}// SetOfRulesPhase2
}// Labb4.Rules
