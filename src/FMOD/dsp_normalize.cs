namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the normalize unit, numbered from 0.
	/// </summary>
	public enum DSP_NORMALIZE
	{
		FADETIME        = 0,
		THRESHHOLD,
		MAXAMP,
	}

	#endregion
}
