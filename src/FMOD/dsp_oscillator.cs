namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the oscillator unit: type 0, rate 1.
	/// </summary>
	public enum DSP_OSCILLATOR
	{
		TYPE                           = 0,
		RATE,
	}

	#endregion
}
