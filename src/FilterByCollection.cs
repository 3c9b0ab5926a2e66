using System.Collections.ObjectModel;

namespace dogd
{
	/// <summary>
	/// Filter by collection.
	/// </summary>
	public class FilterByCollection : Collection<FilterBy>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.FilterByCollection"/> class.
		/// </summary>
		public FilterByCollection ()
		{
		}
	}
}
