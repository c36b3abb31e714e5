/*
 * Runs the second phase, where a stick resolves through GetLastPlayer and the table cards are
 * turned over instead of collected. The phase ends through SwitchPhase as soon as PlayerManager
 * reports a Pooman, or when the next swarm holds a single player.
 */
using Labb4.Entity;
using Labb4.Pooman.Players;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Game
{
	public class GameStatePhase2 : GameState
	{
		public GameStatePhase2(PoomanMain poo)
			:base(poo)
		{
		}

		public override void LastActionOfThePhase()
		{
		}
		public override void PlayNextStick(int deltaTime)
		{
			if(!m_FoundWinnerOfLastStick)
			{
				if(m_Stick.GetLastPlayer(ref m_Swarm))
					m_FoundWinnerOfLastStick = true;
				// This Pooman check runs on every update while the stick is still unresolved.
				if(m_PlayerManager.GetPooman() != null)
				{
					m_PoomanMain.SwitchPhase();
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

					// Turn the cards up side down
					Table.Instance.TurnCards();
					m_Stick.Clear();

					m_PlayerManager.GetNextSwarm(winner, m_Swarm);
					if(m_Swarm.Count == 1)
					{
						m_PoomanMain.SwitchPhase();
					}
				}
			}

		}
		public override void ResetPhase(Player firstPlayerInSwarm)
		{
			base.ResetPhase(firstPlayerInSwarm);
			m_PlayerManager.GetNextSwarm(firstPlayerInSwarm, m_Swarm);
		}

	}
}
