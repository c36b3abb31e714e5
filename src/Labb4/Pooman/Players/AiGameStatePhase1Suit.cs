/*
 * Chooses phase-one plays for a computer player that builds runs in its won pile, and rates won
 * piles through Player.EvaluateBasedOnSuit. SelectCardsAccordingToPhase reads the highest card in
 * play and the won pile (HandPhase2). It scores candidate piles with ConnectedCards and tests
 * single cards with NotConnected and FoundConnection. It then marks the chosen cards with
 * SelectCard and sets PressedPlay. Distance is public because Player also uses it to rate won
 * cards. With an empty hand it shows a message and switches the game phase instead.
 */
using System;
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
	public class AiGameStatePhase1Suit : AiGameState
	{
		/// <summary>
		/// Won-pile size from which run scoring decides the play; below it the player plays every
		/// card of its highest value.
		/// </summary>
		readonly int m_MinimumCardsWon;
		/// <summary>
		/// When diff falls below this value, the player may try ChanceCard instead of giving a card
		/// away.
		/// </summary>
		readonly int m_ChanceLimit;

		public AiGameStatePhase1Suit()
		{
			m_MinimumCardsWon = 6;
			m_ChanceLimit = -4;
		}

		/// <summary>
		/// Smallest value gap between card and any same-suit card in cards, or 13 when the suit is
		/// absent. Example: a 7 against a 4 and a 9 of its suit gives 2. A card measured against a
		/// pile that holds it gives 0.
		/// </summary>
		public int Distance( Card card, CardPile cards )
		{
			int dist = 13;
			int temp;

			foreach ( Card c in cards )
			{
				if ( c.SuitOfCard == card.SuitOfCard )
				{
					temp = c.ValueOfCard - card.ValueOfCard;
					if ( temp < 0 )
					    temp = 0 - temp;
					if ( temp < dist )
					    dist = temp;
				}
			}

			return dist;
		}

		public override void SelectCardsAccordingToPhase( Player player )
		{
			if ( player.CurrentHand.Cards.Count > 0 )
			{
				int highCardInPlay = 0;
				// If the call throws, highCardInPlay stays 0, so any hand card counts as high
				// enough.
				try
				{
					highCardInPlay = PoomanRules.Instance.CurrentRound.GetHighestCardInPlay( null ).ValueOfCard;
				}
				catch ( Exception ) {}
				int highOnHand = HighestCardvalueInPile( player.CurrentHand.Cards );
				
				if ( highOnHand >= highCardInPlay )
				{
					if ( player.HandPhase2.Cards.Count >= m_MinimumCardsWon )
					{
						// connection becomes true if any table card, or any hand card at or above
						// highCardInPlay, lies one value from a won card, whatever its suit.
						bool connection = false;
						foreach ( CardPile pile in m_GameTable.CardsOnTable )
						{
							foreach ( Card c in pile )
							    if ( FoundConnection( c, player.HandPhase2.Cards ) )
							        connection = true;
						}
						foreach ( Card c in player.CurrentHand.Cards )
						{
							if ( FoundConnection( c, player.HandPhase2.Cards ) &&
							     c.ValueOfCard >= highCardInPlay )
							    connection = true;
						}
						if ( connection )
						{
							#region Find card closest to hand2
							// select is never null after this loop, because highOnHand >=
							// highCardInPlay means at least one card passes the test. With >=, a
							// later card wins ties.
							int highConn = 0;
							Card select = null;
							foreach ( Card c in player.CurrentHand.Cards )
							{
								if ( c.ValueOfCard >= highCardInPlay )
								{
									CardPile temp = new CardPile( player.HandPhase2.Cards );
									temp.Add( c );
									int conn = ConnectedCards( temp );
									if ( conn >= highConn ) // results in higher cardvalue being dumped
									{
										select = c;
										highConn = conn;
									}
								}
							}
							#endregion

							#region Make two piles. Temp.. and just for fun, one with cards on table.
							// wonAfterTake holds the won hand plus the chosen card and the table
							// cards; incoming holds only the candidate gain, used to charge a
							// distance for each card that would not join a run.
							CardPile wonAfterTake = new CardPile( player.HandPhase2.Cards );
							CardPile incoming = new CardPile();
							wonAfterTake.Add( select );
							incoming.Add( select );
							int cardsOnTable = 0;
							foreach ( CardPile pile in m_GameTable.CardsOnTable )
							{
								wonAfterTake.Add( pile );
								incoming.Add( pile );
								cardsOnTable += pile.Count;
							}
							// NotConnected checks neighbours by index, so wonAfterTake must be
							// sorted first.
							wonAfterTake.Sort();
							#endregion

							#region Check how far off the cards are from hand2
							// ConnectedCards calls Sort on the pile it is handed, here the won
							// pile itself.
							int connOrig = ConnectedCards( player.HandPhase2.Cards );
							int connNew = ConnectedCards( wonAfterTake );
							// Run score gained, minus the distance of every unconnected incoming
							// card; more than -1 counts as worth taking.
							int diff = connNew - connOrig;
							foreach ( Card c in incoming )
							{
								if ( NotConnected( c, wonAfterTake ) )
								    diff -= Distance( c, player.HandPhase2.Cards );
							}
							#endregion

							// Example: runs rise from 5 to 7, but one incoming card stays
							// unconnected at distance 3, so diff is -1 and the card is not taken.
							if ( diff > -1 )
							{
								select.SelectCard( true );
							}
							else if ( cardsOnTable > 0 )
							{
								#region Find give away card
								// Keeps the last hand card that would sit alone in the won pile
								// and is not above highCardInPlay.
								Card giveAway = null;
								foreach ( Card c in player.CurrentHand.Cards )
								{
									CardPile temp = new CardPile( player.HandPhase2.Cards );
									temp.Add( c );
									temp.Sort();
									if ( NotConnected( c, temp ) &&
									     c.ValueOfCard <= highCardInPlay )
									    giveAway = c;
								}
								// If we don't find anything, then pick the lowest
								if ( giveAway == null )
								{
									// With chance set, nothing is selected in this branch, so
									// unless ChanceCard selects cards the fallback below plays the
									// first card.
									bool chance = false;
									if ( ( diff < m_ChanceLimit ) &&
									     ( PoomanRules.Instance.MainPoo.ChanceCard( player ) ) )
									    chance = true;

									if ( !chance )
									{
										// Picks the hand card that adds the least run score to the
										// won pile; <= sends ties to later cards.
										CardPile temp = new CardPile( player.HandPhase2.Cards );
										temp.Add( player.CurrentHand.Cards[0] );
										int con = ConnectedCards( temp );
										foreach ( Card c in player.CurrentHand.Cards )
										{
											temp = new CardPile( player.HandPhase2.Cards );
											temp.Add( c );
											if ( ConnectedCards( temp ) <= con )
											{
												giveAway = c;
												con = ConnectedCards( temp );
											}
										}
										if ( giveAway == null )
										{
											MessageBox.Show( "Error.. This shouldn't happen, a giveAway-card was not found.", "AiGameStatePhase1Suit.SelectCardsAccordingToPhase line 203" );
											giveAway = player.CurrentHand.Cards[0];
										}
										giveAway.SelectCard( true );
									}
								}
								else
								{
									giveAway.SelectCard( true );
								}
								#endregion
							}
							else
							{
								// The table is empty, so there is nothing to give away and the
								// chosen card is played.
								select.SelectCard( true );
							}
						}
						else if ( highCardInPlay != 0 )
						{
							// No run link: play the lowest card. When nothing is in play, nothing
							// is chosen here and the fallback below picks the first card.
							Card low = LowestCardInPile( player.CurrentHand.Cards );
							low.SelectCard( true );
						}
					}
					else
					{
						// Small won pile: play every card equal to the highest value, e.g. both
						// cards of value 12.
						foreach ( Card c in player.CurrentHand.Cards )
						{
							if ( c.ValueOfCard == highOnHand )
							    c.SelectCard( true );
						}
					}
				}
				else
				{
					// Cannot beat the table: play the card adding the least run score to the won
					// hand, breaking ties toward the higher value.
					CardPile pile = new CardPile( player.HandPhase2.Cards );
					Card low = player.CurrentHand.Cards[0];
					pile.Add( low );
					int con = ConnectedCards( pile );
					foreach ( Card c in player.CurrentHand.Cards )
					{
						pile = new CardPile( player.HandPhase2.Cards );
						pile.Add( c );
						int cardCon = ConnectedCards( pile );
						if ( cardCon < con ||
						     ( ( cardCon == con ) &&
						       ( c.ValueOfCard > low.ValueOfCard ) ) )
						{
							low = c;
							con = cardCon;
						}
					}
					low.SelectCard( true );
				}
				// Fallback so a play is always made: the first hand card when no branch selected
				// one.
				if ( 0 == player.CurrentHand.SelectedCards() &&
				     player.CurrentHand.Cards.Count > 0 )
				    player.CurrentHand.Cards[0].SelectCard( true );
				// Signals the play; the PressedPlay getter clears the flag after one read.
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
			return player.EvaluateBasedOnSuit( cards );
		}

		/// <summary>
		/// Scores runs of consecutive values in sorted order, ignoring suit: the first link of a
		/// run scores 2 and each further link scores 1. Example: values 3,4,5,9,10 give 2+1+2 = 5.
		/// An empty pile gives 0.
		/// </summary>
		private int ConnectedCards( CardPile cards )
		{
			cards.Sort();
			int points = 0;
			bool prevConnected = false;
			int prevValue = 0;
			if ( cards.Count > 0 )
			    prevValue = cards[0].ValueOfCard;

			foreach ( Card c in cards )
			{
				if ( c.ValueOfCard == prevValue + 1 )
				{
					if ( prevConnected )
					    points++;
					else
					    points += 2;
					prevConnected = true;
				}
				else
				{
					prevConnected = false;
				}
				prevValue = c.ValueOfCard;
			}

			return points;
		}

		/// <summary>
		/// True unless card is in cards, matched by reference, with its lower index neighbour one
		/// value below or its upper neighbour one value above. It needs a sorted pile; a card not
		/// in the pile counts as unconnected.
		/// </summary>
		private bool NotConnected( Card card, CardPile cards )
		{
			bool found = false;
			if ( cards.Contains( card ) )
			{
				for ( int i = 0; i < cards.Count; i++ )
				{
					if ( cards[i] == card ) // ref
					{
						if ( i > 0 &&
						     cards[i - 1].ValueOfCard == card.ValueOfCard - 1 )
						    found = true;

						if ( ( i < cards.Count - 1 ) &&
						     ( cards[i + 1].ValueOfCard == card.ValueOfCard + 1 ) )
						    found = true;
					}
				}
			}
			return !found;
		}

		/// <summary>
		/// True when any card in cards is one value above or below card, whatever its suit.
		/// </summary>
		private bool FoundConnection( Card card, CardPile cards )
		{
			bool found = false;
			foreach ( Card c in cards )
			{
				if ( c.ValueOfCard == card.ValueOfCard - 1 ||
				     c.ValueOfCard == card.ValueOfCard + 1 )
				    found = true;
			}

			return found;
		}
	}
}
