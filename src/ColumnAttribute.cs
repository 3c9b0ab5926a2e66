using System;
using System.Data;

namespace dogd
{
	/// <summary>
	/// Column attribute: maps a property to a column of the table.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public class ColumnAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.ColumnAttribute"/> class.
		/// </summary>
		/// <param name='columnName'>
		/// Column name.
		/// </param>
		public ColumnAttribute (string columnName)
		{
			this.ColumnName = columnName;
			this.StorageType = DbType.String;
		}

		/// <summary>
		/// Gets the column's name.
		/// </summary>
		public string ColumnName { get; private set; }

		/// <summary>
		/// Gets or sets the type the column's values are stored as.
		/// </summary>
		public DbType StorageType { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the column is the primary key.
		/// </summary>
		public bool IsPrimaryKey { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the column is a foreign key.
		/// </summary>
		public bool IsForeignKey { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the column is a lookup field.
		/// </summary>
		public bool IsLookup { get; set; }
	}
}
