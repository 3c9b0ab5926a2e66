using System;
using System.Data;
using System.Reflection;

namespace dogd
{
	/// <summary>
	/// Column metadata: one property mapped by a <see cref="dogd.ColumnAttribute"/>.
	/// </summary>
	public class ColumnMetadata
	{
		/// <summary>
		/// The mapped property.
		/// </summary>
		PropertyInfo property;

		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.ColumnMetadata"/> class.
		/// </summary>
		/// <param name='property'>
		/// The mapped property.
		/// </param>
		/// <param name='column'>
		/// The property's column attribute.
		/// </param>
		public ColumnMetadata (PropertyInfo property, ColumnAttribute column)
		{
			this.property = property;
			this.Name = column.ColumnName;
			this.StorageType = column.StorageType;
			if (column.IsPrimaryKey) {
				this.Option = ColumnOption.PrimaryKey;
			} else if (column.IsForeignKey) {
				this.Option = ColumnOption.ForeignKey;
			} else if (column.IsLookup) {
				this.Option = ColumnOption.Lookup;
			}
		}

		/// <summary>
		/// Gets the column's name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the type the column's values are stored as.
		/// </summary>
		public DbType StorageType { get; private set; }

		/// <summary>
		/// Gets whether the column is the primary key, a foreign key, a lookup or none of them.
		/// </summary>
		public ColumnOption Option { get; private set; }

		/// <summary>
		/// Gets the property's value on the specified instance.
		/// </summary>
		/// <returns>
		/// The value.
		/// </returns>
		/// <param name='instance'>
		/// Instance.
		/// </param>
		public object GetValue (object instance)
		{
			return this.property.GetValue (instance);
		}

		/// <summary>
		/// Sets the property on the specified instance to a column value, converted to the
		/// property's type; a database null sets the type's default.
		/// </summary>
		/// <param name='instance'>
		/// Instance.
		/// </param>
		/// <param name='value'>
		/// The column value.
		/// </param>
		public void SetValue (object instance, object value)
		{
			if (value == DBNull.Value) value = null;
			if (value != null) value = Convert.ChangeType (value, this.property.PropertyType);
			this.property.SetValue (instance, value);
		}
	}
}
