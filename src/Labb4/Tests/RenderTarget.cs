using System.Drawing;
using System.Windows.Forms;
using Labb4.Media.Graphics;

namespace Labb4.Tests {
	/// <summary>
	/// A bitmap the size of the game's window that RenderManager draws into, so a test can read
	/// back what the game shows.
	/// </summary>
	internal static class RenderTarget {
		public static Bitmap Attach() {
			Bitmap bitmap = new Bitmap(790, 597);
			Graphics graphics = Graphics.FromImage(bitmap);
			RenderManager.Instance.SetGraphics(graphics,
				BufferedGraphicsManager.Current.Allocate(graphics, new Rectangle(0, 0, 790, 597)));
			return bitmap;
		}

		/// <summary>
		/// Shows the back buffer, as the last manager of a frame does.
		/// </summary>
		public static void Show() {
			int deltaTime = 0;
			RenderManager.Instance.Update(ref deltaTime);
		}
	}
}
