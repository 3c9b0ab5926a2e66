using System.ComponentModel;

namespace dogd
{
	/// <summary>
	/// Parameter option.
	/// </summary>
	public enum ParameterOption
	{
		/// <summary>
		/// Excludes the primary key.
		/// </summary>
		[Description ("Exclude primary key")]
		ExcludePrimaryKey,
		
		/// <summary>
		/// Includes the primary key.
		/// </summary>
		[Description ("Include primary key")]
		IncludePrimaryKey
	}
}
