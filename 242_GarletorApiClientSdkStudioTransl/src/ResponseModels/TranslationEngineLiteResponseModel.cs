using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// Reduced form of TranslationEngineDetailsResponseModel with no resource list.
    /// </summary>
    public class TranslationEngineLiteResponseModel
    {
        /// <summary>
        /// unique identifier for this translation engine type
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// name of this translation engine type - e.g. "Enterprise Translation Server (TAUS)".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// language processing rule id (optional)
        /// </summary>
        public string LanguageProcessingRuleId { get; set; }

        /// <summary>
        /// All source/target languages supported by this translation engine type.
        /// </summary>
        public ICollection<Models.Languages> Languages { get; set; }
    }
}
