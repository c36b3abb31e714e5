/*
 * Strategy whose phase-one play builds runs, reusing one AiGameStatePhase1Suit for the whole game.
 */
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;

namespace Labb4.Pooman.Players
{
	public class AiStrategySuit : AiStrategy
	{
		AiGameStatePhase1Suit m_Phase1;

		public AiStrategySuit() :
		base()
		{
			m_Phase1 = new AiGameStatePhase1Suit();
		}


		protected override AiGameState GetPhase1()
		{
			return m_Phase1;
		}
	}
}
