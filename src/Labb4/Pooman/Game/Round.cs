/*
 * Records one round's card plays as (player, pile) pairs in play order, sends each played card to
 * a slot on a diagonal screen track, and finds who played the highest card. AddPlay appends a pair
 * and also hands the same pile to Table, so both lists grow in the same order. A new Round makes
 * itself PoomanRules' current round, and Save and Load use round-numbered keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Cards;
using Labb4.Main;
using Labb4.Pooman.Players;
using Labb4.Rules;

namespace Labb4.Pooman.Game
{
	/// <summary>
	/// A round is several plays, one for each player. Highest card on the pile is the winner
	/// which place all playedcards in a pile eventually shifted to the winning player.
	/// </summary>
	public class Round
	{
		/// <summary>
		/// Pairs a player with the pile they played. The config constructor restores both from a
		/// saved play and leaves them null when the player index lookup fails ErrorCheck.
		/// </summary>
		private class PlayerPileWrapper
		{
			private Player m_Player;
			private CardPile m_CardPile;

			public PlayerPileWrapper(Player player, CardPile cardPile)
			{
				m_Player = player;
				m_CardPile = cardPile;
			}

			public PlayerPileWrapper(tools.Config config, string param)
			{
				int playerIndex = -1;
				if (MainForm.ErrorCheck(config.GetInt(param + "_player", ref playerIndex)))
				{
					m_Player = PlayerManager.Instance[playerIndex];
					m_CardPile = new CardPile();
					m_CardPile.Load(config, param);
					// A loaded pile goes back on the table too, just as AddPlay does for a live
					// play.
					Table.Instance.PlayCards(m_CardPile);
				}
			}

			public void Save(List<string> fileContent, string param)
			{
				int playerIndex = PlayerManager.Instance[m_Player];
				fileContent.Add(param + "_player " + playerIndex.ToString());
				m_CardPile.Save(fileContent, param, "normal");
			}

			public Player WrappedPlayer
			{
				get
				{
					return m_Player;
				}
				set
				{
					m_Player = value;
				}
			}

			public CardPile WrappedCardPile
			{
				get
				{
					return m_CardPile;
				}
				set
				{
					m_CardPile = value;
				}
			}
		}

		private List<PlayerPileWrapper> m_Plays;

		private int m_NextPlayedCardsXpos;
		private int m_NextPlayedCardsYpos;

		public Round()
		{
			m_Plays = new List<PlayerPileWrapper>();
			// Each new Round replaces the current one, so Stick's rounds become current in the
			// order they are created.
			PoomanRules.Instance.CurrentRound = this;
			ResetCardPositions();
		}

		public void MoveYposDown(int y)
		{
			m_NextPlayedCardsYpos += y;
		}

		public void AddPlay(Player player, CardPile cards)
		{
			foreach (Card card in cards)
			{
				card.GraphicalRepresentation.Pic.Controler.AddDestination(m_NextPlayedCardsXpos, m_NextPlayedCardsYpos, 400);
				card.GraphicalRepresentation.Pic.SelectAnimation("normal");
				UpdateNextCardPosition();
			}
			// Sorting comes after the cards were sent to their slots, so on screen they stay in
			// arrival order until a later re-layout walks the sorted pile.
			cards.Sort();
			m_Plays.Add(new PlayerPileWrapper(player, cards));

			Table.Instance.PlayCards(cards);
		}

		public PlayerSwarm GetNewSwarm()
		{
			PlayerSwarm swarm = new PlayerSwarm();
			int highestCard = GetHighestCardInPlay(null).ValueOfCard;
			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				// A player is added once even if several of their cards share the highest value;
				// e.g. plays {3,7,7}, {7}, {5} give a swarm of the first two players.
				bool alreadyAdded = false;
				foreach (Card card in wrap.WrappedCardPile)
				{
					if (card.ValueOfCard == highestCard && !alreadyAdded)
					{
						swarm.AddPlayer(wrap.WrappedPlayer);	
						alreadyAdded = true;
					}
				}
			}

			if (swarm.Count < 1)
			{
				MessageBox.Show("I'm sorry.. I don't know what happened!!?! I just created a swarm with no players in it..",
					"Round.GetNewSwarm");
			}

			return swarm;
		}

		public CardPile GetAndRemoveAllCards()
		{
			CardPile cards = new CardPile();

			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				cards.Add(wrap.WrappedCardPile);
			}

			m_Plays.Clear();

			foreach (Card card in cards)
			{
				if (!Properties.Instance.OpenCards)
				{
					card.GraphicalRepresentation.Pic.SelectAnimation("hidden");
				}
				card.GraphicalRepresentation.Pic.Deactivate();
				card.ResetCard();
			}

			return cards;
		}

		/// <summary>
		/// The first card of the first nonempty play seeds the search. With a trump, a leading
		/// trump card is replaced only by a higher trump, while a non-trump lead loses to any trump
		/// or to a higher value; e.g. trump hearts with 9 spades, 4 hearts, 6 hearts ends on 6
		/// hearts. Without a trump only value counts, and the earliest card wins ties.
		/// </summary>
		public Card GetHighestCardInPlay(Trump trump)
		{
			Card highest = null;

			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				if (highest == null && wrap.WrappedCardPile.Count > 0)
				{
					highest = wrap.WrappedCardPile[0];
				}

				foreach (Card card in wrap.WrappedCardPile)
				{
					if (trump != null)
					{
						if (highest.SuitOfCard == trump.TrumpSuit)
						{
							if ((card.SuitOfCard == trump.TrumpSuit &&
								card.ValueOfCard > highest.ValueOfCard))
							{
								highest = card;
							}
						}
						else
						{
							if (card.SuitOfCard == trump.TrumpSuit)
							{
								highest = card;
							}
							else if (card.ValueOfCard > highest.ValueOfCard)
							{
								highest = card;
							}
						}
					}
					else
					{
						if (card.ValueOfCard > highest.ValueOfCard)
						{
							highest = card;
						}
					}
				}
			}
			
			return highest;
		}

		public CardPile GetAndRemoveBottomPlay()
		{
			CardPile cardPile = null;
			if (m_Plays.Count > 0)
			{
				// Takes the oldest play. Table still holds the same pile, which the phase 2 table
				// state drops with RemoveBottomCardPile right after this call.
				cardPile = m_Plays[0].WrappedCardPile;
				m_Plays.RemoveAt(0);
				// The remaining cards are laid out again from the start position, so the gap left
				// by the removed play closes.
				ResetCardPositions();
			}
			if (cardPile != null)
			{
				foreach (Card card in cardPile)
				{
					card.ResetCard();
				}
			}
			return cardPile;
		}

		public void RearrangeCards(int yPos)
		{
			// Starts from the given row instead of 50, which is how Stick spreads several rounds
			// down the screen.
			m_NextPlayedCardsXpos = 150;
			m_NextPlayedCardsYpos = yPos;
			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				foreach (Card card in wrap.WrappedCardPile)
				{
					card.GraphicalRepresentation.Pic.Controler.AddDestination(m_NextPlayedCardsXpos, m_NextPlayedCardsYpos, 300);
					UpdateNextCardPosition();
				}
			}
		}

		public void Save(List<string> fileContent, int round)
		{
			// The "plays" count key carries the round prefix, and Load reads it under the same
			// name.
			fileContent.Add("round_" + round.ToString() + "_plays " + m_Plays.Count);
			int playCount = 0;
			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				wrap.Save(fileContent, "round_" + round.ToString() + "_play_" + playCount);
				++playCount;
			}
		}

		public void Load(tools.Config config, int round)
		{
			int plays = 0;
			if (MainForm.ErrorCheck(config.GetInt("round_" + round.ToString() + "_plays", ref plays)))
			{
				for (int i = 0; i < plays; ++i)
				{
					m_Plays.Add(new PlayerPileWrapper(config, "round_" + round.ToString() + "_play_" + i.ToString()));
				}
			}
			ResetCardPositions();
		}

		public CardPile this[int index]
		{
			get
			{
				CardPile cardPile = null;
				if (m_Plays.Count > index)
				{
					cardPile = m_Plays[index].WrappedCardPile;
				}
				return cardPile;
			}
		}

		public int Plays
		{
			get
			{
				return m_Plays.Count;
			}
		}

		#region Private functions

		private void ResetCardPositions()
		{
			m_NextPlayedCardsXpos = 150;
			m_NextPlayedCardsYpos = 50;
			foreach (PlayerPileWrapper wrap in m_Plays)
			{
				foreach (Card card in wrap.WrappedCardPile)
				{
					card.GraphicalRepresentation.Pic.Controler.AddDestination(m_NextPlayedCardsXpos, m_NextPlayedCardsYpos, 300);
					UpdateNextCardPosition();
				}
			}
		}

		/// <summary>
		/// Each card lands 60 right and 20 down from the last; past x 600 the track wraps to x 150
		/// and moves 50 up. From (150, 50) the eighth card lands at (570, 190) and the ninth at
		/// (150, 160).
		/// </summary>
		private void UpdateNextCardPosition()
		{
			m_NextPlayedCardsXpos += 60;
			m_NextPlayedCardsYpos += 20;
			if (m_NextPlayedCardsXpos > 600)
			{
				m_NextPlayedCardsXpos = 150;
				m_NextPlayedCardsYpos -= 50;
			}
		}

		#endregion
	}
}
