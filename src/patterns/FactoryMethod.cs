namespace patterns
{
	/// <summary>
	/// Factory method: subclasses decide how a product is made from its config file.
	/// </summary>
	public abstract class FactoryMethod<T>
	{
		public T GetProduct( string configFile )
		{
			return CreateProduct( configFile );
		}

		protected abstract T CreateProduct( string configFile );

		protected abstract T CreateProduct();
	}
}
