// Stand-in for the FMOD Ex sound engine: it checks its calls as the engine would, and writes one
// console line for each sound played instead of sending it to a sound card.
using System;
using System.Globalization;
using System.IO;

namespace FMOD
{
	public class SoundSystem
	{
		private int m_Channels;
		private int m_NextChannel;

		public SoundSystem()
		{
			m_Channels = 0;
			m_NextChannel = 0;
		}

		public RESULT Init( int maxChannels, INITFLAG flags )
		{
			m_Channels = maxChannels;
			m_NextChannel = 0;
			return RESULT.OK;
		}

		public RESULT CreateSound( string fileName, ref Sound sound )
		{
			if ( m_Channels == 0 )
				return RESULT.ERR_UNINITIALIZED;
			if ( !File.Exists( fileName ) )
				return RESULT.ERR_FILE_NOTFOUND;
			sound = new Sound( fileName );
			return RESULT.OK;
		}

		/// <summary>
		/// Volume 0 to 1, pan -1 (left) to 1 (right); FREE takes the channels in turn.
		/// </summary>
		public RESULT PlaySound( CHANNELINDEX channelId, Sound sound, float volume, float pan )
		{
			if ( m_Channels == 0 )
				return RESULT.ERR_UNINITIALIZED;
			int channel = (int) channelId;
			if ( channelId == CHANNELINDEX.FREE )
			{
				channel = m_NextChannel;
				m_NextChannel = ( m_NextChannel + 1 ) % m_Channels;
			}
			Console.WriteLine( string.Format( CultureInfo.InvariantCulture,
				"FMOD stand-in: channel {0} plays {1} volume {2} pan {3}", channel, sound.FileName, volume, pan ) );
			return RESULT.OK;
		}

		public RESULT Update()
		{
			return m_Channels == 0 ? RESULT.ERR_UNINITIALIZED : RESULT.OK;
		}

		public RESULT Close()
		{
			m_Channels = 0;
			return RESULT.OK;
		}
	}
}
