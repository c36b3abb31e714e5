/*
 * Base for the two game phases, each of which owns a stick and a swarm. Save and Load pass both to
 * the file, stick first and then swarm. Subclasses call base.ResetPhase before their own setup,
 * and PlayNextStick is driven on each update with the elapsed time.
 */
using System.Collections.Generic;

using Labb4.Entity;
using Labb4.Pooman.Players;

namespace Labb4.Pooman.Game
{
	public abstract class GameState
	{

		public GameState(PoomanMain poo)
		{
			m_PoomanMain = poo;
			m_Stick = new Stick();
			m_Swarm = new PlayerSwarm();
			m_PlayerManager = PlayerManager.Instance;
		}

		public void Save(List<string> fileContent)
		{
			m_Stick.Save(fileContent);
			m_Swarm.Save(fileContent);
		}
		public void Load(tools.Config config)
		{
			m_Stick.Load(config);
			m_Swarm.Load(config);
		}
		public virtual void ResetPhase(Player firstPlayerInSwarm)
		{
			m_Swarm.Clear();
			m_Stick.Clear();
			m_CounterForDisplayingWonCards = 0;
			m_FoundWinnerOfLastStick = false;
		}


		public abstract void LastActionOfThePhase();
		public abstract void PlayNextStick(int deltaTime);

		protected PoomanMain m_PoomanMain;
		protected Stick m_Stick;
		protected PlayerSwarm m_Swarm;
		/// <summary>
		/// Accumulates deltaTime while won cards stay on display, and is compared against
		/// DisplayTimeForWonCards.
		/// </summary>
		protected int m_CounterForDisplayingWonCards;
		protected bool m_FoundWinnerOfLastStick;

		protected PlayerManager m_PlayerManager;

	}
}
