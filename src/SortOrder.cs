using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Order by option.
	/// </summary>
	public enum SortOrder
	{
		/// <summary>
		/// Ascending order.
		/// </summary>
		[Description ("ASC")]
		Ascending,
		
		/// <summary>
		/// Descending order.
		/// </summary>
		[Description ("DESC")]
		Descending,
	}
}
