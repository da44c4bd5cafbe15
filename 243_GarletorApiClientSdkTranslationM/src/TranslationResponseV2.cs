/*
 * Version-two reply: the language pair, a collection of TranslationResult2 results that each hold
 * their own TranslationV2 list, and the applied resource statuses. AppliedResourcesStatus is an
 * IList, so it can be read by index.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationResponseV2
    {
        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }

        [JsonProperty("results", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationResult2> Results { get; set; }

        [JsonProperty("appliedResourcesStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IList<AppliedResourcesStatus> AppliedResourcesStatus { get; set; }
    }
}
