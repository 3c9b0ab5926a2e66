using System;
using System.ComponentModel;
using System.Reflection;

namespace dogd
{
	/// <summary>
	/// Reads the [Description] text of an enumeration value.
	/// </summary>
	static class EnumDescription
	{
		/// <summary>
		/// Gets the description of the specified value.
		/// </summary>
		/// <returns>
		/// The [Description] text.
		/// </returns>
		/// <param name='value'>
		/// Value.
		/// </param>
		public static string Of (Enum value)
		{
			FieldInfo field = value.GetType ().GetField (value.ToString ());
			return field.GetCustomAttribute<DescriptionAttribute> ().Description;
		}
	}
}
