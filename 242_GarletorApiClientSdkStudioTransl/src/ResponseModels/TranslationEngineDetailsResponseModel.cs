using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// Engine type details; unlike TranslationEngineLiteResponseModel it also lists the resource
    /// instances that make up the engine.
    /// </summary>
    public class TranslationEngineDetailsResponseModel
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

        /// <summary>
        /// list of resource instances that comprise this engine
        /// </summary>
        public ICollection<ResourceInstance> TranslationEngineResources { get; set; }
    }
}
