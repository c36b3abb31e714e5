namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the reverb unit, numbered from 0.
	/// </summary>
	public enum DSP_REVERB
	{
		ROOMSIZE        = 0,
		DAMP,
		WETMIX,
		DRYMIX,
		WIDTH,
		MODE,
	}

	#endregion
}
