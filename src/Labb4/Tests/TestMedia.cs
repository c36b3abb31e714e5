/*
 * Checks how pictures, sprites and the debug overlay are drawn by drawing into the screen bitmap
 * and reading its pixels back. Before each test, AttachScreen takes that bitmap from
 * RenderTarget.Attach and clears it through RenderManager.CLS. Each pixel check comes after a
 * RenderTarget.Show call. Penguin builds the sprite the animation and activation tests share from
 * a config file under the start path.
 */
using System.Drawing;
using System.IO;
using NUnit.Framework;
using Labb4.Entity;
using Labb4.Media;
using Labb4.Media.Graphics;
using Labb4.Pooman.Game;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                             TestMedia
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestMedia {

		/// <summary>
		/// Bitmap from RenderTarget.Attach; the tests read GetPixel from it to see what was shown.
		/// </summary>
		private Bitmap m_Screen;

		[SetUp]
		public void AttachScreen() {
			m_Screen = RenderTarget.Attach();
			// Clearing first means a pixel left by an earlier test cannot make a later check pass.
			RenderManager.Instance.CLS();
		}

		private SpriteEntity Penguin() {
			SpriteEntity penguin = (SpriteEntity)new SpriteEntityFactory().GetProduct(
				Properties.Instance.StartPath + "resources\\configfiles\\penguin.txt");
			// Placed at 10,10, so the checked pixel 40,40 is 30 pixels right and down from the
			// sprite's corner.
			penguin.Xpos = 10;
			penguin.Ypos = 10;
			return penguin;
		}


		// -- tests --
		[Test]
		public void TestTransparentColourIsLeftOut() {
			// Magenta in the top left corner, red everywhere else.
			string path = Path.GetTempFileName();
			// A 4 by 4 PNG written to a temp file, so the test needs no resource on disk.
			using (Bitmap bitmap = new Bitmap(4, 4)) {
				using (Graphics graphics = Graphics.FromImage(bitmap)) {
					graphics.Clear(Color.Red);
				}
				bitmap.SetPixel(0, 0, Color.FromArgb(255, 0, 255));
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			Picture picture = MediaManager.Instance.GetPicture(path);
			// Asking twice for the same path must give the same object, so pictures are kept per
			// path.
			Assert.AreSame(picture, MediaManager.Instance.GetPicture(path));
			picture.SetTransparentColor(255, 0, 255);

			// Inside the picture, 1,1 is red and counts, while 0,0 is the transparent magenta; 4,1
			// and -1 fall outside 0 to 3 and must return false.
			int x = 1, y = 1;
			Assert.IsTrue(picture.PointIsColor(ref x, ref y));
			x = 0; y = 0;
			Assert.IsFalse(picture.PointIsColor(ref x, ref y));
			x = 4; y = 1;
			Assert.IsFalse(picture.PointIsColor(ref x, ref y));
			x = 1; y = -1;
			Assert.IsFalse(picture.PointIsColor(ref x, ref y));

			// Source 0,0 lands on screen 100,100, which must stay black because magenta is
			// skipped; 101,101 takes source 1,1, which is red.
			RenderManager.Instance.DrawPicture(picture, new Rectangle(100, 100, 4, 4), new Rectangle(0, 0, 4, 4));
			RenderTarget.Show();
			Assert.AreEqual(Color.Black.ToArgb(), m_Screen.GetPixel(100, 100).ToArgb());
			Assert.AreEqual(Color.Red.ToArgb(), m_Screen.GetPixel(101, 101).ToArgb());
		}// TestTransparentColourIsLeftOut


		[Test]
		public void TestSpriteDrawsItsCurrentFrame() {
			SpriteEntity penguin = Penguin();
			penguin.SelectAnimation("walk");
			penguin.Activate();

			// "walk" shows frame 0 then frame 1, 150 ms each.
			int deltaTime = 100;
			// After 100 ms the sprite is still inside frame 0's 150 ms; 60 more makes 160 ms,
			// which moves it on to frame 1.
			penguin.Update(ref deltaTime);
			penguin.Draw();
			RenderTarget.Show();
			Assert.AreEqual(Color.FromArgb(0x11, 0x11, 0x11).ToArgb(), m_Screen.GetPixel(40, 40).ToArgb());

			deltaTime = 60;
			penguin.Update(ref deltaTime);
			penguin.Draw();
			RenderTarget.Show();
			Assert.AreEqual(Color.FromArgb(0x33, 0x33, 0x44).ToArgb(), m_Screen.GetPixel(40, 40).ToArgb());
		}// TestSpriteDrawsItsCurrentFrame


		[Test]
		public void TestAnimationAskedForEveryFrameQueuesOnce() {
			// "wave" must finish its four 200 ms frames; "walk", asked for on every frame
			// meanwhile, then plays once, and "stand" shows frame 0 from then on.
			SpriteEntity penguin = Penguin();
			penguin.Activate();
			penguin.SelectAnimation("wave");
			// One hundred 20 ms steps: "wave" runs 4 × 200 = 800 ms and one "walk" 2 × 150 = 300
			// ms more, ending near 1100, so checks from 1400 would fail if every request had
			// queued another "walk".
			for (int time = 0; time < 2000; time += 20) {
				if (time < 600) {
					penguin.SelectAnimation("walk");
				}
				if (time == 600) {
					penguin.SelectAnimation("stand");
				}
				int deltaTime = 20;
				penguin.Update(ref deltaTime);
				penguin.Draw();
				RenderTarget.Show();
				if (time >= 1400) {
					Assert.AreEqual(Color.FromArgb(0x11, 0x11, 0x11).ToArgb(), m_Screen.GetPixel(40, 40).ToArgb(), "at " + time);
				}
			}
		}// TestAnimationAskedForEveryFrameQueuesOnce


		[Test]
		public void TestDelayedActivationWaitsItsDelay() {
			// Asked at 1000 ms to show 500 ms later, the sprite stays hidden until then.
			SpriteEntity penguin = Penguin();
			// The first 20 ms update leaves the sprite hidden; the loop adds 25 × 20 = 500 ms, 520
			// ms in all, which passes the 500 ms delay.
			penguin.Activate(1000, 500);
			int deltaTime = 20;
			penguin.Update(ref deltaTime);
			Assert.IsFalse(penguin.Active);

			for (int time = 20; time <= 500; time += 20) {
				penguin.Update(ref deltaTime);
			}
			Assert.IsTrue(penguin.Active);
		}// TestDelayedActivationWaitsItsDelay


		[Test]
		public void TestDebugSettingShowsFrameRate() {
			// Area where the frame rate text is expected.
			Rectangle text = new Rectangle(10, 30, 100, 15);
			// Debug lives on the shared Properties instance, so finally resets it for the tests
			// that follow.
			try {
				Properties.Instance.Debug = false;
				RenderTarget.Show();
				Assert.IsFalse(AnyLit(text));

				Properties.Instance.Debug = true;
				RenderTarget.Show();
				Assert.IsTrue(AnyLit(text));
			}
			finally {
				Properties.Instance.Debug = false;
			}
		}// TestDebugSettingShowsFrameRate


		/// <summary>
		/// Right and Bottom are exclusive; the scan returns true at the first pixel that is not
		/// black.
		/// </summary>
		private bool AnyLit(Rectangle area) {
			for (int x = area.Left; x < area.Right; x++) {
				for (int y = area.Top; y < area.Bottom; y++) {
					if (m_Screen.GetPixel(x, y).ToArgb() != Color.Black.ToArgb()) {
						return true;
					}
				}
			}
			return false;
		}
	}// TestMedia
}// Labb4.Tests namespace
