namespace tools
{
	/// <summary>
	/// Base for the singleton managers: DoInitialize runs once until TearDown undoes it, and
	/// DoUpdate runs every frame.
	/// </summary>
	public abstract class Manager : IManager
	{
		private bool m_Initialized;

		public Manager()
		{
			m_Initialized = false;
		}

		public void Initialize()
		{
			if ( !m_Initialized )
			{
				DoInitialize();
				m_Initialized = true;
			}
		}

		public void Update( ref int deltaTime )
		{
			DoUpdate( ref deltaTime );
		}

		public void TearDown()
		{
			if ( m_Initialized )
			{
				DoTearDown();
				m_Initialized = false;
			}
		}

		protected virtual void DoInitialize()
		{}

		protected virtual void DoTearDown()
		{}

		protected abstract void DoUpdate( ref int deltaTime );
	}
}
