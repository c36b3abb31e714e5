using Labb4.Pooman.Game;

namespace Labb4.Media.Sfx
{
	/// <summary>
	/// A loaded sound, played through the FMOD system unless the audio is muted.
	/// </summary>
	public class Audio
	{
		private FMOD.Sound m_Sound;

		public Audio( FMOD.Sound sound )
		{
			m_Sound = sound;
		}

		/// <summary>
		/// Volume 0 to 100, pan -100 (left) to 100 (right), as an event's playsound task gives them.
		/// </summary>
		public void Play( int volume, int pan )
		{
			if ( !FMODManager.Instance.Muted && !Properties.Instance.MuteAudio )
			{
				FMODManager.Instance.SoundSystem.PlaySound( FMOD.CHANNELINDEX.FREE, m_Sound,
															volume / 100.0f, pan / 100.0f );
			}
		}
	}
}
