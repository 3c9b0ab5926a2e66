using System.Data.Common;

namespace dogd
{
	/// <summary>
	/// Parameter factory.
	/// </summary>
	public interface IParameterFactory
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
		DbParameter CreateReadParameter (Key key, ColumnMetadata metadata);
		
		/// <summary>
		/// Create a new parameter from the specified key value.
		/// </summary>
		/// <param name="id">
		/// Identifier.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		DbParameter CreateReadParameter (string id, ColumnMetadata metadata);
		
		/// <summary>
		/// Create a new parameter from the specified value.
		/// </summary>
		/// <param name="value">
		/// Value.
		/// </param>
		/// <param name="metadata">
		/// Metadata.
		/// </param>
		DbParameter CreateWriteParameter (object value, ColumnMetadata metadata);
	}
}
