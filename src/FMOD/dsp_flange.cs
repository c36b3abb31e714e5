namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the flange unit, numbered from 0.
	/// </summary>
	public enum DSP_FLANGE
	{
		DRYMIX         = 0,
		WETMIX,
		DEPTH,
		RATE,
	}

	#endregion
}
