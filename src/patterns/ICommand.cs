namespace patterns
{
	/// <summary>
	/// A request kept as an object, to be carried out later.
	/// </summary>
	public interface ICommand
	{
		void Execute();
	}
}
