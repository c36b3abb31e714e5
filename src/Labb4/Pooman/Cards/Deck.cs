/*
 * Builds a pile holding one new card for each suit value from Spade to Club and each rank value
 * from Two to Ace.
 */
namespace Labb4.Pooman.Cards
{
	public class Deck : CardPile
	{
		public Deck()
		{
			for(int suit = (int)Card.Suit.Spade; suit <= (int)Card.Suit.Club; suit++)
			{
				for(int rank = (int)Card.Rank.Two; rank <= (int)Card.Rank.Ace; rank++)
				{
					Add(new Card((Card.Suit)suit,(Card.Rank)rank));
				}
			}
		}
	}
}
