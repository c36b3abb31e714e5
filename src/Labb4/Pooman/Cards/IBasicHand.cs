namespace Labb4.Pooman.Cards
{
	/// <summary>
	/// What the player's controls do with a hand: highlight and select by screen point, and hand
	/// over the selected cards.
	/// </summary>
	public interface IBasicHand
	{
		void HighlightCard(ref int x, ref int y);
		void SelectCard(ref int x, ref int y);
		CardPile GetSelectedCards();
		void CheckAllSelectedCards();
	}
}
