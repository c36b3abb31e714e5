namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the SFX reverb unit, numbered from 0 through HFREFERENCE at 12.
	/// </summary>
	public enum DSP_SFXREVERB			/* reverb properties */
	{
		DRYLEVEL            = 0,
		ROOM,
		ROOMHF,
		ROOMROLLOFFFACTOR,
		DECAYTIME,
		DECAYHFRATIO,
		REFLECTIONSLEVEL,
		REFLECTIONSDELAY,
		REVERBLEVEL,
		REVERBDELAY,
		DIFFUSION,
		DENSITY,
		HFREFERENCE,
	}

	#endregion
}
