namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Single parameter index for the distortion unit, LEVEL = 0.
	/// </summary>
	public enum DSP_DISTORTION
	{
		LEVEL         = 0,
	}

	#endregion
}
