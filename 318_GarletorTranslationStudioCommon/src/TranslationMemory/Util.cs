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
	}
}
