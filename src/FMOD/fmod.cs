/*
 * System-level enums: INITFLAG bit flags for initialisation, load states of a sound being opened,
 * output back-end kinds, and plugin kinds. Each INITFLAG value has its own bit, so flags can be
 * ORed together; NORMAL is zero, meaning no flag is set.
 */
using System;

namespace FMOD
{
	public enum INITFLAG
	{
		NORMAL                          = 0x00000000,		
		STREAM_FROM_UPDATE		        = 0x00000001,		
		_3D_RIGHTHANDED			        = 0x00000002,		
		DISABLESOFTWARE         	    = 0x00000004,		
		DSOUND_HRTFNONE                 = 0x00000200,		
		DSOUND_HRTFLIGHT                = 0x00000400,		
		DSOUND_HRTFFULL                 = 0x00000800,		
		PS2_DISABLECORE0REVERB  	    = 0x00010000,		
		PS2_DISABLECORE1REVERB  	    = 0x00020000,		
		XBOX_REMOVEHEADROOM             = 0x00100000,		
	}

	public enum OPENSTATE
	{
		READY = 0,
		LOADING,
		ERROR,
		CONNECTING,
		BUFFERING,		
	};

	public enum OUTPUTTYPE	    
	{
		AUTODETECT = 0,
		UNKNOWN,
		NOSOUND,
		WAVWRITER,
		NOSOUND_NRT,		
		WAVWRITER_NRT,		
		DSOUND,			        
		WINMM,
		ASIO,			        
		OSS,			        
		ALSA,
		ESD,			        
		SOUNDMANAGER,
		COREAUDIO,		        
		XBOX,
		PS2,			        
		GC,				        
		XBOX360,		        
		PSP,			        
		OPENAL,
		
		/// <summary>
		/// MAX equals the number of output types before it, 20, so it works as a count or an upper
		/// bound.
		/// </summary>
		MAX,			        
	}

	public enum PLUGINTYPE
	{
		OUTPUT     = 0,
		CODEC      = 1,
		DSP        = 2,
	}
}
