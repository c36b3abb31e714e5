using System.Drawing;
using Labb4.Pooman.Game;
using Labb4.Pooman.Misc;

namespace Labb4.Media.Graphics
{
	/// <summary>
	/// Draws every frame into a back buffer and shows it on the form in Update; with the debug
	/// setting on, the frame rate is drawn too.
	/// </summary>
	public sealed class RenderManager : tools.Manager
	{
		private static RenderManager m_Instance = new RenderManager();

		private System.Drawing.Graphics m_Graphics;
		private BufferedGraphics m_BackBuffer;
		private Font m_DebugFont;

		private RenderManager() : base()
		{
			m_Graphics = null;
			m_BackBuffer = null;
			m_DebugFont = new Font( FontFamily.GenericSansSerif, 10.0f );
		}

		public void SetGraphics( System.Drawing.Graphics graphics, BufferedGraphics backBuffer )
		{
			m_Graphics = graphics;
			m_BackBuffer = backBuffer;
		}

		public void CLS()
		{
			m_BackBuffer.Graphics.Clear( Color.Black );
		}

		/// <summary>
		/// Draws the src part of the picture into dest, leaving out its transparent colour.
		/// </summary>
		public void DrawPicture( Picture picture, Rectangle dest, Rectangle src )
		{
			m_BackBuffer.Graphics.DrawImage( picture.ImageData, dest, src.X, src.Y, src.Width, src.Height,
											 GraphicsUnit.Pixel, picture.Attributes );
		}

		protected override void DoUpdate( ref int deltaTime )
		{
			if ( Properties.Instance.Debug )
			{
				m_BackBuffer.Graphics.DrawString( "Frame rate: " + TimeManager.Instance.FrameRate.ToString(),
												  m_DebugFont, Brushes.White, 10.0f, 30.0f );
			}
			m_BackBuffer.Render( m_Graphics );
		}

		public static RenderManager Instance
		{
			get { return m_Instance; }
		}
	}
}
