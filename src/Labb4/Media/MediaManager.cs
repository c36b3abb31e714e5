using System.Collections.Generic;
using System.Diagnostics;
using Labb4.Media.Graphics;
using Labb4.Media.Sfx;

namespace Labb4.Media
{
	/// <summary>
	/// Loads pictures and sounds, each file once, and hands out the shared copy.
	/// </summary>
	public sealed class MediaManager : tools.Manager
	{
		private static MediaManager m_Instance = new MediaManager();

		private Dictionary<string, Picture> m_Pictures;
		private Dictionary<string, Audio> m_Sounds;

		private MediaManager() : base()
		{
			m_Pictures = new Dictionary<string, Picture>();
			m_Sounds = new Dictionary<string, Audio>();
		}

		public Picture GetPicture( string path )
		{
			Picture picture;
			if ( !m_Pictures.TryGetValue( path, out picture ) )
			{
				picture = new Picture( path );
				m_Pictures.Add( path, picture );
			}
			return picture;
		}

		/// <summary>
		/// Null when the sound system can not load the file; the failure goes to the debug output.
		/// </summary>
		public Audio GetAudio( string path )
		{
			Audio audio;
			if ( !m_Sounds.TryGetValue( path, out audio ) )
			{
				FMOD.Sound sound = null;
				FMOD.RESULT result = FMODManager.Instance.SoundSystem.CreateSound( path, ref sound );
				if ( result != FMOD.RESULT.OK )
				{
					Trace.WriteLine( "Could not load the sound " + path + ": " + result );
					return null;
				}
				audio = new Audio( sound );
				m_Sounds.Add( path, audio );
			}
			return audio;
		}

		protected override void DoUpdate( ref int deltaTime )
		{}

		protected override void DoTearDown()
		{
			foreach ( Picture picture in m_Pictures.Values )
			{
				picture.ImageData.Dispose();
			}
			m_Pictures.Clear();
			m_Sounds.Clear();
		}

		public static MediaManager Instance
		{
			get { return m_Instance; }
		}
	}
}
