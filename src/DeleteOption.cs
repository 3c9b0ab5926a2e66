using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Delete option.
	/// </summary>
	public enum DeleteOption
	{
		/// <summary>
		/// The typed primary key.
		/// </summary>
		[Description ("Delete by primary key")]
		ByPrimaryKey,
		
		/// <summary>
		/// The typed foreign key.
		/// </summary>
		[Description ("Delete by foreign key")]
		ByForeignKey
	}
}
