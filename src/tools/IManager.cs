namespace tools
{
	/// <summary>
	/// Anything that is set up once, updated every frame and torn down when the program closes.
	/// </summary>
	public interface IManager
	{
		void Initialize();
		void Update( ref int deltaTime );
		void TearDown();
	}
}
