using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// An enumeration which specifies the CRUD operations.
	/// </summary>
	public enum CrudOption
	{
		/// <summary>
		/// Select.
		/// </summary>
		[Description ("Select")]
		Select,
		
		/// <summary>
		/// Select by Id.
		/// </summary>
		[Description ("Select by Id")]
		SelectById,

		/// <summary>
		/// Select the specified database and uniquely identifies the row.
		/// </summary>
		[Description ("Select by primary key")]
		SelectByPrimaryKey,
		
		/// <summary>
		/// Select by foreign key.
		/// </summary>
		[Description ("Select by foreign key")]
		SelectByForeignKey,
		
		/// <summary>
		/// Select the specified fuzzy database.
		/// </summary>
		[Description ("Select by name")]
		SelectByName,
		
		/// <summary>
		/// Select by status.
		/// </summary>
		[Description ("Select by status")]
		SelectByStatus,
		
		/// <summary>
		/// Select by status2.
		/// </summary>
		[Description ("Select by status 2")]
		SelectByStatus2,

		/// <summary>
		/// Select the number of rows which contain a column value that matches the key;
		/// usually the foreign key.
		/// </summary>
		[Description ("Select count")]
		SelectCount,
		
		/// <summary>
		/// Insert the specified new local instance.
		/// </summary>
		[Description ("Insert")]
		Insert,
		
		/// <summary>
		/// Update the specified new local instance.
		/// </summary>
		[Description ("Update")]
		Update,
		
		/// <summary>
		/// Delete the specified database and uniquely identifies the row.
		/// </summary>
		[Description ("Delete")]
		Delete,
		
		/// <summary>
		/// Delete all rows which contain a column value that matches the key;
		/// usually the foreign key.
		/// </summary>
		[Description ("Delete by foreign key")]
		DeleteByForeignKey
	}
}
