using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>Translate Response</summary>
    public class TranslationResponseModel
    {
        /// <summary>Language Pair</summary>
        [JsonProperty("languagePair", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }

        /// <summary>Array of translation results.</summary>
        [JsonProperty("results", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationResultModel> Results { get; set; }

        /// <summary>Array of translation resources.</summary>
        [JsonProperty("appliedResourcesStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AppliedResourcesStatus> AppliedResourcesStatus { get; set; }
    }
}
