using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace dogd
{
	/// <summary>
	/// Sql statement generator.
	/// </summary>
	public class SqlStatementGenerator
	{
		/// <summary>
		/// The metadata.
		/// </summary>
		TableMetadata metadata;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.SqlStatementGenerator"/> class.
		/// </summary>
		/// <param name='model'>
		/// Model.
		/// </param>
		public SqlStatementGenerator (TableMetadata model)
		{
			this.Metadata = model;
		}
		
		/// <summary>
		/// Gets or sets the metadata.
		/// </summary>
		/// <value>
		/// The metadata.
		/// </value>
		TableMetadata Metadata {
			get { return this.metadata; } set { this.metadata = value; }
		}
		
		/// <summary>
		/// Selects all.
		/// </summary>
		/// <returns>
		/// SELECT * WHERE.
		/// </returns>
		public string SelectAll ()
		{
			// Passing null filters and null order yields a bare SELECT of all columns with no
			// WHERE or ORDER BY clause.
			return Select (this.Metadata, null, null);
		}
		
		/// <summary>
		/// Selects all ordered by the specified field.
		/// </summary>
		/// <param name='order'>
		/// OrderBy instance.
		/// </param>
		/// <returns>
		/// SELECT * WHERE.
		/// </returns>
		public string SelectAll (OrderBy order)
		{
			return Select (this.Metadata, null, order);
		}
		
		/// <summary>
		/// Selects using the 'lookup' fields
		/// </summary>
		/// <returns>
		/// SELECT [fields] WHERE [lookups].
		/// </returns>
		public string Select ()
		{
			// Lookup, primary key and foreign key selects refuse to run without filters, since an
			// empty collection would produce no WHERE clause and the statement would read every
			// row.
			FilterByCollection f = this.Metadata.LookupFilters;
			if (f.Count == 0) throw new NotSupportedException ("No Lookups set for this type");
			return Select (this.Metadata, f, null);
		}
		
		/// <summary>
		/// Selects using either the primary or the foreign key.
		/// </summary>
		/// <returns>
		/// SELECT [fields] WHERE [primary or foreign keys].
		/// </returns>
		/// <param name='option'>
		/// Option.
		/// </param>
		public string Select (SelectOption option)
		{
			FilterByCollection f;
			// Any value other than ByPrimaryKey falls through to the foreign key filters.
			if (option == SelectOption.ByPrimaryKey) {
				f = this.Metadata.PrimaryKeyFilters;
			} else {
				f = this.Metadata.ForeignKeyFilters;
			}
			if (f.Count == 0) throw new NotSupportedException ("No Lookups set for this type");
			return Select (this.Metadata, f, null);
		}
		
		/// <summary>
		/// Selects using the specified filters.
		/// </summary>
		/// <returns>
		/// SELECT [fields] WHERE [filters].
		/// </returns>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		public string Select (FilterByCollection filters)
		{
			return Select (this.Metadata, filters, null);
		}
		
		/// <summary>
		/// Select the specified table, filters and order.
		/// </summary>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		/// <param name='order'>
		/// Order.
		/// </param>
		static string Select (TableMetadata table, FilterByCollection filters, OrderBy order)
		{
			// The column list is written out explicitly rather than as *, so the result columns
			// follow the order of table.ColumnNames.
			ReadOnlyCollection<string> columnNames = table.ColumnNames;
			
			StringBuilder sb = new StringBuilder ();
			sb.Append ("SELECT ");
			sb.Append (String.Join (", ", columnNames.ToArray ()));
			sb.AppendFormat (" FROM {0}", table.Name);
			// Where returns an empty string for null or empty filters, so it can always be
			// appended.
			sb.Append (Where (filters));
			
			// The order clause must come after the WHERE clause; OrderBy prefixes a space so the
			// text joins cleanly.
			if (order != null) sb.Append (OrderBy (order));
			
			return sb.ToString ();
		}
		
		/// <summary>
		/// Where the specified filters.
		/// </summary>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		static string Where (FilterByCollection filters)
		{
			StringBuilder sb = new StringBuilder ();
			
			// Filters are joined with AND only; each filter renders its own text through ToString,
			// so for two filters the clause reads " WHERE a AND b".
			if (filters != null && filters.Count > 0) {
				
				sb.Append (" WHERE ");

				List<string> f = new List<string> ();
				foreach (FilterBy filter in filters) {
					f.Add (filter.ToString ());
				}
				sb.Append (String.Join (" AND ", f.ToArray ()));
			}
			
			return sb.ToString ();
		}
		
		/// <summary>
		/// Insert this instance.
		/// </summary>
		/// <returns>
		/// INSERT INTO [table].
		/// </returns>
		public string Insert ()
		{
			ReadOnlyCollection<string> names = this.Metadata.InsertableColumnNames;
			ReadOnlyCollection<string> parameters = this.Metadata.InsertableParameters;
			
			StringBuilder sb = new StringBuilder ();
			sb.AppendFormat ("INSERT INTO {0} ( ", this.Metadata.Name);
			sb.Append (String.Join (", ", names.ToArray ()));
			sb.Append (" ) VALUES ( ");
			sb.Append (String.Join (", ", parameters.ToArray ()));
			sb.Append (" )");
			
			// The second statement returns the rowid SQLite gave the new row, letting the caller
			// read the generated key from the same command.
			sb.Append ("; SELECT last_insert_rowid() ");
			
			return sb.ToString ();
		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		/// <returns>
		/// UPDATE [table] SET [columns] WHERE [primary key]
		/// </returns>
		public string Update ()
		{
			FilterByCollection f = this.Metadata.PrimaryKeyFilters;
			// Updating by primary key needs at least one key filter, or every row would be
			// updated.
			if (f.Count == 0) throw new NotSupportedException ("No Lookups set for this type");
			return Update (this.Metadata, f);
		}

		/// <summary>
		/// Update using the specified filters.
		/// </summary>
		/// <returns>
		/// UPDATE [table] SET [columns] WHERE [filters]
		/// </returns>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		public string Update (FilterByCollection filters)
		{
			// Unlike the primary key overload, this one accepts empty or null filters, which
			// produce an UPDATE with no WHERE clause.
			return Update (this.Metadata, filters);
		}
		
		/// <summary>
		/// Update the specified table and filters.
		/// </summary>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		public static string Update (TableMetadata table, FilterByCollection filters)
		{
			ReadOnlyCollection<string> formattedParameters =
				table.FormattedParameterStrings;
			
			StringBuilder sb = new StringBuilder ();
			
			sb.AppendFormat ("UPDATE {0} SET ", table.Name);
			sb.Append (String.Join (", ", formattedParameters.ToArray ()));
			// The SET list comes from table.FormattedParameterStrings, so any column excluded
			// there is never written.
			sb.Append (Where (filters));
						
			return sb.ToString ();
		}
		
		/// <summary>
		/// Delete this instance.
		/// </summary>
		/// <returns>
		/// DELETE [table] WHERE [primary key]
		/// </returns>
		public string Delete ()
		{
			// Delete with a table that has no primary key filters throws in the static overload
			// below rather than emitting an unfiltered DELETE.
			return Delete(this.Metadata, this.Metadata.PrimaryKeyFilters);
		}
		
		/// <summary>
		/// Delete the specified option.
		/// </summary>
		/// <returns>
		/// DELETE [table] WHERE [primary key]
		/// or
		/// DELETE [table] WHERE [foreign key]
		/// </returns>
		/// <param name='option'>
		/// DeleteOption.
		/// </param>
		public string Delete (DeleteOption option)
		{
			FilterByCollection f;
			if (option == DeleteOption.ByPrimaryKey) {
				f = this.Metadata.PrimaryKeyFilters;
			} else {
				f = this.Metadata.ForeignKeyFilters;
			}
			return Delete (this.Metadata, f);
		}
		
		/// <summary>
		/// Delete the specified filters.
		/// </summary>
		/// <returns>
		/// DELETE [table] WHERE [filters]
		/// </returns>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		public string Delete (FilterByCollection filters)
		{
			return Delete (this.Metadata, filters);
		}
		
		/// <summary>
		/// Delete the specified table and filters.
		/// </summary>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		static string Delete (TableMetadata table, FilterByCollection filters)
		{
			StringBuilder sb = new StringBuilder ();
			// The trailing space here plus the leading space from Where leaves a double space
			// before WHERE, which SQL ignores.
			sb.AppendFormat ("DELETE FROM {0} ", table.Name);
			// A DELETE is never generated without a WHERE clause; a null collection fails here as
			// well, before Where can treat it as empty.
			if (filters.Count == 0) throw new NotSupportedException ("No Lookups set for this type");
			sb.Append (Where (filters));
			return sb.ToString ();
		}
		
		/// <summary>
		/// Writes the ORDER BY clause of the specified order.
		/// </summary>
		/// <returns>
		/// The clause, led by a space.
		/// </returns>
		/// <param name='order'>
		/// Order.
		/// </param>
		public static string OrderBy (OrderBy order)
		{
			StringBuilder sb = new StringBuilder ();
			sb.AppendFormat (" {0}", order.ToString ());
			return sb.ToString ();
		}
		
		/// <summary>
		/// Counts the first lookup record.
		/// </summary>
		/// <returns>
		/// SELECT COUNT(*) WHERE
		/// </returns>
		public string Count ()
		{
			// This indexes the first lookup filter directly, so a table with no lookups fails with
			// an index exception rather than NotSupportedException. Only the filter's Name is
			// used, as the counted column; no WHERE clause is added.
			return Count (this.Metadata, this.Metadata.LookupFilters [0], null);
		}
		
		/// <summary>
		/// Counts by the specified countField and filters.
		/// </summary>
		/// <returns>
		/// SELECT COUNT(countField) or SELECT COUNT(*) WHERE.
		/// </returns>
		/// <param name='countField'>
		/// Count field.
		/// </param>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		public string Count (FilterBy countField, FilterByCollection filters)
		{
			return Count (this.Metadata, countField, filters);
		}
		
		/// <summary>
		/// Count the specified table, countField and filters.
		/// </summary>
		/// <returns>
		/// SELECT COUNT(countField) or SELECT COUNT(*) WHERE.
		/// </returns>
		/// <param name='table'>
		/// Table.
		/// </param>
		/// <param name='countField'>
		/// Count field.
		/// </param>
		/// <param name='filters'>
		/// Filters.
		/// </param>
		static string Count (TableMetadata table, FilterBy countField, FilterByCollection filters)
		{
			StringBuilder sb = new StringBuilder ();

			sb.Append ("SELECT ");
			// A null countField counts all rows with COUNT(*); otherwise COUNT(column) skips rows
			// where that column is NULL.
			if (countField != null) {
				sb.AppendFormat ("COUNT({0}) ", countField.Name);
			} else {
				sb.Append ("COUNT(*) ");
			}
			
			sb.AppendFormat ("FROM {0} ", table.Name);
			sb.Append (Where (filters));
			
			return sb.ToString ();
		}		
	}
}
