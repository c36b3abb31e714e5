/*
 * A seat in the game. It owns the phase-one hand, the won pile that becomes the phase-two hand,
 * and a HandProxy pointing at whichever hand is current. It also holds the controller that drives
 * it and the area that draws it. Won cards are rated by the controller before they join the won
 * pile, and the rating picks the event to play. Construction registers the player with
 * PlayerManager, and Save and Load write both hands and which one is current.
 */
using System;
using System.Collections.Generic;

using tools;

using Labb4.Main;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Players
{
	public class Player : IBasicHand
	{
		#region Enumerations
		/// <summary>
		/// BAD, GOOD, GREAT and NA name the event files to play; the LIMIT members are constants
		/// held in the same enum, the card limits those EvaluateBasedOnValue compares with.
		/// </summary>
		public enum Evaluation
		{
			BAD = 16,
			GOOD  = 32,
			GREAT = 64,
			NA = 128,
		    LOW_CARD_LIMIT = 7,
		    HIGH_CARD_LIMIT = 12,
		    GREAT_CONNECTION_LIMIT = 3,
		}
		#endregion Enumerations

		private Hand       m_HandPhase1;
		private Hand       m_HandPhase2;
		private HandProxy  m_CurrentHand;
		private PoomanControl   m_Controler;
		private CardArea   m_Area;

		/// <summary>
		/// Links the controller back to this player, so each controller serves one player.
		/// Registration order in PlayerManager is the order GetNextSwarm walks.
		/// </summary>
		public Player( PoomanControl controler, CardArea area )
		{
			m_HandPhase1 = new Hand();
			m_HandPhase2 = new Hand();
			m_CurrentHand = new HandProxy();
			m_Controler = controler;
			m_Controler.ControlledPlayer = this;
			m_CurrentHand.ProxyHand = m_HandPhase1;
			m_Area = area;
			PlayerManager.Instance.AddPlayer( this );
		}

		public void PositionCards()
		{
			foreach ( Card card in m_CurrentHand.ProxyHand.Cards )
			{
				card.GraphicalRepresentation.Pic.SelectAnimation( m_Controler.DisplayType() );
			}
			m_Area.PositionCards( m_CurrentHand.ProxyHand.Cards );
		}

		/// <summary>
		/// Runs only while hand one is current: leftover hand-one cards join the won pile, which is
		/// reset, sorted and made current. Later calls do nothing.
		/// </summary>
		public void SwitchToHand2( string displayMode )
		{
			if ( m_CurrentHand.ProxyHand == m_HandPhase1 )
			{
				m_HandPhase2.Cards.Add( m_HandPhase1.Cards );
				m_HandPhase1.Cards.Clear();
				m_HandPhase2.Cards.ResetAllCards();
				foreach ( Card card in m_HandPhase2.Cards )
				{
					card.GraphicalRepresentation.Pic.Activate( 0 );
					card.GraphicalRepresentation.Pic.SelectAnimation( displayMode );
				}
				m_HandPhase2.Cards.Sort();
				m_CurrentHand.ProxyHand = m_HandPhase2;
			}
		}

		public void SwitchToHand1()
		{
			m_CurrentHand.ProxyHand = m_HandPhase1;
		}

		public void TakeCards( CardPile cards )
		{
			// Rates before adding, because EvaluateBasedOnSuit measures distance to the won pile
			// and a card already in it would measure 0 to itself.
			Evaluation res = m_Controler.EvaluateWonCards( cards );
			if ( res != Evaluation.NA )
			{
				// The lowercase rating name completes the event file prefix, e.g.
				// event_took_good_cards_.
				m_Area.PlayWonCardsEvent( Properties.Instance.StartPath + "resources\\configfiles\\events\\event_took_" + res.ToString().ToLower() + "_cards_" );
			}
			m_HandPhase2.Cards.Add( cards );
		}

		public void PickupCards( CardPile cards )
		{
			// Cards go to whichever hand is current and are redrawn in this controller's display
			// mode.
			m_Area.PlayPickedUpCardsEvent( Properties.Instance.StartPath + "resources\\configfiles\\events\\event_took_bad_cards_" );
			foreach ( Card c in cards )
			{
				c.GraphicalRepresentation.Pic.Activate( 0 );
				c.GraphicalRepresentation.Pic.SelectAnimation( m_Controler.DisplayType() );
				m_CurrentHand.ProxyHand.Cards.Add( c );
			}
		}

		public void ClearAllCards()
		{
			m_HandPhase1.Cards.Clear();
			m_HandPhase2.Cards.Clear();
		}

		/// <summary>
		/// BAD when the pile has a card of 7 or less and none of 12 or more, GREAT for the reverse,
		/// and GOOD otherwise, including an empty pile.
		/// </summary>
		public Evaluation EvaluateBasedOnValue( CardPile cards )
		{
			bool lowFound = false;
			bool highFound = false;
			foreach ( Card c in cards )
			{
				if ( c.ValueOfCard <= (int) Evaluation.LOW_CARD_LIMIT )
				    lowFound = true;

				if ( c.ValueOfCard >= (int) Evaluation.HIGH_CARD_LIMIT )
				    highFound = true;
			}

			Evaluation eval = Evaluation.NA;

			if ( lowFound )
			{
				if ( highFound )
					eval = Evaluation.GOOD;
				else
					eval = Evaluation.BAD;
			}
			else
			{
				if ( highFound )
					eval = Evaluation.GREAT;
				else
					eval = Evaluation.GOOD;
			}

			return eval;
		}

		/// <summary>
		/// Sums each card's distance to the won pile. A sum equal to the card count is GREAT, an
		/// empty pile included; a sum over twice the count is BAD. Example: three cards at
		/// distances 1,1,1 sum to 3, GREAT; at 1,1,13 they sum to 15 &gt; 6, BAD.
		/// </summary>
		public Evaluation EvaluateBasedOnSuit( CardPile cards )
		{
			AiGameStatePhase1Suit suitAi = new AiGameStatePhase1Suit();
			int distSum = 0;
			foreach ( Card c in cards )
			{
				distSum += suitAi.Distance( c, m_HandPhase2.Cards );
			}

			Evaluation eval = Evaluation.NA;

			if ( distSum == cards.Count )
			{
				eval = Evaluation.GREAT;
			}
			else if ( distSum > cards.Count * 2 )
			{
				eval = Evaluation.BAD;
			}
			else
			{
				eval = Evaluation.GOOD;
			}

			return eval;
		}

		public void Save( List<string> fileContent, string player )
		{
			int cur = 1;
			if ( m_CurrentHand.ProxyHand == m_HandPhase2 )
				cur = 2;
			fileContent.Add( player + "_current_hand " + cur );

			m_HandPhase1.Save( fileContent, player, "hand1", m_Controler.DisplayType() );
			m_HandPhase2.Save( fileContent, player, "hand2", m_Controler.DisplayType() );
		}

		public void Load( Config config, string player )
		{
			m_HandPhase1.Load( config, player, "hand1" );
			m_HandPhase2.Load( config, player, "hand2" );
			// Stored values other than 1 or 2 leave the current hand unchanged.
			int cur = 0;
			if ( MainForm.ErrorCheck( config.GetInt( player + "_current_hand", ref cur ) ) )
			{
				if ( cur == 1 )
					m_CurrentHand.ProxyHand = m_HandPhase1;
				else if ( cur == 2 )
					m_CurrentHand.ProxyHand = m_HandPhase2;
			}
		}

		public void HighlightCard( ref int x, ref int y )
		{
			m_CurrentHand.HighlightCard( ref x, ref y );
		}

		public void SelectCard( ref int  x, ref int y )
		{
			m_CurrentHand.SelectCard( ref  x, ref y );
		}

		public CardPile GetSelectedCards()
		{
			return m_CurrentHand.GetSelectedCards();
		}

		public void CheckAllSelectedCards()
		{
			m_CurrentHand.CheckAllSelectedCards();
		}
		
		#region Accessors

		public Hand CurrentHand
		{
			get { return m_CurrentHand.ProxyHand; }
		}

		public Hand HandPhase2
		{
			get { return m_HandPhase2; }
		}

		public PoomanControl Controler
		{
			get { return m_Controler; }
		}

		public CardArea Area
		{
			get { return m_Area; }
		}

		#endregion Accessors
	}
}
