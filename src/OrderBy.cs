namespace dogd
{
	/// <summary>
	/// Order by: the column and the direction of a sort.
	/// </summary>
	public class OrderBy
	{
		/// <summary>
		/// The column name.
		/// </summary>
		string name;

		/// <summary>
		/// The sort order.
		/// </summary>
		SortOrder order;

		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.OrderBy"/> class.
		/// </summary>
		/// <param name='name'>
		/// Column name.
		/// </param>
		/// <param name='order'>
		/// Sort order.
		/// </param>
		public OrderBy (string name, SortOrder order)
		{
			this.name = name;
			this.order = order;
		}

		/// <summary>
		/// Returns the clause's SQL text.
		/// </summary>
		/// <returns>
		/// ORDER BY name ASC or ORDER BY name DESC.
		/// </returns>
		public override string ToString ()
		{
			return string.Format ("ORDER BY {0} {1}", this.name, EnumDescription.Of (this.order));
		}
	}
}
