namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the parametric EQ unit, numbered from 0.
	/// </summary>
	public enum DSP_PARAMEQ
	{
		CENTER          = 0,
		BANDWIDTH,
		GAIN,
	}

	#endregion
}
