using System;
using System.ComponentModel.DataAnnotations;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Validation
{
	/// <summary>
	/// Wizard data model validation attribute that checks is the valie type Integer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
	public class IsIntegerAttribute : ValidationAttribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public IsIntegerAttribute()
		{
		}

		/// <summary>
		/// Is the string value Integer or not.
		/// </summary>
		/// <param name="value">
		/// Source value to check.
		/// </param>
		/// <returns>
		/// True for success(valid value), False for failure(invalid value).
		/// </returns>
		public override bool IsValid(object value)
		{
			// Non-string values become null here and are therefore reported as valid.
			var stringValue = value as string;
			int intValue;
			// Null and empty count as valid so optional fields pass; TryParse uses the current
			// culture and rejects values outside the Int32 range, such as "2147483648".
			return string.IsNullOrEmpty(stringValue) || int.TryParse(stringValue, out intValue);
		}
	}
}
