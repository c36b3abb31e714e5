/*
 * Runs the first phase. Each update first waits for the stick to name a winner, then keeps the won
 * cards shown for the configured time. After that the winner collects the table and leads the next
 * swarm. When the new swarm no longer includes every player, the phase switches.
 */
using System;

using Labb4.Entity;
using Labb4.Pooman.Players;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Game
{
	public class GameStatePhase1 : GameState
	{
		public GameStatePhase1(PoomanMain poo)
			:base(poo)
		{
		}

		public override void LastActionOfThePhase()
		{
			Table.Instance.GetCards(PlayerManager.Instance[1]);
		}
		public override void PlayNextStick(int deltaTime)
		{
			if(!m_FoundWinnerOfLastStick)
			{
				if(m_Stick.GetWinner(ref m_Swarm))
				{
					m_FoundWinnerOfLastStick = true;
				}
			}
			else
			{
				m_CounterForDisplayingWonCards += deltaTime;
				if(m_CounterForDisplayingWonCards > Properties.Instance.DisplayTimeForWonCards)
				{
					m_CounterForDisplayingWonCards = 0;
					m_FoundWinnerOfLastStick = false;

					Player winner = m_Stick.Winner;
					m_Swarm.Clear();
					Table.Instance.GetCards(winner);
					m_Stick.Clear();
					m_PlayerManager.GetNextSwarm(winner, m_Swarm);
					if(m_Swarm.Count != m_PlayerManager.Count)
					{
						m_PoomanMain.SwitchPhase();
					}
				}
			}
		}
		public override void ResetPhase(Player firstPlayerInSwarm)
		{
			base.ResetPhase(firstPlayerInSwarm);

			// Deal the cards to the players
			int timeDelay = 600;
			// Deals three rounds of one card per player, each delay 600 larger than the last. With
			// three players, the nine deals use delays 600 through 5400.
			int totalDelay = 0;
			for(int i = 0; i < 3; i++)
			{
				for(int j = 0; j < m_PlayerManager.Count; j++)
				{
					totalDelay +=timeDelay;
					m_PoomanMain.DealOneCardToPlayer(m_PlayerManager[j], totalDelay);
				}
			}

			// Set who plays first in the swarm
			m_PlayerManager.GetNextSwarm(firstPlayerInSwarm, m_Swarm);
		}
	}
}
