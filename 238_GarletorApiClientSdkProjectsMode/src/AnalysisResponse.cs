/*
 * Top-level analysis result that holds project-wide statistics plus a collection of entries, one
 * per language direction.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AnalysisResponse
    {
        [JsonProperty("project", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistics Project { get; set; }

        /// <summary>
        /// Stays null, not empty, when the JSON has no languageDirections key.
        /// </summary>
        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirections> LanguageDirections { get; set; }
    }
}
