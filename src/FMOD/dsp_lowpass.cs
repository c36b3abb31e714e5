namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the lowpass unit: cutoff 0, resonance 1.
	/// </summary>
	public enum DSP_LOWPASS
	{
		CUTOFF                          = 0,
		RESONANCE,
	}

	#endregion
}
