using System;
using Labb4.Pooman.Cards;
using Labb4.Pooman.Players;
using Labb4.Pooman.Misc;
using Labb4.Rules;

namespace Labb4.Pooman.Game
{
	/// <summary>
	/// An abstract class meant to be derived from by the two gamestate classes.
	/// Is used by the table.
	/// </summary>
	public abstract class TableGameState
    {
        public TableGameState()
		{
		}
		public abstract void GetCards(Player player);
    }

	/// <summary>
	/// Handles the table when the game state is phase 1.
	/// </summary>
	public class TableGameStatePhase1 : TableGameState
	{
		public TableGameStatePhase1()
		{
		}

		/// <summary>
		/// Gives the player every card on the table as one pile and empties the table.
		/// </summary>
		public override void GetCards(Player player)
		{
			CardPile cardPile = new CardPile();
			foreach (CardPile cardP in Table.Instance.CardsOnTable)
			{
				cardPile.Add(cardP);
				foreach (Card card in cardP)
				{
					card.ResetCard();
				}
			}
			player.TakeCards(cardPile);
			Table.Instance.CardsOnTable.Clear();
		}
	}

	/// <summary>
	/// Handles the table when the game state is phase 2.
	/// </summary>
	public class TableGameStatePhase2 : TableGameState
	{
		public TableGameStatePhase2()
		{
		}

		public override void GetCards(Player player)
		{
			// Only the bottom play is taken, matching the removal of the table's bottom pile
			// below. The hand is then sorted and laid out again.
			if (PoomanRules.Instance.CurrentRound.Plays > 0)
			{
				player.PickupCards(PoomanRules.Instance.CurrentRound.GetAndRemoveBottomPlay());
			}
			Table.Instance.RemoveBottomCardPile();
			player.CurrentHand.Cards.Sort();
			player.PositionCards();
		}
	}
}
