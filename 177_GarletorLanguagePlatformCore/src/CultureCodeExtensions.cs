using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// Language rules of a culture code.
	/// </summary>
	public static class CultureCodeExtensions
	{
		/// <summary>
		/// Whether the culture's words are separated by blanks (false for Japanese, Chinese, Thai, Khmer).
		/// </summary>
		public static bool UseBlankAsWordSeparator(this CultureCode cultureCode)
		{
			return new Language(cultureCode.Name).UseBlankAsWordSeparator;
		}
	}
}
