// Stand-in for the FMOD Ex sound engine, which no package registry serves: only the result codes
// that the game's FMODManager and Audio meet.
namespace FMOD
{
	public enum RESULT
	{
		OK,
		ERR_FILE_NOTFOUND,
		ERR_UNINITIALIZED,
	}
}
