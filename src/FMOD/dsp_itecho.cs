namespace FMOD
{
	#region wrapperinternal

	/// <summary>
	/// Parameter indices for the IT echo unit, numbered from 0.
	/// </summary>
	public enum DSP_ITECHO
	{
		WETDRYMIX       = 0,
		FEEDBACK,
		LEFTDELAY,
		RIGHTDELAY,
		PANDELAY,
	}

	#endregion
}
