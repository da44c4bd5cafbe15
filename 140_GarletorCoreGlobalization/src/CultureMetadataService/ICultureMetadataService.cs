/*
 * Declares the asynchronous calls a client makes to read culture data: language and variant lists,
 * registered products, and language, number and unit metadata, each returned through a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Garletor.Core.Globalization.LanguageMetadata;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Globalization.NumberMetadata;
using Garletor.Core.Globalization.UnitDefinition;
using Garletor.Core.Globalization.UnitMetadata;

namespace Garletor.Core.Globalization.CultureMetadataService
{
    /// <summary>
    /// The interface for service agents to communicate with the GARLETOR Culture Metadata Service
    /// </summary>
    public interface ICultureMetadataService
    {
        Task<string> GetVersionAsync();

        /// <summary>
        /// The language code filter is optional and defaults to null; how null is handled is up to
        /// the implementation.
        /// </summary>
        Task<LanguageAndVariants []> GetLanguagesAsync (string [] languageCodes = null);
        Task<LanguageAndVariants []> GetNeutralLanguagesAsync();
        /// <summary>
        /// Resolves one language from the code a given product uses for it, keyed by the product
        /// id.
        /// </summary>
        Task<LanguageAndVariants> GetLanguageAsync (string languageCodeInProduct, string productId);
        Task<LanguageAndVariants []> GetSupportedLanguagesAsync (string productId);

        Task<Product []> GetAllRegisteredProductsAsync();

        Task<LanguageMetadata.LanguageMetadata []> GetLanguageMetadataAsync (string [] languageCodes = null);
        Task<NumberMetadata.NumberMetadata []> GetNumberMetadataAsync (string [] languageCodes);
        Task<UnitDefinition.UnitDefinition []> GetUnitDefinitionsAsync();
        /// <summary>
        /// Unit metadata comes back as a dictionary of string keys to arrays, not as a flat array.
        /// </summary>
        Task<Dictionary<string, UnitMetadata.UnitMetadata []>> GetUnitMetadataAsync (string [] languageCodes);
    }
}
