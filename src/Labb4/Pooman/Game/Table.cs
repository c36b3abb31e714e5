/*
 * Keeps the single table: the piles played, in order, the piles already turned, and three card
 * areas named left, right and bottom. As an observer of the game state it swaps which phase object
 * handles GetCards. UpdateObserver must have run at least once before GetCards is called, since
 * the phase starts as null.
 */
using System.Collections.Generic;
using Labb4.Pooman.Cards;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Players;
using Labb4.Rules;

namespace Labb4.Pooman.Game
{
	/// <summary>
	/// Observes the state of the gamestate and takes cards from the user and puts them in
	/// the appropriate place on the table.
	/// </summary>
	public sealed class Table : patterns.Observer<GameState>
	{
		#region Singleton

		private static Table m_Instance = new Table();

		private Table()
		{
			m_CardsOnTable = new List<CardPile>();
			m_TurnedCards = new List<CardPile>();

			m_GamePhase = null;
			m_GamePhase1 = new TableGameStatePhase1();
			m_GamePhase2 = new TableGameStatePhase2();

			m_LeftArea = new CardArea(20, 60, 80, 380, true, "left");
			m_RightArea = new CardArea(700, 60, 80, 380, true, "right");
			m_BottomArea = new CardArea(120, 440, 560, 120, false, "bottom");
		}

		public static Table Instance
		{
			get
			{
				return m_Instance;
			}
		}

		#endregion Singleton
		#region Private members

		private List<CardPile> m_CardsOnTable;

		private List<CardPile> m_TurnedCards;

		private TableGameState m_GamePhase;

		private TableGameStatePhase1 m_GamePhase1;

		private TableGameStatePhase2 m_GamePhase2;

		private CardArea m_LeftArea;

		private CardArea m_RightArea;

		private CardArea m_BottomArea;

		#endregion Private members
		#region Properties

		public List<CardPile> CardsOnTable
		{
			get
			{
				return m_CardsOnTable;
			}
		}

		public CardArea LeftArea
		{
			get 
			{
				return m_LeftArea;
			}
		}

		public CardArea RightArea
		{
			get
			{
				return m_RightArea;
			}
		}

		public CardArea BottomArea
		{
			get
			{
				return m_BottomArea;
			}
		}
		#endregion
		#region Methods

		public void PlayCards(CardPile cards)
		{
			m_CardsOnTable.Add(cards);
		}

		/// <summary>
		/// Delegates to the phase object chosen by the last game state update.
		/// </summary>
		public void GetCards(Player player)
		{
			m_GamePhase.GetCards(player);
		}

		/// <summary>
		/// Resets every card and moves all played piles to the turned list, leaving no piles on the
		/// table.
		/// </summary>
		public void TurnCards()
		{
			foreach (CardPile cards in m_CardsOnTable)
			{
				foreach (Card card in cards)
				{
					card.ResetCard();
				}
				m_TurnedCards.Add(cards);
			}
			m_CardsOnTable.Clear();
		}

		public void RemoveBottomCardPile()
		{
			// Drops the oldest pile, matching Round.GetAndRemoveBottomPlay, and does nothing when
			// the table is empty.
			if (m_CardsOnTable.Count > 0)
			{
				m_CardsOnTable.RemoveAt(0);
			}
		}

		public void ClearTable()
		{
			foreach (CardPile cards in m_CardsOnTable)
			{
				cards.Remove(cards);
			}
			foreach (CardPile cards in m_TurnedCards)
			{
				cards.Remove(cards);
			}
			m_CardsOnTable.Clear();
			m_TurnedCards.Clear();
		}

		protected override void UpdateObserver()
		{
			base.UpdateObserver();
			// Any state other than phase 1 selects the phase 2 handler.
			if (m_SubjectsState is GameStatePhase1)
			{
				m_GamePhase = m_GamePhase1;
			}
			else
			{
				m_GamePhase = m_GamePhase2;
			}
		}

		#endregion Methods
	}
}
