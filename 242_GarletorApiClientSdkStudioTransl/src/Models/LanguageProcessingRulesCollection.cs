/*
 * Wraps a list of language processing rule models read from the JSON key
 * "languageProcessingCollection".
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    /// <summary>
    /// List of all LanguageResourceTemplate created by user
    /// </summary>
    public class LanguageProcessingRulesCollection
    {
        /// <summary>
        /// A JSON null here is skipped, so the property stays null rather than becoming an empty
        /// collection.
        /// </summary>
        [JsonProperty("languageProcessingCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageProcessingRulesModel> AllLanguageResourceTemplates { get; set; }
    }
}
