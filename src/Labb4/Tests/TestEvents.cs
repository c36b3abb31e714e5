/*
 * NUnit tests that run event files through the real managers and judge them by their visible
 * effects: sound lines on the console, pixels of an offscreen screen, an entity's direction, a
 * trace log and the saved settings file. SetUp starts the sound system and clears the event,
 * entity and control managers. It then points RenderManager at a fresh bitmap and captures Console
 * output; TearDown only restores the console. RunFrames stands in for the game loop, clearing the
 * back buffer and then updating each manager with a 20 ms delta. The console checks expect every
 * played sound to leave one line naming its file, volume and pan.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Labb4.Entity;
using Labb4.Event;
using Labb4.Main;
using Labb4.Media;
using Labb4.Media.Graphics;
using Labb4.Media.Sfx;
using Labb4.Pooman.Game;
using tools;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                            TestEvents
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestEvents {

		private string m_Events = Properties.Instance.StartPath + "resources\\configfiles\\events\\";
		private StringWriter m_Console;
		private TextWriter m_OldConsole;
		private Bitmap m_Screen;

		[SetUp]
		public void StartQuiet() {
			FMODManager.Instance.Initialize();
			EventManager.Instance.Clear();
			EntityManager.Instance.Clear();
			ControlManager.Instance.Clear();
			// A new 790 by 597 bitmap for each test, so the pixel checks see only this test's
			// drawing.
			m_Screen = RenderTarget.Attach();
			m_OldConsole = Console.Out;
			m_Console = new StringWriter();
			// Console output is captured from this point on, so the sound lines searched for come
			// from this test alone.
			Console.SetOut(m_Console);
		}

		[TearDown]
		public void RestoreConsole() {
			Console.SetOut(m_OldConsole);
		}

		/// <summary>
		/// Runs the managers in the game's frame order for the given time.
		/// </summary>
		private void RunFrames(int milliseconds) {
			// RenderManager must come last: its update puts the back buffer on the bitmap, and
			// anything updated after it would not show that frame.
			IManager[] managers = { Event.EventHandler.Instance, EventManager.Instance,
				ControlManager.Instance, EntityManager.Instance, RenderManager.Instance };
			// The loop runs in 20 ms steps: 40 ms is two frames and 300 ms is fifteen. A length
			// that does not divide by 20 rounds up, so 310 runs 16 frames.
			for (int time = 0; time < milliseconds; time += 20) {
				RenderManager.Instance.CLS();
				foreach (IManager manager in managers) {
					// A fresh delta for each manager, because Update takes it by ref.
					int deltaTime = 20;
					manager.Update(ref deltaTime);
				}
			}
		}

		private Event.Event PlayEvent(string file) {
			Event.Event evt = EventManager.Instance.GetEvent(m_Events + file);
			Event.EventHandler.Instance.AddEventAndPlay(evt);
			return evt;
		}


		// -- tests --
		[Test]
		public void TestEventPlaysItsSound() {
			PlayEvent("event_deal_left.txt");
			RunFrames(40);
			// Audio.Play divides by 100, so 0.8 and -1 mean a volume of 80 and a pan of -100.
			StringAssert.Contains("deal.wav volume 0.8 pan -1", m_Console.ToString());

			try {
				Properties.Instance.MuteAudio = true;
				PlayEvent("event_deal_right.txt");
				RunFrames(40);
				// With MuteAudio set, Audio.Play skips the sound, so the right-hand deal's pan 1
				// line must not appear.
				StringAssert.DoesNotContain("pan 1", m_Console.ToString());
			}
			finally {
				// Properties is a shared singleton; if it stayed muted, later sound checks would
				// fail.
				Properties.Instance.MuteAudio = false;
			}
		}// TestEventPlaysItsSound


		[Test]
		public void TestMissingSoundIsReported() {
			StringWriter log = new StringWriter();
			// MediaManager reports a failed load through Trace, so a listener writing to a
			// StringWriter catches the message.
			TextWriterTraceListener listener = new TextWriterTraceListener(log);
			Trace.Listeners.Add(listener);
			try {
				string path = Properties.Instance.StartPath + "resources\\sounds\\missing.wav";
				Assert.IsNull(MediaManager.Instance.GetAudio(path));
				// The listener is flushed so its text reaches the writer before it is read.
				listener.Flush();
				StringAssert.Contains(path, log.ToString());
			}
			finally {
				// Removed so the global Trace listener list does not keep this writer.
				Trace.Listeners.Remove(listener);
			}
		}// TestMissingSoundIsReported


		[Test]
		public void TestEveryEventRunsToItsEnd() {
			List<Event.Event> events = new List<Event.Event>();
			// Every event file in the folder is started at once, and each must have finished
			// within the 5000 ms run below.
			string[] files = Directory.GetFiles(m_Events);
			foreach (string file in files) {
				events.Add(PlayEvent(Path.GetFileName(file)));
			}
			RunFrames(5000);

			for (int i = 0; i < files.Length; i++) {
				// The file name is the failure message, so it names the event that did not finish.
				Assert.IsTrue(events[i].HasPlayed, files[i]);
			}
			// Every event has a sound, and each one played.
			Assert.AreEqual(files.Length, m_Console.ToString().Split('\n').Length - 1);
		}// TestEveryEventRunsToItsEnd


		[Test]
		public void TestPenguinMacroMovesIt() {
			// The penguin starts at 250,200 and is 64 pixels wide; it shows from its first
			// animation at 200 ms, and its macro holds UP from 300 ms to 1800 ms, which drives it
			// to the right.
			PlayEvent("event_winner_penguine.txt");
			RunFrames(300);
			// At 300 ms the penguin shows near its start, since 260 lies between 250 and 314, and
			// nothing is drawn yet at 400.
			Assert.AreNotEqual(Color.Black.ToArgb(), m_Screen.GetPixel(260, 230).ToArgb());
			Assert.AreEqual(Color.Black.ToArgb(), m_Screen.GetPixel(400, 230).ToArgb());

			// CLS clears the buffer every frame. A black pixel at 260 after 2300 ms therefore
			// means the penguin left, not that it was painted over.
			RunFrames(2000);
			Assert.AreEqual(Color.Black.ToArgb(), m_Screen.GetPixel(260, 230).ToArgb());
			Assert.AreNotEqual(Color.Black.ToArgb(), m_Screen.GetPixel(400, 230).ToArgb());
		}// TestPenguinMacroMovesIt


		[Test]
		public void TestTurningKeepsToTime() {
			// One second of a soft right turn, 0.005 a frame at 60 frames per second, turns as
			// far in 100 ms frames as in 10 ms frames.
			foreach (int frameLength in new int[] { 100, 10 }) {
				// A new penguin and pad for each frame length, so the direction does not carry
				// over between runs.
				BasicEntity penguin = new SpriteEntityFactory().GetProduct(
					Properties.Instance.StartPath + "resources\\configfiles\\penguin.txt");
				ControlPad pad = new ControlPad();
				penguin.Controler = pad;
				pad.Pad(Labb4.Entity.Control.PadKey.UP, true);
				pad.Pad(Labb4.Entity.Control.PadKey.SOFT_RIGHT, true);
				// The frame length is the delta: 100 ms frames give 10 updates, and 10 ms frames
				// give 100.
				int deltaTime = frameLength;
				for (int time = 0; time < 1000; time += frameLength) {
					pad.UpdateEntity(ref deltaTime);
				}
				// 0.005 per sixtieth of a second is 0.3 per second, so both runs must end at 0.3
				// within 0.001.
				Assert.AreEqual(0.3f, penguin.Direction, 0.001f, frameLength + " ms frames");
			}
		}// TestTurningKeepsToTime


		[Test]
		public void TestPictureAndSpriteFollowThePathOnce() {
			// The penguin goes right to 300 and back to 100, then stands there; the trump
			// picture shares its destination control.
			string file = Path.GetTempFileName();
			// The test writes its own event to a temp file: a picture and a sprite sharing one
			// destination control, two stops at speed 400, and an end at 5000 ms.
			File.WriteAllLines(file, new string[] {
				"event_animation true", "event_picture true", "event_control true", "event_sound false",
				"event_control_type destination",
				"picture_entity_config_file resources\\configfiles\\trump.txt",
				"image_entity_x 500", "image_entity_y 400", "image_entity_dir 0", "image_entity_vel 0",
				"sprite_entity_config_file resources\\configfiles\\penguin.txt",
				"sprite_entity_x 100", "sprite_entity_y 100", "sprite_entity_dir 0", "sprite_entity_vel 0",
				"control_destinations 2",
				"control_destination_0_x 300", "control_destination_0_y 100", "control_destination_0_vel 400",
				"control_destination_1_x 100", "control_destination_1_y 100", "control_destination_1_vel 400",
				"event_infos 2",
				"event_info_0_task playanimation", "event_info_0_time 0", "event_info_0_specs 1",
				"event_info_0_spec_0 stand",
				"event_info_1_task endevent", "event_info_1_time 5000", "event_info_1_specs 0" });
			Event.EventHandler.Instance.AddEventAndPlay(EventManager.Instance.GetEvent(file));

			RunFrames(300);
			// At 300 ms the sprite is away on its path, so the point near its start at 100,100 is
			// black.
			Assert.AreEqual(Color.Black.ToArgb(), m_Screen.GetPixel(110, 130).ToArgb());
			RunFrames(900);
			// By 1200 ms it has come back to 100,100 and stays there, so the point is drawn again.
			Assert.AreNotEqual(Color.Black.ToArgb(), m_Screen.GetPixel(110, 130).ToArgb());
		}// TestPictureAndSpriteFollowThePathOnce


		[Test]
		public void TestSettingsDialogSaves() {
			string path = Properties.Instance.StartPath + "resources\\configfiles\\settings.txt";
			// The dialog rewrites settings.txt, so its lines are kept here and written back in
			// finally.
			string[] original = File.ReadAllLines(path);
			// A known value is set first. The text box then gets "soon", which is not a number,
			// and the saved display time must still be 1234.
			Properties.Instance.DisplayTimeForWonCards = 1234;
			try {
				SettingsForm form = new SettingsForm();
				form.Show();
				((CheckBox)form.Controls["CheckMute"]).Checked = true;
				form.Controls["DisplayTimeTextBox"].Text = "soon";
				((Button)form.Controls["FormOK"]).PerformClick();

				Config config = new Config();
				config.Open(path);
				bool mute = false;
				int time = 0;
				// Failed marks a key that is missing or not readable; both keys must be present.
				Assert.IsFalse(config.GetBool("mute_audio", ref mute).Failed);
				Assert.IsFalse(config.GetInt("display_time", ref time).Failed);
				Assert.IsTrue(mute);
				Assert.AreEqual(1234, time);
				Assert.IsTrue(Properties.Instance.MuteAudio);
			}
			finally {
				File.WriteAllLines(path, original);
				// Mute is reset on the shared Properties, because the dialog turned it on.
				Properties.Instance.MuteAudio = false;
			}
		}// TestSettingsDialogSaves
	}// TestEvents
}// Labb4.Tests namespace
