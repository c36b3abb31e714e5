/*
 * Controller for computer players: it hands card selection and won-card rating to its AiStrategy,
 * and hides cards unless the OpenCards setting is on.
 */
using tools;

using Labb4.Main;
using Labb4.Entity;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Players
{
	public class PoomanAiControl : PoomanControl
	{
		private AiStrategy m_Strategy;

		public PoomanAiControl( AiStrategy strategy ) :
		base()
		{
			m_Strategy = strategy;
		}

		public override void SelectCards()
		{
			base.SelectCards();

			// With an empty hand the strategy is skipped and any pending play press is cleared.
			if ( m_CurrentPhaseIsOver )
			{
				m_PressedPlay = false;
				return;
			}

			m_Strategy.PerformSelectCards( m_Player );
		}

		public override Player.Evaluation EvaluateWonCards( CardPile cards )
		{
			return m_Strategy.PerformEvaluateWonCards( m_Player, cards );
		}

		public override string DisplayType()
		{
			string type = "hidden";
			if ( Properties.Instance.OpenCards )
			    type = "normal";
			return type;
		}
	}
}
