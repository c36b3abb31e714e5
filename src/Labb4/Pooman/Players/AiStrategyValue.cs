/*
 * Strategy whose phase-one play weighs card values, reusing one AiGameStatePhase1Value throughout.
 */
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;

namespace Labb4.Pooman.Players
{
	public class AiStrategyValue : AiStrategy
	{
		AiGameStatePhase1Value m_Phase1;

		public AiStrategyValue()
		{
			m_Phase1 = new AiGameStatePhase1Value();
		}

		protected override AiGameState GetPhase1()
		{
			return m_Phase1;
		}
	}
}
