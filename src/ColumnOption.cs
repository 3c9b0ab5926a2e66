using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Column option.
	/// </summary>
	public enum ColumnOption
	{
		/// <summary>
		/// The none.
		/// </summary>
		[Description ("None")]
		None,

		/// <summary>
		/// The primary key.
		/// </summary>
		[Description ("Primary key")]
		PrimaryKey,
		
		/// <summary>
		/// The foreign key.
		/// </summary>
		[Description ("Foreign key")]
		ForeignKey,
		
		/// <summary>
		/// The lookup.
		/// </summary>
		[Description ("Lookup field")]
		Lookup
	}
}
