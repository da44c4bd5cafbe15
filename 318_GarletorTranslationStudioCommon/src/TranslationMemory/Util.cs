using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public static class Util
	{
		/// <summary>
		/// The filter as the user reads and writes it: its expression text, which the filter expression parser reads
		/// back.
		/// </summary>
		public static string GetFilterExpressionDisplayString(FilterExpression filterExpression)
		{
			return filterExpression.ToString();
		}

		/// <summary>
		/// A field's value as the user reads it: its value string (several values quoted and separated by commas).
		/// </summary>
		public static string GetFieldValueDisplayString(FieldValue fieldValue)
		{
			return fieldValue.GetValueString();
		}

		/// <summary>
		/// Field values as the user reads them: each field's name and value, separated by semicolons.
		/// </summary>
		public static string GetFieldValuesDisplayString(Garletor.LanguagePlatform.TranslationMemory.FieldValues fieldValues)
		{
			return string.Join("; ", fieldValues.Select(fieldValue => fieldValue.Name + ": " + GetFieldValueDisplayString(fieldValue)));
		}
	}
}
