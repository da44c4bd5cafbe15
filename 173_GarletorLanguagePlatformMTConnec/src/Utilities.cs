using System.Globalization;

namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
	static class Utilities
	{
		/// <summary>
		/// The service names a language by its three-letter ISO 639-2 code ("eng", "deu").
		/// </summary>
		public static string GetLanguageIdentifier(CultureInfo culture)
		{
			return culture.ThreeLetterISOLanguageName;
		}
	}
}
