using System;
using System.Data;

namespace dogd
{
	/// <summary>
	/// Foreign key column attribute.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public sealed class ForeignKeyColumnAttribute : ColumnAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.ForeignKeyColumnAttribute"/> class.
		/// </summary>
		/// <param name='columnName'>
		/// Column name.
		/// </param>
		public ForeignKeyColumnAttribute(string columnName) : base(columnName) 
		{
			// Foreign keys are always stored as 32-bit integers, overriding whatever storage type
			// the base attribute set.
			this.IsForeignKey = true;
			this.StorageType = DbType.Int32;
		}
	}
}
