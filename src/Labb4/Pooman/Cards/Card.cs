using System;

using Labb4.Entity;
using Labb4.Pooman.Game;

namespace Labb4.Pooman.Cards
{
	/// <summary>
	/// One playing card with its sprite; cards sort by suit, then by value.
	/// </summary>
	public class Card : IComparable<Card>
	{
		public enum Suit
		{
			Spade,
			Heart,
			Diamond,
			Club
		}

		/// <summary>
		/// Each rank's number is the card's value, Two = 2 up to Ace = 14.
		/// </summary>
		public enum Rank
		{
			Two = 2,
			Three,
			Four,
			Five,
			Six,
			Seven,
			Eight,
			Nine,
			Ten,
			Jack,
			Queen,
			King,
			Ace
		}

		public Card(Suit suit, Rank rank)
		{
			m_Suit = suit;
			m_Rank = rank;
			m_Selected = false;
			SpriteEntityFactory factory = new SpriteEntityFactory();
			m_GraphicalCard = new GraphicalCard((SpriteEntity)factory.GetProduct(
				Properties.Instance.StartPath + "resources\\configfiles\\card.txt"));
		}

		public void SelectCard(bool selected)
		{
			m_Selected = selected;
			m_GraphicalCard.SelectCard(selected);
		}
		public void HighlightCard(bool highlighted)
		{
			m_GraphicalCard.HighlightCard(highlighted);
		}
		public bool HasPoint(ref int x, ref int y)
		{
			return m_GraphicalCard.HasPoint(ref x, ref y);
		}
		/// <summary>
		/// Takes the card off the screen: no selection, an inactive sprite and no pending moves.
		/// </summary>
		public void ResetCard()
		{
			SelectCard(false);
			((ControlDestination)m_GraphicalCard.Pic.Controler).RemoveAllDestinations();
			m_GraphicalCard.Pic.Deactivate();
		}
		public int CompareTo(Card other)
		{
			int order = m_Suit.CompareTo(other.m_Suit);
			if(order == 0)
			{
				order = m_Rank.CompareTo(other.m_Rank);
			}
			return order;
		}
		public override string ToString()
		{
			return m_Rank + " of " + m_Suit + "s";
		}

		public Suit SuitOfCard
		{
			get
			{
				return m_Suit;
			}
		}
		public Rank RankOfCard
		{
			get
			{
				return m_Rank;
			}
		}
		public int ValueOfCard
		{
			get
			{
				return (int)m_Rank;
			}
		}
		public bool Selected
		{
			get
			{
				return m_Selected;
			}
		}
		public GraphicalCard GraphicalRepresentation
		{
			get
			{
				return m_GraphicalCard;
			}
		}

		private Suit m_Suit;
		private Rank m_Rank;
		private bool m_Selected;
		private GraphicalCard m_GraphicalCard;
	}
}
