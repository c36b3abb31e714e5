/*
 * Bit flags for output capabilities. Each member has its own bit, so values combine with OR and
 * are tested with AND. NONE is zero, meaning no flag.
 */
namespace FMOD
{
	public enum CAPS
	{
		NONE					    = 0x00000000,
		HARDWARE		            = 0x00000001,		
		HARDWARE_EMULATED		    = 0x00000002,
		OUTPUT_MULTICHANNEL         = 0x00000004,	
		OUTPUT_FORMAT_PCM8		    = 0x00000008,	
		OUTPUT_FORMAT_PCM16		    = 0x00000010,	
		OUTPUT_FORMAT_PCM24		    = 0x00000020,		
		OUTPUT_FORMAT_PCM32		    = 0x00000040,		
		OUTPUT_FORMAT_PCMFLOAT	    = 0x00000080,		
		REVERB_EAX2				    = 0x00000100,	
		REVERB_EAX3				    = 0x00000200,		
		REVERB_EAX4				    = 0x00000400,		
		REVERB_I3DL2			    = 0x00000800,		
		REVERB_LIMITED			    = 0x00001000,		
	}
}
