using System;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// The language an XLIFF language attribute (srcLang, trgLang) names.
	/// </summary>
	public class XliffLanguageService : IXliffLanguageService
	{
		/// <summary>
		/// Null for an empty value or one that names no language.
		/// </summary>
		public Language DetectLanguageFromString(string languageAbbreviation)
		{
			if (string.IsNullOrWhiteSpace(languageAbbreviation))
			{
				return null;
			}

			try
			{
				var language = new Language(languageAbbreviation.Trim());
				return language.IsValid ? language : null;
			}
			catch (ArgumentException)
			{
				return null;
			}
		}
	}
}
