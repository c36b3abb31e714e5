/*
 * Negative channel index sentinels, channel callback event kinds with MAX as a count, and the
 * signature of the channel callback.
 */
using System;

namespace FMOD
{
	public enum CHANNELINDEX
	{
		FREE = -1,
		REUSE = -2,
	}	
	
    public enum CHANNEL_CALLBACKTYPE
    {
	    END = 0,
            VIRTUALVOICE,
            SYNCPOINT,

            MAX,
    }

    public delegate RESULT CHANNEL_CALLBACK(IntPtr channelraw, CHANNEL_CALLBACKTYPE type, int command, uint commanddata1, uint commanddata2);
}
