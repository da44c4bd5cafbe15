/*
 * Declares the asynchronous query surface for languages and their product-specific codes,
 * registered products, alternative codes, language and number metadata, stable culture
 * information, unit definitions, unit metadata looked up by language, label or key, and script
 * details. Every member returns a Task. Several members take optional arguments whose defaults
 * apply when a caller omits them.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization.Async.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using System.Threading.Tasks;
using Garletor.Core.Globalization.UnitDefinition;
using Garletor.Core.Globalization.UnitMetadata;

namespace Garletor.Core.Globalization.CultureMetadataManager
{
    /// <summary>
    /// Interface to interact with the Language Registry
    /// </summary>
    public interface  ICultureMetadataManager
    {
        /// <summary>
        /// Get the data set version
        /// </summary>
        /// <returns></returns>
        Task<string> GetDataVersionAsync();
        /// <summary>
        /// When no arguments are given, languageCodes is null, ignoreMachineCulturesUnlessNamed is
        /// false and excludeDeprecatedUnlessNamed is true.
        /// </summary>
        Task<LanguageBase[]> GetLanguagesAsync(string[] languageCodes = null, bool ignoreMachineCulturesUnlessNamed = false, bool excludeDeprecatedUnlessNamed = true);
        Task<LanguageBase> GetLanguageAsync(string languageCode);
        /// <summary>
        /// Differs from the overload above by also taking a product identifier alongside the code.
        /// </summary>
        Task<LanguageBase> GetLanguageAsync(string languageCodeInProduct, string productId);
        /// <summary>
        /// The two flags default to false and true, the same defaults as
        /// GetAllSpecificLanguagesAsync.
        /// </summary>
        Task<LanguageBase[]> GetAllNeutralLanguagesAsync(bool ignoreMachineCultures=false, bool excludeDeprecated=true);
        Task<LanguageBase[]> GetAllSpecificLanguagesAsync(bool ignoreMachineCultures = false, bool excludeDeprecated = true);
        Task<Product[]> GetAllRegisteredProductsAsync();

        /// <summary>
        /// Gets all languages supported in the product specified
        /// </summary>
        /// <param name="productId"></param>
        /// <returns>Returns all the language supported by the products</returns>
        Task<LanguageBase[]> GetSupportedLanguagesAsync(string productId);

        Task<IList<AlternativeLanguageCode>> GetAlternativeLanguageCodesAsync(string productId, string languageCode);

        Task<LanguageMetadata.LanguageMetadata[]> GetApplicableLanguageMetadataAsync(string[] languageCodes);
        /// <summary>
        /// languageCodes is optional and defaults to null, unlike
        /// GetApplicableLanguageMetadataAsync, which requires it.
        /// </summary>
        Task<LanguageMetadata.LanguageMetadata[]> GetLanguageMetadataAsync(string[] languageCodes = null);
        Task<StableCultureInfo> GetStableCultureInfoAsync(string languageCode);
        Task<StableCultureInfo[]> GetStableCultureInfosAsync(string[] languageCodes);
        Task<NumberMetadata.NumberMetadata> GetNumberMetadataAsync(string languageCode);
        Task<UnitDefinition.UnitDefinition[]> GetUnitDefinitionsAsync();
        Task<UnitMetadata.UnitMetadata> GetUnitMetadataFromLabelAsync(string label, string languageCode);
        Task<List<UnitMetadata.UnitMetadata>> GetAllUnitMetadataFromLabelAsync(string label, string languageCode);
        Task<List<UnitMetadata.UnitMetadata>> GetAllUnitMetadataAsync(string languageCode);
        Task<List<UnitMetadata.UnitMetadata>> GetUnitMetadataAsync(string languageCode);
        Task<LabelValueSet> GetPreferredLabelValueSetAsync(string unitKey, string languageCode);
        /// <summary>
        /// Returns a tuple that pairs the unit metadata with a string value.
        /// </summary>
        Task<(UnitMetadata.UnitMetadata unitMetadata, string value)> GetUnitMetadataFromKeyAsync(string unitKey, string languageCode);
        /// <summary>
        /// scriptCode is optional and defaults to null.
        /// </summary>
        Task<IScriptDetails[]> GetScriptDetailsAsync(string scriptCode = null);
    }

}
