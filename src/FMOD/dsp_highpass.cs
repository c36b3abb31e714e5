namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the highpass unit: cutoff 0, resonance 1.
	/// </summary>
	public enum DSP_HIGHPASS
	{
		CUTOFF            = 0,
		RESONANCE,
	}

	#endregion
}
