using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Select option.
	/// </summary>
	public enum SelectOption
	{
		/// <summary>
		/// Selects the primary key.
		/// </summary>
		[Description ("Select by primary key")]
		ByPrimaryKey,
		
		/// <summary>
		/// Selects the foreign key.
		/// </summary>
		[Description ("Select by foreign key")]
		ByForeignKey
	}
}
