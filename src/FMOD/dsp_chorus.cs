namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the chorus unit, numbered from 0.
	/// </summary>
	public enum DSP_CHORUS
	{
		DRYMIX          = 0,
		WETMIX1,
		WETMIX2,
		WETMIX3,
		DELAY,
		RATE,
		DEPTH,
		FEEDBACK,
	}

	#endregion
}
