/*
 * Links a language direction id to its analysis statistics; both are optional and left out when
 * null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class LanguageDirections
    {
        [JsonProperty("languageDirectionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageDirectionId { get; set; }

        [JsonProperty("analysis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistics Analysis { get; set; }
    }
}
