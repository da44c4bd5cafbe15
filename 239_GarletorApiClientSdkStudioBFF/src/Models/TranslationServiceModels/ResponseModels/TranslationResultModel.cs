using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>Translate Result</summary>
    public class TranslationResultModel
    {
        /// <summary>Tagged content</summary>
        [JsonProperty("source", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Source { get; set; }

        /// <summary>Tagged content</summary>
        [JsonProperty("appliedTerminology", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent AppliedTerminology { get; set; }

        /// <summary>Array of translations.</summary>
        [JsonProperty("translations", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationModel> Translations { get; set; }
    }
}
