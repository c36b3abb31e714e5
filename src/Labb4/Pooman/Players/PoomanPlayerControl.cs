/*
 * Turns each frame's input into actions for a human player. Every update first highlights the card
 * under the pointer and rechecks the selection, then selects a card on click. It sets the
 * inherited m_PressedPlay flag only when the input is valid. Play needs at least one selected
 * card, or a rulebook message box appears instead. Chance depends on the main game's ChanceCard
 * result, and pickup counts only while PoomanRules holds the phase 2 rule set. Won cards are
 * judged by value.
 */
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;
using Labb4.Rules;

namespace Labb4.Pooman.Players {
	// --------------------------------------------------------------------------
	//                                                    PoomanPlayerControl
	// --------------------------------------------------------------------------

	public class PoomanPlayerControl : PoomanControl {
		
		
		// -- constructors --
		public PoomanPlayerControl() {
		}// Constructor


		// -- methods --

		public override void UpdateEntity(ref int deltaTime) {
			// Input is read once into locals, so every check this frame sees the same state.
			int mouseX = m_InputManager.MouseX;
			int mouseY = m_InputManager.MouseY;
			bool mouseClick = m_InputManager.MouseClick;
			bool playPressed = m_InputManager.PlayCardPressed;
			bool chancePressed = m_InputManager.ChanceCardPressed;
			bool pickupCardsPressed = m_InputManager.PickupCardsPressed;

			// hightlight card 
			m_Player.HighlightCard(ref mouseX, ref mouseY);
			m_Player.CheckAllSelectedCards();

			// select card
			if (mouseClick) {
				m_Player.SelectCard(ref mouseX, ref mouseY);
			}

			// play card
			if (playPressed) {
				if (m_Player.CurrentHand.SelectedCards() > 0) {
					m_PressedPlay = true;
				}
				else {
					System.Windows.Forms.MessageBox.Show(
							"You must select at least one card to play." +
							"\nFor help press F1.",
							"Pooman Rulebook");
				}
			}

			// use chance card
			if (chancePressed) {
				if (PoomanRules.Instance.MainPoo.ChanceCard(m_Player)) {
					m_PressedPlay = true;
				}
			}

			// do the pickup card thing of magic ^^
			if (pickupCardsPressed) {
				// PoomanRules switches its rule set with the game state, so pressing pickup in
				// phase 1 does nothing.
				if (PoomanRules.Instance.Rules is SetOfRulesPhase2) {
					m_PressedPlay = true;
				}
			}
		}


		public override Player.Evaluation EvaluateWonCards(Labb4.Pooman.Cards.CardPile cards) {
			return m_Player.EvaluateBasedOnValue(cards);
		}

	}// PoomanPlayerControl

}// Labb4.Pooman.Players
