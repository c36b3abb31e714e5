/*
 * Managed declarations for custom DSP units. DSP_STATE carries two raw native pointers that every
 * callback receives by ref. DSP_TYPE numbers the built-in unit kinds from UNKNOWN = 0, and
 * DSP_PARAMETERDESC gives one parameter's range and text. The delegates give the signature of each
 * create, release, reset, read, seek, parameter and dialog callback, and each returns a RESULT.
 */
using System;
using System.Text;

namespace FMOD
{
	public struct DSP_STATE
	{
		public IntPtr instance;
		public IntPtr plugindata;
	}	

	/// <summary>
	/// Fmod generated types for DSP functions.
	/// <para>List of all fmod implemented DSP types</para>
	/// </summary>
	public enum DSP_TYPE
	{
		/// <summary>
		/// UNKNOWN is 0 and each later member is one more than the one before, so inserting or
		/// reordering members changes every later value.
		/// </summary>
		UNKNOWN,               
        MIXER,                
        OSCILLATOR,          
        LOWPASS,               
        ITLOWPASS,            
        HIGHPASS,             
        ECHO,                  
        FLANGE,               
        DISTORTION,           
        NORMALIZE,            
        PARAMEQ,               
        PITCHSHIFT,           
        CHORUS,               
        REVERB,
        VSTPLUGIN,
        WINAMPPLUGIN,
        ITECHO,
        COMPRESSOR,
        SFXREVERB,           
        LOWPASS_SIMPLE,
	}

    #region wrapperinternal

    public struct DSP_PARAMETERDESC
    {
        /// <summary>
        /// min and max bound the parameter's float value, and defaultval is its starting value.
        /// </summary>
        public float                            min;
	    public float							max;
	    public float						    defaultval;
	    public string							name;
	    public string							label;
	    public string							description;
    }

    #endregion

	public delegate RESULT DSP_CREATECALLBACK     (ref DSP_STATE dsp_state);
    public delegate RESULT DSP_RELEASECALLBACK    (ref DSP_STATE dsp_state);
    public delegate RESULT DSP_RESETCALLBACK      (ref DSP_STATE dsp_state);
    /// <summary>
    /// Both buffers arrive as raw IntPtr, so the callback must marshal or use unsafe code to reach
    /// samples; length and the two channel counts describe the block.
    /// </summary>
    public delegate RESULT DSP_READCALLBACK       (ref DSP_STATE dsp_state, IntPtr inbuffer, IntPtr outbuffer, uint length, int inchannels, int outchannels);
    public delegate RESULT DSP_SETPOSITIONCALLBACK(ref DSP_STATE dsp_state, uint seeklen);
    /// <summary>
    /// The value returns through ref val, and valuestr is a StringBuilder that the callback can
    /// fill with text for display.
    /// </summary>
    public delegate RESULT DSP_GETPARAMCALLBACK   (ref DSP_STATE dsp_state, int index, ref float val, StringBuilder valuestr);
    public delegate RESULT DSP_SETPARAMCALLBACK   (ref DSP_STATE dsp_state, int index, float val);
    /// <summary>
    /// hwnd is a raw window handle; show chooses between showing and hiding the dialog.
    /// </summary>
    public delegate RESULT DSP_DIALOGCALLBACK     (ref DSP_STATE dsp_state, IntPtr hwnd, bool show);
}
