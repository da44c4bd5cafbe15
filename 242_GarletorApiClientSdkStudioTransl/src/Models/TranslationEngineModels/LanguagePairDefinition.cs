using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// A language pair with its resources. The pair is required and starts as an empty instance;
    /// its own Source and Target must still be set before serializing.
    /// </summary>
    public class LanguagePairDefinition
    {
        /// <summary>
        /// Defines a language pair for the translation engine.
        ///</summary>
        [JsonProperty("languagePair", Required = Required.Always)]
        public LanguagePair LanguagePair { get; set; } = new LanguagePair();

        /// <summary>
        /// Defines a set of resources use for that language pair.
        ///</summary>
        [JsonProperty("resources", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ResourceInstance> Resources { get; set; }
    }
}
