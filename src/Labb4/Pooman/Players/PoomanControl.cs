/*
 * Base for whatever drives a player. It holds the controlled player and one-shot button flags that
 * the game reads once per press. Subclasses supply won-card rating and may override card selection
 * and the display mode.
 */
using tools;

using Labb4.Main;
using Labb4.Entity;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;

namespace Labb4.Pooman.Players
{
	public abstract class PoomanControl : Control
	{
		#region Data Members

		protected Player     m_Player;
		protected bool       m_PressedPlay;
		protected bool       m_PressedChance;
		protected bool       m_PressedPickup;
		protected bool       m_CurrentPhaseIsOver;
		protected InputManager m_InputManager;

		#endregion Data Members

		public PoomanControl() : 
		base()
		{
			// Stays null until a Player sets ControlledPlayer; SelectCards needs it set.
			m_Player = null;
			m_PressedPlay = false;
			m_PressedChance = false;
			m_PressedPickup = false;
			m_CurrentPhaseIsOver = false;
			m_InputManager = InputManager.Instance;
		}

		public virtual void SelectCards()
		{
			// An empty current hand marks the phase as over for this control, until it holds
			// cards again.
			m_CurrentPhaseIsOver = ( m_Player.CurrentHand.Cards.Count == 0 );
		}

		public virtual string DisplayType()
		{
			return "normal";
		}

		public abstract Player.Evaluation EvaluateWonCards( CardPile cards );

		#region Accessors

		public Player ControlledPlayer
		{
			set { m_Player = value; }
			get { return m_Player; }
		}

		/// <summary>
		/// Reading returns the flag and clears it, so each press is seen by one read only;
		/// PressedChance and PressedPickup work the same way.
		/// </summary>
		public bool PressedPlay
		{
			get
			{
				bool res = m_PressedPlay;
				m_PressedPlay = false;
				return res;
			}
			set { m_PressedPlay = value; }
		}

		public bool PressedChance
		{
			get
			{
				bool res = m_PressedChance;
				m_PressedChance = false;
				return res;
			}
			set { m_PressedChance = value; }
		}

		public bool PressedPickup
		{
			get
			{
				bool res = m_PressedPickup;
				m_PressedPickup = false;
				return res;
			}
			set { m_PressedPickup = value; }
		}

		#endregion Accessors
	}
}
