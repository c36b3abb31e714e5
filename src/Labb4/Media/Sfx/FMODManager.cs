using tools;

namespace Labb4.Media.Sfx
{
	/// <summary>
	/// Owns the FMOD sound system: started on Initialize, updated every frame and closed on
	/// TearDown.
	/// </summary>
	public sealed class FMODManager : Manager
	{
		private static FMODManager m_Instance = new FMODManager();

		private FMOD.SoundSystem m_System;
		private bool m_Muted;

		private FMODManager() : base()
		{
			m_System = new FMOD.SoundSystem();
			m_Muted = false;
		}

		protected override void DoInitialize()
		{
			m_System.Init( 32, FMOD.INITFLAG.NORMAL );
		}

		protected override void DoUpdate( ref int deltaTime )
		{
			m_System.Update();
		}

		protected override void DoTearDown()
		{
			m_System.Close();
		}

		public static FMODManager Instance
		{
			get { return m_Instance; }
		}

		public FMOD.SoundSystem SoundSystem
		{
			get { return m_System; }
		}

		public bool Muted
		{
			get { return m_Muted; }
			set { m_Muted = value; }
		}
	}
}
