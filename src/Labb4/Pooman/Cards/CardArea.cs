using System;

using Labb4.Entity;

namespace Labb4.Pooman.Cards
{
	/// <summary>
	/// A player's seat on the table: the cards are laid out along it, and its name picks the
	/// seat's event files.
	/// </summary>
	public class CardArea
	{
		public CardArea(int x, int y, int width, int height, bool vertical, string name)
		{
			m_X = x;
			m_Y = y;
			m_Width = width;
			m_Height = height;
			m_Vertical = vertical;
			m_Name = name;
		}

		/// <summary>
		/// Lays the cards out in order, top to bottom when vertical, otherwise left to right, a
		/// card apart while they fit and closer together when they do not.
		/// </summary>
		public void PositionCards(CardPile cards)
		{
			float step = 0;
			int i = 0;
			foreach(Card card in cards)
			{
				SpriteEntity pic = card.GraphicalRepresentation.Pic;
				int cardLength = m_Vertical ? pic.Height : pic.Width;
				int areaLength = m_Vertical ? m_Height : m_Width;
				if(cards.Count > 1)
				{
					step = Math.Min(cardLength + 5, (areaLength - cardLength) / (float)(cards.Count - 1));
				}
				if(m_Vertical)
				{
					card.GraphicalRepresentation.PositionCard(m_X, m_Y + i * step, this);
				}
				else
				{
					card.GraphicalRepresentation.PositionCard(m_X + i * step, m_Y, this);
				}
				i++;
			}
		}
		public void PlayWonCardsEvent(string prefix)
		{
			PlayEvent(prefix);
		}
		public void PlayPickedUpCardsEvent(string prefix)
		{
			PlayEvent(prefix);
		}

		public bool Vertical
		{
			get
			{
				return m_Vertical;
			}
		}

		/// <summary>
		/// Queues the event in the file prefix + name + ".txt", so events of several seats play one
		/// after another.
		/// </summary>
		private void PlayEvent(string prefix)
		{
			Event.Event evt = Event.EventManager.Instance.GetEvent(prefix + m_Name + ".txt");
			Event.EventHandler.Instance.AddEventToQueue(evt);
		}

		private int m_X;
		private int m_Y;
		private int m_Width;
		private int m_Height;
		private bool m_Vertical;
		private string m_Name;
	}
}
