/*
 * Delegate signatures for custom file callbacks in two parallel sets. The FILE_ forms take the
 * open name as a string and a signed seek position. The FMOD_ forms take a StringBuilder name and
 * an unsigned position. Open returns size, handle and userdata through ref parameters, and read
 * returns the bytes read the same way.
 */
using System;
using System.Text;

namespace FMOD
{
	#region wrapperinternal
	public delegate RESULT FILE_OPENCALLBACK(string name, int unicode, ref uint filesize, ref IntPtr handle, ref IntPtr userdata);
    public delegate RESULT FMOD_FILE_OPENCALLBACK(StringBuilder name, int unicode, ref uint filesize, ref IntPtr handle, ref IntPtr userdata);
	public delegate RESULT FILE_CLOSECALLBACK(IntPtr handle, IntPtr userdata);
    public delegate RESULT FMOD_FILE_CLOSECALLBACK(IntPtr handle, IntPtr userdata);
	public delegate RESULT FILE_READCALLBACK(IntPtr handle, IntPtr buffer, uint sizebytes, ref uint bytesread, IntPtr userdata);
    public delegate RESULT FMOD_FILE_READCALLBACK(IntPtr handle, IntPtr buffer, uint sizebytes, ref uint bytesread, IntPtr userdata);
	public delegate RESULT FILE_SEEKCALLBACK(IntPtr handle, int pos, IntPtr userdata);
    public delegate RESULT FMOD_FILE_SEEKCALLBACK(IntPtr handle, uint pos, IntPtr userdata);

    #endregion
}
