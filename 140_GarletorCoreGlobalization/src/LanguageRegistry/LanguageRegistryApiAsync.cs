using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Garletor.Core.Globalization.LanguageMetadata;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.CultureMetadataService;


namespace Garletor.Core.Globalization.LanguageRegistry
{
	/// <summary>
	/// This class contains the methods to access the GARLETOR language registry and associated structures.
	/// </summary>
	public class LanguageRegistryApiAsync
	{
		/// <summary>
		/// Shared by the whole process. The last SetCompatibilityInstance call wins.
		/// </summary>
		private static LanguageRegistryApiAsync CompatibilityInstance;

		/// <summary>
		/// Sets the instance that other language registry classes may use in dependencies.
		/// It is structured in such a way that classes deriving from this may modify the construction of this class.
		/// </summary>
		protected static void SetCompatibilityInstance(LanguageRegistryApiAsync instance)
		{
			CompatibilityInstance = instance;
		}


		/// <summary>
		/// This returns the instance that other language registry classes may use in dependencies. Do not use this method unless
		/// framework dependencies prevent something implements ICultureMetadataManager with a reasonable constructor.
		/// </summary>
		/// <returns>The single instance of the LanguageRegistryApi</returns>
		internal static LanguageRegistryApiAsync GetCompatibilityInstance()
		{
			// Throws only if a derived class has reset the instance to null, because the static
			// constructor always sets one.
			if (CompatibilityInstance == null)
			{
				throw new CultureMetadataException("Legacy LanguageRegistryApiAsync instance has not been initialized");
			}

			return CompatibilityInstance;
		}


		internal readonly ICultureMetadataManager _cultureMetadataManager;

		//set all static data to run (de facto) async
		static LanguageRegistryApiAsync()
		{
			// Runs once before first use of the type, so GetCompatibilityInstance works for
			// callers who never set an instance themselves.
			SetCompatibilityInstance(new LanguageRegistryApiAsync(new CultureMetadataManager.CultureMetadataManager(new EmbeddedCultureMetadataService())));
		}

		/// <summary>
		/// Constructs this object
		/// </summary>
		public LanguageRegistryApiAsync(ICultureMetadataManager cultureMetadataManager)
		{
			_cultureMetadataManager = cultureMetadataManager;
		}

		internal Task<StableCultureInfo> GetStableCultureInfoAsync(string languageCode)
		{
			return _cultureMetadataManager.GetStableCultureInfoAsync(languageCode);
		}
		
		public ICultureMetadataManager CultureMetadataManager => _cultureMetadataManager;

		/// <summary>
		/// Returns a list of all languages contained in the language registry
		/// </summary>
		public async Task<IList<LanguageBase>> GetAllLanguagesAsync()
		{
			// Passing null for the codes requests every language.
			return (await _cultureMetadataManager.GetLanguagesAsync(null, true, true)).ToList();
		}

		/// <summary>
		/// Returns a list of all neutral languages
		/// </summary>
		/// <param name="ignoreMachineCultures">If set to true, only real (i.e. non-machine translation) languages will be returned</param>
		/// <param name="excludeDeprecated">Deprecated languages will be excluded.</param>
		/// <returns>A list of languages that meet the requirements.</returns>
		public async Task<IList<LanguageBase>> GetAllNeutralLanguagesAsync(bool ignoreMachineCultures = false, bool excludeDeprecated = true)
		{
			return (await _cultureMetadataManager.GetAllNeutralLanguagesAsync(ignoreMachineCultures, excludeDeprecated)).ToList();
		}

		/// <summary>
		/// Return all specific languages.
		/// </summary>
		/// <param name="ignoreMachineCultures">Exclude machine translation (RMT) languages if set to true (which is the default).</param>
		/// <param name="excludeDeprecated">Deprecated languages will be excluded.</param>
		/// <returns>A list of specific not-deprecated languages, not including machine translation cultures (unless ignoreMachineCultures is false).</returns>
		public async Task<IList<LanguageBase>> GetAllSpecificLanguagesAsync(bool ignoreMachineCultures = true, bool excludeDeprecated = true )
		{
			return (await _cultureMetadataManager.GetAllSpecificLanguagesAsync(ignoreMachineCultures, excludeDeprecated)).ToList();
		}


		/// <summary>
		/// Returns a list of languages corresponding to the codes supplies.
		/// </summary>
		/// <param name="languageCodes">Collection of language code strings. The code formats supported are
		/// described in the wiki for the Language Registry.</param>
		/// <returns>A list of languages that match the codes supplied.</returns> 
		public async Task<IList<LanguageBase>> GetLanguagesAsync(string[] languageCodes)
		{
			return (await _cultureMetadataManager.GetLanguagesAsync(languageCodes, true, true)).ToList();
		}

		/// <summary>
		/// Returns a language corresponding to the alternative code supplies.
		/// </summary>
		/// <returns>A language that match the alternative code supplied.</returns> 
		/// <exception cref="UnsupportedLanguageException">If the <code>languageCode</code> does not correspond to a known language.</exception>
		/// <returns>A language or null.</returns>
		public  Task<LanguageBase> GetLanguageAsync(string alternativeLanguageCode, string productId)
		{
			return _cultureMetadataManager.GetLanguageAsync(alternativeLanguageCode, productId);
		}
		
		/// <summary>
		/// Returns a language corresponding to the code supplied.
		/// </summary>
		/// <param name="languageCode">A language code string. The code formats supported are
		/// described in the wiki for the Language Registry.</param>
		/// <param name="exceptionIfUnknown">If set to true, and no language found, an exception will be thrown</param>
		/// <returns>A language that matches the code supplied. Will be null if the code corresponds to a
		/// machine translation language, to be consistent with the LanguageRegistry</returns>
		/// <exception cref="UnsupportedLanguageException">If the <code>languageCode</code> does not correspond to a known language.</exception>
		/// <returns>A language or null.</returns>
		public async Task<LanguageBase> GetLanguageAsync(string languageCode, bool exceptionIfUnknown = false)
		{
			// An unknown code throws only when exceptionIfUnknown is true. A machine culture is
			// still returned as null after that check.
			var language = await _cultureMetadataManager.GetLanguageAsync(languageCode);
			if (language == null && exceptionIfUnknown)
			{
				throw new UnsupportedLanguageException(languageCode);				
			}

			// Machine cultures are hidden from callers even when they exist, which keeps this
			// consistent with the other lookups.
			if (language != null && language.IsMachineCulture)
			{
				return null;
			}

			return language;
		}

		/// <summary>
		/// Returns the <c>LanguageMetadata</c> for the specified language
		/// </summary>
		/// <param name="languageCodes">A list of language codes. The code formats supported are described
		/// in the wiki for the Language Registry. If this is null, <c>LanguageMetadata</c> for all languages is returned</param>
		/// <returns>An array of <c>LanguageMetadata</c> objects</returns>
		public Task<LanguageMetadata.LanguageMetadata[]> GetLanguageMetadataAsync(string[] languageCodes)
		{
			return _cultureMetadataManager.GetLanguageMetadataAsync(languageCodes);
		}

		/// <summary>
		/// Returns the <c>LanguageMetadata</c> for the languages that potentially have translation bundles in
		/// some media that was installed.
		/// </summary>
		/// <param name="languageCodes">A list of language codes. The code formats supported are described
		/// in the wiki for the Language Registry. If this is null, <c>LanguageMetadata</c> for all languages is returned</param>
		/// <returns>An array of <c>LanguageMetadata</c> objects</returns>
		public Task<LanguageMetadata.LanguageMetadata[]> GetApplicableLanguageMetadataAsync(string[] languageCodes)
		{
			return _cultureMetadataManager.GetApplicableLanguageMetadataAsync(languageCodes);

		}

		/// <summary>
		/// Returns the specific s languages being supported by the specified product.
		/// </summary>
		/// <returns>A list of specific languages supported by the product.</returns>
		/// <param name="productId">A valid non-empty product identifier.</param>
		public async Task<IList<LanguageBase>> GetSupportedLanguagesAsync(string productId)
		{
			return (await _cultureMetadataManager.GetSupportedLanguagesAsync(productId)).ToList();
		}

		/// <summary>
		/// Get all products that are registered on the current system.
		/// </summary>
		/// <returns>A list of all registered products.</returns>
		public async Task<IList<Product>> GetAllRegisteredProductsAsync()
		{
			return (await _cultureMetadataManager.GetAllRegisteredProductsAsync()).ToList();
		}

		/// <summary>
		/// Gets the corresponding alternative language codes for this language for the specified product.
		/// </summary>
		/// <returns>The corresponding alternative language codes.</returns>
		/// <param name="productId">Product identifier.</param>
		/// <param name="languageCode">Language code.</param>
		public async Task<IList<AlternativeLanguageCode>> GetAlternativeLanguageCodesAsync(string productId,
			string languageCode)
		{
			return (await _cultureMetadataManager.GetAlternativeLanguageCodesAsync(productId, languageCode)).ToList();
		}

		/// <summary>
		/// Obtains the product-specific language code for a given language.
		/// </summary>
		/// <returns>The product specific code with fallback.</returns>
		/// <param name="sourceLanguageCode">Source language.</param>
		/// <param name="sourceProductId">Product identifier of source.</param>
		/// <param name="targetProductId">Product identifier for which the code is sought.</param>
		public async Task<(IList<AlternativeLanguageCode>, MappingType)> GetProductSpecificCodeWithFallbackAsync(
			string sourceProductId, string sourceLanguageCode, string targetProductId)
		{
			// The source code is resolved as an alternative code of the source product, so a
			// registry code alone may not be found.
			var sourceLanguage = await GetLanguageAsync(sourceLanguageCode, sourceProductId);
			if (sourceLanguage == null)
			{
				throw new LanguageRegistryException("Language code " + sourceLanguageCode + " is not supported by product " + sourceProductId);
			}

			var targetLanguageCodes = await GetAlternativeLanguageCodesAsync(targetProductId, sourceLanguage.LanguageCode);
			// A direct mapping for the source language comes first and is the only case reported
			// as ExactMapping.
			if (targetLanguageCodes.Count != 0)
			{
				return (targetLanguageCodes, MappingType.ExactMapping);
			}

			// Go up the parent chain
			var parentLanguage = await sourceLanguage.GetParentLanguageAsync();
			while (parentLanguage != null)
			{
				// For each ancestor, its default specific language is tried before the ancestor
				// itself. Both results count only as BestMapping.
				var defaultLanguage = await parentLanguage.GetDefaultSpecificLanguageAsync();
				var parentTargetLanguageCodes = await GetAlternativeLanguageCodesAsync(targetProductId, defaultLanguage.LanguageCode);
				if (parentTargetLanguageCodes.Count != 0)
				{
					return (parentTargetLanguageCodes, MappingType.BestMapping);
				}
				parentTargetLanguageCodes = await GetAlternativeLanguageCodesAsync(targetProductId, parentLanguage.LanguageCode);
				if (parentTargetLanguageCodes.Count != 0)
				{
					return (parentTargetLanguageCodes, MappingType.BestMapping);
				}
                // Ends when an ancestor has no parent. The registry checks reject cycles and
                // chains longer than about ten levels.
                parentLanguage = await parentLanguage.GetParentLanguageAsync();
            }

			// An empty list with None means no mapping exists. Callers get this result instead of
			// an exception.
			return (new List<AlternativeLanguageCode>(), MappingType.None);
		}

		/// <summary>
		/// Produces a JSON Language registry from a <c>LanguageDataContainer</c>
		/// </summary>
		/// <returns>A JSON string containing the Language registry</returns>
		/// <param name="container">A valid <c>LanguageDataContainer</c> object</param>
		public static string SerializeObject(LanguageDataContainer container)
		{
			return JsonConvert.SerializeObject(container, Formatting.None);
		}
	}
}
