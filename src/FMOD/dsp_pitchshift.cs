namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the pitch shift unit, numbered from 0.
	/// </summary>
	public enum DSP_PITCHSHIFT
	{
		PITCH          = 0,
		FFTSIZE,
		OVERLAP,
		MAXCHANNELS,
	}

	#endregion
}
