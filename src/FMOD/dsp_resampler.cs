namespace FMOD
{
	/// <summary>
	/// Built in type of sample resampler used by FMOD.
	/// </summary>
	public enum DSP_RESAMPLER
	{
	    NOINTERP = 0,
		LINEAR   = 1,
		CUBIC    = 2,
	    SPLINE   = 3,
		/// <summary>
		/// MAX is the count of resamplers, not a usable mode.
		/// </summary>
		MAX      = 4,
	}
}
