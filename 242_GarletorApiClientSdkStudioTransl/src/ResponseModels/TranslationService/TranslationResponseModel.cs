/*
 * Translation response holding the language pair, the translation results and the status of the
 * applied resources. Each is read from a camel-case JSON key and skipped when null, so an absent
 * list stays null rather than empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService
{
    public class TranslationResponseModel
    {
        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }

        [JsonProperty("results", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationResultModel> Results { get; set; }

        [JsonProperty("appliedResourcesStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AppliedResourcesStatus> AppliedResourcesStatus { get; set; }
    }
}
