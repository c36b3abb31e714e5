/*
 * Forwards hand input calls to whichever Hand is set in ProxyHand, so the target hand can change
 * without callers changing. Every forwarded call needs ProxyHand to be set, since m_Hand starts as
 * null.
 */
namespace Labb4.Pooman.Cards
{
	public class HandProxy : IBasicHand
	{
		public HandProxy()
		{
			m_Hand = null;
		}
		public void HighlightCard(ref int x,ref int y)
		{
			m_Hand.HighlightCard(ref x,ref y);
		}
		public void SelectCard(ref int x,ref int y)
		{
			m_Hand.SelectCard(ref x,ref y);
		}
		public CardPile GetSelectedCards()
		{
			return m_Hand.GetSelectedCards();
		}
		public void CheckAllSelectedCards()
		{
			m_Hand.CheckAllSelectedCards();
		}


		public Hand ProxyHand
		{
			get
			{
				return m_Hand;
			}
			set
			{
				m_Hand = value;
			}
		}
		private Hand m_Hand;
	}
}
