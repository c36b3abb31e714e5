using Labb4.Pooman.Cards;
using Labb4.Pooman.Players;
using Labb4.Pooman.Game;
using patterns;
using System.Windows.Forms;


namespace Labb4.Rules {
	/// <summary>
	/// Singleton observer of the game state; it swaps the active rule set on each state change.
	/// </summary>
	public sealed class PoomanRules : Observer<GameState> {

		// -- static --
		static PoomanRules m_Instance = new PoomanRules();

		// -- members --
		private SetOfRules m_Rules;
		private SetOfRulesPhase1 m_RulesPhase1;
		private SetOfRulesPhase2 m_RulesPhase2;
		private Round m_CurrentRound;
		private Trump m_CurrentTrump;
		private PoomanMain m_PoomanMain;
		private Deck m_Cards;

		// We must do this to prevent outside defination. It is private 
		// and will never be called outside of this class.
		private PoomanRules() {
			// m_Rules stays null until the first state update, so PlayableCards, DealCardsToPlayer
			// and Rules need one first.
			m_Rules = null;
			// Both rule sets are built once; a phase change only swaps the reference.
			m_RulesPhase1 = new SetOfRulesPhase1();
			m_RulesPhase2 = new SetOfRulesPhase2();

			m_CurrentRound = null;
			m_CurrentTrump = null;

			m_PoomanMain = null;
			m_Cards = null;
		}// constructor


		public CardPile PlayableCards(CardPile cards) {
			return m_Rules.PerformCheckForPlayability(cards, 
				m_CurrentRound, m_CurrentTrump);
		}// PlayableCards


		public void DealCardsToPlayer(Player player) {
			m_Rules.PerformDealCards(player, m_PoomanMain);
		}// DealCardsToPlayer


		/// <summary>
		/// m_Cards exists only between PrepareForLoad and FinishUpLoad; GetCard outside that window
		/// works on a null deck.
		/// </summary>
		public void PrepareForLoad() {
			m_Cards = new Deck();
			m_Cards.ResetAllCards();
		}// PrepareForLoad


		public void FinishUpLoad() {
			if (m_Cards.Count > 0) {
				m_Cards.Clear();
			}
			m_Cards = null;
		}// FinishUpLoad


		public Card GetCard(Card.Suit suit, Card.Rank rank) {
			return m_Cards.GetAndRemoveCard(suit, rank);
		}// GetCard


		// -- overrides --

		protected override void UpdateObserver() {
			base.UpdateObserver();

			// Any state that is not GameStatePhase1 selects the phase 2 rules.
			if (m_SubjectsState is GameStatePhase1) {
				m_Rules = m_RulesPhase1;
			}
			else {
				m_Rules = m_RulesPhase2;
			}
		}// UpdateObserver


		// -- properties --

		public static PoomanRules Instance {
			get { return m_Instance; }
		} // Instance


		public Round CurrentRound {
			get { return m_CurrentRound; }
			set { m_CurrentRound = value; }
		}// CurrentRound


		public Trump CurrentTrump {
			get { return m_CurrentTrump; }
			set { m_CurrentTrump = value; }
		}// CurrentTrump


		public PoomanMain MainPoo {
			get { return m_PoomanMain; }
			set {
				// Every assignment also subscribes to the new main, which is what feeds
				// UpdateObserver.
				m_PoomanMain = value;
				// this is horrible!
				Subscribe(value);
			}
		}// MainPoo
		

		public SetOfRules Rules {
			get { return m_Rules; }
		}// Rules

	}// PoomanRules

}// Labb4.Rules
