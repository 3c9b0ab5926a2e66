namespace dogd
{
	/// <summary>
	/// Filter by: compares a column with the parameter named after it.
	/// </summary>
	public class FilterBy
	{
		/// <summary>
		/// The filter operator.
		/// </summary>
		FilterOperator filterOperator;

		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.FilterBy"/> class.
		/// </summary>
		/// <param name='name'>
		/// Column name.
		/// </param>
		/// <param name='filterOperator'>
		/// Filter operator.
		/// </param>
		public FilterBy (string name, FilterOperator filterOperator)
		{
			this.Name = name;
			this.filterOperator = filterOperator;
		}

		/// <summary>
		/// Gets the column's name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Returns the filter's SQL text.
		/// </summary>
		/// <returns>
		/// name op @name.
		/// </returns>
		public override string ToString ()
		{
			return string.Format ("{0} {1} @{0}", this.Name, EnumDescription.Of (this.filterOperator));
		}
	}
}
