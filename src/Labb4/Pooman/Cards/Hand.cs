/*
 * Holds one player's cards and turns mouse positions into highlighting and selection. A card can
 * be chosen only when PoomanRules lists it among this hand's playable cards. Hit tests run from
 * the last card to the first, so where cards overlap the last one in the list wins.
 * GetSelectedCards hands the chosen cards over by removing them from the hand, and
 * CheckAllSelectedCards drops selections the rules no longer allow.
 */
using System;
using System.Collections.Generic;

using Labb4.Rules;
using Labb4.Pooman.Misc;

namespace Labb4.Pooman.Cards
{
	public class Hand : IBasicHand
	{
		public Hand()
		{
			m_Cards = new CardPile();
			m_Rules = PoomanRules.Instance;
			m_InputManager = InputManager.Instance;
		}
		public void SelectAllCards(bool selected)
		{
			m_Cards.SelectAllCards(selected);
		}
		public int SelectedCards()
		{
			int count = 0;
			foreach(Card card in m_Cards)
			{
				if(card.Selected)
					count++;
			}
			return count;
		}
		public void Save(List<string> fileContent,string player,string hand,string displayType)
		{
			m_Cards.Save(fileContent, player+hand, displayType);
		}
		public void Load(tools.Config config, string player, string hand)
		{
			m_Cards.Load(config, player+hand);
		}
		/// <summary>
		/// Every card is un-highlighted, and only the first hit from the end is considered. The
		/// status line then explains whether that card can be chosen and why not. The trump suffix
		/// appears only once PoomanRules has a current trump.
		/// </summary>
		public void HighlightCard(ref int x, ref int y)
		{
			bool hasPoint = false;
			for(int i = m_Cards.Count-1; i > -1;i--)
			{
				m_Cards[i].HighlightCard(false);
				if(!hasPoint && m_Cards[i].HasPoint(ref x,ref y))
				{
					hasPoint = true;
					if(IsSelectableInCurrentContext(m_Cards[i]))
					{
						m_Cards[i].HighlightCard(true);
						string strTrump = "";
						if(m_Rules.CurrentTrump != null && m_Cards[i].SuitOfCard == m_Rules.CurrentTrump.TrumpSuit)
						{
							strTrump = " (trump)";
						}
						m_InputManager.StatusString = m_Cards[i].ToString() + strTrump;
					}
					else if(SelectedCards() > 0)
					{
						m_InputManager.StatusString = m_Cards[i].ToString() + " can not be selected together with those cards that are allready selected.";
					}
					else
					{
						m_InputManager.StatusString = m_Cards[i].ToString() + " does not top the highest card currently on the table.";
					}
				}
			}
		}
		/// <summary>
		/// Toggles the first selectable card under the point, searching from the end, and setting i
		/// to -1 ends the loop after one toggle. A non-selectable card under the point does not
		/// stop the search, so a selectable card beneath it can still be toggled.
		/// </summary>
		public void SelectCard(ref int x, ref int y)
		{
			for(int i = m_Cards.Count-1; i > -1;i--)
			{
				if(IsSelectableInCurrentContext(m_Cards[i]) && m_Cards[i].HasPoint(ref x,ref y))
				{
					m_Cards[i].SelectCard(!m_Cards[i].Selected);
					i = -1;
				}
			}
		}
		/// <summary>
		/// The returned pile leaves the hand, so the caller holds those cards afterwards.
		/// </summary>
		public CardPile GetSelectedCards()
		{
			CardPile selectedCards = new CardPile();
			foreach(Card card in m_Cards)
			{
				if(card.Selected)
				{
					selectedCards.Add(card);
				}
			}
			m_Cards.Remove(selectedCards);
			return selectedCards;
		}
		public void CheckAllSelectedCards()
		{
			CardPile selectableCards = GetSelectableCards();
			// Uncheck all selected cards that are not currently selectable
			foreach(Card card in m_Cards)
			{
				if(card.Selected && !selectableCards.Contains(card))
				{
					card.SelectCard(false);
				}
			}
		}
		public CardPile Cards
		{
			get
			{
				return m_Cards;
			}
		}
		//------------------------------------------------------------------------------
		//							Private member functions
		//------------------------------------------------------------------------------
		private bool IsSelectableInCurrentContext(Card card)
		{
			// The playable set is recomputed from the rules on every call.
			CardPile selectableCards = GetSelectableCards();
			return selectableCards.Contains(card);
		}
		private CardPile GetSelectableCards()
		{
			return m_Rules.PlayableCards(m_Cards);
		}
		//------------------------------------------------------------------------------
		//							Member variables
		//------------------------------------------------------------------------------
		private CardPile m_Cards;
		private PoomanRules m_Rules;
		private InputManager m_InputManager;
	}
}
