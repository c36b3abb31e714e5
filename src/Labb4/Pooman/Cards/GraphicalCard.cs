/*
 * Wraps a card's sprite and gives it a ControlDestination controller, so selecting the card moves
 * it through queued destinations at speed 240 instead of jumping. PositionCard supplies the area,
 * and until it has been called, selecting only sets the flag.
 */
using Labb4.Entity;

namespace Labb4.Pooman.Cards
{
	public class GraphicalCard
	{
		public GraphicalCard(SpriteEntity pic)
		{
			m_Pic = pic;
			m_Pic.Controler = new ControlDestination();
			m_Area = null;
			m_Selected = false;
			m_SelectedPreviousFrame = false;
			m_OriginalXpos = 0;
			m_OriginalYpos = 0;
			m_Speed = 240;
		}

		/// <summary>
		/// A hit needs both the sprite's HasPoint test and its PointIsColor test to pass.
		/// </summary>
		public bool HasPoint(ref int x,ref int y)
		{
			bool hasPoint = false;
			if(m_Pic.HasPoint(ref x,ref y) && m_Pic.PointIsColor(ref x,ref y))
			{
				hasPoint = true;
			}
			return hasPoint;
		}
		public void HighlightCard(bool highlighted)
		{
			if(highlighted)
			{
				m_Pic.SelectAnimation("highlighted");
			}
			else
			{
				m_Pic.SelectAnimation("normal");
			}
		}
		/// <summary>
		/// In a horizontal area a selected card is raised 40 pixels and is lowered back when
		/// deselected. m_SelectedPreviousFrame stops repeated calls with the same value from moving
		/// the card twice. In a vertical area the destination is the card's current position.
		/// </summary>
		public void SelectCard(bool selected)
		{
			m_Selected = selected;
			if(m_Area != null)
			{
				float destinationX = m_Pic.Xpos;
				float destinationY = m_Pic.Ypos;
				if(!m_Area.Vertical)
				{
					if(selected)
					{
						if(!m_SelectedPreviousFrame)
							destinationY -= 40;
					}
					else
					{
						if(m_SelectedPreviousFrame)
							destinationY += 40;
					}
				}
				m_Pic.Controler.AddDestination((int)destinationX, (int)destinationY, m_Speed);
				m_SelectedPreviousFrame = m_Selected;
			}
		}
		public void PositionCard(float x,float y, CardArea area)
		{
			m_OriginalXpos = x;
			m_OriginalYpos = y;
			m_Area = area;
			m_Pic.Xpos = x;
			m_Pic.Ypos = y;
		}
		public SpriteEntity Pic
		{
			get
			{
				return m_Pic;
			}
		}
		private SpriteEntity m_Pic;
		private CardArea m_Area;
		private bool m_Selected;
		private bool m_SelectedPreviousFrame;
		private float m_OriginalXpos;
		private float m_OriginalYpos;
		private float m_Speed;

	}
}
