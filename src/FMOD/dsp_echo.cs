namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the echo unit, numbered from 0.
	/// </summary>
	public enum DSP_ECHO
	{
		DELAY          = 0,
		DECAYRATIO,
		MAXCHANNELS,
		DRYMIX,
		WETMIX,
	}

	#endregion
}
