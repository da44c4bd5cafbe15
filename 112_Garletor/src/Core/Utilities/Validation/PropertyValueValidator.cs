/*
 * Runs the DataAnnotations validation attributes of the property whose getter or setter called
 * Validate, finding that property through the caller's stack frame and throwing at the first
 * failing rule.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
namespace Garletor.Core.Utilities.Validation
{
public static class PropertyValueValidator
{
	public static void Validate(object instance, object value)
	{
		var stackTrace = new StackTrace();
		var method = stackTrace.GetFrame(1).GetMethod();

		if (!method.IsSpecialName)
			return;

		if (method.Name.StartsWith("set_") || method.Name.StartsWith("get_"))
		{
			// Drops the four-character accessor prefix, e.g. set_Name gives Name.
			var propertyName = method.Name.Substring(4);
			var pi = method.DeclaringType.GetProperty(propertyName);
			var validationAttributes = pi.GetCustomAttributes(typeof(ValidationAttribute), false);
			foreach (ValidationAttribute va in validationAttributes)
				va.Validate(value, new ValidationContext(instance, null, null));
		}
	}
}
}
