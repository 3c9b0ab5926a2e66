using System;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace dogd
{
	/// <summary>
	/// Makes the SQLite parameters of the generated statements, each named after its column.
	/// </summary>
	public class SqliteParameterFactory : IParameterFactory
	{
		/// <summary>
		/// Create a new parameter from the specified Key.
		/// </summary>
		/// <param name="key">
		/// Key.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		public DbParameter CreateReadParameter (Key key, ColumnMetadata metadata)
		{
			return this.CreateParameter (key.Value, metadata);
		}

		/// <summary>
		/// Create a new parameter from the specified key value.
		/// </summary>
		/// <param name="id">
		/// Identifier.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		public DbParameter CreateReadParameter (string id, ColumnMetadata metadata)
		{
			return this.CreateParameter (id, metadata);
		}

		/// <summary>
		/// Create a new parameter from the specified value.
		/// </summary>
		/// <param name="value">
		/// Value.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		public DbParameter CreateWriteParameter (object value, ColumnMetadata metadata)
		{
			return this.CreateParameter (value, metadata);
		}

		/// <summary>
		/// Create a parameter named @ and the column's name, of the column's storage type.
		/// </summary>
		/// <param name="value">
		/// Value; null is stored as a database null.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		DbParameter CreateParameter (object value, ColumnMetadata metadata)
		{
			SqliteParameter parameter = new SqliteParameter ("@" + metadata.Name, value ?? DBNull.Value);
			parameter.DbType = metadata.StorageType;
			return parameter;
		}
	}
}
