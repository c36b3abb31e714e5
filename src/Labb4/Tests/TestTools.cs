/*
 * Checks Config parsing and failure results, lines written by ListFileTool read back through
 * Config, and an observer following its subject. WriteConfig puts the given lines in a new temp
 * file that Config.Open then reads. In each line the first word is the key and the trimmed rest is
 * the value.
 */
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using patterns;
using tools;

namespace Labb4.Tests {
	// --------------------------------------------------------------------------
	//                                                             TestTools
	// --------------------------------------------------------------------------

	[TestFixture]
	public class TestTools {

		// -- helpers --
		private class StateObserver : Observer<int> {
			/// <summary>
			/// Exposes the protected state that Observer's base UpdateObserver copies from the
			/// subject.
			/// </summary>
			public int Seen {
				get { return m_SubjectsState; }
			}
		}

		private string WriteConfig(params string[] lines) {
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, lines);
			return path;
		}


		// -- tests --
		[Test]
		public void TestConfigReadsEachKind() {
			Config config = new Config();
			// "name some text here" gives the key "name" and the value "some text here".
			Assert.IsFalse(config.Open(WriteConfig("name some text here", "flag true",
				"count 12", "speed 1.5", "frames 3 1 2")).Failed);

			string name = "";
			bool flag = false;
			int count = 0;
			float speed = 0;
			// Starts as 9, 9 so the check below shows the old entries were cleared.
			List<int> frames = new List<int> { 9, 9 };
			Assert.IsFalse(config.GetString("name", ref name).Failed);
			Assert.IsFalse(config.GetBool("flag", ref flag).Failed);
			Assert.IsFalse(config.GetInt("count", ref count).Failed);
			Assert.IsFalse(config.GetFloat("speed", ref speed).Failed);
			// false empties the list first, so one list serves several reads.
			Assert.IsFalse(config.GetIntList("frames", frames, false).Failed);

			Assert.AreEqual("some text here", name);
			Assert.IsTrue(flag);
			Assert.AreEqual(12, count);
			Assert.AreEqual(1.5f, speed);
			Assert.AreEqual(new List<int> { 3, 1, 2 }, frames);

			// Append true adds 3, 1, 2 again after the first three, making 6.
			Assert.IsFalse(config.GetIntList("frames", frames, true).Failed);
			Assert.AreEqual(6, frames.Count);
		}// TestConfigReadsEachKind


		[Test]
		public void TestConfigFailures() {
			Config config = new Config();
			// A missing file fails, and the message names the path.
			ToolsResult result = config.Open("/no/such/dir/settings.txt");
			Assert.IsTrue(result.Failed);
			StringAssert.Contains("/no/such/dir/settings.txt", result.Result);

			// Each value fails to parse: "twelve" is no number, bool.TryParse only takes true or
			// false, and "x" breaks the list.
			string path = WriteConfig("count twelve", "flag yes", "frames 1 x 3");
			config.Open(path);
			int count = 7;
			bool flag = false;
			List<int> frames = new List<int> { 5 };

			// The message carries both the key and the path of the last file opened.
			result = config.GetInt("missing", ref count);
			Assert.IsTrue(result.Failed);
			StringAssert.Contains("missing", result.Result);
			StringAssert.Contains(path, result.Result);

			// A value that does not parse fails and leaves the old value.
			Assert.IsTrue(config.GetInt("count", ref count).Failed);
			Assert.AreEqual(7, count);
			Assert.IsTrue(config.GetBool("flag", ref flag).Failed);
			// Parsing stops at "x" before the list is cleared, so 5 stays.
			Assert.IsTrue(config.GetIntList("frames", frames, false).Failed);
			Assert.AreEqual(new List<int> { 5 }, frames);
		}// TestConfigFailures


		[Test]
		public void TestSavedListReadsBack() {
			string path = Path.GetTempFileName();
			ListFileTool tool = new ListFileTool();
			// True overwrites and false appends, so the file ends with both lines.
			tool.SaveListToFile(path, new List<string> { "first 1" }, true);
			tool.SaveListToFile(path, new List<string> { "second 2" }, false);

			Config config = new Config();
			config.Open(path);
			int first = 0, second = 0;
			Assert.IsFalse(config.GetInt("first", ref first).Failed);
			Assert.IsFalse(config.GetInt("second", ref second).Failed);
			Assert.AreEqual(1, first);
			Assert.AreEqual(2, second);

			// Overwriting drops what the file held.
			tool.SaveListToFile(path, new List<string> { "third 3" }, true);
			config.Open(path);
			// Open clears the old values first, so "first" is gone after the file is overwritten.
			Assert.IsTrue(config.GetInt("first", ref first).Failed);
		}// TestSavedListReadsBack


		[Test]
		public void TestObserverFollowsSubject() {
			SubjectForObservation<int> subject = new SubjectForObservation<int>();
			subject.SetSubjectsState(4);

			StateObserver observer = new StateObserver();
			// Subscribe copies the current state at once, so 4 is seen before any change.
			observer.Subscribe(subject);
			Assert.AreEqual(4, observer.Seen);

			// Setting the state notifies every attached observer, which copies 9.
			subject.SetSubjectsState(9);
			Assert.AreEqual(9, observer.Seen);
		}// TestObserverFollowsSubject
	}// TestTools
}// Labb4.Tests namespace
