using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Filter operator.
	/// </summary>
	public enum FilterOperator
	{
		/// <summary>
		/// The equal.
		/// </summary>
		[Description ("=")]
		Equal,
		
		/// <summary>
		/// The not equal.
		/// </summary>
		[Description ("<>")]
		NotEqual,
		
		/// <summary>
		/// The less than.
		/// </summary>
		[Description ("<")]
		LessThan,
		
		/// <summary>
		/// The less than or equal.
		/// </summary>
		[Description ("<=")]
		LessThanOrEqual,
		
		/// <summary>
		/// The greater than.
		/// </summary>
		[Description (">")]
		GreaterThan,
		
		/// <summary>
		/// The greater than or equal.
		/// </summary>
		[Description (">=")]
		GreaterThanOrEqual
	}
}
