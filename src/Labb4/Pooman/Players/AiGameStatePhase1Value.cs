/*
 * Chooses phase-one plays for a computer player that scores cards by value, and rates won piles
 * through Player.EvaluateBasedOnValue. m_Points gives each card value a worth.
 * SelectCardsAccordingToPhase adds up the worth of the table cards and of the cards it would play.
 * It takes the trick only when that total reaches m_MinimumValueToAttemptTake, and otherwise dumps
 * cards worth less than 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using tools;

using Labb4.Main;
using Labb4.Entity;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;
using Labb4.Rules;

namespace Labb4.Pooman.Players
{
	public class AiGameStatePhase1Value : AiGameState
	{
		readonly int m_MinimumValueToAttemptTake;
		readonly Dictionary<int, int> m_Points;

		public AiGameStatePhase1Value()
		{
			m_MinimumValueToAttemptTake = 1;
			// Worth of values 2 to 14: low cards cost, 8 to 10 are neutral, and 11 and up pay. Any
			// other value throws KeyNotFoundException on lookup.
			m_Points = new Dictionary<int, int>();
			m_Points.Add( 2, -6 );
			m_Points.Add( 3, -5 );
			m_Points.Add( 4, -4 );
			m_Points.Add( 5, -3 );
			m_Points.Add( 6, -2 );
			m_Points.Add( 7, -1 );
			m_Points.Add( 8, 0 );
			m_Points.Add( 9, 0 );
			m_Points.Add( 10, 0 );
			m_Points.Add( 11, 2 );
			m_Points.Add( 12, 4 );
			m_Points.Add( 13, 6 );
			m_Points.Add( 14, 8 );
		}

		public override void SelectCardsAccordingToPhase( Player player )
		{
			if ( player.CurrentHand.Cards.Count > 0 )
			{
				int highCardInPlay = 0;
				try
				{
					highCardInPlay = PoomanRules.Instance.CurrentRound.GetHighestCardInPlay( null ).ValueOfCard;
				}
				catch ( Exception ) {}
				int points = 0;
				foreach ( CardPile pile in m_GameTable.CardsOnTable )
				{
					foreach ( Card c in pile )
					    points += m_Points[c.ValueOfCard];
				}

				int highOnHand = HighestCardvalueInPile( player.CurrentHand.Cards );		
				if ( highOnHand >= highCardInPlay )
				{
					#region We pick something
					int cardsOnHand = 0;
					foreach ( Card c in player.CurrentHand.Cards )
					    if ( c.ValueOfCard == highOnHand )
					        cardsOnHand++;

					// Every card of the top value is counted, since all of them are played when
					// taking. Example: table cards 14 and 3 score 8-5 = 3, and two 9s add 0, so 3
					// >= 1 and both 9s are played.
					for ( int i = 0; i < cardsOnHand; i++ )
					    points += m_Points[highOnHand];

					if ( points >= m_MinimumValueToAttemptTake )
					{
						foreach ( Card c in player.CurrentHand.Cards )
						    if ( c.ValueOfCard == highOnHand )
						        c.SelectCard( true );
					}
					else
					{
						#region We have no points or to little points
						Card lowest = LowestCardInPile( player.CurrentHand.Cards );
						// The lowest card can still go under the table's high card, so the highest
						// worthless card below it is dumped.
						if ( lowest.ValueOfCard <= highCardInPlay )
						{
							Card highPointless = HighestPointlessCardBelowLimit( player.CurrentHand.Cards, highCardInPlay );
							highPointless.SelectCard( true );
						}
						else
						{
							// When the top value is worth more than 0, selected is never set, so
							// every card of that value is chosen; otherwise only the first one is.
							bool onlySelectOne = false;
							if ( m_Points[highOnHand] > 0 )
								onlySelectOne = true;

							bool selected = false;
							foreach ( Card c in player.CurrentHand.Cards )
								if ( c.ValueOfCard == highOnHand && !selected )
								{
									c.SelectCard( true );
									if ( !onlySelectOne )
										selected = true;
								}
						}
						#endregion
					}
					#endregion
				}
				else
				{
					#region We only pick crap
					// Stays true only if every hand card is worth at least 1 (values 11 to 14);
					// then the lowest card is played.
					bool onlyPointlessCards = true;
					foreach ( Card c in player.CurrentHand.Cards )
					    if ( m_Points[c.ValueOfCard] < 1 )
					        onlyPointlessCards = false;

					Card low = LowestCardInPile( player.CurrentHand.Cards );
					if ( onlyPointlessCards )
					{
						low.SelectCard( true );
					}
					else
					{
						Card highPointless = HighestPointlessCardBelowLimit( player.CurrentHand.Cards, highCardInPlay );
						highPointless.SelectCard( true );
					}
					#endregion
				}

				// Fallback so the turn always plays a card.
				if ( 0 == player.CurrentHand.SelectedCards() )
				{
					MessageBox.Show( "Oops... ValueAI falied to select cards.. Defaulting to first card on hand", "ValueAI error" );
					player.CurrentHand.Cards[0].SelectCard( true );
				}

				player.Controler.PressedPlay = true;
			}
			else
			{
				MessageBox.Show( "Phase 1 seems to be over.. Last player was SuitAI" );
				PoomanRules.Instance.MainPoo.SwitchPhase();
			}
		}

		public override Player.Evaluation EvaluateWonCardsPhase1( Player player, CardPile cards )
		{
			return player.EvaluateBasedOnValue( cards );
		}

		/// <summary>
		/// Starts at the lowest card and moves to the highest card below limit worth under 1;
		/// returns the lowest card when none qualifies.
		/// </summary>
		private Card HighestPointlessCardBelowLimit( CardPile cardsOnHand, int limit )
		{
			Card low = LowestCardInPile( cardsOnHand );
			foreach ( Card c in cardsOnHand )
			{
				if ( ( c.ValueOfCard > low.ValueOfCard ) &&
				     ( c.ValueOfCard < limit ) &&
				     ( m_Points[c.ValueOfCard] < 1 ) )
				    low = c;
			}

			return low;
		}
	}
}
