/*
 * Tracks time through tools.Manager's DoUpdate hook. It keeps the real elapsed time, game time
 * scaled by Speed, the rounded game delta of the last update, and a frame rate averaged over
 * batches of samples.
 */
using System.Collections.Generic;

namespace Labb4.Pooman.Misc
{
	/// <summary>
	/// A timemanager measures time. It is also more or less used as a template for other managers.
	/// </summary>
	public sealed class TimeManager : tools.Manager
	{
		#region Singleton

		private static TimeManager m_Instance = new TimeManager();

		private TimeManager()
		{
			m_CurrentRealTime = 0;
			m_CurrentGameTime = 0;
			m_GameDeltaTime = 0;
			m_Speed = 1;
			m_FrameRateCounter = new List<int>();
			m_FrameRate = 0;
		}

		public static TimeManager Instance
		{
			get
			{
				return m_Instance;
			}
		}

		#endregion Singleton

		#region Private members

		private long m_CurrentRealTime;
		private float m_CurrentGameTime;
		private int m_GameDeltaTime;
		private float m_Speed;
		private List<int> m_FrameRateCounter;
		/// <summary>
		/// The average is taken once the list holds more samples than this, so it runs every 21
		/// updates.
		/// </summary>
		private const int m_FrameRateSamples = 20;
		private int m_FrameRate;

		#endregion Private members

		#region Methods

		protected override void DoUpdate(ref int deltaTime)
		{
			m_CurrentRealTime += deltaTime;
			// At speed 0 game time stops, and GameDeltaTime keeps the value from the last update
			// with a nonzero speed.
			if (m_Speed != 0)
			{
				float gameDelta = deltaTime * m_Speed;
				m_CurrentGameTime += gameDelta;
				// Rounds to nearest by adding 0.5 before truncating; e.g. 15 ms at speed 0.5 gives
				// 7.5, which becomes 8.
				m_GameDeltaTime = (int)(gameDelta + 0.5f);
			}

			m_FrameRateCounter.Add(deltaTime);
			if (m_FrameRateCounter.Count > m_FrameRateSamples)
			{
				int count = 0;
				foreach (int time in m_FrameRateCounter)
				{
					count += time;
				}
				float avg = (float)count / m_FrameRateCounter.Count;
				// Treats deltaTime as milliseconds; e.g. 21 samples of 16 average 16, and 1000 /
				// 16 = 62.5 is stored as 62.
				m_FrameRate = (int)(1000 / avg);
				m_FrameRateCounter.Clear();
			}
		}

		#endregion Methods

		#region Properties

		public long CurrentRealTime
		{
			get
			{
				return m_CurrentRealTime;
			}
		}

		public float CurrentGameTime
		{
			get
			{
				return m_CurrentGameTime;
			}
		}

		public int GameDeltaTime 
		{
			get
			{
				return m_GameDeltaTime;
			}
		}

		public int FrameRate
		{
			get
			{
				return m_FrameRate;
			}
		}

		public float Speed
		{
			get
			{
				return m_Speed;
			}
			set
			{
				m_Speed = value;
			}
		}

		#endregion Properties
	}
}
