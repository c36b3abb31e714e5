namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the compressor unit, numbered from 0.
	/// </summary>
	public enum DSP_COMPRESSOR
	{
		THRESHOLD       = 0,
		ATTACK,
		RELEASE,
		GAINMAKEUP,
	}

	#endregion
}
