using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace dogd
{
	/// <summary>
	/// A repository on a SQLite database, running the statements of a
	/// <see cref="dogd.SqlStatementGenerator"/>.
	/// </summary>
	public class SqliteRepository : IRepository
	{
		/// <summary>
		/// The connection string.
		/// </summary>
		string connectionString;

		/// <summary>
		/// The parameter factory.
		/// </summary>
		IParameterFactory parameterFactory = new SqliteParameterFactory ();

		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.SqliteRepository"/> class.
		/// </summary>
		/// <param name='connectionString'>
		/// Connection string, for example Data Source=people.db.
		/// </param>
		public SqliteRepository (string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Runs the specified schema script on the database.
		/// </summary>
		/// <param name='sqlText'>
		/// The schema script.
		/// </param>
		public void CreateNewRepository (string sqlText)
		{
			this.Execute (sqlText, Enumerable.Empty<DbParameter> (), c => c.ExecuteNonQuery ());
		}

		/// <summary>
		/// Inserts the specified new instance.
		/// </summary>
		/// <returns>
		/// The new row's key.
		/// </returns>
		/// <param name='newInstance'>
		/// New instance.
		/// </param>
		public int Put<T> (T newInstance) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Insert ();
			return Convert.ToInt32 (this.Execute (sql, this.WriteParameters (table, newInstance, ParameterOption.ExcludePrimaryKey), c => c.ExecuteScalar ()));
		}

		/// <summary>
		/// Reads the row whose primary key is the specified text.
		/// </summary>
		/// <returns>
		/// The row, or default (T) where none matches.
		/// </returns>
		/// <param name='guid'>
		/// The primary key's text.
		/// </param>
		public T Read<T> (string guid) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			return this.Read<T> (table, table.ColumnsOf (ColumnOption.PrimaryKey).Select (c => this.parameterFactory.CreateReadParameter (guid, c)));
		}

		/// <summary>
		/// Reads the row uniquely identified by the primary key.
		/// </summary>
		/// <returns>
		/// The row, or default (T) where none matches.
		/// </returns>
		/// <param name='primaryKey'>
		/// Primary key.
		/// </param>
		public T Read<T> (Key primaryKey) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			return this.Read<T> (table, this.KeyParameters (table, ColumnOption.PrimaryKey, primaryKey));
		}

		/// <summary>
		/// Reads all rows.
		/// </summary>
		/// <returns>
		/// The rows.
		/// </returns>
		public ReadOnlyCollection<T> ReadAll<T> () where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			return this.Query<T> (table, new SqlStatementGenerator (table).SelectAll (), Enumerable.Empty<DbParameter> ());
		}

		/// <summary>
		/// Reads the rows whose lookup fields equal the search term.
		/// </summary>
		/// <returns>
		/// The rows.
		/// </returns>
		/// <param name='searchTerm'>
		/// Search term.
		/// </param>
		public ReadOnlyCollection<T> Search<T> (string searchTerm) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Select ();
			return this.Query<T> (table, sql, table.ColumnsOf (ColumnOption.Lookup).Select (c => this.parameterFactory.CreateReadParameter (searchTerm, c)));
		}

		/// <summary>
		/// Reads all rows whose foreign key matches the key.
		/// </summary>
		/// <returns>
		/// The rows.
		/// </returns>
		/// <param name='foreignKey'>
		/// Foreign key.
		/// </param>
		public ReadOnlyCollection<T> ReadAll<T> (Key foreignKey) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Select (SelectOption.ByForeignKey);
			return this.Query<T> (table, sql, this.KeyParameters (table, ColumnOption.ForeignKey, foreignKey));
		}

		/// <summary>
		/// Updates the row of the specified instance, found by its primary key.
		/// </summary>
		/// <param name='existingInstance'>
		/// Existing instance.
		/// </param>
		public void Update<T> (T existingInstance) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Update ();
			this.Execute (sql, this.WriteParameters (table, existingInstance, ParameterOption.IncludePrimaryKey), c => c.ExecuteNonQuery ());
		}

		/// <summary>
		/// Deletes the row uniquely identified by the primary key.
		/// </summary>
		/// <param name='primaryKey'>
		/// Primary key.
		/// </param>
		public void Remove<T> (Key primaryKey) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Delete ();
			this.Execute (sql, this.KeyParameters (table, ColumnOption.PrimaryKey, primaryKey), c => c.ExecuteNonQuery ());
		}

		/// <summary>
		/// Deletes all rows whose foreign key matches the key.
		/// </summary>
		/// <param name='foreignKey'>
		/// Foreign key.
		/// </param>
		public void RemoveAll<T> (Key foreignKey) where T : new()
		{
			TableMetadata table = new TableMetadata (typeof (T));
			string sql = new SqlStatementGenerator (table).Delete (DeleteOption.ByForeignKey);
			this.Execute (sql, this.KeyParameters (table, ColumnOption.ForeignKey, foreignKey), c => c.ExecuteNonQuery ());
		}

		/// <summary>
		/// Makes a read parameter of the key for each column of the specified option.
		/// </summary>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='option'>
		/// Column option.
		/// </param>
		/// <param name='key'>
		/// Key.
		/// </param>
		IEnumerable<DbParameter> KeyParameters (TableMetadata table, ColumnOption option, Key key)
		{
			return table.ColumnsOf (option).Select (c => this.parameterFactory.CreateReadParameter (key, c));
		}

		/// <summary>
		/// Makes a write parameter of the instance's value for each column written.
		/// </summary>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='instance'>
		/// Instance.
		/// </param>
		/// <param name='option'>
		/// Whether the primary key is written.
		/// </param>
		IEnumerable<DbParameter> WriteParameters (TableMetadata table, object instance, ParameterOption option)
		{
			return table.WrittenColumns (option).Select (c => this.parameterFactory.CreateWriteParameter (c.GetValue (instance), c));
		}

		/// <summary>
		/// Reads the first row that the primary key select gives.
		/// </summary>
		/// <returns>
		/// The row, or default (T) where none matches.
		/// </returns>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='parameters'>
		/// The primary key's parameters.
		/// </param>
		T Read<T> (TableMetadata table, IEnumerable<DbParameter> parameters) where T : new()
		{
			string sql = new SqlStatementGenerator (table).Select (SelectOption.ByPrimaryKey);
			return this.Query<T> (table, sql, parameters).FirstOrDefault ();
		}

		/// <summary>
		/// Runs a select and fills a new T from each row.
		/// </summary>
		/// <returns>
		/// The rows.
		/// </returns>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='sql'>
		/// The select statement.
		/// </param>
		/// <param name='parameters'>
		/// Parameters.
		/// </param>
		ReadOnlyCollection<T> Query<T> (TableMetadata table, string sql, IEnumerable<DbParameter> parameters) where T : new()
		{
			return this.Execute (sql, parameters, command => {
				List<T> rows = new List<T> ();
				using (SqliteDataReader reader = command.ExecuteReader ()) {
					while (reader.Read ()) {
						T row = new T ();
						// The select lists the columns in the order of table.Columns.
						for (int i = 0; i < table.Columns.Count; i++) {
							table.Columns [i].SetValue (row, reader.GetValue (i));
						}
						rows.Add (row);
					}
				}
				return rows.AsReadOnly ();
			});
		}

		/// <summary>
		/// Runs a command on a new connection.
		/// </summary>
		/// <returns>
		/// What the action gives.
		/// </returns>
		/// <param name='sql'>
		/// The statement.
		/// </param>
		/// <param name='parameters'>
		/// Parameters.
		/// </param>
		/// <param name='action'>
		/// What runs the command.
		/// </param>
		TResult Execute<TResult> (string sql, IEnumerable<DbParameter> parameters, Func<SqliteCommand, TResult> action)
		{
			using (SqliteConnection connection = new SqliteConnection (this.connectionString)) {
				connection.Open ();
				using (SqliteCommand command = connection.CreateCommand ()) {
					command.CommandText = sql;
					command.Parameters.AddRange (parameters.ToArray ());
					return action (command);
				}
			}
		}
	}
}
