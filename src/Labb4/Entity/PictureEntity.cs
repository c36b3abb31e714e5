using System.Drawing;
using Labb4.Media.Graphics;

namespace Labb4.Entity
{
	/// <summary>
	/// Entity drawn as a whole picture at its position, with hit testing done in the picture's own
	/// pixel coordinates.
	/// </summary>
	public class PictureEntity : BasicEntity
	{
		// ############# DATA #############
		
		private RenderManager m_RenderManager = RenderManager.Instance;
		
		
		
		
		
		// ############# CODE #############
		
		public PictureEntity( Picture picture, 
							  float x, float y, 
							  int width, int height, 
							  float velocity, float direction )
		          : base( x, y, width, height, 
				 		  velocity, direction, picture )
		{}
		
		public override void Update( ref int deltaTime )
		{
			base.Update( ref deltaTime );
		}
		
		public override bool PointIsColor( ref int x, ref int y )
		{
			// get correct pixel coordinates for this entity
			int pixelX = x - (int) m_Xpos;
			int pixelY = y - (int) m_Ypos;
			
			// the Picture knows how to determine the pixel for this coordinate
			return m_PictureData.PointIsColor( ref pixelX, ref pixelY );
		}
		
		public override void Draw()
		{
			// if it should be drawn on the screen
			if ( m_Active )
			{
				// calculate destination rectangle
				Rectangle destRectangle = new Rectangle( (int) m_Xpos, (int) m_Ypos, 
														 m_PictureData.ImageData.Width,
														 m_PictureData.ImageData.Height );
				
				// for every picture the whole picture should be drawn so this is really not needed,
				// but I'll keep it for clear readability
				Rectangle srcRectangle = new Rectangle( 0, 0, destRectangle.Width, destRectangle.Height );
				
				// argument order on this call: my draw object, then destination, then source
				m_RenderManager.DrawPicture( m_PictureData, destRectangle, srcRectangle );
			}
		}
	}
}
