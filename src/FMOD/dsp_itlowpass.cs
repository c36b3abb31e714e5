namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the IT lowpass unit: cutoff 0, resonance 1.
	/// </summary>
	public enum DSP_ITLOWPASS
	{
		CUTOFF                    = 0,
		RESONANCE,
	}

	#endregion
}
