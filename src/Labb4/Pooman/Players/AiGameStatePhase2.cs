/*
 * Chooses phase-two plays for both computer strategies. It beats the highest card in play with the
 * first higher card of that suit, or leads with the lowest non-trump card, or falls back to a
 * trump. It then extends the choice with the next consecutive cards of the same suit.
 */
using tools;

using Labb4.Main;
using Labb4.Entity;
using Labb4.Pooman.Misc;
using Labb4.Pooman.Game;
using Labb4.Pooman.Cards;
using Labb4.Rules;

namespace Labb4.Pooman.Players
{
	public class AiGameStatePhase2 : AiGameState
	{
		public AiGameStatePhase2()
		{
		}

		public override void SelectCardsAccordingToPhase( Player player )
		{
			Card highestInPlay = PoomanRules.Instance.CurrentRound.GetHighestCardInPlay( PoomanRules.Instance.CurrentTrump );
			// selectOne stays true when the hand, in its current order, has at most one break
			// between neighbours, a break being a suit change or a value gap. Example: 5 and 6 of
			// one suit, then a 9 of another suit, is one break.
			bool selectOne = true;

			int valueCount = 0;
			bool first = true;
			int prevValue = 0;
			Card.Suit prevSuit = Card.Suit.Spade;
			foreach ( Card c in player.CurrentHand.Cards )
			{
				if ( !first )
				{
					if ( c.SuitOfCard != prevSuit )
					    valueCount++;
					else if ( prevValue + 1 != c.ValueOfCard )
					    valueCount++;
				}
				else
				{
					first = false;
				}
				prevValue = c.ValueOfCard;
				prevSuit = c.SuitOfCard;
			}
			if ( valueCount > 1 )
			    selectOne = false;

			Card higher = null;
			// A null result takes the else branch: play the lowest non-trump card, or the first
			// card when all are trump.
			if ( highestInPlay != null )
			{
				foreach ( Card card in player.CurrentHand.Cards )
				{
					if ( ( higher == null ) &&
					     ( card.SuitOfCard == highestInPlay.SuitOfCard ) &&
					     ( card.ValueOfCard > highestInPlay.ValueOfCard ) )
					{
						higher = card;
						higher.SelectCard( true );
					}
				}
			}
			else
			{
				foreach ( Card card in player.CurrentHand.Cards )
				    if ( card.SuitOfCard != PoomanRules.Instance.CurrentTrump.TrumpSuit )
				    {
				        if ( higher == null )
				            higher = card;
				        else if ( card.ValueOfCard < higher.ValueOfCard )
				            higher = card;
				    }

				if ( higher == null )
				{
					selectOne = true;
					higher = player.CurrentHand.Cards[0];
				}
			}

			// Relies on highestInPlay being non-null here, because the else branch above always
			// sets higher.
			if ( higher == null && highestInPlay.SuitOfCard != PoomanRules.Instance.CurrentTrump.TrumpSuit )
			{
				foreach ( Card card in player.CurrentHand.Cards )
					if ( higher == null &&
					     card.SuitOfCard == PoomanRules.Instance.CurrentTrump.TrumpSuit )
					    higher = card;
			}

			// A trump play extends into a run only when selectOne holds; a non-trump play always
			// does. Each match moves higher up one value, so an ascending hand chains a whole run
			// in one pass. When higher is null, nothing is selected.
			if ( higher != null )
			{
				higher.SelectCard( true );
				if ( ( ( higher.SuitOfCard == PoomanRules.Instance.CurrentTrump.TrumpSuit ) &&
				       ( selectOne != false ) ) ||
				     ( higher.SuitOfCard != PoomanRules.Instance.CurrentTrump.TrumpSuit ) )
				{
					foreach ( Card c in player.CurrentHand.Cards )
					    if ( higher.SuitOfCard == c.SuitOfCard &&
					         higher.ValueOfCard + 1 == c.ValueOfCard )
					    {
					        higher = c;
					        higher.SelectCard( true );
					    }
				}
			}

			player.CurrentHand.SelectedCards();
			player.Controler.PressedPlay = true;
		}
	}
}
