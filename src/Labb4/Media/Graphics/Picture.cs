using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Labb4.Media.Graphics
{
	/// <summary>
	/// A loaded image with an optional transparent colour, which drawing and hit tests leave out.
	/// </summary>
	public class Picture
	{
		private Bitmap m_ImageData;
		private Color m_TransparentColor;
		private ImageAttributes m_Attributes;

		/// <summary>
		/// Read through a stream, so the path may use the backslashes the configs hold.
		/// </summary>
		public Picture( string path )
		{
			using ( FileStream stream = new FileStream( path, FileMode.Open, FileAccess.Read ) )
			using ( Image image = Image.FromStream( stream ) )
			{
				m_ImageData = new Bitmap( image );
			}
			m_Attributes = null;
		}

		public void SetTransparentColor( int r, int g, int b )
		{
			m_TransparentColor = Color.FromArgb( r, g, b );
			m_Attributes = new ImageAttributes();
			m_Attributes.SetColorKey( m_TransparentColor, m_TransparentColor );
		}

		/// <summary>
		/// True on a pixel inside the image that is not the transparent colour.
		/// </summary>
		public bool PointIsColor( ref int x, ref int y )
		{
			if ( x < 0 || y < 0 || x >= m_ImageData.Width || y >= m_ImageData.Height )
				return false;
			Color pixel = m_ImageData.GetPixel( x, y );
			return m_Attributes == null || pixel.ToArgb() != m_TransparentColor.ToArgb();
		}

		public Bitmap ImageData
		{
			get { return m_ImageData; }
		}

		/// <summary>
		/// The colour key to draw with; null when no transparent colour is set.
		/// </summary>
		public ImageAttributes Attributes
		{
			get { return m_Attributes; }
		}
	}
}
