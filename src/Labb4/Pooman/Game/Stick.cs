/*
 * Runs one stick as a series of rounds and is polled repeatedly. Each call lets the current player
 * select cards and, once they press Play, adds the selection to the newest round. GetWinner plays
 * the mode where players tied on the highest value go on to a new round until one is left.
 * GetLastPlayer plays the mode where a player who plays nothing picks cards back up. Turn state
 * lives in the fields between calls, and Save and Load store it under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Labb4.Pooman.Cards;
using Labb4.Main;
using Labb4.Pooman.Players;
using Labb4.Rules;

namespace Labb4.Pooman.Game
{
	/// <summary>
	/// A stick is several rounds, it starts at the first round, and end with the last round.
	/// </summary>
	public class Stick
	{
		private List<Round> m_Rounds;

		private Player m_Winner;

		private Player m_CurrentPlayer;

		private bool m_GetNextPlayer;

		private int m_PlayersAtStartOfStick;

		private int m_ConsecutivePickups;

		private Player m_LastPlayerToPickupCards;

		public Stick()
		{
			Clear();
			m_ConsecutivePickups = 0;
			m_LastPlayerToPickupCards = null;
		}

		/// <summary>
		/// Swarm is passed by ref because the method replaces it with the next round's swarm once
		/// the current one runs out. Returns true only when a round ends with a single player on
		/// the highest value, who becomes the winner.
		/// </summary>
		public bool GetWinner(ref PlayerSwarm swarm)
		{
			bool gameIsOver = false;
			if (m_GetNextPlayer)
			{
				m_CurrentPlayer = swarm.GetNextPlayer();
				m_GetNextPlayer = false;
			}
			if (m_CurrentPlayer != null)
			{
				m_CurrentPlayer.Controler.SelectCards();
				if (m_CurrentPlayer.Controler.PressedPlay)
				{
					m_GetNextPlayer = true;
					CardPile cardPile = m_CurrentPlayer.GetSelectedCards();
					if (cardPile.Count > 0)
					{
						m_Rounds[m_Rounds.Count - 1].AddPlay(m_CurrentPlayer, cardPile);
						PoomanRules.Instance.DealCardsToPlayer(m_CurrentPlayer);
						m_CurrentPlayer.PositionCards();
					}
					else
					{
						MessageBox.Show("Fatal error.. No cards selected..");
					}
				}
			}
			else
			{
				m_GetNextPlayer = true;
			}
			if (swarm.Count == 0 && m_GetNextPlayer)
			{
				swarm = m_Rounds[m_Rounds.Count - 1].GetNewSwarm();

				if (swarm.CountAtStartOfRound == 1)
				{
					gameIsOver = true;
					m_Winner = swarm.GetNextPlayer();
				}
				else
				{
					// Each new round starts 120 lower for every round already present. From the
					// third round on, all rounds are spread out instead; e.g. three rounds give a
					// step of 280 / 3 = 93 and rows at 50, 143 and 236.
					Round newRound = new Round();
					newRound.MoveYposDown(m_Rounds.Count * 120);
					m_Rounds.Add(newRound);
					if (m_Rounds.Count > 2)
					{
						RearrangeCards();
					}

					if (swarm.CountAtStartOfRound < 1)
					{
						MessageBox.Show("New swarm concists of 0 players.. Why?", "Major problem in Stick.GetWinner");
					}
				}
			}
			return gameIsOver;
		}

		public bool GetLastPlayer(ref PlayerSwarm swarm)
		{
			bool gameIsOver = false;
			// Zero marks a stick whose starting player count is not known yet, so the first call
			// takes the swarm size.
			if (m_PlayersAtStartOfStick == 0)
			{
				m_PlayersAtStartOfStick = swarm.Count;
			}
			if (m_GetNextPlayer)
			{
				m_CurrentPlayer = swarm.GetNextPlayer();
				// GetWinner does not do this: the fetched player goes straight back into the
				// swarm, so players keep taking turns until their hand is empty.
				swarm.AddPlayer(m_CurrentPlayer);
				m_GetNextPlayer = false;
			}
			if (m_CurrentPlayer != null)
			{
				m_CurrentPlayer.Controler.SelectCards();
				if (m_CurrentPlayer.Controler.PressedPlay)
				{
					m_GetNextPlayer = true;
					CardPile cardPile = m_CurrentPlayer.GetSelectedCards();
					if (cardPile.Count > 0)
					{
						m_Rounds[m_Rounds.Count - 1].AddPlay(m_CurrentPlayer, cardPile);
						m_CurrentPlayer.PositionCards();
					}
					else
					{
						// Playing no cards means picking up, and the table's current phase object
						// decides what is taken.
						Table.Instance.GetCards(m_CurrentPlayer);
						if (swarm.Count == 2)
						{
							// While two players remain, this counts pickups by the same player;
							// plays by the other player in between do not reset it, but a pickup
							// by the other player restarts it at 1. On the third, PlayerManager
							// rebuilds the swarm starting from this player.
							if (m_CurrentPlayer == m_LastPlayerToPickupCards)
							{
								++m_ConsecutivePickups;
								if (m_ConsecutivePickups == 3)
								{
									m_ConsecutivePickups = 0;
									m_LastPlayerToPickupCards = null;
									swarm.Clear();
									PlayerManager.Instance.GetNextSwarm(m_CurrentPlayer, swarm);
								}
							}
							else
							{
								m_LastPlayerToPickupCards = m_CurrentPlayer;
								m_ConsecutivePickups = 1;
							}
						}
						// After a pickup the target becomes the current swarm size, so the stick
						// ends once that many plays lie in the first round.
						m_PlayersAtStartOfStick = swarm.Count;
					}
				}
			}
			else
			{
				m_GetNextPlayer = true;
			}
			if (swarm.Count == 0 && m_GetNextPlayer)
			{
				MessageBox.Show("Fatal error in phase 2 stick. No players in the swarm, when there should be..");
			}

			// GetLastPlayer never adds rounds, so after Clear the first round is the one receiving
			// plays; e.g. three players at the start and three plays lying in it end the stick,
			// and the last player to play wins.
			if (m_Rounds[0].Plays == m_PlayersAtStartOfStick)
			{
				gameIsOver = true;
				m_Winner = m_CurrentPlayer;
			}
			if (m_CurrentPlayer != null && m_CurrentPlayer.CurrentHand.Cards.Count == 0)
			{
				swarm.RemovePlayer(m_CurrentPlayer);
			}

			return gameIsOver;
		}

		/// <summary>
		/// Reuses the list and adds one fresh Round, which becomes the current round. The pickup
		/// counters are kept, since only the constructor and the third-pickup branch reset them.
		/// </summary>
		public void Clear()
		{
			if (m_Rounds == null)
			{
				m_Rounds = new List<Round>();
			}
			else
			{
				m_Rounds.Clear();
			}

			m_Winner = null;
			m_CurrentPlayer = null;
			m_GetNextPlayer = true;
			m_Rounds.Add(new Round());
			m_PlayersAtStartOfStick = 0;
		}

		/// <summary>
		/// Leaves no rounds at all, so Clear must run before the next turn call, because both turn
		/// methods index into m_Rounds.
		/// </summary>
		public CardPile GetAllCards()
		{
			CardPile cards = new CardPile();
			foreach (Round round in m_Rounds)
			{
				cards.Add(round.GetAndRemoveAllCards());
			}
			m_Rounds.Clear();
			return cards;
		}

		public void Save(List<string> fileContent)
		{
			// Player references are saved as PlayerManager indices, with the text "null" for none,
			// and Load parses them back the same way.
			string winnerIndex = "null";
			if (m_Winner != null)
			{
				winnerIndex = PlayerManager.Instance[m_Winner].ToString();
			}
			string currentPlayerIndex = "null";
			if (m_CurrentPlayer != null)
			{
				currentPlayerIndex = PlayerManager.Instance[m_CurrentPlayer].ToString();
			}
			string getNextPlayerString = m_GetNextPlayer.ToString().ToLower();
			string playersAtStartOfStick = m_PlayersAtStartOfStick.ToString();
			string consecutivePickups = m_ConsecutivePickups.ToString();
			string lastPlayerToPickupCards = "null";
			if (m_LastPlayerToPickupCards != null)
			{
				lastPlayerToPickupCards = PlayerManager.Instance[m_LastPlayerToPickupCards].ToString();
			}


			fileContent.Add("stick_winner " + winnerIndex);
			fileContent.Add("stick_current_player " + currentPlayerIndex);
			fileContent.Add("get_next_player " + getNextPlayerString);
			fileContent.Add("players_at_start_of_stick " + playersAtStartOfStick);
			fileContent.Add("consecutive_pickups " + consecutivePickups);
			fileContent.Add("last_player_to_pick_up_cards " + lastPlayerToPickupCards);
			fileContent.Add("rounds " + m_Rounds.Count.ToString());
			int round = 0;
			foreach (Round roundToSave in m_Rounds)
			{
				roundToSave.Save(fileContent, round);
				++round;
			}
		}

		public void Load(tools.Config config)
		{
			m_Winner = null;
			m_CurrentPlayer = null;
			m_LastPlayerToPickupCards = null;
			m_Rounds.Clear();
			string winnerIndex = "";
			string currentPlayerIndex = "";
			string lastPlayerToPickupCards = "";
			int roundCount = 0;
			// The && chain stops at the first key that fails ErrorCheck. In that case no
			// references are restored and no rounds are rebuilt, though fields filled by earlier
			// successful reads keep their new values.
			if (MainForm.ErrorCheck(config.GetString("stick_winner", ref winnerIndex)) &&
				MainForm.ErrorCheck(config.GetString("stick_current_player", ref currentPlayerIndex)) &&
				MainForm.ErrorCheck(config.GetBool("get_next_player", ref m_GetNextPlayer)) &&
				MainForm.ErrorCheck(config.GetInt("players_at_start_of_stick", ref m_PlayersAtStartOfStick)) &&
				MainForm.ErrorCheck(config.GetInt("consecutive_pickups", ref m_ConsecutivePickups)) &&
				MainForm.ErrorCheck(config.GetString("last_player_to_pick_up_cards", ref lastPlayerToPickupCards)) &&
				MainForm.ErrorCheck(config.GetInt("rounds", ref roundCount)))
			{

				if (!winnerIndex.Equals("null"))
				{
					m_Winner = PlayerManager.Instance[int.Parse(winnerIndex)];
				}
				if (!currentPlayerIndex.Equals("null"))
				{
					m_CurrentPlayer = PlayerManager.Instance[int.Parse(currentPlayerIndex)];
				}
				if (!lastPlayerToPickupCards.Equals("null"))
				{
					m_LastPlayerToPickupCards = PlayerManager.Instance[int.Parse(lastPlayerToPickupCards)];
				}
				for (int i = 0; i < roundCount; ++i)
				{
					// Each new Round makes itself current, so after loading, the last round is
					// PoomanRules' current round.
					Round round = new Round();
					round.Load(config, i);
					m_Rounds.Add(round);
				}
			}
		}

		public Player Winner
		{
			get
			{
				return m_Winner;
			}
		}

		#region Private functions

		private void RearrangeCards()
		{
			int yPos = 50;
			int jump = 280 / m_Rounds.Count;
			foreach (Round round in m_Rounds)
			{
				round.RearrangeCards(yPos);
				yPos += jump;
			}
		}

		#endregion
	}
}
