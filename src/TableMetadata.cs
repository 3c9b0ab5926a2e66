using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace dogd
{
	/// <summary>
	/// Table metadata: the table that a type maps to, read from its properties' column attributes.
	/// </summary>
	public class TableMetadata
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="dogd.TableMetadata"/> class.
		/// </summary>
		/// <param name='type'>
		/// The mapped type.
		/// </param>
		public TableMetadata (Type type)
		{
			this.Name = type.Name;
			this.Columns = (from p in type.GetProperties ()
				let column = p.GetCustomAttribute<ColumnAttribute> ()
				where column != null
				select new ColumnMetadata (p, column)).ToList ().AsReadOnly ();
		}

		/// <summary>
		/// Gets the table's name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the columns, in the order their properties are declared.
		/// </summary>
		public ReadOnlyCollection<ColumnMetadata> Columns { get; private set; }

		/// <summary>
		/// Gets the names of all columns.
		/// </summary>
		public ReadOnlyCollection<string> ColumnNames {
			get { return this.Format ("{0}", ParameterOption.IncludePrimaryKey); }
		}

		/// <summary>
		/// Gets the names of the columns an insert writes: all but the primary key.
		/// </summary>
		public ReadOnlyCollection<string> InsertableColumnNames {
			get { return this.Format ("{0}", ParameterOption.ExcludePrimaryKey); }
		}

		/// <summary>
		/// Gets the parameters of the columns an insert writes.
		/// </summary>
		public ReadOnlyCollection<string> InsertableParameters {
			get { return this.Format ("@{0}", ParameterOption.ExcludePrimaryKey); }
		}

		/// <summary>
		/// Gets the assignments an update writes: column = @column for all but the primary key.
		/// </summary>
		public ReadOnlyCollection<string> FormattedParameterStrings {
			get { return this.Format ("{0} = @{0}", ParameterOption.ExcludePrimaryKey); }
		}

		/// <summary>
		/// Gets the filters on the primary key.
		/// </summary>
		public FilterByCollection PrimaryKeyFilters {
			get { return this.Filters (ColumnOption.PrimaryKey); }
		}

		/// <summary>
		/// Gets the filters on the foreign keys.
		/// </summary>
		public FilterByCollection ForeignKeyFilters {
			get { return this.Filters (ColumnOption.ForeignKey); }
		}

		/// <summary>
		/// Gets the filters on the lookup fields.
		/// </summary>
		public FilterByCollection LookupFilters {
			get { return this.Filters (ColumnOption.Lookup); }
		}

		/// <summary>
		/// Gets the columns, with or without the primary key.
		/// </summary>
		/// <returns>
		/// The columns.
		/// </returns>
		/// <param name='option'>
		/// Whether the primary key is included.
		/// </param>
		public IEnumerable<ColumnMetadata> WrittenColumns (ParameterOption option)
		{
			return this.Columns.Where (c => option == ParameterOption.IncludePrimaryKey || c.Option != ColumnOption.PrimaryKey);
		}

		/// <summary>
		/// Formats the name of each column, with or without the primary key.
		/// </summary>
		/// <returns>
		/// The formatted names.
		/// </returns>
		/// <param name='format'>
		/// Format, {0} standing for the name.
		/// </param>
		/// <param name='option'>
		/// Whether the primary key is included.
		/// </param>
		ReadOnlyCollection<string> Format (string format, ParameterOption option)
		{
			return this.WrittenColumns (option)
				.Select (c => string.Format (format, c.Name))
				.ToList ().AsReadOnly ();
		}

		/// <summary>
		/// Gets the columns of the specified option.
		/// </summary>
		/// <returns>
		/// The columns.
		/// </returns>
		/// <param name='option'>
		/// Column option.
		/// </param>
		public IEnumerable<ColumnMetadata> ColumnsOf (ColumnOption option)
		{
			return this.Columns.Where (c => c.Option == option);
		}

		/// <summary>
		/// Makes an equality filter for each column of the specified option.
		/// </summary>
		/// <returns>
		/// The filters; empty where no column has the option.
		/// </returns>
		/// <param name='option'>
		/// Column option.
		/// </param>
		FilterByCollection Filters (ColumnOption option)
		{
			FilterByCollection filters = new FilterByCollection ();
			foreach (ColumnMetadata column in this.ColumnsOf (option)) {
				filters.Add (new FilterBy (column.Name, FilterOperator.Equal));
			}
			return filters;
		}
	}
}
