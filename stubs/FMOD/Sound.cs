// Stand-in for the FMOD Ex sound engine: a sound is the file it was created from; nothing is
// decoded or heard.
namespace FMOD
{
	public class Sound
	{
		private readonly string m_FileName;

		public Sound( string fileName )
		{
			m_FileName = fileName;
		}

		public string FileName
		{
			get { return m_FileName; }
		}
	}
}
