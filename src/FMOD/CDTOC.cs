/*
 * Table of contents for a CD: a track count, plus minute, second and frame arrays, each marshalled
 * inline as exactly 100 ints.
 */
using System.Runtime.InteropServices;

namespace FMOD
{
	public struct CDTOC
	{   
		public int			  numtracks;
	    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=100)]
	    public int[]		  min;
	    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=100)]
	    public int[]		  sec;
	    [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=100)]
	    public int[]		  frame;
	}
}
