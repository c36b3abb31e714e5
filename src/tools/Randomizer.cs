using System;

namespace tools
{
	/// <summary>
	/// One random number source shared by the whole program.
	/// </summary>
	public sealed class Randomizer
	{
		private static Randomizer m_Instance = new Randomizer();

		private Random m_Random;

		private Randomizer()
		{
			m_Random = new Random();
		}

		/// <summary>
		/// As System.Random: from min up to, but not including, max.
		/// </summary>
		public int Next( int min, int max )
		{
			return m_Random.Next( min, max );
		}

		public static Randomizer Instance
		{
			get { return m_Instance; }
		}
	}
}
