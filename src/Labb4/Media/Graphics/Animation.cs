using System.Collections.Generic;

namespace Labb4.Media.Graphics
{
	/// <summary>
	/// Frame numbers of a sprite map shown in order, each for Length milliseconds.
	/// </summary>
	public class Animation
	{
		private List<int> m_Frames;
		private int m_FrameLength;
		private bool m_MustFinish;

		public Animation( int frameLength, bool mustFinish )
		{
			m_Frames = new List<int>();
			m_FrameLength = frameLength;
			m_MustFinish = mustFinish;
		}

		public void AddFrame( int frame )
		{
			m_Frames.Add( frame );
		}

		public int this[ int index ]
		{
			get { return m_Frames[ index ]; }
		}

		public int Length
		{
			get { return m_FrameLength; }
		}

		public int Count
		{
			get { return m_Frames.Count; }
		}

		public bool MustFinish
		{
			get { return m_MustFinish; }
		}
	}
}
