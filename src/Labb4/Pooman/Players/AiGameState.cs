/*
 * Base for the AI phase strategies. Each subclass chooses cards for a player and may rate cards
 * won in phase 1, which is NA by default. Shared helpers scan a pile, or the Table singleton's
 * played piles, for the lowest card or the highest value.
 */
using Labb4.Pooman.Cards;
using Labb4.Pooman.Game;
using Labb4.Pooman.Misc;
using tools;

namespace Labb4.Pooman.Players
{
	/// <summary>
	/// An abstract class that is to be derived from by the two gamestates to
	/// produce speciallized AIs.
	/// </summary>
	public abstract class AiGameState
	{
		protected Table m_GameTable;
		public AiGameState()
		{
			m_GameTable = Table.Instance;
		}
		public virtual Player.Evaluation EvaluateWonCardsPhase1(Player player, CardPile cards)
		{
			return Player.Evaluation.NA;
		}
		public abstract void SelectCardsAccordingToPhase(Player player);
		protected Card LowestCardInPile(CardPile cards)
		{
			// Reads the first card before looping, so the pile must not be empty; on ties the
			// earliest card is kept.
			Card lowest = cards[0];
			foreach (Card card in cards)
			{
				if (card.ValueOfCard < lowest.ValueOfCard)
				{
					lowest = card;
				}
			}
			return lowest;
		}
		protected int HighestCardvalueInPile(CardPile cards)
		{
			// Starts at 0, so an empty pile or an empty table gives 0.
			int highest = 0;
			foreach (Card card in cards)
			{
				if (card.ValueOfCard > highest)
				{
					highest = card.ValueOfCard;
				}
			}
			return highest;
		}
		protected int HighestCardvalueOnTable()
		{
			int highest = 0;
			foreach (CardPile cards in m_GameTable.CardsOnTable)
			{
				foreach (Card card in cards)
				{
					if (card.ValueOfCard > highest)
					{
						highest = card.ValueOfCard;
					}
				}
			}
			return highest;
		}
	}
}
