/*
 * Window shapes for FFT analysis; MAX equals the number of shapes, 6.
 */
namespace FMOD
{
	public enum DSP_FFT_WINDOW
	{
		RECT           = 0,
        TRIANGLE,
        HAMMING,
        HANNING,
        BLACKMAN,
        BLACKMANHARRIS,
        MAX
	}
}
