using System;
using System.ComponentModel.DataAnnotations;

namespace Garletor.Platform.UI.Validation
{
	/// <summary>
	/// Validation attribute of a view model's text property that must hold a whole number. It stands in this assembly,
	/// the one that uses it: in 300, which holds the rest of the namespace's parent, the namespace would hide the
	/// platform's Validation class from its code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
	public class IsIntegerAttribute : ValidationAttribute
	{
		/// <summary>
		/// Empty text passes (a Required attribute beside it reports it); other text passes when it reads as an
		/// integer.
		/// </summary>
		public override bool IsValid(object value)
		{
			var stringValue = value as string;
			return string.IsNullOrEmpty(stringValue) || int.TryParse(stringValue, out _);
		}
	}
}
