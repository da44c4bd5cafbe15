using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.Core.Globalization.LanguageRegistry
{
	/// <summary>
	/// Synchronous access to the language registry. Its instance works on the desktop culture metadata manager and
	/// is also the instance the other registry classes use.
	/// </summary>
	public class LanguageRegistryApi : LanguageRegistryApiAsync
	{
		private static readonly Lazy<LanguageRegistryApi> _instance = new Lazy<LanguageRegistryApi>(() =>
		{
			var api = new LanguageRegistryApi(DesktopCultureMetadataManager.Instance);
			SetCompatibilityInstance(api);
			return api;
		});

		public static LanguageRegistryApi Instance => _instance.Value;

		public LanguageRegistryApi(ICultureMetadataManager cultureMetadataManager)
			: base(cultureMetadataManager)
		{
		}

		/// <summary>
		/// Null for an unknown code or a machine culture.
		/// </summary>
		public Language GetLanguage(string languageCode)
		{
			return Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => GetLanguageAsync(languageCode)));
		}

		/// <summary>
		/// The language the product names with the code; null if none.
		/// </summary>
		public Language GetLanguage(string alternativeLanguageCode, string productId)
		{
			return Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => GetLanguageAsync(alternativeLanguageCode, productId)));
		}

		public IList<Language> GetSupportedLanguages(string productId)
		{
			return LegacyAsyncHelpers.WrapAsyncCode(() => GetSupportedLanguagesAsync(productId)).Select(Language.ToLanguage).ToList();
		}

		public LanguageMetadata.LanguageMetadata[] GetLanguageMetadata(string[] languageCodes)
		{
			return LegacyAsyncHelpers.WrapAsyncCode(() => GetLanguageMetadataAsync(languageCodes));
		}

		/// <summary>
		/// The target product's codes for the source product's language, or for its nearest relative; see
		/// GetProductSpecificCodeWithFallbackAsync.
		/// </summary>
		public IList<AlternativeLanguageCode> GetProductSpecificCodeWithFallback(string sourceProductId, string sourceLanguageCode,
			string targetProductId, out MappingType mappingType)
		{
			var (codes, type) = LegacyAsyncHelpers.WrapAsyncCode(() => GetProductSpecificCodeWithFallbackAsync(sourceProductId, sourceLanguageCode, targetProductId));
			mappingType = type;
			return codes;
		}
	}
}
