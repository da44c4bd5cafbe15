using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// Synchronous forms of the culture metadata manager's lookups.
	/// </summary>
	public static class CultureMetadataManagerExtensions
	{
		/// <summary>
		/// Null for a code the registry does not know.
		/// </summary>
		public static StableCultureInfo GetStableCultureInfo(this ICultureMetadataManager cultureMetadataManager, string languageCode)
		{
			try
			{
				return LegacyAsyncHelpers.WrapAsyncCode(() => cultureMetadataManager.GetStableCultureInfoAsync(languageCode));
			}
			catch (UnsupportedLanguageException)
			{
				return null;
			}
		}
	}
}
