using System;
using Labb4.Pooman.Cards;
using Labb4.Pooman.Players;
using Labb4.Pooman.Game;

namespace Labb4.Rules {
	public class SetOfRulesPhase1: SetOfRules {
		/// <summary>
		/// Hands are topped up to this many cards.
		/// </summary>
		private const int m_NumberOfCardsToHold = 3;

		public SetOfRulesPhase1() {

		}// constructor


		public override void PerformDealCards(Player player, PoomanMain poo) {
			// the first card dealt shows after this many milliseconds
			int delay = 500;
			bool outOfCards = false;
			// Stops at three cards or on the first failed deal, so an empty deck leaves the hand
			// short.
			while (player.CurrentHand.Cards.Count < m_NumberOfCardsToHold &&
				!outOfCards) {

				if (!poo.DealOneCardToPlayer(player, delay)) {
					outOfCards = true;
				}
	
				// The delay doubles per card dealt: 500, 1000, 2000 when filling an empty hand.
				delay *= 2;
			}// while
		}// PerformDealCards


		public override CardPile PerformCheckForPlayability(CardPile cards,
			Round round, Trump trump) {

			CardPile playable = new CardPile();
			int selected = 0;
			int value = 0;

			// take the "group" of cards with the same ValueOfCard
			foreach (Card card in cards) {
				if (card.Selected) {
					++selected;
					playable.Add(card);
					// value ends up as the value of the last selected card.
					value = card.ValueOfCard;
				}
			}

			// With nothing selected the whole hand is playable.
			if (selected == 0) {
				playable.Add(cards);
			}
			else {
				// Unselected cards with that value join; two selected 8s make every other 8 in
				// hand playable.
				foreach (Card card in cards) {
					if (!card.Selected && (card.ValueOfCard == value)) {
						playable.Add(card);
					}
				}
			}

			return playable;
		}// PerformCheckForPlayability

	}// SetOfRulesPhase1
}// Labb4.Rules
