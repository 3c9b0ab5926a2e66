namespace dogd
{
	/// <summary>
	/// The value of a primary or a foreign key.
	/// </summary>
	public class Key
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.Key"/> class.
		/// </summary>
		/// <param name='value'>
		/// Value.
		/// </param>
		public Key (int value)
		{
			this.Value = value;
		}

		/// <summary>
		/// Gets the key's value.
		/// </summary>
		public int Value { get; private set; }
	}
}
