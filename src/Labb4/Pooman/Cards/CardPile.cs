/*
 * Holds an ordered list of cards in which the end of the list is the top and index 0 is the
 * bottom. It supports drawing from either end, removal, shuffling, sorting and bulk selection of
 * the cards it holds. Piles share card objects, because adding one pile to another copies
 * references, so the same card can sit in two piles. Save writes a count line plus four key lines
 * per card under a caller-given prefix, and Load reads the same keys back, rebuilding the cards
 * through PoomanRules.
 */
using System;
using System.Collections.Generic;
using System.Text;

using tools;

namespace Labb4.Pooman.Cards
{
	public class CardPile
	{
		public CardPile()
		{
			m_Cards = new List<Card>();

		}
		/// <summary>
		/// Copy constructor: the new list holds the same card objects as cardPile, not copies of
		/// them.
		/// </summary>
		public CardPile(CardPile cardPile)
		{
			m_Cards = new List<Card>();
			AddCardPile(cardPile);
		}


		public void Add(Card card)
		{
			m_Cards.Add(card);
		}
		public void Add(CardPile cardPile)
		{
			AddCardPile(cardPile);
		}
		public void Remove(Card card)
		{
			m_Cards.Remove(card);
		}
		/// <summary>
		/// Removes each card of cardPile from this pile; List.Remove ignores cards that are not
		/// present.
		/// </summary>
		public void Remove(CardPile cardPile)
		{
			for(int i = 0;i < cardPile.Count;i++)
			{
				Remove(cardPile[i]);
			}
		}
		public List<Card>.Enumerator GetEnumerator()
		{
			return m_Cards.GetEnumerator();
		}
		public void SelectAllCards(bool selected)
		{
			foreach(Card card in m_Cards)
			{
				card.SelectCard(selected);
			}
		}
		public void ResetAllCards()
		{
			foreach(Card card in m_Cards)
			{
				card.ResetCard();
			}
		}
		/// <summary>
		/// Draws the last list element. On an empty pile it returns null and changes nothing.
		/// </summary>
		public Card GetTopCard()
		{
			Card returnVal = null;
			if(m_Cards.Count > 0)
			{
				returnVal = m_Cards[m_Cards.Count-1];
				m_Cards.RemoveAt(m_Cards.Count-1);
			}
			return returnVal;
		}
		/// <summary>
		/// Draws index 0, the opposite end from GetTopCard. Returns null when the pile is empty.
		/// </summary>
		public Card GetBottomCard()
		{
			Card returnVal = null;

			if(m_Cards.Count > 0)
			{
				returnVal = m_Cards[0];
				m_Cards.RemoveAt(0);
			}
			return returnVal;
		}
		public void Shuffle()
		{
			// Performs between 900 and 1499 random single-card moves, each relocating one card as
			// MoveCard describes.
			int moves = m_Rand.Next(900,1500);
			for(int i = 0; i < moves;i++)
			{
				// Random.Next has an exclusive upper bound, so from runs 1..Count and to
				// 1..Count+1, where Count+1 is the place after the last card.
				int from = m_Rand.Next(1,m_Cards.Count+1);
				int to = m_Rand.Next(1,m_Cards.Count+2);
				MoveCard(from,to);
			}
		}
		public void Sort()
		{
			m_Cards.Sort();
		}
		public bool Contains(Card card)
		{
			return m_Cards.Contains(card);
		}
		public void Clear()
		{
			m_Cards.Clear();
		}
		/// <summary>
		/// Writes "&lt;param&gt; &lt;count&gt;" and then, for card i, keys such as
		/// "&lt;param&gt;card_0_suit", with no separator between param and "card_". Load must be
		/// given the same param to find them.
		/// </summary>
		public void Save(List<string> fileContent, string param, string displayType)
		{
			fileContent.Add(param + " " + m_Cards.Count);

			int i = 0;
			foreach (Card card in m_Cards)
			{
				fileContent.Add(param + "card_" + i + "_" + "suit " + card.SuitOfCard);
				fileContent.Add(param + "card_" + i + "_" + "rank " + card.RankOfCard);
				fileContent.Add(param + "card_" + i + "_" + "visible " + card.GraphicalRepresentation.Pic.Active.ToString().ToLower());
				fileContent.Add(param + "card_" + i + "_" + "display_type " + displayType); 

				i++;
			}

		}
		/// <summary>
		/// Each card is reset before the list is cleared. A card whose four keys do not all read
		/// successfully is skipped, so the pile can end up smaller than the saved count.
		/// </summary>
		public void Load(Config config, string param)
		{
			foreach(Card card in m_Cards)
			{
				card.ResetCard();
			}
			m_Cards.Clear();

			int numberOfCards = 0;
			string suit = "";
			string rank = "";
			bool visible = false;
			string displayType = "";
			if(Main.MainForm.ErrorCheck(config.GetInt(param,ref numberOfCards)))
			{
				for(int i = 0;i < numberOfCards;i++)
				{
					if(Main.MainForm.ErrorCheck(config.GetString(param + "card_" + i + "_" +"suit",ref suit))
						&& Main.MainForm.ErrorCheck(config.GetString(param + "card_" + i + "_" +"rank",ref rank))
						&& Main.MainForm.ErrorCheck(config.GetBool(param + "card_" + i + "_" +"visible",ref visible))
						&& Main.MainForm.ErrorCheck(config.GetString(param + "card_" + i + "_" +"display_type",ref displayType)))
					{
						// Enum.Parse throws if the stored suit or rank name is not a member of its
						// enum.
						Card card = Rules.PoomanRules.Instance.GetCard((Card.Suit)Enum.Parse(typeof(Card.Suit), suit), (Card.Rank)Enum.Parse(typeof(Card.Rank), rank) );
						card.GraphicalRepresentation.Pic.SelectAnimation(displayType);
						if(visible)
							card.GraphicalRepresentation.Pic.Activate();
						m_Cards.Add(card);
					}
				}
			}
		}
		/// <summary>
		/// If several cards match, the last match is the one removed and returned. Returns null
		/// when no card matches.
		/// </summary>
		public Card GetAndRemoveCard(Card.Suit suit, Card.Rank rank)
		{
			Card returnCard = null;
			foreach(Card card in m_Cards)
			{
				if(card.SuitOfCard == suit && card.RankOfCard == rank)
				{
					returnCard = card;
				}
			}
			if(returnCard != null && m_Cards.Contains(returnCard))
			{
				m_Cards.Remove(returnCard);
			}
			return returnCard;
		}

		/// <summary>
		/// Returns null instead of throwing when index is at or past Count.
		/// </summary>
		public Card this[int index]
		{
			get
			{
				Card returnCard = null;
				if(m_Cards.Count > index)
				{
					returnCard = m_Cards[index];
				}
				return returnCard;
			}
		}
		public int Count
		{
			get
			{
				return m_Cards.Count;
			}
		}
		private void AddCardPile(CardPile cardPile)
		{
			foreach(Card card in cardPile.m_Cards)
			{
				m_Cards.Add(card);
			}
		}
		/// <summary>
		/// Takes 1-based positions, and to may be Count+1, meaning after the last card. After
		/// conversion to 0-based, to is lowered by one when it lies past from, because removing
		/// from shifts the later positions down. Example with 5 cards: from=2 and to=6 become 1 and
		/// 5, and then to becomes 4. The card at index 1 is removed and inserted at index 4, the
		/// end of the 4-item list, so it becomes the top card. Out-of-range positions leave the
		/// pile unchanged.
		/// </summary>
		private void MoveCard(int from, int to)
		{
			from--;
			to--;

			if(to > from)
			{
				to--;
			}

			bool canSwitch = true;
			if(from < 0)
				canSwitch = false;
			if(to < 0)
				canSwitch = false;
			if(from > m_Cards.Count-1)
				canSwitch = false;
			if(to > m_Cards.Count-1)
				canSwitch = false;

			if(canSwitch)
			{
				Card temp = m_Cards[from];
				m_Cards.RemoveAt(from);
				m_Cards.Insert(to,temp);
			}
		}


		private List<Card> m_Cards;
		private Randomizer m_Rand = Randomizer.Instance;

	}
}
