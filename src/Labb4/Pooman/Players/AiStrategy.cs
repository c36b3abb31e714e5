/*
 * Base for computer strategies. As an observer of the game state, it switches between the
 * subclass's phase-one behaviour and the shared phase-two behaviour, and forwards card selection
 * and won-card rating to the current one.
 */
using patterns;

using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Players
{
	public abstract class AiStrategy : Observer<GameState>
	{
		protected AiGameState m_Phase;
		protected AiGameStatePhase2 m_Phase2;

		public AiStrategy()
		{
			m_Phase = null;
			m_Phase2 = new AiGameStatePhase2();
		}

		public void PerformSelectCards( Player player )
		{
			m_Phase.SelectCardsAccordingToPhase( player );
		}

		public Player.Evaluation PerformEvaluateWonCards( Player player, CardPile cards )
		{
			return m_Phase.EvaluateWonCardsPhase1( player, cards );
		}

		/// <summary>
		/// m_Phase is null until the first update, so a state notification must arrive before
		/// PerformSelectCards is called.
		/// </summary>
		protected override void UpdateObserver()
		{
			base.UpdateObserver();
			if ( m_SubjectsState is GameStatePhase1 )
				m_Phase = GetPhase1();
			else
				m_Phase = m_Phase2;
		}

		#region Abstract methods
		protected abstract AiGameState GetPhase1();
		#endregion Abstract methods
	}
}
