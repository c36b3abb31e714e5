/*
 * Records whether a trump suit has been chosen and which suit it is. After a reset the suit is
 * Spade but TrumpSet is false, so TrumpSuit has meaning only while TrumpSet is true.
 */
namespace Labb4.Pooman.Cards
{
	public class Trump
	{
		public Trump()
		{
			ResetTrump();
		}
		public void SetTrump(Card card)
		{
			// A null card leaves the trump unchanged.
			if(card != null)
			{
				m_TrumpSet = true;
				m_TrumpSuit = card.SuitOfCard;
			}
		}
		public void SetTrump(Card.Suit suit)
		{
			m_TrumpSet = true;
			m_TrumpSuit = suit;
		}
		public void ResetTrump()
		{
			m_TrumpSet = false;
			m_TrumpSuit = Card.Suit.Spade;
		}

		public bool TrumpSet
		{
			get
			{
				return m_TrumpSet;
			}
		}
		public Card.Suit TrumpSuit
		{
			get
			{
				return m_TrumpSuit;
			}
		}

		private bool m_TrumpSet;
		private Card.Suit m_TrumpSuit;
	}
}
