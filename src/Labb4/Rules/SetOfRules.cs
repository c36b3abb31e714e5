/*
 * Base for the phase rule sets: each subclass must supply the playable-card filter, while dealing
 * does nothing unless overridden.
 */
using Labb4.Pooman.Cards;
using Labb4.Pooman.Players;
using Labb4.Pooman.Game;

namespace Labb4.Rules {
	public abstract class SetOfRules {

		abstract public CardPile PerformCheckForPlayability(CardPile cards,
			Round round, Trump trump);

		virtual public void PerformDealCards(Player player, PoomanMain poo) { }

	}// SetOfRules
}// Labb4.Rules
